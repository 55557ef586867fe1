/*
 * Welds the first two distinct non-trigger rigidbodies that stay inside its trigger with one
 * FixedJoint2D placed at its own position. It then follows them as a child of one of them.
 * OnTriggerStay2D stores body1 and body2 on separate calls and builds the joint on a later call,
 * after which isJointExists ends all further pairing. Update watches the welded pair and calls
 * startAlphaTo0 a single time once either body is gone. Clearing isAutomatic switches off both
 * paths.
 */
using UnityEngine;

public class ClassHomut : ClassBaseGameObject
{
    private Rigidbody2D body1;
    private Rigidbody2D body2;
    private bool isJointExists;
    private bool isStartDestroy;
    private FixedJoint2D joint;
    public bool isDestoryAfterJoint;
    public bool isAutomatic = true;

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        base.Update();
        if (!isAutomatic)
        {
            return;
        }
        if (isJointExists)
        {
            // Unity's overloaded == makes a destroyed Rigidbody2D compare equal to null, so this
            // also fires when a welded object is removed.
            if ((body1 == null) || (body2 == null))
            {
                if (!isStartDestroy)
                {
                    startAlphaTo0(true, 0.03f);
                    isStartDestroy = true;
                }
            }
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (!isAutomatic)
        {
            return;
        }
        if (!isJointExists)
        {
            if (other.isTrigger)
            {
                return;
            }
            if (other.gameObject.GetComponent<Rigidbody2D>() == null)
            {
                return;
            }
            if (body1 == null)
            {
                body1 = other.gameObject.GetComponent<Rigidbody2D>();
                return;
            }
            if (body2 == null)
            {
                body2 = other.gameObject.GetComponent<Rigidbody2D>();
                // The same collider staying on a later frame would otherwise be paired with
                // itself.
                if (body2 == body1)
                {
                    body2 = null;
                    return;
                }
            }
            else
            {
                // When body2 already carries a FixedJoint2D, the two are swapped so the new joint
                // is added to the former body1 instead.
                if (body2.gameObject.GetComponent<FixedJoint2D>() != null)
                {
                    Rigidbody2D bodyReverse = body2;
                    body2 = body1;
                    body1 = bodyReverse;
                }
                joint = body2.gameObject.AddComponent<FixedJoint2D>();
                joint.autoConfigureConnectedAnchor = false;
                joint.enableCollision = false;
                joint.connectedBody = body1;
                // Both anchors are the clamp's world position in each body's local space, so the
                // weld holds the bodies where they already are relative to that point.
                // autoConfigureConnectedAnchor is off so this connectedAnchor is kept as set.
                Vector2 anchorPoint = body1.gameObject.transform.InverseTransformPoint(transform.position);
                Vector2 anchorPoint2 = body2.gameObject.transform.InverseTransformPoint(transform.position);
                joint.anchor = anchorPoint2;
                joint.connectedAnchor = anchorPoint;
                isJointExists = true;
                if (body1.gameObject.GetComponent<ClassStaticObjects>() != null)
                {
                    body1.isKinematic = !body1.gameObject.GetComponent<ClassStaticObjects>().isRealDynamicBody;
                }
                if (body2.gameObject.GetComponent<ClassStaticObjects>() != null)
                {
                    body2.isKinematic = !body2.gameObject.GetComponent<ClassStaticObjects>().isRealDynamicBody;
                }
                transform.parent = body1.gameObject.transform;
                // Removing the BoxCollider2D stops its trigger events once the weld exists.
                DestroyObject(GetComponent<BoxCollider2D>());
                isLive = !isDestoryAfterJoint;
            }
        }
    }
}
