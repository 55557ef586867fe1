/*
 * Shakes the ground body vertically. createSeisma sets up the oscillation, and each physics step
 * moves the body by 0.5 / curScale, reversing whenever the counted offset reaches 1. curScale
 * drops by 6 per full swing, from 130 to 28, then climbs back; once it passes 130 the ground
 * returns to its start position and SEISMA_OVER is posted.
 */
using UnityEngine;

public class ClassGroundSeisma : ClassGroundBase
{
    //Static
    public static string SEISMA_OVER = "SEISMA_OVER";

    bool  isStartSeisma;
    float maxPik;
    float    curPic;
    float   stepPos;
    int coursSwing;
    int coursScale;
    int   startScale;
    int   minScale;
    int   curScale;
    Vector3 startPos;

    public virtual void cancelSeismaDisaster()
    {
        transform.position  =  startPos;
        isStartSeisma = false;
        transform.position = startPos;

        NotificationCenter.getI.postNotification(SEISMA_OVER, gameObject);
    }

    //Method

    public void createSeisma()
    {
        startPos = transform.position;

        isStartSeisma     = true;

        maxPik = 1;
        curPic = 0;
        stepPos = 0.5f;
        coursSwing = 1;

        coursScale = -6;
        startScale = 130;
        minScale = 30;
        curScale = startScale;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if (isStartSeisma)
        {
            makeSwing();

            updateLine();
        }
    }

    private void makeSwing()
    {
        float  delta = stepPos * coursSwing;

        Vector3 vec = new Vector3(transform.position.x, transform.position.y + delta/ curScale, 0);

        body.MovePosition(vec);
        curPic += delta;

        // curPic counts in fixed 0.5 steps rather than the distance actually moved, so reversals
        // come at a fixed step count and a smaller curScale gives a wider swing.
        if (Mathf.Abs(curPic) >= Mathf.Abs(maxPik))
        {
            if (coursSwing == 1)
            {
                coursSwing = -1;
            }
            else
            {
                coursSwing = 1;

                curScale += coursScale;
            }
        }

        if(curScale < minScale && coursScale < 0)
        {
            coursScale *= -1;
            return;
        }

        if (curScale > startScale )
        {
            cancelSeismaDisaster();
        }
    }

    public override void destroy()
    {
        base.destroy();
    }
}
