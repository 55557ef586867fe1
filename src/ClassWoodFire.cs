/*
 * Burnable wood. A fire blast starts a burn: it enables a fire trigger, loops a sound and ramps
 * two particle emitters up. After blackening, it waits, fades the particles and calls
 * createOskoloks if destruction by fire is allowed. Entering water ends the burn and fades the
 * particles instead. While burning, it sets isStayInFireWoodTrigger on touching destroyable
 * objects, bees and preset neighbours. A static list of every instance reports whether anything is
 * burning, and each burn stage calls resetTimeWaitLose on the level controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassWoodFire : ClassDestroyObjects
{
    public float baseImpactToDestroy;
    public float baseImpactToCrack;

    private bool isBlack;

    /// <summary>
    /// Shared by all instances: filled in Start, emptied in OnDestroy, read by GetIsFireingExists.
    /// </summary>
    private static List<ClassWoodFire> arrClassWood = new List<ClassWoodFire>();

    /// <summary>
    /// The wait after blackening runs timeFireingIfBlack - 1 fixed steps, which is 59 for the
    /// default 60.
    /// </summary>
    public int timeFireingIfBlack = 60;

    private int timeStayNearFireWood;


    public AudioClip soundBreak;

    public Collider2D fireCollider;

    public bool isDestroyFromShip;
    public bool isDestroyFromRock;

    /// <summary>
    /// Flagged every physics step while this wood burns, with no trigger contact needed; null
    /// entries are skipped.
    /// </summary>
    public ClassWoodFire[] arrWoodsTochedDefould;


    public ParticleSystem particle;
    public ParticleSystem particleBlack;


    private ParticleSystem.EmissionModule emissionModule;
    private ParticleSystem.EmissionModule emissionModuleBlack;

    private float maxRate;
    private float maxRateBlack;
    /// <summary>
    /// curRate is also reused as a step counter by the fade coroutines.
    /// </summary>
    private float curRate;
    private float curRateBlack;



    private AudioSource audioSours;
    public AudioClip soundFire;

    /// <summary>
    /// Set on the first water contact during a burn and never cleared, so the fire is put out at
    /// most once.
    /// </summary>
    private bool isStartRemoveFireFromWater;


    override public void Start()
    {
        base.Start();

        // A dedicated AudioSource, so inWaterEnter can stop the looping fire sound.
        audioSours = gameObject.AddComponent<AudioSource>();

        arrClassWood.Add(this);

        fireCollider.enabled = false;

        createOwnPhysicParam(baseImpactToCrack, baseImpactToDestroy);

        // An EmissionModule refers to the live particle system, so later rate assignments change
        // the running emitter.
        emissionModule = particle.emission;
        emissionModuleBlack = particleBlack.emission;

    }

    public static bool GetIsFireingExists() {
        foreach (ClassWoodFire wood in arrClassWood) {
            if (wood.isFireing) {
                return true;
            }
        }
        return false;
    }

    override  public void onFireBlow(ClassBlowFire classObjfireBlow)
    {
        base.onFireBlow(classObjfireBlow);

        // startDestroyFromFire ignores the call if the wood is in water or already burning.
        startDestroyFromFire();
    }

    override  public void inWaterEnter()
    {
        base.inWaterEnter();

        if (isFireing && !isStartRemoveFireFromWater) {
            isStartRemoveFireFromWater = true;         
            StopCoroutine(actionParticle());

            StopCoroutine(actionHideParticle());           

            fireCollider.enabled = false;
            // Clearing isFireing ends the running ramp and fade loops, which test it each step,
            // and stops this wood from flagging others.
            isFireing = false;
            audioSours.Stop();
            StartCoroutine(removeFire());        
        }
    }

    IEnumerator removeFire() {
        ClassLevelController.LevelController.resetTimeWaitLose();
        
        // Fades both emitters by 3 per step until curRate falls to -30 or below; starting from 32,
        // this takes 20 steps.
        while ((curRate -= 3) > -30) {
            curRateBlack -= 3;
            emissionModule.rate = new ParticleSystem.MinMaxCurve(curRate);
            emissionModuleBlack.rate = new ParticleSystem.MinMaxCurve(curRateBlack);
            yield return new WaitForFixedUpdate();
        }

        ClassLevelController.LevelController.resetTimeWaitLose();



        // curRate becomes a counter here: 4 more fixed steps pass before the coroutine ends.
        curRate = 0; 

        while ((curRate += 1) < 5) {          
            yield return new WaitForFixedUpdate();
        }
            
    }

    override public void startDestroyFromFire()
    {
        // Wood that is already in water cannot ignite.
        if (isInWaterNow) {
            return;
        }
        if (!isFireing) {
            fireCollider.enabled = true;
            isFireing = true;
            startToBlack(0.2f, 0.01f);
            Sound.Play(audioSours, soundFire, 0.5f, true, false, true);
            ClassLevelController.LevelController.resetTimeWaitLose();
            if (particle != null) {

                // The main emitter's target is 30 above its authored constant rate. Both emitters
                // drop to 0 here and climb in actionParticle.
                maxRate = particle.emission.rate.constant + 30;
                maxRateBlack = particleBlack.emission.rate.constant;
                emissionModule.rate = new ParticleSystem.MinMaxCurve (0);
                emissionModuleBlack.rate = new ParticleSystem.MinMaxCurve (0);
                StartCoroutine (actionParticle ());
            }
        }
    }

    IEnumerator actionParticle(){
        particle.Play();
        particleBlack.Play();



        // Each rate rises by 2 per step until it reaches its target, so a target of 40 from 0
        // takes 20 steps. The loop exits early if the burn ends or the wood enters water.
        while ((curRate < maxRate || curRateBlack < maxRateBlack) && isFireing) {

            if (curRate < maxRate) {
                curRate += 2;
            }

            if (curRateBlack < maxRateBlack) {
                curRateBlack += 2;
            }

            emissionModule.rate = new ParticleSystem.MinMaxCurve (curRate);
            emissionModuleBlack.rate = new ParticleSystem.MinMaxCurve (curRateBlack);
            if (isInWaterNow) {
                break;
            }
            yield return new WaitForFixedUpdate ();
        }

    }

    override public void endActionBlack()
    {

        // A blackening that finishes after the fire was put out is ignored.
        if (!isFireing) {          
            return;
        }

        // From now on, fragments get the smaller impulse and rotation values.
        isBlack = true;
    
        ClassLevelController.LevelController.resetTimeWaitLose();

        if (isAllowDestroyFromFire) {
            StartCoroutine(actionHideParticle());
        }
    }

    IEnumerator actionHideParticle()
    {   
        int step = 0;
        // Water can cancel any stage below, because each loop and the final createOskoloks call
        // check isFireing.
        while (++step < timeFireingIfBlack && isFireing)
        {
            yield return new WaitForFixedUpdate();
        }

        ClassLevelController.LevelController.resetTimeWaitLose();

        while ((curRate -= 3) > -30 && isFireing)
        {
            
            curRateBlack -= 3;
            

            emissionModule.rate = new ParticleSystem.MinMaxCurve(curRate);
            emissionModuleBlack.rate = new ParticleSystem.MinMaxCurve(curRateBlack);
            yield return new WaitForFixedUpdate();
        }

        ClassLevelController.LevelController.resetTimeWaitLose();

        curRate = 0;

        while ((curRate += 1) < 5 && isFireing) {
            yield return new WaitForFixedUpdate();
        }
        if (isFireing) {
            createOskoloks();
        }
    }
 

    override public void FixedUpdate()
    {
        base.FixedUpdate();
        // A Length of 0 skips the neighbour loop entirely.
        if (isFireing && arrWoodsTochedDefould.Length != 0)
        {
            foreach (ClassWoodFire wood in arrWoodsTochedDefould)
            {
                if (wood != null)
                {
                    wood.isStayInFireWoodTrigger = true;  
                }
            }
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (isFireing)
        {
            // Looks for ClassDestroyObjects on the root of the other object, then falls back to
            // ClassBee on the collider's own transform. The assignment compiles only because
            // ClassBee converts to ClassDestroyObjects.
            var touched = other.transform.root.GetComponent<ClassDestroyObjects>();
            if (touched == null)
            {
                touched = other.transform.GetComponent<ClassBee>();
            }
            // Objects that are already burning are not flagged again.
            if (touched != null && !touched.isFireing)
            {
                touched.isStayInFireWoodTrigger = true;
            }
        }
    }
 
    override public Vector2 getImpForOskoloks()
    {
        // Blackened wood gives (0.2,0.3) instead of (1.6,2.1).
        if (isBlack)
        {
            return new Vector2(0.2f,0.3f);
        } 

        return new Vector2(1.6f,2.1f);
    }

    override public void detectDamage(Collision2D collision, bool isRepeateFromOtherObject = false)
    {
        // Bee collisions skip the base damage check but still go through the ship and rock tests.
        if (collision.gameObject.tag != "bee") {
            base.detectDamage(collision, isRepeateFromOtherObject);   
        }
        if (isDestroyFromShip && collision.gameObject.tag == "ship") {
            createOskoloks();   
        }
        if (isDestroyFromRock && collision.gameObject.tag == "rock")
        {
            // A rock hit calls createOskoloks after 4 fixed steps.
            StartCoroutine(waitDestoryFromRock());
        }

    }

    IEnumerator waitDestoryFromRock()
    {
        int step = 0;
        while (++step < 5)
        {
            yield return new WaitForFixedUpdate();
        }
        createOskoloks();
    }

    override public void createOskoloks()
    {
        base.createOskoloks();

    }

    override public Vector2 getRotationForOskoloks()
    {
        // Blackened wood gives (0.01,0.02) instead of (0.2,0.5).
        if (isBlack)
        {
            return new Vector2(0.01f,0.02f);
        } 

        return new Vector2(0.2f,0.5f);
    }

    override public void destroy()
    {
        base.destroy();
    }

    void OnDestroy()
    {
        // Removes destroyed wood from the list, so GetIsFireingExists never reads it.
        arrClassWood.Remove(this);

    }

}
