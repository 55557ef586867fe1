/*
 * Menu panel whose buttons log a line and open external pages in the browser through
 * Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClassSliderSocial : ClassBaseMenuSlider
{
    override public void Start()
    {
        base.Start();
    }

    public void clickFacebook()
    {
        print("ClassSliderSocial facebook");
        Application.OpenURL("https://m.facebook.com/SampleGamesStudio/");
    }

    public void clickTwitter()
    {
        print("ClassSliderSocial twitter");
        Application.OpenURL("https://mobile.twitter.com/SampleGamesStudio/");
    }

    public void clickSharing()
    {

    }

    public void clickRenvivan()
    {
        print("ClassSliderSocial renvivan");
        Application.OpenURL("http://studio.example/");
    }

    public void clickRategame()
    {
        print("ClassSliderSocial rategame");
        var url = "https://itunes.apple.com/us/app/sample-game/id0000000000";
        // Android builds open the Google Play page; every other platform, the editor included,
        // gets the App Store link.
        if (Application.platform == RuntimePlatform.Android) url = "https://play.google.com/store/apps/details?id=com.example.samplegame";
        Application.OpenURL(url);
    }





}
