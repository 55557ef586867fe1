/*
 * Main-menu promo slider that starts its animation, then hides itself once no-ads is bought.
 */
using UnityEngine;

public class ClassSliderPlayFreeInMainMenu : ClassBaseAnimation
{
	public override void Start()
	{
		base.Start();
		this.playAnimate();
		if (ClassGameManager.IsBoughtNoAds())
		{
			base.gameObject.SetActive(false);
		}
	}

	public virtual void clickIconPROMO()
	{
		ClassLinks.CkickPROMO();
	}
}
