/*
 * Menu slider for Google Play Games achievements and leaderboard. Start hides the objects listed
 * for Android.
 */
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;

public class ClassSliderGPG : ClassBaseMenuSlider
{
	public override void Start()
	{
		base.Start();
		print("UNITY_ANDROID");
		foreach (GameObject obj in this.arrObjHideIfAndroid)
		{
			obj.SetActive(false);
		}
	}

	public void onClickAchievements()
	{
		print("onClickAchievements 1");
		// Nothing is shown unless the local user is signed in.
		if (Social.localUser.authenticated)
		{
			print("onClickAchievements 2");
			Social.ShowAchievementsUI();
		}
	}

	public void onClickLeaderboard()
	{
		print("onClickLeaderboard 1");
		if (!Social.localUser.authenticated)
		{
			return;
		}
		print("onClickLeaderboard 2");
		((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI("LEADERBOARD_ID");
		Social.ShowLeaderboardUI();
	}

	public List<GameObject> arrObjHideIfIOS = new List<GameObject>();

	public List<GameObject> arrObjHideIfAndroid = new List<GameObject>();
}
