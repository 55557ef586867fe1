/*
 * Fire disaster icon. Once activated, it listens for a mouse release, then a mouse press. One
 * physics step after that press, it drops a flying fire object above the tapped x position.
 * Chaining release before press keeps the press that activated the icon from also starting the
 * fire. The press is ignored when paused, while a UI button is held, when the icon is inactive, or
 * within one unit of worldScreenSize.y.
 */
using System.Collections;
using UnityEngine;

public class ClassFireDisasterIcon : ClassBaseIconDisaster
{
	public GameObject flyingFire;

	public override void Start()
	{
		base.Start();
		nameDisaster = "FIRE";
	}

	public override void setActivate()
	{
		base.setActivate();
		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
	}

	public void startListenerMouseDownToStartDisaster(object sender)
	{
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_DOWN, waitAfterMouseDownToStart);
	}

	private void waitAfterMouseDownToStart(object sender)
	{
		StartCoroutine(mouseDownToStart());
	}

	private IEnumerator mouseDownToStart()
	{
		yield return new WaitForFixedUpdate();
		if (!isPause && !ClassBaseButton.IsMouseDown && isActivate)
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float racno = worldScreenSize.y - 1f;
			if (pos.y <= racno)
			{
				startFire(pos);
			}
		}
	}

	private void startFire(Vector2 pos)
	{
		// Spawns at 2.5 times worldScreenSize.y, well above the visible top.
		Object.Instantiate(flyingFire, new Vector2(pos.x, worldScreenSize.y * 2.5f), Quaternion.identity);
		removeListeners();
		setStartDisaster();
	}

	public override void setStartDisaster(bool isStartTimer = false, int timeWork = 10)
	{
		base.setStartDisaster(isStartTimer, timeWork);
		// Calling stop right after starting removes the listeners and marks the disaster over, so
		// each activation fires only once.
		stop();
	}

	private void removeListeners()
	{
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, waitAfterMouseDownToStart);
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
	}

	public override void stop()
	{
		base.stop();
		removeListeners();
		setDisasterOver();
	}

	public override void destroy()
	{
		removeListeners();
		base.destroy();
	}
}
