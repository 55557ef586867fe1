/*
 * Sends click events to Unity Analytics, tagged with the screen the click came from. Each public
 * method pairs one event name constant with one screen constant and passes both to SendStatistic.
 * SendStatistic adds the current platform and sends the event. The class holds no state, so its
 * methods can be called in any order and from anywhere.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;


public class ClassStatistic : MonoBehaviour
{
	/// <summary>
	/// Event names passed to Analytics.CustomEvent; the screen constants below become dictionary
	/// keys, not event names.
	/// </summary>
	private static string CLICK_SNAILBOB2 = "CLICK_SNAILBOB2";
	private static string CLICK_PANCHO = "CLICK_PANCHO";
	private static string CLICK_PW = "CLICK_PW";
	private static string CLICK_DWS2 = "CLICK_DWS2";
	private static string CLICK_PANCHO2 = "CLICK_PANCHO2";
	private static string MAIN_MENU = "MAIN_MENU";
	private static string INTER_LEVEL = "INTER_LEVEL";
	private static string LEVEL = "LEVEL";

	private static string ANDROID = "ANDROID";
	private static string IOS = "IOS";


	public static void clickDWS2FromMainMenu ()
	{
		SendStatistic (CLICK_DWS2, MAIN_MENU);
	}

	public static void clickDWS2FromLevel ()
	{
		SendStatistic (CLICK_DWS2, LEVEL);
	}

	public static void clickPWFromMainMenu ()
	{
		SendStatistic (CLICK_PW, MAIN_MENU);
	}

	public static void clickPWFromInterLevel ()
	{
		SendStatistic (CLICK_PW, INTER_LEVEL);
	}

	public static void clickPWFromLevel ()
	{
		SendStatistic (CLICK_PW, LEVEL);
	}


	public static void ClickPancho2FromLevel ()
	{
		SendStatistic (CLICK_PANCHO2, LEVEL);
	}



	public static void clickSnailBobFromMainMenu ()
	{
		SendStatistic (CLICK_SNAILBOB2, MAIN_MENU);
	}

	public static void clickSnailBobFromInterLevel ()
	{
		SendStatistic (CLICK_SNAILBOB2, INTER_LEVEL);
	}


	public static void clickPanchoFromMainMenu ()
	{
		SendStatistic (CLICK_PANCHO, MAIN_MENU);
	}

	public static void clickPancho2FromMainMenu ()
	{
		SendStatistic (CLICK_PANCHO2, MAIN_MENU);
	}

	public static void clickPanchoFromInterLevel ()
	{
		SendStatistic (CLICK_PANCHO, INTER_LEVEL);
	}

	public static void clickPancho2FromInterLevel ()
	{
		SendStatistic (CLICK_PANCHO2, INTER_LEVEL);
	}

	public static void clickDWS2FromInterLevel ()
	{
		SendStatistic (CLICK_DWS2, INTER_LEVEL);
	}



	private static void SendStatistic (string nameEvent, string screen)
	{
		// Every platform other than the iPhone player is reported as ANDROID, including the
		// editor.
		string platform = ANDROID;
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			platform = IOS;
		}
		Dictionary<string, object> dict = new Dictionary<string, object> ();		
		// The dictionary has one entry, keyed by screen. For example, clickPWFromLevel on an
		// iPhone build sends event CLICK_PW with {LEVEL: IOS}.
		dict.Add (screen, platform);

		Analytics.CustomEvent (nameEvent, dict);
	}
}
