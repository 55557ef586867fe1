using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;

public class ClassSliderGPG : ClassBaseMenuSlider
{
	public override void Start()
	{
		base.Start();
		// Hides objects meant to be hidden on Android.
		MonoBehaviour.print("UNITY_ANDROID");
		foreach (GameObject gameObject in this.arrObjHideIfAndroid)
		{
			gameObject.SetActive(false);
		}
	}

	public void onClickAchievements()
	{
		MonoBehaviour.print("onClickAchievements 1");
		// Both screens are skipped without signing in, with no prompt.
		if (Social.localUser.authenticated)
		{
			MonoBehaviour.print("onClickAchievements 2");
			Social.ShowAchievementsUI();
		}
	}

	public void onClickLeaderboard()
	{
		MonoBehaviour.print("onClickLeaderboard 1");
		if (!Social.localUser.authenticated)
		{
			return;
		}
		MonoBehaviour.print("onClickLeaderboard 2");
		((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI("LEADERBOARD_ID");
		Social.ShowLeaderboardUI();
	}

	public List<GameObject> arrObjHideIfIOS = new List<GameObject>();

	public List<GameObject> arrObjHideIfAndroid = new List<GameObject>();
}
