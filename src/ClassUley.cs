/*
 * Moves a hive to a resting height, hands its settings to each child ClassBee, and later sends
 * every bee at an aim or back home. Any order to the bees also stops that move. While the hive has
 * no children left, it posts COUNT_BEE_0 on every physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassUley : ClassBaseGameObject
{
    private ArrayList arrBees = new ArrayList();
    public static string COUNT_BEE_0 = "COUNT_BEE_0";
    public bool isOskConnected = true;
    public float otskokBee = 45f;
    public float k_Forse = 1f;

    Vector3 velocityUley;
    static int ID = 0;
    Vector3 posEndUley;
    Coroutine moveCoroutine;

    [HideInInspector]
    public int idd;
    public bool isDestroyed;
    public int timeLiveInWater;

    override public void Start()
    {
        base.Start();
        // ID is static and only grows, so each hive created while the game runs gets a distinct
        // idd.
        ID++;
        idd = ID;
        foreach (Transform child in transform)
        {
            arrBees.Add(child.gameObject);
            // Every direct child needs a ClassBee, and the hive's values override the bees' own.
            child.gameObject.GetComponent<ClassBee>().otskok = otskokBee;
            child.gameObject.GetComponent<ClassBee>().k_Forse = k_Forse;
            child.gameObject.GetComponent<ClassBee>().timeLiveInWater = timeLiveInWater;
            child.gameObject.GetComponent<ClassBee>().isOskConnected = isOskConnected;
        }

        velocityUley = new Vector3(0, 5, 0);
        posEndUley = new Vector3(0, worldScreenSize.y * 0.7f, 0);
        moveCoroutine = StartCoroutine(moveFirst());
    }

    public override void removeFirstIfOutOfScreen()
    {

    }

    IEnumerator moveFirst()
    {
        // SmoothDamp runs every 0.01 s with a smoothing time of 0.3 s, starting from velocity
        // (0,5,0); the loop ends only once the velocity reaches exactly zero.
        while (velocityUley.magnitude > 0)
        {
            transform.position = Vector3.SmoothDamp(transform.position, posEndUley, ref velocityUley, 0.3f);
            yield return new WaitForSeconds(0.01f);
        }
    }

    void stopMoveFirst()
    {
        if (moveCoroutine != null) StopCoroutine(moveCoroutine);
    }

    void FixedUpdate()
    {
        if (transform.childCount == 0)
        {
            NotificationCenter.getI.postNotification(COUNT_BEE_0, gameObject);
        }
    }

    public void startBeesFlyToAim(object target)
    {
        stopMoveFirst();

        foreach (GameObject go in arrBees)
        {
            // Destroyed bees stay in the list, but Unity's == treats them as null, so they are
            // skipped.
            if (go != null)
            {
                // The target must be a GameObject, or the cast throws.
                go.GetComponent<ClassBee>().startFlyToAim((GameObject)target);
            }
        }
    }

    public void startBeesFlyToHome()
    {
        stopMoveFirst();

        foreach (GameObject go in arrBees)
        {
            if (go != null)
            {
                go.GetComponent<ClassBee>().startFlyToHome();
            }
        }
    }

    override public void destroy()
    {
        isDestroyed = true;
        stopMoveFirst();
        arrBees = null;
        base.destroy();
    }
}
