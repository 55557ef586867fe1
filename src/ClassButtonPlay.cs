using UnityEngine;

public class ClassButtonPlay : ClassBaseAnimation {
	
	// Use this for initialization
	public override void Start () {
		// Starts the animation immediately once the base setup is done.
		base.Start ();
		playAnimate ();
	}
}
