/*
 * Each physics step, disables the collider while the board's quaternion z component is positive,
 * meaning it is tilted counter-clockwise, and enables it otherwise.
 */
using UnityEngine;

public class ClassWallForBeeIfNoWater : MonoBehaviour
{
    public BoxCollider2D coll;

    public GameObject doska;

	void Start ()
    {
        coll.enabled = true;
        
    }

    void FixedUpdate() {
        if (doska.transform.rotation.z > 0)
        {
            coll.enabled = false;   
        }
        else
        {
            coll.enabled = true;
        }
    }

}
