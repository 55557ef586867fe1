/*
 * Adds nothing beyond calling the base ClassBaseGameObject start-up.
 */
using UnityEngine;

public class ClassNozhRazlom : ClassBaseGameObject
{
    void Start()
    {
        base.Start();
    }
}
