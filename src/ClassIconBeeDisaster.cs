/*
 * Swarm icon: selecting it spawns a hive at the top of the screen, configured from this icon's
 * fields, and sends any earlier hive home. The next egg click starts a timed swarm at that egg.
 * When the target egg dies, the swarm moves on to the nearest egg still alive; with none left, the
 * icon deactivates. The disaster is declared over when its hive reports it has no bees left.
 */
using UnityEngine;

public class ClassIconBeeDisaster : ClassBaseIconDisaster
{
    public GameObject uley;

    public float otskokBee = 45;

    /// <summary>
    /// Countdown length before the 1.15 factor; 15 becomes RoundToInt(17.25) = 17 ticks.
    /// </summary>
    public int timerAction = 15;

     public float k_Forse = 1;

    public bool isOskConnected = true;


    bool isUleyCreated = false;
    GameObject curUley;

    static int ID;
    int idd;

    GameObject curAimEgg = null;

    public int timeLiveInWater = 0;

    public bool isStopIfStartOtherBee = true;

    public override void Start()
    {
        base.Start();
        nameDisaster = "SWARM";
        // The swarm is always timed and always loops its action sound at half volume.
        isWithTimer = true;
        ID++;
        idd = ID;
        isLoopSoundAction = true;
        volumeAction = 0.5f;
    }

    public override void setActivate()
    {
        base.setActivate();

        if (!isStarted)
        {
            // A hive left over from an earlier use is sent home, and its egg-death subscription
            // removed, before a new hive replaces it.
            if (curUley != null)
            {
                curUley.GetComponent<ClassUley>().startBeesFlyToHome();
                NotificationCenter.getI.removeCallback(Egg.EGG_DIE, new NotificationCenter.callback(eggHasDied));
            }

            curUley = Instantiate(uley, new Vector3(0, worldScreenSize.y, 0), Quaternion.identity);


            curUley.GetComponent<ClassUley>().otskokBee = otskokBee;
            curUley.GetComponent<ClassUley>().k_Forse = k_Forse;
            curUley.GetComponent<ClassUley>().isOskConnected = isOskConnected;

            curUley.GetComponent<ClassUley>().timeLiveInWater = timeLiveInWater;
            isUleyCreated = true;

            // The next egg clicked becomes the first target; COUNT_BEE_0 reports when a hive has
            // emptied.
            NotificationCenter.getI.addCallback(Egg.EGG_MOUSE_DOWN, new NotificationCenter.callback(startSwarmToAim));

            NotificationCenter.getI.addCallback(ClassUley.COUNT_BEE_0, new NotificationCenter.callback(removeEmptyUley));
        }
    }

    public override void setStartDisaster(bool isStartTimer = false, int timeWork = 10)
    {
        base.setStartDisaster(isStartTimer, timeWork);

        ClassAchievements.MakeAchiByName(ClassAchievements.USE_SWARM);
    }

    /// <summary>
    /// Checks isActivate itself so the bees are sent home only on the first real deactivation.
    /// </summary>
    public override void setDeactivate()
    {
        if (isActivate)
        {
            base.setDeactivate();
            curUley.GetComponent<ClassUley>().startBeesFlyToHome();
            NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_DOWN, new NotificationCenter.callback(startSwarmToAim));
        }
    }

    public override void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster)
    {
    }

    public override void stop()
    {
        base.stop();
        NotificationCenter.getI.removeCallback(Egg.EGG_DIE, new NotificationCenter.callback(eggHasDied));
    }



    public void startSwarmToAim(object sender)
    {
        // Starts the countdown at the scaled length, then unsubscribes from egg clicks so later
        // clicks do not restart it.
        setStartDisaster(isWithTimer, Mathf.RoundToInt(timerAction*1.15f));

        NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_DOWN, new NotificationCenter.callback(startSwarmToAim));
        curUley.GetComponent<ClassUley>().startBeesFlyToAim(sender);
        curAimEgg = sender as GameObject;
        NotificationCenter.getI.addCallback(Egg.EGG_DIE, new NotificationCenter.callback(eggHasDied));
    }

    /// <summary>
    /// Only the death of the current target matters; the search starts from where that egg was.
    /// </summary>
    public void eggHasDied(object sender)
    {
        if ((sender as GameObject) == curAimEgg)
        {
            GameObject newEgg = getNeastEgg((sender as GameObject).transform.position);
            if (newEgg != null)
            {
                curAimEgg = newEgg;
                curUley.GetComponent<ClassUley>().startBeesFlyToAim(newEgg);
            }
            else
            {
                setDeactivate();
                curAimEgg = null;
            }
        }
    }

    /// <summary>
    /// Skips dead eggs and eggs already dying, unless a dying egg is in an epidemic action. Returns
    /// null when no egg qualifies.
    /// </summary>
    GameObject getNeastEgg(Vector3 curAimPos)
    {
        GameObject[] eggsArr = GameObject.FindGameObjectsWithTag("egg");
        float disMinEgg = int.MaxValue;
        GameObject objMinEgg = null;
        foreach (GameObject eggObj in eggsArr) {

            bool isOk = false;
            if (eggObj.GetComponent<Egg>().isStartDie && !eggObj.GetComponent<Egg>().isEpidemAction) {
                isOk = true;
            }
            if (eggObj.GetComponent<Egg>().isDied) {
                isOk = true;
            }

            if (!isOk) {

                float curDist = Vector3.Distance(curAimPos, eggObj.transform.position);
                if (curDist < disMinEgg) {
                    disMinEgg = curDist;
                    objMinEgg = eggObj;
                }
            
            }
        

        }

        return objMinEgg;
    }

    /// <summary>
    /// Acts only for this icon's own hive. It marks the hive not live, forgets it, and ends the
    /// disaster if it had started.
    /// </summary>
    void removeEmptyUley(object sender)
    {
        GameObject emptyUley = sender as GameObject;

        if (curUley == emptyUley)
        {
            setDeactivate();
            isUleyCreated = false;
            emptyUley.GetComponent<ClassUley>().isLive = false;
            curUley = null;
            NotificationCenter.getI.removeCallback(ClassUley.COUNT_BEE_0, new NotificationCenter.callback(removeEmptyUley));

            if (isStarted)
            {
                setDisasterOver();
            }
        }
    }

    /// <summary>
    /// Only deactivates; setDisasterOver is reached later through removeEmptyUley when the hive
    /// reports COUNT_BEE_0.
    /// </summary>
    public override void timerOver()
    {
        setDeactivate();
    }

    /// <summary>
    /// Removes all three subscriptions, whichever of them are still active.
    /// </summary>
    public override void destroy()
    {
        NotificationCenter.getI.removeCallback(ClassUley.COUNT_BEE_0, new NotificationCenter.callback(removeEmptyUley));
        NotificationCenter.getI.removeCallback(Egg.EGG_DIE, new NotificationCenter.callback(eggHasDied));
        NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_DOWN, new NotificationCenter.callback(startSwarmToAim));

        base.destroy();
    }
}
