/*
 * Runs the flood disaster from its icon. Activation shows a waterLine instance, the first mouse
 * release arms a mouse-press listener, and a press then spawns the water object after one physics
 * step. While the water runs, the icon waits for two events. WATER_MAX deactivates the icon and
 * plays the action sound. WATER_OVER tells every egg-tagged object to stop its water reaction and
 * ends the disaster. isStartWater blocks a second start until the water is over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
*	Вода
*/
public class ClassIconWaterDisaster : ClassBaseIconDisaster
{
	public GameObject waterLine;
	public GameObject water;

	private GameObject cloneWaterLine;
	private GameObject cloneWater;
	bool isStartWater = false;
	int pauseClick;

    override public void Start()
    {
        base.Start();
		isLoopSoundAction = true;
        nameDisaster = "FLOOD";
    }

	override public void setActivate()
	{
		base.setActivate();
		Vector3 pos = new Vector3(0, 0, 0);
		cloneWaterLine = Instantiate(waterLine, pos, Quaternion.identity);

		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
	}

	public void startListenerMouseDownToStartDisaster (object sender)
	{
		// Switching to mouse-down here means the release that ends the current click cannot start
		// the flood; only a later press can.
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
	}

	void mouseDownToStart(object sender)
	{
		if (isPause)
		{
			return;
		}

        if (isActivate && !isStartWater)
		{
			StartCoroutine (waitTestIsClickOnIcon());
		}
	}

	override public void setStartDisaster(bool isStartTimer = false, int timeWork = 10)
    {
        base.setStartDisaster(isStartTimer, timeWork);
		ClassAchievements.MakeAchiByName(ClassAchievements.USE_FLOOD);
    }

	IEnumerator waitTestIsClickOnIcon ()
    {
		// Waiting one FixedUpdate lets other handlers of the same press change isActivate or
		// isStartWater first. The repeated check then decides whether the flood still starts.
		yield return new WaitForFixedUpdate ();
		if (isActivate && !isStartWater)
        {
            startWater();
        }
    }

	void startWater()
	{
		setStartDisaster();
		DestroyObject(cloneWaterLine);
		cloneWaterLine = null;
		// The water is spawned at the world origin, like the waterLine.
		cloneWater = Instantiate(water, new Vector3(0, 0, 0), Quaternion.identity);
		isStartWater = true;
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
		NotificationCenter.getI.addCallback(ClassWaterDisaster.WATER_OVER, waterHasOver);
        NotificationCenter.getI.addCallback(ClassWaterDisaster.WATER_MAX, waterHasMax);
	}

    void waterHasMax (object sender)
    {
        NotificationCenter.getI.removeCallback(ClassWaterDisaster.WATER_MAX, waterHasMax);
        setDeactivate();
        // Sound.Play runs after setDeactivate, so the action sound starts only once the icon has
        // been deactivated.
        Sound.Play(audioSours, soundAction, volumeAction, isLoopSoundAction, false, true);
    }

	void waterHasOver (object sender)
	{
		NotificationCenter.getI.removeCallback(ClassWaterDisaster.WATER_OVER, waterHasOver);
		isStartWater = false;
        GameObject[] eggArray = GameObject.FindGameObjectsWithTag("egg");
        foreach (GameObject egg in eggArray)
        {
			// SendMessage with its default option requires a receiver, so every object tagged egg
			// is expected to have a stopActionWater method.
			egg.SendMessage("stopActionWater");
        }
		setDisasterOver();
	}

    override public void setDisasterOver()
    {
        base.setDisasterOver();
    }

    override public void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster)
    {
        
    }

    override public void setDeactivate()
    {
		base.setDeactivate();
        // Only WATER_MAX and the mouse listeners are dropped here; WATER_OVER stays subscribed so
        // waterHasOver still runs after deactivation.
        NotificationCenter.getI.removeCallback(ClassWaterDisaster.WATER_MAX, waterHasMax);
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
		pauseClick = 0;
		if (cloneWaterLine != null)
		{
			Destroy(cloneWaterLine);
		}
	}

	override public void stop()
    {
        base.stop();
        // Requires startWater to have run, since cloneWater is assigned only there.
        cloneWater.GetComponent<ClassWaterDisaster>().setCoursDown();
        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
    }

    void removeListeners()
    {
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
        NotificationCenter.getI.removeCallback(ClassWaterDisaster.WATER_OVER, waterHasOver);
        NotificationCenter.getI.removeCallback(ClassWaterDisaster.WATER_MAX, waterHasMax);
    }

    override public void destroy()
    {
        removeListeners();
        if (cloneWater != null)
        {
            Destroy(cloneWater);
        }
        if (cloneWaterLine != null)
        {
            Destroy(cloneWaterLine);
        }
        base.destroy();
    }
}
