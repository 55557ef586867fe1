/*
 * Level-complete screen. On Start it bumps static interlevel counters, removes the Animators from
 * its three buttons and shows the current score and the best score saved for this level. It
 * unlocks achievements at levels 10, 30, 50 and 100. When the panel stops in the centre it plays
 * the egg animation, sets up or shows interlevel ads, and only then allows Next and Reset. The
 * back button resets the level.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class ClassSliderCompleteLevel : ClassSliderPause {

    public Text currentText;
    public Text bestText;

    public Button butReset;
    public Button butNext;
    public Button butSelector;

    public AudioClip soundFanfar;
    public AudioClip soundFanfar2;
    public AudioClip tunTun;
    public GameObject eggxellent;
    /// <summary>
    /// Static counters survive scene loads and both go up once per completion screen.
    /// </summary>
    static public int CountInterlevelHeppened;

    private bool isAllowClickNext;
    static public int CountInterLevels;

    private int timeAfterCenter;

    #region внешний мир
    
    public override void Start() {
        base.Start();

        CountInterlevelHeppened++;
        CountInterLevels++;
        ClassAdMobeInterlevelAds.Instance.addCountInterLevelHappened();

        Destroy(butReset.GetComponent<Animator>());
        Destroy(butNext.GetComponent<Animator>());
        Destroy(butSelector.GetComponent<Animator>());

        int score = ClassScores.Scores;

        currentText.text = "" + score;

        // Without a default, a level with no saved best shows 0.
        int bestScore = PlayerPrefs.GetInt(ClassIconLevel.MaxScoreLevel + ClassLevelController.NumLevel);

        bestText.text = "" + bestScore;

        //веду подсчет пройденых
        if (ClassLevelController.NumLevel == 10) {
            ClassAchievements.MakeAchiByName(ClassAchievements.BIT_10_LEVELS);
        }
        if (ClassLevelController.NumLevel == 30) {
            ClassAchievements.MakeAchiByName(ClassAchievements.BIT_30_LEVELS);
        }
        if (ClassLevelController.NumLevel == 50) {
            ClassAchievements.MakeAchiByName(ClassAchievements.BIT_50_LEVELS);
        }
        if (ClassLevelController.NumLevel == 100) {
            ClassAchievements.MakeAchiByName(ClassAchievements.BIT_100_LEVELS);
        }

        ClassAchievements.UpdateAchievementsAndLeaderboards();

    }

    public void onClickBrokenEggs() {


        // Does nothing unless the player is signed in; otherwise it opens the leaderboard UI.
        if (!Social.localUser.authenticated) return;
        Sound.Play(audioSours, soundClick);

       (Social.Active as PlayGamesPlatform).SetDefaultLeaderboardForUI("LEADERBOARD_ID_PLACEHOLDER");


        Social.ShowLeaderboardUI();

    }

    public override void waitABit() {
        base.waitABit();

        Sound.Play(audioSours, soundFanfar);
    }

    //остановился в центре
    public override void stopedInCenter() {
        base.stopedInCenter();
        // The coin counter is hidden for levels 1 to 3 and in kids mode.
        if (ClassLevelController.NumLevel <= 3) { 
            this.coinsСounter.SetActive(false);
        }
        if (ClassFlags.IsKids) {
            this.coinsСounter.SetActive(false);
        }

        this.eggxellent.GetComponent<ClassBaseAnimation>().playAnimate();

        
        // On the first completion the ad object is initialised instead of showing an ad.
        if (!ClassAdMobeInterlevelAds.Instance.isFirstLoadWas) {
            ClassAdMobeInterlevelAds.Instance.init();
        }
        else {
            ClassAdMobeInterlevelAds.Instance.showAds(ClassLevelController.NumLevel);
        }

        // Gate for clickNextFromComplete and clickReset, so taps during the entrance animation are
        // ignored.
        isAllowClickNext = true;
    } 

    public override void Update() {
        base.Update();
    
        if (isAllowClickNext) {
            timeAfterCenter++;
        }

        // Checked every frame, including before arrival; a back press resets the level.
        if (ClassGameManager.TestIfPressAndroidBackButton()) {
            //переключается ScenaLoader в скрипте
            ClassLevelController.LevelController.RESET();
            return;
        }
    }

    public void clickNextFromComplete() {
        if (!isAllowClickNext) return;
        Sound.Play(this.audioSours, soundClick);
        ClassLevelController.LevelController.NEXT_LEVEL_FROM_COMPLETE();
    }

    public override void clickReset() {
        if (!isAllowClickNext) return;
        base.clickReset();
    }

    private void showInterlevelAds() {
        ClassAdMobeInterlevelAds.Instance.showAds(ClassLevelController.NumLevel);
    }

    public void clickSocialFromComplete() {
        Sound.Play(audioSours, soundClick);
    }

    public override void destroy() {
        base.destroy();
    }

    #endregion
}
