/*
 * Destructible type whose Start turns off destruction from collision, blow and fire.
 */
using UnityEngine;

public class ClassMetal : ClassDestroyObjects
{
    void Start()
    {
        base.Start();
        isAllowDestroyFromCollision = false;
        isAllowDestroyFromBlow = false;
        isAllowDestroyFromFire = false;
    }
}
