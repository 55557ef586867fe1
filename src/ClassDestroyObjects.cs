/*
 * Breakable physics object: fire, blows and strong collisions all lead to createOskoloks, which
 * spawns the oskolki prefab, may take destroyWithObject down too, and clears isLive so the base
 * Update removes the object. Collision damage is ignored for the first 20 physics steps; after
 * that, the score from getForceCollideObject is compared with impactToDestroy and impactToCrack. A
 * crack swaps in picCrak, halves impactToDestroy and blocks further damage checks for one second.
 * When a blow prefab is set, startBlowAndDesroy spawns it instead of calling createOskoloks
 * directly, and OnMiddleAnimation is the hook that calls it.
 */
using UnityEngine;
using System.Collections;

public class ClassDestroyObjects : ClassDynamicObjects
{
    public  GameObject  oskolki;
    public  Sprite      picCrak;
    public  GameObject  blow;
    public GameObject    destroyWithObject;
    public  GameObject  destroyFromObject;

    public bool isAllowDestroyFromFire                =  true;
    public bool isAllowDestroyFromBlow                =  true;
    [HideInInspector]
    public bool isAllowDestroyFromCollision      =  true;

    /// <summary>
    /// A collision with an object carrying this tag counts as a forced hit, scored 9999.
    /// </summary>
    public string destoryFromTagObject = "?";

    public bool isDestroyWithObjectWithOskolok = false;

    public float kRadiusBlow = 1; 

    public int timeDestroyFromFire = 90;

    /// <summary>
    /// Once true, the fire, blow and collision handlers return early. It is set when destruction
    /// begins and again in createOskoloks.
    /// </summary>
    [HideInInspector]
    public bool isDestroyStart;
    [HideInInspector]
    public bool isCrakStart;

    public bool isFireing;

    public  int timeStayInFireWoodTrigger = 0;
    public  bool isStayInFireWoodTrigger = false;

    /// <summary>
    /// Stays false until FixedUpdate has run 20 times, so contacts made during the first 20 physics
    /// steps cause no damage.
    /// </summary>
    bool    isAlowFirstDetectDamage = false;
    int timeInLive = 0;
    bool  isActionAnalizeImpuls   = false;

    bool isStartDestroyFromCollision = false;
    bool isWaitAfterCrack = false;

    bool isDestroyWithObjHeppened;

    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// The collider's shared material is copied before it is changed, so the override does not
    /// alter other colliders that share the asset; a collider without a material gets a new one.
    /// Only values above 0 override. A BoxCollider2D is preferred over a CircleCollider2D.
    /// </summary>
    public virtual void createOwnPhysicParam(float baseCrack, float baseImpact)
    {
        impactToDestroy = baseImpact;
        impactToCrack = baseCrack;

        if (ownFriction > 0 || ownBounciness > 0)
        {
            Collider2D box = GetComponent<BoxCollider2D>();
            if (box == null)
            {
                box = GetComponent<CircleCollider2D>();
            }

            if (box != null)
            {
                PhysicsMaterial2D ownMaterial = box.sharedMaterial != null ? Instantiate(box.sharedMaterial) : new PhysicsMaterial2D();

                if (ownFriction > 0)
                {
                    ownMaterial.friction = ownFriction;
                }

                if (ownBounciness > 0)
                {
                    ownMaterial.bounciness = ownBounciness;
                }

                box.sharedMaterial = ownMaterial;
            }
        }
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if (isAlowFirstDetectDamage == false)
        {
            if (++timeInLive == 20)
            {
                isAlowFirstDetectDamage = true;
            }
        }

        // The flag is cleared at the end of every step, so the counter advances only on steps
        // where it was set again beforehand. With the default 90, fire destruction starts on the
        // 91st such step.
        if (isDestroyStart == false && isStayInFireWoodTrigger == true)
        {
            if(isFireing == false)
            {
                if (++timeStayInFireWoodTrigger > timeDestroyFromFire)
                {
                    startDestroyFromFire();
                }
            }
            isStayInFireWoodTrigger = false;
        }
    }

    public override void onFire(ClassFire classObjfire)
    {
        if (isDestroyStart == true)
        {
            return;
        }

        base.onFire(classObjfire);

        if (timeInFire2 == 0)
        {
            startDestroyFromFire();
        }
    }

    public override void onBlow(Vector3 posBlow, float kForce = 1)
    {
        if (isDestroyStart == true)
        {
            return;
        }

        base.onBlow(posBlow, kForce);

        startDestroyFromBlow();
    }

    public virtual void startDestroyFromFire()
    {
        if(isAllowDestroyFromFire == false)
        {
            return;
        }

        isFireing = true;

        startBlowAndDesroy(1);
    }

    public virtual void startDestroyFromBlow()
    {
        if (isAllowDestroyFromBlow == false)
        {
            return;
        }

        startBlowAndDesroy(1);
    }

    /// <summary>
    /// isDestroyStart is set first, so handlers that arrive during the blow animation are ignored.
    /// The spawned ClassBlow receives this object, kForce and kRadiusBlow.
    /// </summary>
    public virtual void startBlowAndDesroy(float kForce = 1)
    {
        isDestroyStart = true;

        if (blow  !=  null)
        {
            GameObject blowIstance            = Instantiate(blow, transform.position, Quaternion.identity);
            blowIstance.GetComponent<ClassBlow>().parentObj = gameObject;
            blowIstance.GetComponent<ClassBlow>().kForce = kForce;
            blowIstance.GetComponent<ClassBlow>().kRadius = kRadiusBlow;
        }
        else
        {
            createOskoloks();
        }
    }

