/*
 * Runs the wind disaster. Activation shows two mirrored wind arrows at the screen edges, the first
 * mouse release arms a mouse-press listener, and a press inside the screen's vertical span picks
 * the wind direction from which half was clicked. Starting removes the arrows, runs the disaster
 * on a timer of timerAction and switches wind on for all dynamic objects. While it runs, Update
 * spawns vetrinka objects off to one side every fourth frame. A wind deactivated because another
 * wind icon started does not switch the wind off.
 */
using UnityEngine;

public class ClassWindDisaster : ClassBaseIconDisaster
{
	public GameObject strelkaWind;
	public GameObject objVetrinka;
	public int timerAction = 15;
	private GameObject clonLeftStrelka;
	private GameObject clonRightStrelka;
	private int pauseCreateVetrinka;
	private bool isWasRunOtherWind;

	override public void Start()
	{
		base.Start();
		isWithTimer = true;
		volumeAction = 0.5f;
		nameDisaster = "WIND";
	}

	override public void setActivate()
	{
		base.setActivate();
		Vector3 pos = new Vector3(-worldScreenSize.x/2, 0, 0);
		Vector3 pos2 = new Vector3(worldScreenSize.x/2, 0, 0);
		clonLeftStrelka = Instantiate(strelkaWind, pos, Quaternion.identity);
		clonRightStrelka = Instantiate(strelkaWind, pos2, Quaternion.identity);
		// A negative x scale mirrors the right-hand copy so it faces the other way.
		clonRightStrelka.transform.localScale = new Vector3 (-1, 1, 0);
		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
	}

	public void startListenerMouseDownToStartDisaster (object sender)
	{
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
	}

	void mouseDownToStart(object sender)
	{
		if (isPause)
		{
			return;
		}
		if (isActivate)
		{
			
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float worldMousePosYMaxOffset = worldScreenSize.y / 2;
			// Both offsets equal half the screen height, so a press is accepted when the absolute
			// value of its y is at most half of worldScreenSize.y; with a height of 10, y 4 is
			// taken and y 6 ignored.
			float worldMousePosYMinOffset = worldScreenSize.y - worldMousePosYMaxOffset;
			

			if (Mathf.Abs(mousePos.y) <= worldMousePosYMinOffset)
			{
				// A press right of x 0 sets coursVeter to -1; a press on the left or on the line
				// sets it to 1.
				if (mousePos.x > 0)
				{
                    ClassIconController.coursVeter = -1;
				}
				else
				{
                    ClassIconController.coursVeter = 1;
				}
				startVeter();
			}
		}
	}

	void startVeter()
	{
		removeListeners();
		Destroy(clonLeftStrelka);
		Destroy(clonRightStrelka);
		setStartDisaster(isWithTimer, timerAction);
        ClassDynamicObjects.StartOrStopVeterAll(true);
	}

	override public void setStartDisaster(bool isStartTimer = false, int timeWork = 10)
	{
		base.setStartDisaster(isStartTimer, timeWork);
		ClassAchievements.MakeAchiByName(ClassAchievements.USE_WIND);
	}

	public override void Update()
	{
		base.Update();
		if ((isStarted) && (!ClassLevelController.LevelController.isPause))
		{
			// The counter runs 3, 2, 1, 0 and spawns when it drops below 0, so one spawn every
			// four frames. The first spawn comes on the first started frame, since the counter
			// begins at 0.
			if (--pauseCreateVetrinka < 0)
			{
				pauseCreateVetrinka = 3;
                // The spawn x is a full worldScreenSize.x toward coursVeter, twice as far out as
                // the arrows; for -1 it is -worldScreenSize.x.
                float posXVetrinka = worldScreenSize.x * ClassIconController.coursVeter;
				float posYVetrinka = Random.Range(-worldScreenSize.y, worldScreenSize.y);
				Vector3 vetrinkaSpawnPos = new Vector3(posXVetrinka, posYVetrinka, transform.position.z);
				GameObject vetrinka =  Instantiate(objVetrinka, vetrinkaSpawnPos, Quaternion.identity);
				// The x scale becomes -coursVeter times 1.5, so 1.5 for -1, while y and z grow to
				// 1.5 times the prefab's scale.
				vetrinka.transform.localScale = new Vector3(-ClassIconController.coursVeter*1.5f, vetrinka.transform.localScale.y*1.5f, vetrinka.transform.localScale.z*1.5f);
			}
		}
	}

	override public void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster)
	{
		if (classObjectStartedDisaster is ClassWindDisaster)
		{
			// Set before the base call so setDeactivate skips StartOrStopVeterAll(false), leaving
			// objects blowing for the new wind, and then clears the flag.
			isWasRunOtherWind = true;
			base.setDeactivateByStartedOtherDisaster(classObjectStartedDisaster);
		}
	}

	override public void setDeactivate()
	{
		base.setDeactivate();
		removeListeners();
		if (!isWasRunOtherWind)
		{
            ClassDynamicObjects.StartOrStopVeterAll(false);
		}
		else
		{
			isWasRunOtherWind = false;
		}
		Destroy(clonLeftStrelka);
		Destroy(clonRightStrelka);
	}

	void removeListeners()
	{
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
	}

	public override void stop()
	{
		base.stop();
		removeListeners();
		setDisasterOver();
	}
}
