/*
 * Destroys every object whose collider enters this object's 2D trigger.
 */
using UnityEngine;

public class DestroyOnTrigger : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        GameObject.Destroy(other.gameObject);
    }
}
