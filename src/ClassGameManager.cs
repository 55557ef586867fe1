/*
 * A lazily created singleton plus static helpers. On first access, it marks the device low-end
 * when the max texture size is 2048 or both screen sides are under 960. Image names are then
 * mapped to or from a _low suffix. The static methods read the no-ads purchase flag, count open
 * dialogs and reload the previous scene.
 */
using System;
using UnityEngine;

public class ClassGameManager
{
	public const float LOW_DEVICE_FRONTIER = 960f;

	private static ClassGameManager m_instance;

	public bool isLowDevice = true;

	public int aaa;

	public static ClassGameManager Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new ClassGameManager();
				m_instance.Awake();
			}
			return m_instance;
		}
	}

	public static bool IsBackBtnDownWas = false;

	public static bool IsBoughtNoAds()
	{
		return PlayerPrefs.GetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY) == 1;
	}

	/// <summary>
	/// On a low device "tree" becomes "tree_low". Otherwise every "_low" is removed, so "tree_low"
	/// becomes "tree".
	/// </summary>
	public string getRealNameImageForDevice(string n)
	{
		if (!isLowDevice)
		{
			n = n.Replace("_low", "");
		}
		else if (!n.EndsWith("_low"))
		{
			n += "_low";
		}
		return n;
	}

	private void Awake()
	{
		m_instance = this;
		Debug.Log("ClassGameManager Screen.width=" + Screen.width + "    Screen.height=" + Screen.height);
		if (SystemInfo.maxTextureSize == 2048 || (Screen.width < 960f && Screen.height < 960f))
		{
			Debug.Log("ClassGameManager isLowDevice=true");
			isLowDevice = true;
		}
		else
		{
			Debug.Log("ClassGameManager isLowDevice=false");
			isLowDevice = false;
		}
	}

	public static bool GetIsBackButtonHappenForSience()
	{
		return TestIfPressAndroidBackButton() && GetCountDialodWindows() == 0;
	}

	/// <summary>
	/// Open menu sliders plus one while the promo is active; back presses count only when this is
	/// zero.
	/// </summary>
	public static int GetCountDialodWindows()
	{
		int num = ClassBaseMenuSlider.ArrBaseMenuSliders.Count;
		if (ClassPlayFreeInLevel.IsPromoActive)
		{
			num++;
		}
		return num;
	}

	public static bool TestIfPressAndroidBackButton()
	{
		return IsBackBtnDownWas;
	}

	public static void GoBackSience()
	{
		// An empty stored name means the last scene is reloaded by index; otherwise it is reloaded
		// by name.
		if (AutoFade.NameLastLevel == "")
		{
			AutoFade.LoadLevelByInd(AutoFade.NumLastLevel, 0.5f, 0.5f, Color.black);
		}
		else
		{
			AutoFade.LoadLevel(AutoFade.NameLastLevel, 0.3f, 0.3f, Color.black, true, true);
		}
	}
}
