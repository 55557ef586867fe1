/*
 * A shard type that keeps the base Start and pushes nothing itself.
 */
using UnityEngine;

public class ClassOskolokMaslo : ClassOskolok {
    public override void Start() {
        base.Start();
    }
}
