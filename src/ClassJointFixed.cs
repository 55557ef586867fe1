using UnityEngine;

/// <summary>
/// Subclass of ClassHomut whose only change is setting isDestoryAfterJoint on start.
/// </summary>
public class ClassJointFixed : ClassHomut
{
   

    // Use this for initialization
    public override void Start()
    {
        base.Start();
        isDestoryAfterJoint = true;
    }
}
