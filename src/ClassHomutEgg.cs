/*
 * Welds an egg to another rigidbody with a FixedJoint2D placed at this clamp's position. It pairs
 * bodies over three trigger calls: the first contact fills body1, a later distinct one fills
 * body2, and the next call builds the joint. The joint always goes on the body picked as eggBody
 * and connects to otherBody. Update calls startAlphaTo0 a single time once either of those bodies
 * is destroyed. destroy resets the pairing state before handing off to the base.
 */
using UnityEngine;

public class ClassHomutEgg : ClassBaseGameObject
{
    private Rigidbody2D body1;
    private Rigidbody2D body2;
    private Rigidbody2D eggBody;
    private Rigidbody2D otherBody;
    private bool isJointExists;
    private bool isStartDestroy;
    private FixedJoint2D joint;

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        base.Update();
        if (isJointExists)
        {
            if ((eggBody == null) || (otherBody == null))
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
                if (body2 == body1)
                {
                    body2 = null;
                    return;
                }
            }
            else
            {
                // body1 is taken as the egg only if it has an Egg component; otherwise body2 is
                // used, whether or not it has one.
                if (body1.gameObject.GetComponent<Egg>() != null)
                {
                    eggBody = body1;
                    otherBody = body2;
                }
                else
                {
                    eggBody = body2;
                    otherBody = body1;
                }
                joint = eggBody.gameObject.AddComponent<FixedJoint2D>();
                // With auto-configuration off, the anchors set below stay as given. Each is the
                // clamp position in that body's local space: a clamp at world (1,0) on an
                // unrotated, unscaled egg at (0,0) gives anchor (1,0).
                joint.autoConfigureConnectedAnchor = false;
                joint.connectedBody = otherBody;
                Vector2 anchorPoint = eggBody.gameObject.transform.InverseTransformPoint(transform.position);
                Vector2 anchorPoint2 = otherBody.gameObject.transform.InverseTransformPoint(transform.position);
                joint.anchor = anchorPoint;
                joint.connectedAnchor = anchorPoint2;
                isJointExists = true;
                if (eggBody.gameObject.GetComponent<ClassStaticObjects>() != null)
                {
                    eggBody.isKinematic = !eggBody.gameObject.GetComponent<ClassStaticObjects>().isRealDynamicBody;
                }
                if (otherBody.gameObject.GetComponent<ClassStaticObjects>() != null)
                {
                    otherBody.isKinematic = !otherBody.gameObject.GetComponent<ClassStaticObjects>().isRealDynamicBody;
                }
                // Parenting to the egg makes the clamp move with it, and removing the
                // BoxCollider2D ends its trigger callbacks.
                transform.parent = eggBody.gameObject.transform;
                DestroyObject(GetComponent<BoxCollider2D>());
            }
        }
    }

    override public void destroy()
    {
        // Resetting the pair and isJointExists also keeps Update out of its fade branch from here
        // on.
        body1 = null;
        body2 = null;
        isJointExists = false;
        // The weld goes with the clamp, so the egg is not left joined (or pinned to the world).
        DestroyObject(joint);
        joint = null;
        base.destroy();
    }
}
