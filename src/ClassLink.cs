/*
 * Dynamic object that leaves itself out of the max speed calculation.
 */
using UnityEngine;

public class ClassLink : ClassDynamicObjects
{

    public override void Start()
    {
        base.Start();
        this.isCalculateMaxSpeed = false;
    }
}
