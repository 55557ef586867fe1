/*
 * Timed explosive: a qualifying collision starts a countdown shown in textTimer that drops from 3
 * by one every sizeStep physics steps and explodes through startBlowAndDesroy after passing 0. A
 * blow from elsewhere skips the countdown, so the next physics step explodes it. Exploding shakes
 * the main camera unless a tween is already running on it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ClassDymanit : ClassDestroyObjects
{
    public float    kForce = 1;

    int timeBeforBlow = 0;

    public Text     textTimer;

    int             timerText     =  0;
    int             timer         =  0;
    int             step          = 3;

    public AudioClip soundFitil;

    AudioSource audioSours;

    public int      sizeStep      = 20;

    public GameObject ignorObject;
    public bool  isDynamicBodyForJoint = true;
    public override void Start()
    {
        base.Start();
        isRealDynamicBody = isDynamicBodyForJoint;
        audioSours = gameObject.AddComponent<AudioSource>();

        // With a destroy threshold of 0.01 and a crack threshold of 99999, almost any collision
        // after the first 20 steps reaches setDamageFromCollision, which here starts the timer.
        createOwnPhysicParam(99999, 0.01f);
        timeInFire2 = 40;

        isAllowImpFromBlow = false;
        textTimer.enabled = false;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if (isDestroyStart == true)
        {
            // With sizeStep 20 the display reads 3, 2, 1, 0 at 20-step intervals, and the blow
            // fires on the 80th step after the start.
            if(++timer >= sizeStep)
            {
                timer = 0;

                if(--step == -1)
                {
                    textTimer.enabled = false;
                    startBlowAndDesroy(kForce);
                }

                textTimer.text = step.ToString();
            }
        }
    }

    public override void OnMiddleAnimation()
    {
        base.OnMiddleAnimation();

        if (!DOTween.IsTweening(Camera.main.transform))
        { 
            Camera.main.transform.DOShakePosition(1.1f, 0.45f, 12, 45, false, true);
        }
    }

    public override Vector2 getImpForOskoloks()
    {
        return new Vector2(1.5f, 1.8f);
    }

    public void startTimer()
    {
        Sound.Play(audioSours, soundFitil, 0.4f);
        isDestroyStart = true;
        textTimer.enabled = true;
        textTimer.text = step.ToString();
    }

    public override Vector2 getRotationForOskoloks()
    {
        return new Vector2(0.1f, 0.3f );
    }

    public override void onBlow(Vector3 posBlow, float kForce = 1)
    {
        step = 0;
        timer = sizeStep;
        isDestroyStart = true;
    }

    public override void setDamageFromCollision(Collision2D collision, float force)
    {
        // Contacts with ignorObject are skipped; once the timer is running, further hits change
        // nothing.
        if(ignorObject == collision.gameObject)
        {
            return;
        }

        if (isDestroyStart == false)
        {
            startTimer();
        }
    }

    public override void destroy()
    {
        base.destroy();
    }
}
