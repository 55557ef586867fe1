/*
 * Wakes the assigned Rigidbody2D on every collision and logs the object it hit.
 */
using UnityEngine;

public class ClassWakeUpFromBee : MonoBehaviour
{
    public Rigidbody2D body;

    void Start ()
    {
		
	}


    public virtual void OnCollisionEnter2D (Collision2D collision)
    {
        print("ClassWakeUpFromBee " + collision.gameObject);
        body.WakeUp();
    }

}
