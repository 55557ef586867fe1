/*
 * Checks screens that open outside pages, record choices or call platform services, reading the
 * host's logs instead of real side effects. Application.OpenedURLs, Analytics.Events and
 * AndroidJavaObject.Calls collect what the game sends. The consent, social and rate sliders are
 * instantiated over a Menu scene and clicked directly. The promo runs over an open level, paused
 * and then resumed. The notification test checks the bridge calls in the order they were made.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>J27: consent, links, promo and analytics; J31: notifications.</summary>
public class LinksAndNotificationsTests : GameTest
{
    [Fact]
    public void ConsentIsSavedOrOpensTheNoAdsShopAndTheSocialAndRateButtonsOpenTheirPages()
    {
        // The three sliders are created after the Menu scene opens and given a second to slide in
        // before their buttons are clicked.
        Host.Open("Menu", () => MainCamera());
        ClassGDPR consent = Object.Instantiate(SliderPrefab<ClassGDPR>("sliderGDPR"));
        ClassSliderSocial social = Object.Instantiate(SliderPrefab<ClassSliderSocial>("sliderSocial"));
        ClassSliderRate rate = Object.Instantiate(SliderPrefab<ClassSliderRate>("sliderRate"));
        Host.Seconds(1);
        consent.clickGoogle();
        social.clickFacebook();
        social.clickRategame();
        rate.rateAgry();
        // Four pages open in click order, and after these clicks SHARE_CLICK_RATE reads 1.
        Assert.Equal(new[] { "https://google.com/about/company/user-consent-policy.html", "https://m.facebook.com/SampleGamesStudio/",
            "https://play.google.com/store/apps/details?id=com.example.samplegame", "https://play.google.com/store/apps/details?id=com.renvivan.dws" }, Application.OpenedURLs);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassLinks.SHARE_CLICK_RATE));

        // Yes stores the consent value "0" under KEY_GDPR; No then leaves for the Shop scene with
        // the remove-ads tab stored.
        consent.clickYes();
        Assert.Equal("0", PlayerPrefs.GetString("KEY_GDPR", "none"));
        consent.clickNo();
        Host.Seconds(1.5f);
        Assert.Equal("Shop", SceneManager.GetActiveScene().name);
        Assert.Equal(ClassShopScroll.REMOVEADS, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN, ""));
    }

    [Fact]
    public void ThePromoShowsOverAPausedLevelClosesAndItsClickIsCountedAtTheNextStart()
    {
        ClassPlayFreeInLevel promo = null; ClassFireDisasterIcon icon = null;
        Level.Open(5, () =>
        {
            Level.Egg(0, -2);
            icon = Level.Icon<ClassFireDisasterIcon>(-6);
            GameObject free = new GameObject("promo");
            free.AddComponent<Animator>();
            promo = free.AddComponent<ClassPlayFreeInLevel>();
            Child(free, "close").AddComponent<ClassClosePromo>();
        });
        Host.Frames(25);
        // Promo links are initialised before the promo opens, so the click below has a page to
        // open.
        ClassLinks.InitPromoLinks();
        Vector3 iconAt = icon.transform.position;
        // Starting the promo animation sets timeScale to 0 and moves the fire icon away from its
        // place.
        promo.gameObject.SetActive(true);
        promo.startAnimFree();
        Assert.Equal(0, Time.timeScale);
        Assert.True(ClassPlayFreeInLevel.IsPromoActive);
        Assert.NotEqual(iconAt, icon.transform.position);

        // Clicking the promo opens exactly one store page and records the click so a later launch
        // can count it.
        promo.clickIconPROMO();
        Assert.Equal("https://play.google.com/store/apps/details?id=com.renvivan.dws2pb", Assert.Single(Application.OpenedURLs));
        Assert.True(ClassLinks.GetIsWasClickToPROMO());
        ClassClosePromo close = promo.transform.Find("close").GetComponent<ClassClosePromo>();
        // Two pointer-downs reach the close child; afterwards time runs again, the promo is
        // inactive and the icon is back at its x.
        close.OnPointerDown(new PointerEventData());
        close.OnPointerDown(new PointerEventData());
        Assert.Equal(1, Time.timeScale);
        Assert.False(ClassPlayFreeInLevel.IsPromoActive);
        Assert.False(promo.gameObject.activeSelf);
        Assert.Equal(iconAt.x, icon.transform.position.x, 3);

        // The main-menu promo statistic sends one CLICK_PW event with "ANDROID" under MAIN_MENU.
        ClassStatistic.clickPWFromMainMenu();
        KeyValuePair<string, IDictionary<string, object>> sent = Assert.Single(Analytics.Events);
        Assert.Equal("CLICK_PW", sent.Key);
        Assert.Equal("ANDROID", sent.Value["MAIN_MENU"]);

        // Rebuilding the first scene and waiting 3 s runs the preloader, which counts one game
        // load after the recorded promo click.
        FirstScene.Build();
        Host.Seconds(3);
        Assert.Equal(1, ClassPreloader.GetCountGameLoadedAfterClickToPROMO());
    }

    [Fact]
    public void TheMenuPromoIsHiddenForNoAdsBuyers()
    {
        // With ad removal bought, the menu promo deactivates itself on its first frame.
        PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 1);
        GameObject banner = new GameObject("promo");
        banner.AddComponent<Animator>();
        banner.AddComponent<ClassSliderPlayFreeInMainMenu>();
        Host.Frame();
        Assert.False(banner.activeSelf);
    }

    [Fact]
    public void NotificationsReachTheAndroidBridgeWithTheirArguments()
    {
        // Scheduling and cancelling each make one bridge call; the delay arrives as a long
        // (3600L), and "no" follows the channel as a sixth argument.
        ClassNotificationsJK.SetShceduledNotify("Eggs", "Come back", 3600, 7, "channel");
        ClassNotificationsJK.CancelAllLocalNotify("channel");
        Assert.Equal(2, AndroidJavaObject.Calls.Count);
        Assert.EndsWith("JKExtension.SetNotification", AndroidJavaObject.Calls[0].Key);
        Assert.Equal(new object[] { "Eggs", "Come back", 3600L, 7, "channel", "no" }, AndroidJavaObject.Calls[0].Value);
        Assert.EndsWith("JKExtension.ClearNotifys", AndroidJavaObject.Calls[1].Key);
        Assert.Equal(new object[] { "channel" }, AndroidJavaObject.Calls[1].Value);

        // One frame after NotificationTest is added, RegistredNotification + 2 holds 1.
        new GameObject("notify").AddComponent<NotificationTest>();
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt(NotificationTest.RegistredNotification + 2));
    }
}
