/*
 * The story's start button: it drops in with easeOutBounce, flags when its move begins, and then
 * bounces in place forever. If the story was already seen, it waits one second before starting.
 */
using UnityEngine;

public class ClassPartStoryButton : ClassBasePartStory
{
	public override void Start()
	{
		base.Start();
		ClassPartStoryButton.IsButtonStartMove = false;
		this.easeType = iTween.EaseType.easeOutBounce;
		if (PlayerPrefs.GetInt(ClassIconLevel.IsStoryWas) == 1)
		{
			this.pauseStart = 1f;
		}
	}

	public override void startTween()
	{
		base.startTween();
		// Set after the tween starts; Start resets it to false for each new button.
		ClassPartStoryButton.IsButtonStartMove = true;
	}

	public override void createFinish()
	{
		// Finishing early still plays the entrance instead of jumping into place.
		this.startTween();
	}

	public override Vector3 getPointOutOfScreen()
	{
		this.selfHeight = base.GetComponent<RectTransform>().rect.size.y / 100f;
		float y = base.worldScreenSize.y + this.selfHeight * 1.2f;
		return new Vector3(base.transform.position.x, y, base.transform.position.z);
	}

	public override void stopedInHome()
	{
		base.stopedInHome();
		// Each punch calls stopedInHome again on completion, so it repeats every 5.5 s (4 s delay
		// plus 1.5 s).
		iTween.PunchPosition(base.gameObject, iTween.Hash("y", 1, "time", 1.5f, "oncomplete", "stopedInHome", "delay", 4));
	}

	private float selfHeight;

	public static bool IsButtonStartMove;
}
