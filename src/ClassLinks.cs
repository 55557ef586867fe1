/*
 * Static helpers open store and policy pages in the browser, choosing the iOS or Android address
 * by Application.platform, and record clicks in PlayerPrefs. InitPromoLinks must run before
 * CkickPROMO, because the promo address starts empty and is only set there. CkickPROMO writes the
 * promo click flag, and GetIsWasClickToPROMO reads it back.
 */
using UnityEngine;

public class ClassLinks : MonoBehaviour
{
    public static string IsWasClickToPROMO = "IsWasClickToPROMO5"; 
    
    public static string SHARE_CLICK_RATE = "SHARE_CLICK_RATE";


    static string Promo_link="";

    public static void InitPromoLinks()
    {
        Promo_link = "https://itunes.apple.com/us/app/id1312590986";

        // Any platform other than iPhone, including the editor, gets the Android address.
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            Promo_link = "https://play.google.com/store/apps/details?id=com.renvivan.dws2pb";
        }
    }




    public  static void clickRate()
    {

        // This flag is saved before the page opens, and nothing in this class reads it back.
        PlayerPrefs.SetInt(SHARE_CLICK_RATE, 1);


        string app_link = "https://itunes.apple.com/us/app/id1127271549";

        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            app_link = "https://play.google.com/store/apps/details?id=com.renvivan.dws";
        }

        Application.OpenURL(app_link);
    }

    public static void CkickPROMO()
    {
        print("Promo_link=" + Promo_link);
        // Remembered, so launches after the click are counted and the auto promo stays away.
        PlayerPrefs.SetInt(IsWasClickToPROMO, 1);
        Application.OpenURL(Promo_link);
    }
  

    public static void ClickRenvivanPP()
    {
        Application.OpenURL("http://studio-site.example/pp.html");
    }
    public static void ClickGoogle()
    {
        Application.OpenURL("https://google.com/about/company/user-consent-policy.html");
    }
    public static void CkickPW()
    {

        string app_link = "https://play.google.com/store/apps/details?id=com.renvivan.pw";

        // Unlike the checks above, here only iPhone gets the iOS address, and every other platform
        // gets the Android one.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            app_link = "https://itunes.apple.com/app/id1228092649";
        }

        Application.OpenURL(app_link);
    }
    public static void CkickPancho2()
    {

        string app_link = "https://play.google.com/store/apps/details?id=com.renvivan.AmigoPancho2G";

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            app_link = "https://itunes.apple.com/us/app/amigo-pancho-puzzle-journey/id1174328864?mt=8";
        }

        Application.OpenURL(app_link);
    }

    public static bool GetIsWasClickToPROMO()
    {
        // GetInt returns 0 for a missing key, so this stays false until CkickPROMO has run.
        return PlayerPrefs.GetInt(IsWasClickToPROMO) == 1;
    }

    

}
