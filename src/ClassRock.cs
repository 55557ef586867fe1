/*
 * A static object whose removeFirstIfOutOfScreen override does nothing.
 */
using UnityEngine;

public class ClassRock : ClassStaticObjects{
	public override void Start () {
		base.Start ();
	}

    public override void removeFirstIfOutOfScreen()
    {
    }
}
