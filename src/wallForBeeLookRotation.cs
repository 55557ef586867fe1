/*
 * Enables the wall collider only while the watched object's rotation quaternion has a positive z
 * component, rechecked each physics step, and it starts disabled.
 */
using UnityEngine;

public class wallForBeeLookRotation : MonoBehaviour
{

    public BoxCollider2D coll;
    public GameObject objectLookR;

    // Start is called before the first frame update
    void Start()
    {
        coll.enabled = false;
    }

    void FixedUpdate()
    {
        if (objectLookR.transform.rotation.z > 0)
        {
            coll.enabled = true;
        }
        else
        {
            coll.enabled = false;
        }

    }
}
