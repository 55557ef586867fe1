/*
 * Each physics step, enables the collider only while the watched object's rotation is below
 * maxRotateEnabledTrue; otherwise it disables it.
 */
using UnityEngine;

public class ClassWallEnabledIfRotateObjIs : ClassStaticObjects
{
    public GameObject loolObj;

    public Collider2D colider;

    public float maxRotateEnabledTrue;

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (loolObj == null) {
            return;
        }
        // rotation.z is a quaternion component, sin(angle/2), so a 30° turn about z gives about
        // 0.26, not 30.
        if (Mathf.Abs(loolObj.transform.rotation.z) < maxRotateEnabledTrue) {
            colider.enabled = true;
        } else {
            colider.enabled = false;
        }

    }
}
