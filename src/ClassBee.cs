/*
 * Steers a bee with small impulses toward a target and turns it each frame to face that target.
 * After startFlyToAim, the target follows the aimed object on every physics step. After
 * startFlyToHome, the target is a point above the screen, and the bee is destroyed once it passes
 * the screen top. Contacts kick the bee away, water makes it sink and fade, and fire blackens it
 * before createOskoloks.
 */
using System;
using UnityEngine;

public class ClassBee : ClassDestroyObjects

{
    private float angry = 0.9f;
    public float otskok = 45f;
    public float k_Forse = 1f;
    private float dragFlyToAim = 6f;
    public bool isOskConnected = true;
    public GameObject curAim;
    Vector3 posHome;
    bool isStartFly;

    int timeInWater;

    override public void Start()
    {
        base.Start();
        // Home is at 1.5 × worldScreenSize.y, beyond the height where testBeeInHome destroys the
        // bee, so a bee heading home is removed before it arrives.
        posHome = new Vector3(0, worldScreenSize.y * 1.5f);
        createOwnPhysicParam(100f, 100f);
        isTestOutScreen = false;
        timeInFire2 = 1;
        timeDestroyFromFire = 0;
    }

    public override void removeFirstIfOutOfScreen()
    {

    }

    Vector3 target;
    public void startFlyToAim(GameObject objectAim)
    {
        if (isInWater) return;
        curAim = objectAim;
        // The higher drag damps the impulses FixedUpdate adds while the bee chases; sinking sets
        // drag back to 0.
        body.drag = dragFlyToAim;

        isStartFly = true;
    }

    public void startFlyToHome()
    {
        if (isInWater) return;

        curAim = null;
        target = posHome;
        isStartFly = true;
        Invoke("startBeeAlphaTo0", 2f);
    }

    void startBeeAlphaTo0()
    {
        startAlphaTo0(true, 0.05f);
    }

    public override void Update()
    {
        if (isPause) return;
        base.Update();

        if (isInWater)
        {
            timeInWater++;
            // Counts Update frames spent sunk. The fade starts once, on the 150th frame, and that
            // frame skips the rotation below.
            if(timeInWater == 150)
            {
                startAlphaTo0(true, 0.03f);
                return;
            }
        }

        Vector3 direction = (target - base.transform.position).normalized;
        // Adds 90° to the direction angle: a target straight above gives atan2 of 90°, so the bee
        // is rotated to 180°.
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + 90;
        base.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }

    public override void FixedUpdate()
    {
        if (isPause) return;
        base.FixedUpdate();

        if (!isStartFly) return;

        if (curAim != null)
            target = curAim.transform.position;
        else
            testBeeInHome();

        // Counts physics steps while flying; contrImpuls reads this count to space out bounces.
        pauseContrImp++;

        float dist = Vector3.Distance(target, body.transform.position);
        float force = angry * body.mass * dist;
        // With mass 1 and distance 2, the raw force is 0.9 × 1 × 2 = 1.8, which clamps to 0.01.
        // The impulse therefore stays almost constant except very close to the target.
        force = Mathf.Clamp(force, 0.005f, 0.01f);
        force *= k_Forse;
        Vector3 direction = (target - base.transform.position).normalized;
        body.AddForce(direction * force, ForceMode2D.Impulse);
    }

    void testBeeInHome()
    {
        if (base.transform.position.y > worldScreenSize.y)
            Destroy(base.gameObject);
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "water")
        {
            // Decrements on every stay callback, so timeLiveInWater, which ClassUley sets, counts
            // callbacks before sinking; the sinking block then reruns on each later callback.
            timeLiveInWater--;
            if (timeLiveInWater < 0)
            {
                body.gravityScale = 1;
                isInWater = true;
                isStartFly = false;
                body.angularDrag = 4;
                body.drag = 0;
                // The bee's first child must carry ClassBeeWings.
                base.transform.GetChild(0).gameObject.GetComponent<ClassBeeWings>().stop();
            }
        }
    }

    override
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (isInWater) return;
        contrImpuls(collision);

    }

    public override void OnCollisionStay2D(Collision2D collision)
    {
        if (isInWater) return;
        contrImpuls(collision);
    }

    int pauseContrImp;
    void contrImpuls(Collision2D collision)
    {
        // Needs at least three physics steps since the last bounce; resetting the counter starts
        // the next wait.
        if (pauseContrImp <= 2) return;
        if (collision.contacts.Length == 0) return;
        pauseContrImp = 0;

        ContactPoint2D contact = collision.contacts[0];
        Vector3 v = (Vector3)contact.point - base.transform.position;
        // The push points away from the contact. With otskok 45 and angry 0.9, the impulse is 45 ×
        // 0.9 × 0.1 = 4.05 times the mass.
        v = Vector3.Normalize(v) * otskok * body.mass * angry * 0.1f;
        body.AddForce(-v, ForceMode2D.Impulse);
    }

    bool isInFire;
    override public void startDestroyFromFire()
    {
        startToBlack(0,0.2f);
    }

    override public void endActionBlack()
    {
        
        isInFire = true;
        createOskoloks();
    }

    public int timeLiveInWater;

    public override Vector2 getImpForOskoloks()
    {
        // After burning, the pieces get no impulse and less spin than the normal values of 1.6,
        // 2.1 and 0.1, 0.3.
        if (isInFire) return new Vector2(0, 0);
        return new Vector2(1.6f, 2.1f);
    }

    public override Vector2 getRotationForOskoloks()
    {
        if (isInFire) return new Vector2(0.01f, 0.02f);
        return new Vector2(0.1f, 0.3f);
    }

}
