/*
 * On its first trigger contact, connects the HingeJoint2D already on this object to the touching
 * body, pivoting on this object's origin, makes that body dynamic and turns its own
 * CircleCollider2D solid.
 */
using UnityEngine;

public class ClassRevolute : ClassBaseGameObject
{
    private bool isJointExists = false;
    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (!isJointExists)
        {
            // The touching object must carry a Rigidbody2D; later contacts never rebuild the
            // joint.
            Rigidbody2D otherBody = other.gameObject.GetComponent<Rigidbody2D>();
            HingeJoint2D joint = this.GetComponent<HingeJoint2D>();
            joint.autoConfigureConnectedAnchor = false;
            joint.connectedBody = otherBody;
            joint.anchor = new Vector2(0f, 0f);
            Vector2 anchor = other.gameObject.transform.InverseTransformPoint(this.transform.position);
            joint.connectedAnchor = anchor;
            otherBody.isKinematic = false;
            isJointExists = true;
            GetComponent<CircleCollider2D>().isTrigger = false;
        }
    }
}
