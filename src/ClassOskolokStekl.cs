/*
 * A shard type that pushes itself right after base setup: impulse 3.5–6, torque 0.2.
 */
using UnityEngine;

public class ClassOskolokStekl : ClassOskolok {
    public override void Start() {
        base.Start();
        addImpuls(6f, 3.5f, 0.2f);
    }
}
