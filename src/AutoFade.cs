/*
 * Drives scene changes behind a full-screen overlay, and turns the Escape key into a one-shot back
 * press that closes the topmost promo or menu slider. The static LoadLevel and LoadLevelByInd
 * refuse to run while IsFading is set. Otherwise they store the target scene on the lazily created
 * singleton and start the Fade coroutine through StartFade. Fade raises the overlay alpha, then
 * loads the scene by name, or by index when nameCurLevel is empty. It then holds black and lowers
 * alpha again before clearing IsFading. NameLastLevel and NumLastLevel keep the previous target
 * for other code to read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class AutoFade : MonoBehaviour
{
    private Material m_Material;                                             // Fader material
    private static AutoFade m_Instance = null;                               // This instance

    private int m_LevelIndex;                                                // Index of the level to load on complete                                           
    public string nameCurLevel = "";                                               // Name of the level to load on complete                                           
                                                                             
    private GameObject sliderFade;
    private ClassFade objClassFade;
    public static string NameLastLevel = "Menu";
    public static int NumLastLevel = 1;
    public static bool IsFading = false;

    private int countBackDown;

    private static bool IsZaderzhkaWas = false;

    private Color alphaColor;
    /// <summary>
    /// AddComponent runs Awake at once, which sets m_Instance and calls DontDestroyOnLoad before
    /// the overlay is attached. The overlay prefab is loaded from Resources under "sliderFade", and
    /// its ClassFade component drives the alpha and the clock display.
    /// </summary>
    private static AutoFade Instance
    {
        get
        {
            if (m_Instance == null)
            {
                // Need to create a new GameObject to attach the singleton to.

                m_Instance = new GameObject("AutoFade").AddComponent<AutoFade>();
                m_Instance.sliderFade = (GameObject)GameObject.Instantiate(Resources.Load("sliderFade"));
                m_Instance.objClassFade = m_Instance.sliderFade.GetComponent<ClassFade>();
            }

            return m_Instance;
        }
    }

    void Start()
    {
    }
    /// <summary>
    /// Also resets the static IsFading flag, so a freshly created instance never starts out
    /// blocking loads.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(this);

        m_Instance = this;
        IsFading = false;
    }

    void Update()
    {
        // Only the first frame Escape reads as down reports a back press; countBackDown is set to
        // 100 so a held key stays false until released.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            countBackDown++;
            if (countBackDown < 2)
            {
                ClassGameManager.IsBackBtnDownWas = true;
            }
            else
            {
                ClassGameManager.IsBackBtnDownWas = false;
                countBackDown = 100;
            }
        }
        else
        {
            countBackDown = 0;
            ClassGameManager.IsBackBtnDownWas = false;
        }

        // A back press acts only while the dialog count is above zero. An active promo is closed
        // first, and nothing else happens that frame.
        if (ClassGameManager.TestIfPressAndroidBackButton() && ClassGameManager.GetCountDialodWindows() > 0)//нажата кнопка НАЗАД
        {
            int countSliders = ClassBaseMenuSlider.ArrBaseMenuSliders.Count;


            if (ClassPlayFreeInLevel.IsPromoActive)
            {
                ClassPlayFreeInLevel.PlayFreeInLevel.closeAnimFree();
                return;
            }
            if (countSliders > 0)
            {
                //остановились в центре или нет(идем уже на выход)
                ClassBaseMenuSlider topSlider = ClassBaseMenuSlider.ArrBaseMenuSliders[countSliders - 1];

                // Only the slider added last is closed, and only once it has stopped in the centre
                // and is not already closing, so presses during its animation are ignored.
                if (topSlider.isStopedInCenterWas && !topSlider.isStartClose)
                {
                    topSlider.clickClose();
                }
            }

            return;
        }
    }

    IEnumerator Fade(float aFadeOutTime, float aFadeInTime, Color aColor, bool isFadeInStart = true, bool isFadeInFinish = true)
    {
        NotificationCenter.getI.clearCallbacks();

        IsFading = true;

        float t = 0.0f;

        //1)---FADE IN---appear object
        if (isFadeInStart)
        {
            this.sliderFade.SetActive(true);
            objClassFade.startAction();

            // Alpha rises by 0.07 each frame. The 14th step gives 0.98, which passes 0.93, so
            // alpha is pinned to 1 and the clock is shown; the loop ends on the next step.
            while (t < 1.0f)
            {
                yield return new WaitForEndOfFrame();
                t += 0.07f;
                objClassFade.setAlpha(t);

                if (t >= 0.93f)
                {
                    objClassFade.setAlpha(1.0f);
                    objClassFade.showClock();
                }
            }
        }
        t = 1.0f;
        // Restores normal time before loading, so the new scene does not start paused. This
        // coroutine keeps running across the load because its object persists.
        Time.timeScale = 1.0f;
        if (nameCurLevel != "")
        {
            SceneManager.LoadScene(nameCurLevel);
        }
        else
        { //молча
            SceneManager.LoadScene(m_LevelIndex);
        }

        if (isFadeInFinish)
        {
            this.sliderFade.SetActive(true);

            objClassFade.startPicBlackActive();
            objClassFade.setAlpha(1.0f);
            objClassFade.hideClock();

            // The overlay stays fully black for 10 frames after the load, then fades out by 0.07
            // per frame, which takes about 15 more frames.
            int pauseBlack = 10;
            while (t > 0.0f)
            {
                yield return new WaitForEndOfFrame();
                if (--pauseBlack < 0) t -= 0.07f;

                objClassFade.setAlpha(t);
            }
        }
        IsFading = false;

        objClassFade.endAction();

        this.sliderFade.SetActive(false);
    }

    void StartFade(float aFadeOutTime, float aFadeInTime, Color aColor, bool isFadeInStart = true, bool isFadeInFinish = true)
    {
        alphaColor = Color.black;

        IsFading = true;

        StartCoroutine(Fade(aFadeOutTime, aFadeInTime, aColor, isFadeInStart, isFadeInFinish));
    }

    /// <summary>
    /// Level Loading functions. Fades alpha to 1, and then loads a level
    /// </summary>
    public static void LoadLevel(string aLevelName, float aFadeOutTime, float aFadeInTime, Color aColor, bool isFadeInStart = true, bool isFadeInFinish = true)
    {
        if (IsFading)
        {
            return;
        }

        IsFading = true;

        // A move to or from the "UnityAds" scene never overwrites NameLastLevel, so it keeps the
        // last ordinary scene.
        if (aLevelName != "UnityAds")
        {
            if (SceneManager.GetActiveScene().name != "UnityAds")
            {
                NameLastLevel = SceneManager.GetActiveScene().name;
            }
        }

        aLevelName = GetCorrectedNameScene(aLevelName);

        Instance.nameCurLevel = aLevelName;
        Instance.StartFade(aFadeOutTime, aFadeInTime, aColor, isFadeInStart, isFadeInFinish);
    }

    /// <summary>
    /// Only "Selector" is changed. It gets "_2" when the stored current level exceeds 100 or the
    /// ready-to-open level is exactly 101, and "_1" otherwise; for example, current 45 and ready
    /// 101 give "Selector_2". Any other name is returned unchanged.
    /// </summary>
    public static string GetCorrectedNameScene(string value)
    {
        string addNumber = "";

        if (value == "Selector")
        {
            if (PlayerPrefs.GetInt(ClassIconLevel.NumCurrentLevel) > 100)
            {
                addNumber = "_2";
            }
            else
            {
                addNumber = "_1";
            }

            if (PlayerPrefs.GetInt(ClassIconLevel.NumLevelReadyForOpen) == 101)
            {
                //поворот на второй мир произошел
                addNumber = "_2";
            }
        }

        value += addNumber;

        return value;
    }

    public static void LoadLevelNow(string nameCurLevelScene)//немедленно перейти, без всяких эффектов
    {
        SceneManager.LoadScene(nameCurLevelScene);
    }

    public static void LoadLevelByInd(int aLevelIndex, float aFadeOutTime, float aFadeInTime, Color aColor)
    {
        if (IsFading)
        {
            return;
        }

        IsFading = true;

        Instance.nameCurLevel = "";//убираем имя, чтобы загрузить уровень по индексу

        // NumLastLevel takes the index of the previous by-index load (0 before any such load), not
        // the index of the active scene.
        NumLastLevel = Instance.m_LevelIndex;
        Instance.m_LevelIndex = aLevelIndex;
        Instance.StartFade(aFadeOutTime, aFadeInTime, aColor);
    }

    /// <summary>
    /// DestroyLicenseChecker only writes a log line.
    /// </summary>
    private void OnApplicationQuit()
    {
        DestroyLicenseChecker();
    }
    public static void DestroyLicenseChecker()
    {
        Debug.Log("AutoFade DestroyLicenseChecker!");
    }
}
