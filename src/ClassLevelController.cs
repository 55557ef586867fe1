/*
 * Runs one level scene: it sets up camera, music and audio, turns mouse presses into down/up
 * notifications, and decides when the level is won or lost. Start registers egg-death and disaster
 * callbacks on NotificationCenter, and destroy removes the same four. A win comes from eggDiead or
 * disasterActionFinished once no egg is alive, and goes through levelWinFromGame, waitLevelWin and
 * levelPassed, which write progress to PlayerPrefs. A loss comes from disastersCountOver, whose
 * waitLevelLose coroutine reloads the scene after a long still period. Static fields such as
 * NumLevel, CountReset and isMouseDown outlive the scene, so each scene change goes through
 * unloadCurrentLevel to clear shared static state.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClassLevelController : ClassBaseGameObject
{
    public static string EVENT_MOUSE_DOWN = "EVENT_MOUSE_DOWN";
    public static string EVENT_MOUSE_UP = "EVENT_MOUSE_UP";
    public static string GamePassed = "GamePassed";
    /// <summary>
    /// Equal to the active scene's build index, set in Start; the next-level methods load scenes by
    /// this index.
    /// </summary>
    public static int NumLevel = 0;
    /// <summary>
    /// Scales worldScreenSize to get outScreenX and outScreenY; at 1.2, a half-width of 6 gives an
    /// off-screen bound of 7.2.
    /// </summary>
    public float k_MaxMinX = 1.2f;
    public float k_MaxMinY = 1.2f;
    float cameraStandartSize = 3.726503f;
    float cameraiPadSize = 4.2f;
    [HideInInspector]
    public float outScreenX;
    [HideInInspector]
    public float outScreenY;
    public float k_timeLiveOskolok = 1f;
    public float k_FadeOutOskolok = 1f;
    public float k_DopiPadSize = 1f;
    public float k_DopStandartSize = 1f;
    public bool isAllToAleep;
    GameObject controllerIconDisasters;
    bool isLevelPassed = false;
    public bool isOskolokConnected = true;
    static public ClassLevelController LevelController = null;
    public float addToTimeWaitLevelWin = 0.1f;
    /// <summary>
    /// Counts reloads through RESET across scenes; Start uses it to decide whether to show the skip
    /// hint.
    /// </summary>
    public static int CountReset = 0;
    public static string IS_WAS_FIRST_RESET = "IS_WAS_FIRST_RESET";

    AudioSource audioOskSource1;
    AudioSource audioOskSource2;
    AudioSource audioOskSource3;
    AudioSource audioOskSource4;
    AudioSource audioOskSource5;
    AudioSource audioOskSource6;
    AudioSource audioOskSource7;
    AudioSource audioOskSource8;
    AudioSource audioOskSource9;
    AudioSource audioOskSource10;

    public AudioClip soundFail, soundWin, musGame;
    public AudioSource[] arrAudio;
    int indAudio;
    bool isLiveEggsNo;
    public static bool isMouseDown = false;
    bool isWaitLevelWin;
    private Coroutine corWaitLevelLose;
    /// <summary>
    /// Static fixed-step counter for waitLevelLose; resetTimeWaitLose sets it back to zero to
    /// restart the still-time count.
    /// </summary>
    static int TimeWaitLose = 0;
    public override void Start()
    {
        base.Start();
        ClassLevelController.LevelController = this;
        ClassAdMobeInterlevelAds.Instance.isWasAdsAfterLevel = false;
        ClassUnityAds.IsWasUnityAd = false;

        initAudioSours();

        // Sets landscape left first and then turns auto-rotation back on.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.orientation = ScreenOrientation.AutoRotation;

        outScreenX = worldScreenSize.x * k_MaxMinX;
        outScreenY = worldScreenSize.y * k_MaxMinY;
        isLevelPassed = false;
        TimeWaitLose = 0;
        // NumLevel has to be set before PlayMusic, which picks the track from it.
        ClassLevelController.NumLevel = SceneManager.GetActiveScene().buildIndex;
        PlayMusic();
        // Chooses the camera size by aspect ratio: 4:3 (1.33) is at or below 1.5 and gets 4.2 ×
        // k_DopiPadSize, while 16:9 (1.78) gets 3.726503 × k_DopStandartSize.
        if (worldScreenSize.x / worldScreenSize.y <= 1.5f)
        {
            Camera.main.orthographicSize = cameraiPadSize * k_DopiPadSize;
        }
        else
        {
            Camera.main.orthographicSize = cameraStandartSize * k_DopStandartSize;
        }

        controllerIconDisasters = (GameObject)Instantiate(Resources.Load("disasterControler"));

        ClassLevelMenu.ShowNumLevel(ClassLevelController.NumLevel);
        PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, ClassLevelController.NumLevel);

        NotificationCenter.getI.addCallback(Egg.EGG_DIE, eggDiead);
        NotificationCenter.getI.addCallback(ClassIconController.DISASTERS_COUNT_OVER, disastersCountOver);
        NotificationCenter.getI.addCallback(ClassIconController.DISASTER_ACTION_FINISHED, disasterActionFinished);
        NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_START, wakeUpObjects);

        this.render.enabled = false;



        this.StartCoroutine(setAllDynamicSleep());

        // The skip hint appears only while the pref is still 0, past level 3 and after at least
        // two reloads in this run; showMessageSkip then sets the pref so the hint is not shown
        // again.
        if (PlayerPrefs.GetInt(IS_WAS_FIRST_RESET) == 0 && NumLevel > 3 && CountReset > 1)
        {
            this.StartCoroutine(showMessageSkip());
        }

        int countPromo = ClassPreloader.GetCountGameLoaded();
        bool isWasPlayPromo = ClassLinks.GetIsWasClickToPROMO();
        int CountGameLoadedAfterClickToPROMO= ClassPreloader.GetCountGameLoadedAfterClickToPROMO();
        int countLevelComplete = ClassSliderCompleteLevel.CountInterlevelHeppened;
        bool isAutoPromoWasInThisSession = ClassPlayFreeInLevel.IsAutoPromoWasInThisSession;


        // Players who bought no-ads never get the auto promo below.
        if (ClassGameManager.IsBoughtNoAds())
        {
            return;
        }

        // The auto promo is scheduled 2 seconds later only past level 2, after more than one game
        // load, once per session, when CountInterlevelHeppened is exactly 1 and the promo was
        // never clicked.
        if (NumLevel >2&& countPromo > 1 && (!isAutoPromoWasInThisSession)
            && countLevelComplete==1 )
        {
            if (!isWasPlayPromo)
            {
                this.Invoke("waitShowAutoPromo", 2f);
                return;
            }
        }
    }


    void waitShowAutoPromo()
    {
        if (ClassPlayFreeInLevel.PlayFreeInLevel != null)
        {
            ClassPlayFreeInLevel.PlayFreeInLevel.gameObject.SetActive(true);
            ClassPlayFreeInLevel.PlayFreeInLevel.startAnimFree(true);
        }
        
     
    }

    /// <summary>
    /// Waits 24 fixed steps (t runs 1 to 24) before showing the hint, so it comes up after the
    /// level has settled.
    /// </summary>
    IEnumerator showMessageSkip()
    {
        int t = 0;
        while (++t < 25)
        {
            yield return new WaitForFixedUpdate();
        }

        PlayerPrefs.SetInt(IS_WAS_FIRST_RESET, 1);
        CountReset = 0;
        ClassSliderYesNoMain.Show(ClassLocalizeText.GetText("If you stuck\non a level\nUSE 'NEXT LEVEL'"),true, isShowClose:false);
    }

    /// <summary>
    /// Waits 19 fixed steps, then creates the rate slider from resources.
    /// </summary>
    IEnumerator showMessageRate()
    {
        int t = 0;
        while (++t < 20)
        {
            yield return new WaitForFixedUpdate();
        }

        Instantiate(Resources.Load("sliderRate"));
    }


    /// <summary>
    /// Initialises the button-sound, music and sound helpers in Awake, which Unity runs before any
    /// Start that may play sounds.
    /// </summary>
    void Awake()
    {
        ClassButSound.Init();
        ClassButMusic.Init();
        Sound.Init();
    }

    public static void PlayMusic()
    {
        if (ClassLevelController.LevelController != null)
        {

            // musGame  уровни 1-28  gainmus 0.3 Sounds/Level/Фон/
            // musGame2 уровни 29-49 gainmus 0.6       
            // musGame3 уровни 50-93 gainmus 0.6 
            //musGame4 уровни 94-118 gainmus 0.61 
            //musGame уровни 119-136 gainmus 0.61 

            //musGame2 уровни 137-152 gainmus 0.6
            //musGame3 уровни 153-175 gainmus 0.6 
                        
            float gainmus = 0.3f;
            // The threshold checks below run in order and the last matching one wins: level 100
            // passes the 94 check and fails the 119 check, so it gets musGame4 at 0.61; level 140
            // ends on musGame2 at 0.6.
            string nameMus = "musGame";

            if (NumLevel < 29)
            {
                gainmus = 0.3f;
                nameMus = "musGame";
            }

            if (NumLevel >= 29)
            {
                gainmus = 0.6f;
                nameMus = "musGame2";
            }

            if (NumLevel >= 50)
            {
                gainmus = 0.6f;
                nameMus = "musGame3";
            }

            if (NumLevel >= 94)
            {
                gainmus = 0.61f;
                nameMus = "musGame4";
            }

            if (NumLevel >= 119)
            {
                gainmus = 0.61f;
                nameMus = "musGame";
            }

            if (NumLevel >= 137)
            {
                gainmus = 0.6f;
                nameMus = "musGame2";
            }

            if (NumLevel >= 153)
            {
                gainmus = 0.6f;
                nameMus = "musGame3";
            }

            ClassLevelController.LevelController.musGame = Resources.Load("Sounds/Level/Фон/" + nameMus) as AudioClip;
            ClassMusic.PlayMusic(ClassLevelController.LevelController.musGame, gainmus, true);
        }
    }

    /// <summary>
    /// Cycles through arrAudio round-robin so overlapping sounds each get their own source; the
    /// index is incremented before use, so the first call plays on slot 1 and wraps to 0 after the
    /// last slot.
    /// </summary>
    public void playSound(AudioClip clip, float volume = 0.5f)
    {
        this.indAudio++;
        if (this.indAudio > this.arrAudio.Length - 1)
        {
            this.indAudio = 0;
        }

        Sound.Play(this.arrAudio[this.indAudio], clip, volume);

    }

    /// <summary>
    /// Runs 30 fixed steps. Static level state is cleared after the first step, and at the end
    /// every dynamic object is put to sleep if isAllToAleep is set; a DISASTER_START notification
    /// wakes them again through wakeUpObjects.
    /// </summary>
    IEnumerator setAllDynamicSleep()
    {
        for (int t = 0; t < 30; t++)
        {
            yield return new WaitForFixedUpdate();
            if (t == 0)
            {
                ResetLevelObjectsStatic();
            }
                
        }

        if (isAllToAleep)
        {
            ClassDynamicObjects.SetAllToSleep();
        }

    }

    private void wakeUpObjects(object sender)
    {
        ClassDynamicObjects.SetAllWakeUp();
    }


    public override void Update()
    {
        base.Update();

        if (isPause)
        {
            return;
        }

        // Edge detection: each notification is posted once per press and once per release, not
        // every frame the button is held. Disaster icons are tested first, and eggs only see the
        // event if no icon claimed it; the flag is then cleared for the next edge.
        if (Input.GetMouseButton(0))
        {
            if (!isMouseDown)
            {
                isMouseDown = true;
                NotificationCenter.getI.postNotification(EVENT_MOUSE_DOWN, gameObject);
                ClassBaseIconDisaster.TestMouseNeast(true);
                if (!ClassBaseIconDisaster.IsMouseEventHappened)
                {
                    Egg.TestMouseNeast(true);
                }

                ClassBaseIconDisaster.IsMouseEventHappened = false;
            }
        }
        else
        {
            if (isMouseDown)
            {
                isMouseDown = false;
                NotificationCenter.getI.postNotification(EVENT_MOUSE_UP, gameObject);
                ClassBaseIconDisaster.TestMouseNeast(false);
                if (!ClassBaseIconDisaster.IsMouseEventHappened)
                {
                    Egg.TestMouseNeast(false);
                }

                ClassBaseIconDisaster.IsMouseEventHappened = false;
            }
        }
    }

    /// <summary>
    /// Ignored during a scene fade. Otherwise it scans every egg, and only when all are dead does
    /// it stop disasters and cancel the lose wait. The win is immediate if no disaster is still
    /// working; if one is, disasterActionFinished makes the win once it ends.
    /// </summary>
    void eggDiead(object sender)
    {
        if (AutoFade.IsFading)
        {
            return;
        }

        this.isLiveEggsNo = true;
        foreach (Egg objClass in Egg.ArrEggsObjClass)
        {
            if (!objClass.isDied)
            {
                this.isLiveEggsNo = false;
                break;
            }
        }

        if (this.isLiveEggsNo)
        {
            controllerIconDisasters.GetComponent<ClassIconController>().stopAllDisastersIfLevelPassed();

            if (corWaitLevelLose != null)
            {
                StopCoroutine(corWaitLevelLose);
            }

            if (!ClassIconController.IconController.getIsExistsWorkedDisaster() && !isLevelPassed)
            {
                levelWinFromGame();
            }
        }
    }

    /// <summary>
    /// Returns false at the first level from 1 to ClassFlags.CountLevels whose passed pref is 0;
    /// with CountLevels at 0 or below the loop is skipped and it returns true.
    /// </summary>
    bool getIsGamePassed()
    {
        for (int i = 1; i <= ClassFlags.CountLevels; i++)
        {
            if (PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + i) == 0)
            {
                return false;
            }
        }

        return true;
    }

    void disasterActionFinished(object sender)
    {
        if (isLiveEggsNo && !isLevelPassed)
        {
            if (corWaitLevelLose != null)
            {
                StopCoroutine(corWaitLevelLose);
            }

            levelWinFromGame();
        }
    }

    /// <summary>
    /// isWaitLevelWin stays set for the life of this object, so the several paths that report a win
    /// schedule waitLevelWin only once.
    /// </summary>
    public void levelWinFromGame()
    {
        if (!this.isWaitLevelWin)
        {
            this.isWaitLevelWin = true;
            Invoke("waitLevelWin", addToTimeWaitLevelWin);
        }
    }

    /// <summary>
    /// A win from play is recorded as not skipped (1), and the complete slider follows 2.5 seconds
    /// later.
    /// </summary>
    void waitLevelWin()
    {
        levelPassed(1);
        Invoke("ShowSliderCompleteLevel", 2.5f);
    }

    /// <summary>
    /// A skip records 0 and shows the complete slider at once.
    /// </summary>
    public void levelWinFromSkip()
    {
        levelPassed(0);
        ShowSliderCompleteLevel();
    }

    public void levelPassed(int isNoSkip = 1)
    {
        isLevelPassed = true;
        if (corWaitLevelLose != null)
        {
            StopCoroutine(corWaitLevelLose);
        }

        // Pref keys are a prefix joined with the level number, so each level gets its own passed,
        // no-skip and score entries.
        PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + NumLevel, 1);

        // A stored 1 is never overwritten, so a later skip cannot turn a real win back into 0. A
        // skip stores 0 first, and a later real win raises it to 1.
        if (PlayerPrefs.GetInt(ClassIconLevel.NoSkipLevel + NumLevel) != 1)
        {
            PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + NumLevel, isNoSkip);
        }

        int maxValueScore = PlayerPrefs.GetInt(ClassIconLevel.MaxScoreLevel + NumLevel);
        int currentValueScore = ClassScores.Scores;
        // ScoreLevel is written only when the current score beats the stored maximum, so both keys
        // keep the best run.
        if (maxValueScore < currentValueScore)
        {
            maxValueScore = currentValueScore;
            PlayerPrefs.SetInt(ClassIconLevel.ScoreLevel + NumLevel, currentValueScore);
            PlayerPrefs.SetInt(ClassIconLevel.MaxScoreLevel + NumLevel, maxValueScore);
        }

        // If the next level is not open yet, it is marked as ready to open; if it is already open
        // it becomes the current level, except after the last level, where there is no next one.
        int checkOpenLevel = NumLevel + 1;
        if (PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + checkOpenLevel) == 0)
        {
            PlayerPrefs.SetInt(ClassIconLevel.NumLevelReadyForOpen, NumLevel + 1);
        }
        else
        {
            if (NumLevel != ClassFlags.CountLevels)
            {
                PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, checkOpenLevel);
            }
        }      


        ClassScores.isStopScore = true;



        bool isClicked = (PlayerPrefs.GetInt(ClassLinks.SHARE_CLICK_RATE) == 1);
        int countOpen = ClassPreloader.GetCountGameLoadedForRate();
        if (ClassSliderCompleteLevel.CountInterLevels == 1 && NumLevel > 2 &&  !isClicked && countOpen != 2)
        {
        }
    }

    void ShowSliderCompleteLevel()
    {
        ClassLevelMenu.m_Instance.showSliderCompleteLevel();


    }

    void gamePassed()
    {
    }

    /// <summary>
    /// Starts the lose countdown only while eggs remain alive and no countdown reference is held.
    /// StopCoroutine elsewhere leaves the reference set, so a stopped countdown is not started
    /// again.
    /// </summary>
    void disastersCountOver(object sender)
    {
        if (!isLiveEggsNo && this.corWaitLevelLose == null)
        {
            this.corWaitLevelLose = this.StartCoroutine(this.waitLevelLose());
        }
    }

    public void resetTimeWaitLose()
    {
        TimeWaitLose = 0;
    }

    bool eggWasSmeh;
    /// <summary>
    /// Counts fixed steps of stillness up to 420. Any step where ClassDynamicObjects.MaxSpeed is
    /// above 0.1 restarts the count, until the eggs laugh at step 180; after that, motion no longer
    /// resets it. At the end the level reloads if eggs still live, otherwise the win path runs.
    /// </summary>
    IEnumerator waitLevelLose()
    {
        TimeWaitLose = 0;

        while (TimeWaitLose < 420)
        {
            yield return new WaitForFixedUpdate();

            if (ClassDynamicObjects.MaxSpeed > 0.1f && !eggWasSmeh)
            {
                resetTimeWaitLose();
            }

            // Zeroed every step so the next check only sees speed reported after this point.
            ClassDynamicObjects.MaxSpeed = 0;

            if (TimeWaitLose == 180 && !isLevelPassed)
            {
                Egg.StartSmehToAll();
                playSound(soundFail);
                eggWasSmeh = true;
            }

            TimeWaitLose++;
        }

        if (!isLiveEggsNo)
        {
            RESET();
        }
        else
        {
            levelWinFromGame();
        }
    }

    /// <summary>
    /// Clears static state held by other classes, which would otherwise carry into the next scene.
    /// It runs on the first fixed step, before every scene change and on destroy.
    /// </summary>
    static void ResetLevelObjectsStatic()
    {
        ClassBaseIconDisaster.ClearStatic();
        isMouseDown = false;
        ClassIconEpidemDisaster.IsActivateEpidem = false;
        ClassEggAnimation.ClearStaticVar();
    }

    /// <summary>
    /// Loads the scene whose build index is NumLevel + 1, which relies on build index equalling
    /// level number.
    /// </summary>
    public void NEXT_LEVEL_FROM_PAUSE()
    {
        unloadCurrentLevel();
        ClassLevelController.NumLevel += 1;
        AutoFade.LoadLevelByInd(ClassLevelController.NumLevel, 0.5f, 0.5f, Color.black);
    }

    /// <summary>
    /// Advances NumLevel but goes to the Selector scene rather than loading the next level
    /// directly.
    /// </summary>
    public void NEXT_LEVEL_FROM_COMPLETE()
    {
        ClassLevelController.NumLevel += 1;
        SELECTOR();

    }

    public void RESET()
    {
        // Each reload raises CountReset, which feeds the skip-hint check in Start.
        CountReset++;
        unloadCurrentLevel();

        AutoFade.LoadLevelByInd(ClassLevelController.NumLevel, 0.5f, 0.5f, Color.black);
    }

    static public void SHOP_COINTS()
    {
        unloadCurrentLevel();

        // Stores which shop tab to open before loading the Shop scene; SHOP_WARDROBE and
        // SHOP_NOADS do the same with their own tab.
        PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.COINTS);
        AutoFade.LoadLevel("Shop", 0.3f, 0.3f, Color.black, true, true);
    }

    static public void SHOP_WARDROBE()
    {
        unloadCurrentLevel();

        PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.WARDROBE);
        AutoFade.LoadLevel("Shop", 0.3f, 0.3f, Color.black, true, true);
    }

    static public void SHOP_NOADS()
    {
        unloadCurrentLevel();

        PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.REMOVEADS);
        AutoFade.LoadLevel("Shop", 0.3f, 0.3f, Color.black, true, true);
    }

    public void SELECTOR()
    {
        unloadCurrentLevel();

        AutoFade.LoadLevel("Selector", 0.3f, 0.3f, Color.black, true, true);
    }

    public void MENU()
    {
        unloadCurrentLevel();
        AutoFade.LoadLevel("Menu", 0.3f, 0.3f, Color.black, true, true);
    }

    static void unloadCurrentLevel()
    {
        ResetLevelObjectsStatic();
    }

    /// <summary>
    /// Removes the same four callbacks Start added, so later notifications do not reach this
    /// destroyed controller.
    /// </summary>
    public override void destroy()
    {
        isMouseDown = false;
        isLiveEggsNo = false;
        NotificationCenter.getI.removeCallback(Egg.EGG_DIE, eggDiead);
        NotificationCenter.getI.removeCallback(ClassIconController.DISASTERS_COUNT_OVER, disastersCountOver);
        NotificationCenter.getI.removeCallback(ClassIconController.DISASTER_ACTION_FINISHED, disasterActionFinished);
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_START, wakeUpObjects);
        ResetLevelObjectsStatic();
        Sound.DestroyAllSounds();
        base.destroy();
    }

    /// <summary>
    /// Adds ten AudioSource components. arrAudio must already have at least ten slots, because
    /// SetValue writes indices 0 to 9 into the existing array.
    /// </summary>
    void initAudioSours()
    {
        this.audioOskSource1 = this.gameObject.AddComponent<AudioSource>();
        this.audioOskSource2 = this.gameObject.AddComponent<AudioSource>();
        this.audioOskSource3 = this.gameObject.AddComponent<AudioSource>();
        this.audioOskSource4 = this.gameObject.AddComponent<AudioSource>();
        this.audioOskSource5 = this.gameObject.AddComponent<AudioSource>();
        this.audioOskSource6 = this.gameObject.AddComponent<AudioSource>();
        this.audioOskSource7 = this.gameObject.AddComponent<AudioSource>();
        this.audioOskSource8 = this.gameObject.AddComponent<AudioSource>();
        this.audioOskSource9 = this.gameObject.AddComponent<AudioSource>();
        this.audioOskSource10 = this.gameObject.AddComponent<AudioSource>();

        this.arrAudio.Initialize();
        this.arrAudio.SetValue(audioOskSource1, 0);
        this.arrAudio.SetValue(audioOskSource2, 1);
        this.arrAudio.SetValue(audioOskSource3, 2);
        this.arrAudio.SetValue(audioOskSource4, 3);
        this.arrAudio.SetValue(audioOskSource5, 4);
        this.arrAudio.SetValue(audioOskSource6, 5);
        this.arrAudio.SetValue(audioOskSource7, 6);
        this.arrAudio.SetValue(audioOskSource8, 7);
        this.arrAudio.SetValue(audioOskSource9, 8);
        this.arrAudio.SetValue(audioOskSource10, 9);
    }
}
