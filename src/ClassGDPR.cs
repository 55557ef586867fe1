/*
 * Consent dialog backed by a PlayerPrefs string. Accepting stores "0" and closes. Declining closes
 * and opens the no-ads purchase. The two link buttons open external pages.
 */
using UnityEngine;

public class ClassGDPR : ClassBaseMenuSlider
{
	private static string KEY_GDPR = "KEY_GDPR";

	public override void Start()
	{
		base.Start();
	}

	public void clickGoogle()
	{
		ClassLinks.ClickGoogle();
	}

	public void clickRenvivan()
	{
		ClassLinks.ClickRenvivanPP();
	}

	public void clickYes()
	{
		SetValueGDRP("0");
		clickClose();
	}

	public void clickNo()
	{
		clickClose();
		ClassLevelController.SHOP_NOADS();
	}

	public override void clickClose()
	{
		base.clickClose();
	}

	public static string GetValueGDPR()
	{
		// With nothing saved this returns "0", the same value that accepting stores.
		string value = PlayerPrefs.GetString(KEY_GDPR, "0");
		Debug.Log("ClassGDPR GetValueGDPR=" + value);
		return value;
	}

	public static void SetValueGDRP(string value)
	{
		Debug.Log("ClassGDPR SetValueGDRP=" + value);
		PlayerPrefs.SetString(KEY_GDPR, value);
	}
}
