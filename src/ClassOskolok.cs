/*
 * A single shard with a lifetime. Start alternates spin direction across shards and picks a spin
 * speed. It also enables the collider only when the level says shards are connected; unconnected
 * shards are rotated by the transform every unpaused frame instead. Update counts down timeLive
 * frames and then starts Fade, which lowers alpha step by step and destroys the parent object.
 * addImpuls pushes the shard and scales its lifetime and fade step by level coefficients.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassOskolok : ClassDynamicObjects {
    /// <summary>
    /// This is shared by every shard and cycles 0 → 1 → 2 → 0, giving left, up and right in turn.
    /// </summary>
    static int NextImpulseDirection = 0;
    /// <summary>
    /// Each Start flips this sign, so shards started one after another spin in opposite directions.
    /// </summary>
    static int GeneralCoursRotate = 1;
    int timeLive = 70;
    float fadeOut = 0.03f;
    int coursRotate;
    float speedRotate;
    bool isConnected;
    public override void Start() {
        base.Start();
        body.angularDrag = 1;
        coursRotate = GeneralCoursRotate;
        GeneralCoursRotate = - GeneralCoursRotate;
        // The integer overload gives a whole-number speed from 4 to 14 degrees per frame.
        speedRotate = Random.Range(4, 15);
        isConnected = ClassLevelController.LevelController.isOskolokConnected;
        gameObject.GetComponent<Collider2D>().enabled = isConnected;
    }

    /// <summary>
    /// Impulse directions cycle left, up, right through the static NextImpulseDirection across all
    /// shards.
    /// </summary>
    public virtual void addImpuls(float maxZnach, float minZnach, float angular) {
        var body = base.GetComponent<Rigidbody2D>();
        body.WakeUp();
        if (Random.Range(1, 10) > 5) {
            angular = -angular;
        }
        body.AddTorque(angular);
        Vector3 napr = Vector3.left;
        if (NextImpulseDirection == 1) {
            napr = Vector3.up;
        }
        if (NextImpulseDirection == 2) {
            napr = Vector3.right;
        }
        NextImpulseDirection++;
        if (NextImpulseDirection > 2) {
            NextImpulseDirection = 0;
        }
        napr = napr * Random.Range(minZnach, maxZnach);
        body.AddForce(napr * body.mass, ForceMode2D.Impulse);

        // These multipliers are applied on every call, so calling addImpuls twice compounds them.
        // For example, k = 0.5 turns 70 frames into 35.
        timeLive = Mathf.RoundToInt(ClassLevelController.LevelController.k_timeLiveOskolok * timeLive);
        fadeOut *= ClassLevelController.LevelController.k_FadeOutOskolok;
    }

    public override void Update() {
        base.Update();
        if (!isConnected && !ClassLevelController.LevelController.isPause) {
            transform.Rotate(Vector3.forward * speedRotate * coursRotate);
        }
        // The fade starts only when the counter goes from 1 to 0. A lifetime already at 0 or below
        // just keeps decreasing.
        if (--timeLive == 0) {
            StartCoroutine("Fade");
        }
    }

    IEnumerator Fade() {
        // With fadeOut 0.03, f runs 1, 0.97, … down to about −0.02, which is roughly 35
        // fixed-update steps before the object is destroyed.
        for (float f = 1f; f >= -fadeOut; f -= fadeOut) {
            Color c = render.material.color;
            c.a = f;
            render.material.color = c;
            yield return new WaitForFixedUpdate();
        }
        isLive = false;
        // This destroys the parent, which also removes this shard and all of its siblings.
        if (transform.parent.gameObject != null) {
            Destroy(transform.parent.gameObject);
        }
    }

    

}
