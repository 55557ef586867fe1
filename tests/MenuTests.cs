/*
 * Drives the main menu, the back key and the scene buttons through the test host. Each test opens
 * a scene, calls a button handler or presses a key, and advances time with Host.Seconds or
 * Host.Frame so fades can finish. It then checks the active scene, PlayerPrefs and the Play Games
 * screens recorded in ShownUI. The stateful tests end with NoErrors.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>J02: the main menu; J30: the back button and the scene buttons.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void MenuShowsBrokenEggsAndItsButtonsOpenTheirScenesAndSliders()
    {
        // The menu must show this stored count as its text, so 12 here has to read back as "12".
        PlayerPrefs.SetInt(Egg.COUNT_BROKEN_EGGS, 12);
        Prefab("sliderSettings");
        Prefab("sliderSocial");
        ClassCanvasMainMenu menu = OpenMenu();
        Assert.Equal("12", menu.textSmashEggs.text);
        // After the menu opens the current level reads 1, which the first Play below relies on to
        // pick Selector_1.
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.NumCurrentLevel));

        // Both sliders are registered as prefabs above, so these clicks can create them as
        // "(Clone)" objects.
        menu.onClickSettings();
        menu.onClickSocial();
        Assert.NotNull(GameObject.Find("sliderSettings(Clone)"));
        Assert.NotNull(GameObject.Find("sliderSocial(Clone)"));
        // Before sign-in, neither button may show any Play Games screen.
        menu.onClickAchievements();
        menu.onClickLeaderboard();
        Assert.Empty(PlayGamesPlatform.Instance.ShownUI);

        menu.onClickPlay();
        Host.Seconds(1);
        Assert.Equal("Selector_1", SceneManager.GetActiveScene().name);

        // With level 101 stored as current, Play must open Selector_2 instead of Selector_1.
        PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, 101);
        OpenMenu().onClickPlay();
        Host.Seconds(1);
        Assert.Equal("Selector_2", SceneManager.GetActiveScene().name);

        // Shop and Wardrobe are told apart by the tab name they leave in PREFS_NAME_OPEN:
        // REMOVEADS for Shop and WARDROBE for Wardrobe.
        OpenMenu().onClickShop();
        Host.Seconds(1);
        Assert.Equal("Shop", SceneManager.GetActiveScene().name);
        Assert.Equal(ClassShopScroll.REMOVEADS, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN, ""));
        OpenMenu().onClickWardrobe();
        Host.Seconds(1);
        Assert.Equal(ClassShopScroll.WARDROBE, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN, ""));

        // Once signed in, the same two clicks must show achievements and then the leaderboard, in
        // that order.
        PlayGamesPlatform.Activate().AcceptSignIn();
        Social.localUser.Authenticate(signedIn => { });
        menu = OpenMenu();
        menu.onClickAchievements();
        menu.onClickLeaderboard();
        Assert.Equal(new[] { "achievements", "YOUR_LEADERBOARD_ID" }, PlayGamesPlatform.Instance.ShownUI);
        NoErrors();
    }

    [Fact]
    public void EscapeGoesBackToTheLastSceneOrClosesTheTopSlider()
    {
        // Fills Selector_1 with its test objects whenever that scene loads, before Play opens it.
        Host.SceneLoaded = scene => { if (scene.name == "Selector_1") SelectorScene(); };
        OpenMenu().onClickPlay();
        Host.Seconds(1);
        Assert.Equal("Selector_1", SceneManager.GetActiveScene().name);

        // A slider opened over the selector must take the first Escape: it starts closing and the
        // scene stays Selector_1.
        ClassSliderGPG slider = SliderPrefab<ClassSliderGPG>("slider");
        slider = Object.Instantiate(slider);
        Host.Seconds(1);
        Input.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(slider.isStartClose);
        Host.Seconds(1);
        Assert.Equal("Selector_1", SceneManager.GetActiveScene().name);

        // With no slider left, Escape goes back to the previous scene, the menu.
        Input.PressKey(KeyCode.Escape);
        Host.Seconds(1);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        NoErrors();
    }

    [Fact]
    public void SceneButtonsFadeToTheirScenes()
    {
        // Each scene button is added to a fresh object and clicked directly, and a one-second wait
        // lets the fade end before the scene is checked.
        GameObject buttons = new GameObject("buttons");
        buttons.AddComponent<ClassCreditsCanvasMenu>().onClickMenu();
        Host.Seconds(1);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        new GameObject("buttons").AddComponent<ClassTestMenu>().testSelector();
        Host.Seconds(1);
        Assert.Equal("Selector_1", SceneManager.GetActiveScene().name);
        new GameObject("buttons").AddComponent<ClassTestMenu>().testGame();
        Host.Seconds(1);
        Assert.Equal("Level_1-s", SceneManager.GetActiveScene().name);
        new GameObject("buttons").AddComponent<ClassWardRobeCanvasMenu>().onClickMenu();
        Host.Seconds(1);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);

        // The debug next-level button deactivates itself unless ClassFlags.IsDebugNextLevelVisible
        // is set.
        Assert.False(new GameObject("next").AddComponent<ClassDebugNexBtn>().gameObject.activeSelf);
        ClassFlags.IsDebugNextLevelVisible = true;
        // In Level7 a released press on the button must load build index 8.
        Host.Open("Level7", () => new GameObject("next").AddComponent<ClassDebugNexBtn>());
        Host.Frame();
        ((ClassDebugNexBtn)Object.FindObjectsOfType(typeof(ClassDebugNexBtn))[0]).OnPointerUp(new PointerEventData());
        Host.Seconds(1);
        Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
        NoErrors();
    }

    [Theory]
    [InlineData(800, 480, "bg", "bg_low")]
    [InlineData(1920, 1080, "bg_low", "bg")]
    public void TheScreenDecidesWhetherTheLowImagesAreUsed(int width, int height, string name, string shown)
    {
        // The screen size picks the image: at 800x480 "bg" becomes "bg_low", while at 1920x1080
        // "bg_low" turns back into "bg".
        Screen.width = width;
        Screen.height = height;
        Assert.Equal(shown, ClassGameManager.Instance.getRealNameImageForDevice(name));
    }
}
