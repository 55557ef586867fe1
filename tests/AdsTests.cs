/*
 * Plays the menu, level and reward flows and checks which ad units MobileAds.Shown records. The
 * menu interstitial appears once however often the selector opens, and the interlevel one appears
 * on the third win, after which its counter returns to zero. A watched video pays 1000 coins and
 * the next one loads, a failed load is retried, and a no-ads purchase suppresses the
 * interstitials.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J23: the menu, interlevel and rewarded ads.</summary>
public class AdsTests : GameTest
{
    const string MenuAd = "YOUR_ANDROID_MENU_INTERSTITIAL_AD_UNIT_ID";
    const string InterlevelAd = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
    /// <summary>
    /// Set by each Level.Open builder so WinLevelThree knows which egg to hit.
    /// </summary>
    Egg egg;

    void WinLevelThree()
    {
        // Reports a collision with a stone-tagged object moving down at 3 units per second, as the
        // engine would when a stone lands on the egg, then lets 4 seconds play out the level's
        // end.
        egg.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject("stone") { tag = "stone" }, relativeVelocity = new Vector2(0, -3) }, SendMessageOptions.DontRequireReceiver);
        Host.Seconds(4);
    }

    static void Selector()
    {
        Host.Open("Selector_1", SelectorScene);
        Host.Frames(2);
    }

    [Fact]
    public void MenuAdShowsOnceInTheSelectorAndTheInterlevelAdFollowsItsCounter()
    {
        FirstScene.Build();
        Host.Seconds(3);
        Selector();
        Assert.Equal(new[] { MenuAd }, MobileAds.Shown);
        // A second visit to the selector must not add a second menu ad.
        Selector();
        Assert.Single(MobileAds.Shown);

        Level.Open(3, () => { egg = Level.Egg(0, -2); Level.Icon<ClassFireDisasterIcon>(-6); });
        Host.Frames(25);
        WinLevelThree();
        // The first win sets isFirstLoadWas but shows nothing.
        Assert.True(ClassAdMobeInterlevelAds.Instance.isFirstLoadWas);
        Assert.Single(MobileAds.Shown);
        // Replays the level twice: after the second win there is still one ad, and after the third
        // the interlevel ad is the second entry.
        for (int completed = 2; completed <= 3; completed++)
        {
            ((ClassSliderCompleteLevel)Object.FindObjectsOfType(typeof(ClassSliderCompleteLevel))[0]).clickReset();
            Host.Seconds(1);
            Host.Frames(25);
            WinLevelThree();
            Assert.Equal(completed == 3 ? 2 : 1, MobileAds.Shown.Count);
        }
        Assert.Equal(InterlevelAd, MobileAds.Shown[1]);
        Assert.Equal(0, ClassAdMobeInterlevelAds.Instance.сounterInterLevelHappen);
        Assert.True(ClassAdMobeInterlevelAds.Instance.isWasAdsAfterLevel);
        NoErrors();
    }

    [Fact]
    public void AWatchedVideoGivesAThousandCoinsAndTheNextOneLoads()
    {
        Level.Open(4, () => { egg = Level.Egg(0, -2); Level.Icon<ClassFireDisasterIcon>(-6); });
        GameObject button = new GameObject("butAds");
        ClassShowAdsButton ads = button.AddComponent<ClassShowAdsButton>();
        ads.but = button.AddComponent<Button>();
        Host.Frames(25);
        // The reward button stays off until the rewarded ad is initialised and has loaded.
        Assert.False(ads.but.interactable);
        ClassAdMobeReward.Instance.init();
        Host.Frames(2);
        Assert.True(ads.but.interactable);

        ClassLevelMenu.m_Instance.onClickAds();
        Host.Frames(3);
        Assert.Equal(1000, ClassCoins.Instance.getCoins());
        Assert.False(ads.but.interactable);
        // Watching a video turns the button off, and within 21 seconds the next video is ready.
        Host.Seconds(21);
        Assert.True(ClassAdMobeReward.IsAdsReadyToShow);
        NoErrors();
    }

    [Fact]
    public void AFailedLoadIsRetriedAfterItsDelay()
    {
        MobileAds.FailLoads = true;
        ClassAdMobeReward.Instance.init();
        Host.Frames(2);
        Assert.False(ClassAdMobeReward.IsAdsReadyToShow);
        MobileAds.FailLoads = false;
        // Not ready 39 seconds after the failed load but ready by 41, so the retry waits between
        // the two.
        Host.Seconds(39);
        Assert.False(ClassAdMobeReward.IsAdsReadyToShow);
        Host.Seconds(2);
        Assert.True(ClassAdMobeReward.IsAdsReadyToShow);
    }

    [Fact]
    public void ANoAdsBuyerSeesNoInterstitial()
    {
        // The purchase is the PlayerPrefs key NAME_REMOVEADS + IS_BUY set to 1 before the first
        // scene is built.
        PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 1);
        FirstScene.Build();
        Host.Seconds(3);
        Selector();
        Level.Open(3, () => { egg = Level.Egg(0, -2); Level.Icon<ClassFireDisasterIcon>(-6); });
        Host.Frames(25);
        WinLevelThree();
        // Even a direct showAds call shows nothing for a buyer, and the menu ad is never created.
        ClassAdMobeInterlevelAds.Instance.showAds(10);
        Assert.Empty(MobileAds.Shown);
        Assert.False(ClassAdMobeInterlevelAds.Instance.isFirstLoadWas);
        Assert.Null(ClassAdMobeMenu.Instance.menuAd);
    }
}
