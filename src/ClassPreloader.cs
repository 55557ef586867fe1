/*
 * Startup scene. Start initialises the promo links, the ads SDK and the menu ad, and reads the
 * debug flag. It then polls once a second for the menu ad to finish loading, giving up after a
 * limit. startMenu loads the Menu scene with a fade and increments the launch counters stored in
 * PlayerPrefs. The static getters expose those counters to other code.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class ClassPreloader : MonoBehaviour {
    int timeStart;
    public Text textDebug;
    void Start () {
        ClassLinks.InitPromoLinks();
        MobileAds.Initialize("ca-app-pub-0000000000000000~0000000000");
        // The debug text is shown only when SHOW_DEBUG is stored as 1; a missing key reads as 0.
        ClassFlags.IsShowDebug = PlayerPrefs.GetInt(ClassSliderSettings.SHOW_DEBUG) == 1;
        textDebug.gameObject.SetActive(ClassFlags.IsShowDebug);
        textDebug.text = "ClassPreloader Start";
        ClassAdMobeMenu.Instance.init();
        Invoke("waitAdsMenuLoaded", 1f);
	}

    /// <summary>
    /// These strings are the PlayerPrefs keys. Changing a key starts that counter again from 0,
    /// because the old key is no longer read.
    /// </summary>
    public static string COUNT_GAME_LOADED = "COUNT_GAME_LOADED6";

    public static string COUNT_GAME_LOADED_FOR_RATE1 = "COUNT_GAME_LOADED_FOR_RATE1";
    public static string COUNT_GAME_LOADED_AFTER_CLICK_PROMO = "COUNT_GAME_LOADED_AFTER_CLICK_PROMO5";
    /// <summary>
    /// On Android this calls the static Java method InitLicensePlugin through AndroidJavaClass.
    /// </summary>
    public static void InitLicensePlugin(string base64publicKey, int byteForSalt) {

        AndroidJavaClass jk = new AndroidJavaClass("com.TalbeVel.CoverOrange.gp.jkextension.JKExtension");
        if (jk != null) {
            jk.CallStatic("InitLicensePlugin", base64publicKey, byteForSalt);
        }
    }

    void waitAdsMenuLoaded() {
        if(ClassAdMobeMenu.Instance.menuAd != null) {
            if (!ClassAdMobeMenu.Instance.menuAd.IsLoaded()) {
                // Counting the first call after 1 s, the poll runs at most 15 times (timeStart
                // 1–14 retry, and 15 falls through). So the menu opens after about 15 s at the
                // latest, or at once when no menu ad exists.
                if (++timeStart < 15) {
                    textDebug.text += "\nЖдём загрузку рекламы: " + timeStart;
                    Invoke("waitAdsMenuLoaded", 1f);
                    return;
                }
            }
            startMenu();
            return;
        }
        startMenu();
    }

    public static int GetCountGameLoaded() {
        return PlayerPrefs.GetInt(COUNT_GAME_LOADED);
    }
    public static int GetCountGameLoadedForRate() {
        return PlayerPrefs.GetInt(COUNT_GAME_LOADED_FOR_RATE1);
    }
    public static int GetCountGameLoadedAfterClickToPROMO() {
        return PlayerPrefs.GetInt(COUNT_GAME_LOADED_AFTER_CLICK_PROMO);
    }
    void startMenu() {
        Debug.Log("Preloader startMenu 1");
        AutoFade.LoadLevel("Menu", 0.5f, 0.5f, Color.white, true, true);
        Debug.Log("Preloader startMenu 2");
        // GetInt returns 0 for a missing key, so the first launch stores 1.
        PlayerPrefs.SetInt(COUNT_GAME_LOADED, GetCountGameLoaded() + 1);
        PlayerPrefs.SetInt(COUNT_GAME_LOADED_FOR_RATE1, GetCountGameLoadedForRate() + 1);
        // This third counter only starts counting after a promo click has been recorded.
        if (ClassLinks.GetIsWasClickToPROMO()) {
            PlayerPrefs.SetInt(COUNT_GAME_LOADED_AFTER_CLICK_PROMO, GetCountGameLoadedAfterClickToPROMO() + 1);
        }
        Debug.Log("Preloader startMenu 3");
        print("ClassPreloader COUNT_GAME_LOADED=" + GetCountGameLoaded());
    }
}
