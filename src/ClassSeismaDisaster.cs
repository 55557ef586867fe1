/*
 * Runs the earthquake disaster. After activation, the first ground press picks that ground, calls
 * its createSeisma and starts the disaster, then waits for SEISMA_OVER to deactivate the icon. The
 * press listener removes itself, so only one ground is chosen per activation.
 */
using UnityEngine;

public class ClassSeismaDisaster : ClassBaseIconDisaster
{
    private GameObject groundSeisma;

    override public void Start()
    {
        base.Start();
        nameDisaster = "EARTHQUAKE";
    }

    override public void setActivate()
    {
        base.setActivate();
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_DOWN, startSeisma);
    }
    private void startSeisma (object sender)
    {
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_DOWN, startSeisma);
        groundSeisma = (GameObject)sender;
        groundSeisma.GetComponent<ClassGroundSeisma>().createSeisma();
        setStartDisaster();
        NotificationCenter.getI.addCallback(ClassGroundSeisma.SEISMA_OVER, overSeisma);
    }

    private void overSeisma (object sender)
    {
        NotificationCenter.getI.removeCallback(ClassGroundSeisma.SEISMA_OVER, overSeisma);
        if (isStarted)
        {
            setDeactivate();
        }
    }

    public override void stop()
    {
        base.stop();
        // stop ends through setDisasterOver, not setDeactivate, so cancelSeismaDisaster is not
        // called on this path.
        removeListeners();
        setDisasterOver();
    }

    override public void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster)
    {
        // Only a starting landslide deactivates this icon; any other disaster is ignored.
        if (classObjectStartedDisaster is ClassLandDisaster)
        {
            base.setDeactivateByStartedOtherDisaster(classObjectStartedDisaster);
        }
    }

    override public void setDeactivate()
    {
        // While started, the stored ground is told to cancel before the base deactivation; this
        // needs groundSeisma, which startSeisma set.
        if (isStarted)
        {
            NotificationCenter.getI.removeCallback(ClassGroundSeisma.SEISMA_OVER, overSeisma);
            groundSeisma.GetComponent<ClassGroundSeisma>().cancelSeismaDisaster();
        } 
        base.setDeactivate();
        removeListeners();
    }

    void removeListeners()
    {
		NotificationCenter.getI.removeCallback(ClassGroundSeisma.SEISMA_OVER, overSeisma);
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_DOWN, startSeisma);
    }

    override public void destroy()
    {
        removeListeners();
        base.destroy();
    }
}