    public virtual void OnMiddleAnimation()
    {
        createOskoloks();
    }

    virtual public void OnCollisionEnter2D(Collision2D collision)
    {
        if(isDestroyStart == true)
        {
            return;
        }

        if(isAllowDestroyFromCollision==false)
        {
            return;
        }

        if (isAlowFirstDetectDamage == true)
        {
            detectDamage(collision);
        }
    }

    virtual public void OnCollisionStay2D(Collision2D collision)
    {
        if (isDestroyStart == true)
        {
            return;
        }

        if (isAllowDestroyFromCollision == false)
        {
            return;
        }

        if (isAlowFirstDetectDamage == true)
        {
            detectDamage(collision);
        }
    }

    /// <summary>
    /// A matching destroyFromObject or tag forces a score of 9999. Otherwise a force at or above
    /// impactToDestroy destroys the object, and a lower force at or above impactToCrack cracks it
    /// once. No damage is taken while impactToDestroy is 0 or isWaitAfterCrack is set. Example:
    /// relative speed 2 gives force 40, and with thresholds 50 and 30 that cracks.
    /// </summary>
    virtual public void detectDamage(Collision2D collision, bool isRepeateFromOtherObject = false)
    {
        GameObject   other              = collision.gameObject;
        bool         isDestroyNow       = false;

        if (isDestroyStart == false)
        {
            if (destroyFromObject == other)
            {
                isDestroyNow = true;
            }

            if (destoryFromTagObject == other.tag)
            {
                isDestroyNow = true;
            }

            if (impactToDestroy != 0 && isWaitAfterCrack == false)
            {
                if (isDestroyNow == true)
                {
                    setDamageFromCollision(collision, 9999);
                }
                else
                {
                    float force = getForceCollideObject(collision);
                    if ( force >= impactToDestroy)
                    {
                        setDamageFromCollision(collision, force);
                    }
                    else
                    if (force >= impactToCrack && isCrakStart == false)
                    {
                        setCrackFromCollision(collision, force);
                    }
                }
            }
        }
    }

    virtual public void setCrackFromCollision(Collision2D collision, float force)
    {
        // The crack sprite is used only when picCrak exists, but isCrakStart is set either way, so
        // no later crack is tried. Halving turns a destroy threshold of 50 into 25.
        if (picCrak   !=   null   &&   isCrakStart == false)
        {
            (render as SpriteRenderer).sprite = picCrak;
            impactToDestroy /= 2;
            isWaitAfterCrack = true;
            // Called by name after 1 s of scaled time to lift the damage block.
            Invoke("waitAfterCrack", 1f);
        }

        isCrakStart = true;
    }

    void waitAfterCrack()
    {
        isWaitAfterCrack = false;
    }

    virtual public void setDamageFromCollision(Collision2D collision, float force)
    {
        // Runs once per object: with timeWaitDestroy 0 the shards appear immediately; otherwise
        // the crack shows first and the shards follow after timeWaitDestroy seconds.
        if (isStartDestroyFromCollision == false)
        {
            isStartDestroyFromCollision = true;
            if (timeWaitDestroy == 0)
            {
                createOskoloks();
            }
            else
            {
                setCrackFromCollision(collision, force);
                StartCoroutine(waitDestroyFromCollision());
            }
        }
    }

    IEnumerator waitDestroyFromCollision()
    {
        yield return new WaitForSeconds(timeWaitDestroy);
        createOskoloks();
    }

    virtual public void createOskoloks()
    {
        isDestroyStart = true;

        Vector3     parTrans              = transform.position;

        if (oskolki != null )
        {
            Quaternion rot = transform.rotation;

            GameObject  shards             = Instantiate(oskolki, parTrans, rot);
            shards.transform.localScale    = transform.localScale;

            ClassOskolkiMasloAll     shardsClass   = shards.GetComponent<ClassOskolkiMasloAll>();
            if (shardsClass != null)
            {
                // The shards receive the impulse and rotation ranges, this sprite's color and the
                // body's current velocity.
                shardsClass.setData(getImpForOskoloks(), getRotationForOskoloks(), render.material.color, body.velocity);
            }
        }

        // The link is used once and then cleared. A partner linked back finds this object's
        // isDestroyStart already true and returns, so mutual links stop after one round.
        if(  isDestroyWithObjHeppened == false && destroyWithObject != null)
        {
            isDestroyWithObjHeppened = true;
            destroyWithObject.GetComponent<ClassDestroyObjects>().destoyFromOtherObject();
            destroyWithObject = null;
        }

        isLive = false;
    }

    public virtual void destoyFromOtherObject()
    {
        if(isDestroyStart == true)
        {
            return;
        }

        if (isDestroyWithObjectWithOskolok == false)
        {
            gameObject.SetActive(false);
        }
        else
        {
            createOskoloks();
        }
    }

    public virtual float getForceCollideObject(Collision2D collision)
    {
        // Ten times the squared relative speed: speed 3 scores 90, and doubling the speed
        // quadruples the score.
        return collision.relativeVelocity.sqrMagnitude * 10;
    }

    virtual public Vector2 getImpForOskoloks()
    {
        return new Vector2(1.6f, 2.1f);
    }

    virtual public Vector2 getRotationForOskoloks()
    {
        return new Vector2(0.1f, 0.3f);
    }
}
