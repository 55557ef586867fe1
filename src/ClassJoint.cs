/*
 * Pins two physics bodies together with a HingeJoint2D at this object's position, built up over
 * repeated trigger contacts. OnTriggerStay2D records a first body, then a second, different one,
 * and on a later contact adds the hinge, parents this object to the first body and removes its
 * BoxCollider2D so no more contacts arrive. Update then watches the pair and starts one alpha fade
 * once either body is gone. Setting isAutomatic to false stops both paths.
 */
using UnityEngine;

public class ClassJoint : ClassBaseGameObject
{
    public bool isAutomatic = true;

    private Rigidbody2D body1, body2;
    private bool isJointExists = false;
    private bool isStartDestroy = false;
    private HingeJoint2D joint;
    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    public override void Update()
    {
        base.Update();
        if (!isAutomatic)
            return;
        if (isJointExists)
        {
            // Unity's overloaded null check is also true for destroyed objects, so this fires when
            // a joined body is removed.
            if (body1 == null || body2 == null)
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
            return;
        if (!isJointExists)
        {
            if (other.isTrigger)
                return;
            // A collider whose own GameObject has no Rigidbody2D is ignored, even if a parent has
            // one.
            if (other.gameObject.GetComponent<Rigidbody2D>() == null)
                return;
            if (body1 == null)
            {
                body1 = other.gameObject.GetComponent<Rigidbody2D>();
            }
            else if (body2 == null)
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
                Rigidbody2D bodyReverse;
                // When body2 already carries a HingeJoint2D, the roles swap so the new hinge goes
                // onto the other body.
                if (body2.gameObject.GetComponent<HingeJoint2D>() != null)
                {
                    bodyReverse = body2;
                    body2 = body1;
                    body1 = bodyReverse;
                }


                joint = body2.gameObject.AddComponent<HingeJoint2D>();
                joint.autoConfigureConnectedAnchor = false;
                joint.enableCollision = false;
                joint.connectedBody = body1;
                // Both anchors are this object's world position expressed in each body's local
                // frame, so the pivot sits exactly where the pin was placed.
                Vector2 anchor = body1.gameObject.transform.InverseTransformPoint(this.transform.position);
                Vector2 conected = body2.gameObject.transform.InverseTransformPoint(this.transform.position);
                joint.anchor = conected;
                joint.connectedAnchor = anchor;
                isJointExists = true;


                if (body1.gameObject.GetComponent<ClassStaticObjects>() != null)
                {
                    body1.isKinematic = !body1.gameObject.GetComponent<ClassStaticObjects>().isRealDynamicBody;
                }
                if (body2.gameObject.GetComponent<ClassStaticObjects>() != null)
                {
                    body2.isKinematic = !body2.gameObject.GetComponent<ClassStaticObjects>().isRealDynamicBody;
                }

                this.transform.parent = body1.gameObject.transform;

                Destroy(GetComponent<BoxCollider2D>());
                isLive = false;
            }
        }
    }

}
