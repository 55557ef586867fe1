/*
 * Static build-wide switches read by other code. They cover ad visibility, kids and text-free
 * modes, debug and all-levels options, a level count of 190 and a version label made by prefixing
 * Application.version with v. FirmPromoBatch defaults to the MyAppFree constant.
 */
using UnityEngine;

public class ClassFlags : MonoBehaviour
{
	public static string AppGratis = "AppGratis";

	public static string MyAppFree = "MyAppFree";

	public static bool IsDebugNextLevelVisible = false;

	public static bool IsKids = false;

	public static bool IsNoText = false;

	public static bool IsShowAdsInInterLevels = true;

	public static bool IsShowAdsInMainMenu = true;

	public static bool IsShowButtonsSeeAds = true;

	public static bool IsShowButtonSkip = true;

	public static int CountLevels = 190;

	public static string version = "v" + Application.version;

	public static bool IsShowDebug = false;

	public static bool IsOpenAllLevels = false;

	public static bool IsShowMainMenuAdsInLevel = false;

	public static bool IsLoadBatch = false;

	public static bool IsBatchDEV = false;

	public static string FirmPromoBatch = MyAppFree;
}
