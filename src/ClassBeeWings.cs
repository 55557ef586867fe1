/*
 * Flickers the bee's wings by toggling the renderer every second Update until stop() is called,
 * which leaves them visible; while paused they are shown steadily.
 */
using UnityEngine;

public class ClassBeeWings : ClassBaseGameObject
{
    bool isActive = true;
    bool isVis;
    int step;

    override public void Start()
    {
        base.Start();
    }

    public override void removeFirstIfOutOfScreen()
    {
    }

    public void stop()
    {
        render.enabled = true;
        isActive = false;
    }

    override public void Update()
    {
        base.Update();
        if (isPause) { render.enabled = true; return; }

        if (isActive)
        {
            step++;
            if (step > 1)
            {
                isVis = !isVis;
                render.enabled = isVis;
                step = 0;
            }
        }
    }
}
