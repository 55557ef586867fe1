/*
 * Drives the level menu, pause screen, skip buttons and level-complete screen, checking
 * PlayerPrefs, Time.timeScale and the active scene after each step. Every test opens a level
 * through OpenLevel, which fills the egg field and lets the scene start. The tests then call click
 * handlers directly rather than pointing at buttons. Host.Seconds covers anything that slides in
 * or loads a scene, and Host.Frames covers steps that need only a few updates. The rewarded-video
 * tests read MobileAds.Shown for the ad units shown and set MobileAds.CloseEarly to end a video
 * before its reward.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>J16: pause and the level menu; J17: skipping a level; J18: the level-complete screen.</summary>
public class LevelMenuTests : GameTest
{
    /// <summary>
    /// Reassigned by the build callback on each load of the level scene, so after a reload it
    /// refers to the new scene's egg.
    /// </summary>
    Egg egg;

    /// <summary>
    /// Builds the level with one egg at (0, -2) and a fire icon at x -6, then runs 25 frames so the
    /// controller and level menu exist before a test uses ClassLevelMenu.m_Instance.
    /// </summary>
    void OpenLevel(int number)
    {
        Level.Open(number, () =>
        {
            egg = Level.Egg(0, -2);
            Level.Icon<ClassFireDisasterIcon>(-6);
        });
        Host.Frames(25);
    }

    /// <summary>
    /// Opens pause through the menu singleton, waits one second for the slider to arrive and
    /// returns the first ClassSliderPause in the scene.
    /// </summary>
    static ClassSliderPause Pause()
    {
        ClassLevelMenu.m_Instance.onClickPause();
        Host.Seconds(1);
        return (ClassSliderPause)Object.FindObjectsOfType(typeof(ClassSliderPause))[0];
    }

    [Fact]
    public void PauseStopsTheGameSlidesInOnRealTimeAndCloseResumes()
    {
        OpenLevel(5);
        Assert.Equal("L-5", ClassLevelMenu.m_Instance.textLevel.text);
        Host.Seconds(1);
        // After a second the score is below 1000, and the menu shows it behind a literal leading
        // 0, so 998 would read "0998".
        Assert.True(ClassScores.Scores < 1000);
        Assert.Equal("0" + ClassScores.Scores, ClassLevelMenu.m_Instance.scores.GetComponent<Text>().text);

        // Pause sets timeScale to 0, yet the slider still reaches the centre; the score is sampled
        // and must not change over a further second.
        ClassSliderPause pause = Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(egg.isPause);
        Assert.False(ClassLevelMenu.m_Instance.butPause.enabled);
        Assert.True(pause.isStopedInCenterWas);
        Assert.True(pause.coinsСounter.activeSelf);
        int score = ClassScores.Scores;
        Host.Seconds(1);
        Assert.Equal(score, ClassScores.Scores);

        // Closing restores timeScale 1, unpauses the egg and re-enables the pause button; a second
        // later the pause slider has been destroyed.
        pause.clickClose();
        Host.Seconds(1);
        Assert.Equal(1, Time.timeScale);
        Assert.False(egg.isPause);
        Assert.True(ClassLevelMenu.m_Instance.butPause.enabled);
        Assert.True(pause == null);
        NoErrors();
    }

    [Fact]
    public void PauseButtonsRestartGoOnOrLeaveTheLevel()
    {
        OpenLevel(5);
        Pause().clickReset();
        Host.Seconds(1);
        // Reset reloads the same build index and counts one restart; 25 frames let the reloaded
        // scene start before the next Pause call finds the menu.
        Assert.Equal(1, ClassLevelController.CountReset);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Host.Frames(25);

        // Next from pause loads build index 6, built by the same Level.Open callback as level 5.
        Pause().clickNextFromPause();
        Host.Seconds(1);
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
        Host.Frames(25);

        Pause().clickSelector();
        Host.Seconds(1);
        Assert.Equal("Selector_1", SceneManager.GetActiveScene().name);

        // Going to the selector leaves the level scene, so the level is reopened before each
        // remaining pause button is tried.
        OpenLevel(5);
        // The shop button opens the Shop scene with the coins tab stored in PlayerPrefs and
        // records level 5 in NumLevelIfWardrobeFromGame.
        Pause().clickShopCoins();
        Host.Seconds(1);
        Assert.Equal("Shop", SceneManager.GetActiveScene().name);
        Assert.Equal(ClassShopScroll.COINTS, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN, ""));
        Assert.Equal(5, ClassSliderPause.NumLevelIfWardrobeFromGame);

        OpenLevel(5);
        Pause().clicMenu();
        Host.Seconds(1);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        // Leaving pause for the menu must also put timeScale back to 1, so the menu does not open
        // with scaled time stopped.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ARewardedVideoWinsTheLevelBySkipAndUnlocksTheAchievement()
    {
        OpenLevel(5);
        // The skip button is assembled by hand with two text children and an arrow image, plus a
        // separate no-ads skip object.
        GameObject skip = new GameObject("butSkip");
        skip.AddComponent<Image>();
        Child(skip, "Text").AddComponent<Text>();
        Child(skip, "Text2").AddComponent<Text>();
        Child(skip, "arrow").AddComponent<Image>();
        ClassButSkip skipButton = skip.AddComponent<ClassButSkip>();
        skipButton.but = skip.AddComponent<Button>();
        GameObject skipNoAds = new GameObject("butSkipNoAds");
        skipNoAds.AddComponent<ClassSkipWithNoAds>();
        // Before any rewarded ad is loaded, the skip button is not interactable and its image is
        // hidden; the no-ads skip is inactive because ad removal has not been bought.
        Host.Frames(2);
        Assert.False(skipNoAds.activeSelf);
        Assert.False(skipButton.but.interactable);
        Assert.False(skip.GetComponent<Image>().enabled);
        // init loads a rewarded ad; two frames later IsAdsReadyToShow is true and the skip button
        // turns interactable.
        ClassAdMobeReward.Instance.init();
        Host.Frames(2);
        Assert.True(ClassAdMobeReward.IsAdsReadyToShow);
        Assert.True(skipButton.but.interactable);
        ClassLevelMenu.m_Instance.onClickSkip();
        Host.Frames(3);
        // Exactly one rewarded unit is shown; the reward marks level 5 passed but leaves its
        // no-skip flag at 0, since the level was skipped.
        Assert.Equal("YOUR_ANDROID_REWARDED_AD_UNIT_ID", Assert.Single(MobileAds.Shown));
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 5));
        Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.NoSkipLevel + 5));
        Host.Seconds(1);
        ((ClassSliderCompleteLevel)Object.FindObjectsOfType(typeof(ClassSliderCompleteLevel))[0]).clickNextFromComplete();
        // Going on from the complete screen, then waiting 21 s, leaves the skip-level achievement
        // set to 1.
        Host.Seconds(21);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.SKIP_LEVEL));
    }

    [Fact]
    public void ARewardedVideoClosedBeforeItsRewardNeitherWinsTheLevelNorUnlocksTheAchievement()
    {
        OpenLevel(5);
        ClassAdMobeReward.Instance.init();
        Host.Frames(2);
        // With CloseEarly the video ends before its reward: one video is shown, but neither the
        // pass nor the achievement is saved, and an ad is ready again.
        MobileAds.CloseEarly = true;
        ClassLevelMenu.m_Instance.onClickSkip();
        Host.Seconds(21);
        Assert.Single(MobileAds.Shown);
        Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 5));
        Assert.Equal(0, PlayerPrefs.GetInt(ClassAchievements.SKIP_LEVEL));
        Assert.True(ClassAdMobeReward.IsAdsReadyToShow);
    }

    [Fact]
    public void ANoAdsBuyerSkipsWithoutAVideoAndAPassedLevelKeepsItsNoSkipFlag()
    {
        // With ad removal bought, the no-ads skip is active and onClickSkip passes the level with
        // no video; the no-skip flag set beforehand stays at 1.
        PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 1);
        PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + 5, 1);
        OpenLevel(5);
        GameObject skipNoAds = new GameObject("butSkipNoAds");
        skipNoAds.AddComponent<ClassSkipWithNoAds>();
        Host.Frame();
        Assert.True(skipNoAds.activeSelf);
        ClassLevelMenu.m_Instance.onClickSkip();
        Host.Frames(3);
        Assert.Empty(MobileAds.Shown);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 5));
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.NoSkipLevel + 5));
        Assert.NotEmpty(Object.FindObjectsOfType(typeof(ClassSliderCompleteLevel)));
        NoErrors();
    }

    [Fact]
    public void TheCompleteScreenShowsScoresUnlocksTheLevelAchievementAndGoesOn()
    {
        // A stored best of 5000 for level 10 is above the score this run reaches, so the best text
        // shows 5000 while currentText shows the current score.
        PlayerPrefs.SetInt(ClassIconLevel.MaxScoreLevel + 10, 5000);
        OpenLevel(10);
        // A stone-tagged hit at relative speed 3 breaks the only egg and wins the level; three
        // seconds let the complete screen appear.
        egg.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject("stone") { tag = "stone" }, relativeVelocity = new Vector2(0, -3) }, SendMessageOptions.DontRequireReceiver);
        Host.Seconds(3);
        ClassSliderCompleteLevel complete = (ClassSliderCompleteLevel)Assert.Single(Object.FindObjectsOfType(typeof(ClassSliderCompleteLevel)));
        Assert.Equal(ClassScores.Scores.ToString(), complete.currentText.text);
        Assert.Equal("5000", complete.bestText.text);
        // Winning level 10 sets the ten-levels achievement and brings both inter-level counters to
        // 1.
        Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.BIT_10_LEVELS));
        Assert.Equal(1, ClassAdMobeInterlevelAds.Instance.сounterInterLevelHappen);
        Assert.Equal(1, ClassSliderCompleteLevel.CountInterLevels);

        Host.Seconds(1);
        // Going on from level 10 sets NumLevel to 11 but opens the selector scene rather than the
        // next level.
        complete.clickNextFromComplete();
        Host.Seconds(1);
        Assert.Equal(11, ClassLevelController.NumLevel);
        Assert.Equal("Selector_1", SceneManager.GetActiveScene().name);
        NoErrors();
    }
}
