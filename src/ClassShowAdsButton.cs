using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward-ad button that is enabled and animated only while an ad is ready.
/// </summary>
public class ClassShowAdsButton : ClassButtonAds
{
	public override void Start()
	{
		base.Start();
		// The later SetActive overrides this one, so only the no-ads purchase decides visibility.
		base.gameObject.SetActive(ClassFlags.IsShowButtonsSeeAds);
		this.butAnimation();
		if (ClassFlags.IsKids)
		{
			UnityEngine.Object.Destroy(base.GetComponent<Animator>());
		}
		base.gameObject.SetActive(!ClassGameManager.IsBoughtNoAds());
	}

	private void Update()
	{
		if (ClassFlags.IsKids)
		{
			return;
		}
		this.testInteractable();
	}

	/// <summary>
	/// Writes only on change to avoid touching the Animator every frame.
	/// </summary>
	public virtual void testInteractable()
	{
		if (this.but.interactable != ClassAdMobeReward.IsAdsReadyToShow)
		{
			this.but.interactable = ClassAdMobeReward.IsAdsReadyToShow;
			if (this.but.interactable && iTween.Count(base.gameObject) == 0)
			{
				this.butAnimation();
			}
			if (base.GetComponent<Animator>() != null)
			{
				if (this.but.interactable)
				{
					// The idle animation is frozen while no ad can be shown.
					base.GetComponent<Animator>().speed = 1f;
				}
				else
				{
					base.GetComponent<Animator>().speed = 0f;
				}
			}
		}
	}

	/// <summary>
	/// Loops itself through oncomplete every 3 s; while no ad is ready it punches by 0, which keeps
	/// the loop alive without motion. A non-interactable button ends the loop, and testInteractable
	/// starts it again when the button turns interactable.
	/// </summary>
	private void butAnimation()
	{
		if (!this.but.interactable)
		{
			return;
		}
		if (ClassFlags.IsKids)
		{
			return;
		}
		float moveUp = this.yMoveUp;
		if (!ClassAdMobeReward.IsAdsReadyToShow)
		{
			moveUp = 0f;
		}
		iTween.PunchPosition(base.gameObject, iTween.Hash("y", moveUp, "time", 1.5f, "oncomplete", "butAnimation", "delay", 3));
	}

	public float yMoveUp = 0.4f;

	public Button but;
}
