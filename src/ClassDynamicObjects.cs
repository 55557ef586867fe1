/*
 * Each started instance is kept in the static ArrDynamicObjClass list so the static helpers can
 * sleep, wake, toggle the force effect or set the kinematic flag on all of them together; destroy
 * removes the instance. Each physics step applies the horizontal force while it is enabled, zeroes
 * tiny velocities on dynamic bodies, records the highest speed seen in the static MaxSpeed and
 * runs the off-screen test.
 */
using UnityEngine;
using System.Collections;

public class ClassDynamicObjects : ClassStaticObjects
{
    //PublicForEditor
    public bool isTestOutScreen = true;

    public float kVeter = 1;

    public bool isReactOnVeter = true;

    //var
    public static ArrayList ArrDynamicObjClass = new ArrayList();
    bool                    isStartVeter;

    /// <summary>
    /// Shared by all instances; this class only ever raises it and never resets it.
    /// </summary>
    public static float      MaxSpeed=0;

    public bool             isCalculateMaxSpeed = true;
    [HideInInspector]
    public bool             isInWater;

    public bool isSleepInFirst = true;
    public string ignorWakeUpFromDisaster = "";

    public override void Start()
    {
        base.Start();
        isRealDynamicBody = true;
        ArrDynamicObjClass.Add(this);
    }

    public static void SetAllToSleep()
    {
        foreach (ClassDynamicObjects item in ArrDynamicObjClass)
        {
            if(item != null  &&   item.body != null)
            {
                if( item.isSleepInFirst == true)
                {
                    item.body.Sleep();
                }
            }
        }
    }

    /// <summary>
    /// An object stays asleep when its ignorWakeUpFromDisaster names one of the started disasters.
    /// An empty value never matches, so such objects always wake.
    /// </summary>
    public static void SetAllWakeUp()
    {
        ArrayList arr = ClassBaseIconDisaster.GetNameStartedDisasters();

        foreach (ClassDynamicObjects item in ArrDynamicObjClass)
        {
            if (item  !=  null  &&  item.body  !=  null)
            {
                bool is_ok = true;
                foreach (string str in arr)
                {
                    if(item.ignorWakeUpFromDisaster != "" && item.ignorWakeUpFromDisaster == str)
                    {
                        is_ok = false;
                        break;
                    }
                }

                if(is_ok == true)
                {
                    item.body.WakeUp();
                }
            }
        }
    }


    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if(isStartVeter == true)
        {
            effectFromVeter();
        }

        if(body != null    &&
            body.bodyType != RigidbodyType2D.Kinematic && 
            body.bodyType != RigidbodyType2D.Static)
        {
            float speed = body.velocity.magnitude;

            if(speed != 0)
            {
                // Speeds below 0.01 snap to zero; an exact 0 skips the write.
                if(speed < 0.01)
                {
                    body.velocity = new Vector2(0, 0);
                }
            }

            if(isCalculateMaxSpeed == true)
            {
                if (speed > MaxSpeed)
                {
                    MaxSpeed = speed;
                }
            }


            if(isTestOutScreen == true)
            {
                testOutScreen();
            }
        }
    }

    public virtual void effectFromVeter()
    {
        if(isPause == true)
        {
            return;
        }

        if(body   !=   null)
        {
            float massForce = body.mass;
    
             // The force acts along x only and is scaled by mass, so every body gets the same
             // acceleration: kVeter 1, coursVeter 2 and mass 3 give a force of -6.
             body.AddForceAtPosition(new Vector2(-kVeter * ClassIconController.coursVeter * massForce, 0), body.position);
        }
    }

    public static void StartOrStopVeterAll(bool isStart)
    {
        foreach (ClassDynamicObjects item in ArrDynamicObjClass)
        {
            item.startOrStopVeter(isStart);
        }
    }

    private void  startOrStopVeter(bool isStart)
    {
        isStartVeter = isStart;
    }

    /// <summary>
    /// A body becomes kinematic exactly when isRealDynamicBody is false; items without a body are
    /// skipped.
    /// </summary>
    public static void SetRealDymanic()
    {
        foreach (ClassDynamicObjects item in ArrDynamicObjClass)
        {
            if (item.body)
            {
                item.body.isKinematic = !item.isRealDynamicBody;
            }
        }
    }

    public override void destroy()
    {
        ArrDynamicObjClass.Remove(this);
        base.destroy();
    }
}
