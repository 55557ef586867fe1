/*
 * Ball Lightning icon: selecting it flashes the background and, half a second later, spawns a
 * fireball at the top centre of the screen. The disaster starts, with no timer, when its own ball
 * posts BALL_START_GO. It ends when that ball posts BALL_DESTROYED. Another disaster starting does
 * not deactivate it.
 */
using UnityEngine;

public class ClassIconBallDisaster : ClassBaseIconDisaster
{
    public GameObject fireball;

    ClassFireBall curBall;



    public static int ID;
    public int idd;
    public float kForce = 1;
    public float kRadiusBlow = 1;

    public override void Start()
    {
        base.Start();
        // ID is static and is never reset, so idd keeps rising across levels.
        ID++;
        idd = ID;
        nameDisaster = "Ball Lightning";
    }

    public override void setActivate()
    {
        base.setActivate();
        ClassPicFon.PicFon.startFlash();
        if (!isStarted)
        {
            // createBall checks isActivate again, so unselecting within the 0.5 s delay spawns no
            // ball.
            Invoke("createBall", 0.5f);
        }
    }

    void createBall()
    {
        if (isActivate)
        {
            GameObject ball = Instantiate(fireball, new Vector3(0, worldScreenSize.y * 0.75f, 0), Quaternion.identity);
            curBall = ball.GetComponent<ClassFireBall>();
            // Multiplies into the prefab's own values; for example, a ball kForce of 2 and an icon
            // kForce of 1.5 give 3.
            curBall.kForce *= kForce;
            curBall.kRadiusBlow *= kRadiusBlow;
            NotificationCenter.getI.addCallback(ClassFireBall.BALL_START_GO, new NotificationCenter.callback(startBallToAim));
            NotificationCenter.getI.addCallback(ClassFireBall.BALL_DESTROYED, new NotificationCenter.callback(ballDestroyed));
        }
    }

    void startBallToAim(object sender)
    {
        // Every ball posts this notification, so only this icon's own ball counts.
        if (curBall != null && (sender as GameObject) == curBall.gameObject) {
            setStartDisaster(false);
            NotificationCenter.getI.removeCallback(ClassFireBall.BALL_START_GO, new NotificationCenter.callback(startBallToAim));
        }

    }

    void ballDestroyed(object sender)
    {
        GameObject obj = sender as GameObject;
        if (curBall != null && curBall.gameObject == obj)
        {
            setDeactivate();
            curBall = null;
            setDisasterOver();
            NotificationCenter.getI.removeCallback(ClassFireBall.BALL_DESTROYED, new NotificationCenter.callback(ballDestroyed));
        }
    }

    /// <summary>
    /// Left empty so the ball keeps going when another disaster starts.
    /// </summary>
    public override void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster)
    {
    }
    /// <summary>
    /// Runs the base cleanup first, then cancels the ball unless its destruction has already begun,
    /// and ends the disaster if it has started.
    /// </summary>
    public override void setDeactivate()
    {
        
        base.setDeactivate();

        if (curBall != null && !curBall.isDestroyStart)
        {
            curBall.cancelFireBall();
            curBall = null;
        }

        if (isStarted)
        {
            setDisasterOver();
        }
    }

    void removeListeners()
    {
        NotificationCenter.getI.removeCallback(ClassFireBall.BALL_START_GO, new NotificationCenter.callback(startBallToAim));
        NotificationCenter.getI.removeCallback(ClassFireBall.BALL_DESTROYED, new NotificationCenter.callback(ballDestroyed));
    }

    /// <summary>
    /// Drops both ball subscriptions before the base class removes the mouse callbacks and the
    /// registry entry.
    /// </summary>
    public override void destroy()
    {
        removeListeners();
        base.destroy();
    }
}
