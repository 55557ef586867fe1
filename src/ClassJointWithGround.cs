/*
 * Receives 2D trigger-stay callbacks from physics, but the handler does nothing.
 */
using UnityEngine;

public class ClassJointWithGround : ClassBaseGameObject
{
    void OnTriggerStay2D(Collider2D other)
    {
    }
}
