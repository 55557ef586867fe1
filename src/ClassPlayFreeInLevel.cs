/*
 * In-level promo overlay that pauses the game. startAnimFree hides the listed objects, moves the
 * disaster icons away after saving their positions, plays the open animation and sets time scale
 * to 0. stopAfterClose undoes each of these, so it relies on the positions saved by a prior
 * startAnimFree. closeAnimFree plays the close animation on the first call and closes at once on a
 * second call made while closing.
 */
using UnityEngine;

public class ClassPlayFreeInLevel : ClassBaseAnimation
{
	public override void Start()
	{
		base.Start();
		ClassPlayFreeInLevel.PlayFreeInLevel = this;
		// Start registers the static reference before hiding, so the overlay can be found while
		// inactive.
		base.gameObject.SetActive(false);
	}

	public void startAnimFree(bool isAutoShow = false)
	{
		this.isStartClose = false;
		foreach (GameObject obj in this.arrGameObj)
		{
			obj.SetActive(false);
		}
		foreach (ClassBaseIconDisaster classBaseIconDisaster in ClassBaseIconDisaster.ArrIconDisasterObjClass)
		{
			classBaseIconDisaster.tempPos = classBaseIconDisaster.transform.position;
			// Position is kept in tempPos so stopAfterClose can put each icon back.
			classBaseIconDisaster.transform.position = new Vector2(Screen.width, Screen.height);
		}
		this.anim.Play("animFreeInLevel");
		this.playAnimate();
		Time.timeScale = 0f;
		ClassPlayFreeInLevel.IsPromoActive = true;
		ClassBaseGameObject.SetPauseResumeGameToAll(true);
		if (ClassLevelController.LevelController != null)
		{
			ClassLevelController.LevelController.isPause = true;
		}
		if (isAutoShow)
		{
			ClassPlayFreeInLevel.IsAutoPromoWasInThisSession = true;
			// Saved both for this session and in PlayerPrefs.
			PlayerPrefs.SetInt(ClassPlayFreeInLevel.AUTO_SHOW_PROMO_IN_LEVEL, 1);
		}
	}

	public void stopAfterStart()
	{
		this.stopAnimate();
		this.isStartClose = false;
	}

	public void stopAfterClose()
	{
		this.stopAnimate();
		Time.timeScale = 1f;
		this.isStartClose = false;
		foreach (GameObject obj in this.arrGameObj)
		{
			obj.SetActive(true);
		}
		foreach (ClassBaseIconDisaster classBaseIconDisaster in ClassBaseIconDisaster.ArrIconDisasterObjClass)
		{
			classBaseIconDisaster.transform.position = classBaseIconDisaster.tempPos;
		}
		ClassPlayFreeInLevel.IsPromoActive = false;
		base.gameObject.SetActive(false);
		ClassBaseGameObject.SetPauseResumeGameToAll(false);
		if (ClassLevelController.LevelController != null)
		{
			ClassLevelController.LevelController.isPause = false;
		}
	}

	public void closeAnimFree()
	{
		if (!this.isStartClose)
		{
			this.isStartClose = true;
			this.anim.Play("animCloseFreeInLevel");
			this.playAnimate();
		}
		else
		{
			// A second close request skips the rest of the close animation.
			this.stopAfterClose();
		}
	}

	public virtual void clickIconPROMO()
	{
		ClassLinks.CkickPROMO();
	}

	private void OnDestroy()
	{
		ClassPlayFreeInLevel.PlayFreeInLevel = null;
	}

	public static string AUTO_SHOW_PROMO_IN_LEVEL = "AUTO_SHOW_PROMO_IN_LEVEL";

	public static ClassPlayFreeInLevel PlayFreeInLevel = null;

	public static bool IsPromoActive = false;

	public static bool IsAutoPromoWasInThisSession = false;

	public GameObject[] arrGameObj;

	private bool isStartClose;
}
