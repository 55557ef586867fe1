/*
 * Drives the in-level menu: pause, ads, shop, skip and promo buttons, the level label and a
 * disaster countdown text. A static Instance property creates the menu from the "levelMenu"
 * resource the first time a static member is used without a live one. Awake claims m_Instance, and
 * OnDestroy clears it so the next use creates a fresh menu. Which buttons show depends on
 * ClassLevelController.NumLevel, and skip choices end in ClassLevelController.levelWinFromSkip or
 * a rewarded video.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ClassLevelMenu : MonoBehaviour
{
    public Button butPause;
    public Button butAds;
    public Button butShop;
    public Button butSkip;
    public Button butSkipNoAds;
    public Button butIconPromo;
    public GameObject scores;
    public GameObject objForHideIfRunTimer1;
    public GameObject objForHideIfRunTimer2;
    public static ClassLevelMenu m_Instance;
    public Text textLevel;
    public Text textLevelBlack;
    Text textTimerDisaster;
    public AudioClip soundClick;
    public AudioClip soundClickIcon;
    [HideInInspector]
    public AudioSource audioSours;

    void Start()
    {
    }

    static ClassLevelMenu Instance
    {
        get
        {
            if (ClassLevelMenu.m_Instance == null)
            {
                ClassLevelMenu.m_Instance =
                    ((GameObject)Instantiate(Resources.Load("levelMenu"))).GetComponent<ClassLevelMenu>();
            }

            return ClassLevelMenu.m_Instance;
        }
    }

    void Awake()
    {

        // m_Instance is set first, so the lookups below and HideDisasterTimer use this object
        // instead of creating another menu. The menu must contain a Canvas/timer child with a Text
        // component.
        m_Instance = this;
        this.audioSours = this.gameObject.AddComponent<AudioSource>();
        this.textTimerDisaster = ClassLevelMenu.m_Instance.transform.Find("Canvas").Find("timer").GetComponent<Text>();

        HideDisasterTimer();
        StartCoroutine(waitHideShowButts());
    }

    void Update()
    {
        // Opens a new pause slider on every frame the back-button check reports true.
        if (ClassGameManager.GetIsBackButtonHappenForSience())
        {
            ShowSliderPause();
            return;
        } 
    }

    IEnumerator waitHideShowButts()
    {
        // Waits one fixed step before reading NumLevel, which ClassLevelController sets in its own
        // Start.
        yield return new WaitForFixedUpdate();

        if (ClassLevelController.NumLevel < 3)
        {
            this.butAds.gameObject.SetActive(false);
            this.butShop.gameObject.SetActive(false);
            this.butSkip.gameObject.SetActive(false);
            this.butSkipNoAds.gameObject.SetActive(false);
            this.butIconPromo.gameObject.SetActive(false);
        }
        else
        {
            // Past level 2, even levels show the ads button and odd levels show the promo icon:
            // level 4 shows ads, level 5 shows promo.
            bool isShowAdsBars = (ClassLevelController.NumLevel % 2 == 0);
            this.butAds.gameObject.SetActive(isShowAdsBars);
            this.butIconPromo.gameObject.SetActive(!isShowAdsBars);
        }
        if (ClassFlags.IsKids)
        {
            this.butSkip.image.enabled = true;
        }
    }

    public void onClickPause()
    {
        Sound.Play(this.audioSours, this.soundClick, 1f);
        this.ShowSliderPause();
    }

    void ShowSliderPause()
    {
        Instantiate(Resources.Load("sliderPause"));
    }

    void sliderPauseDestroyed(object e)
    {
    }

    public void showSliderCompleteLevel()
    {
        StartCoroutine(waitShowSliderCompleteLevel());
    }

    IEnumerator waitShowSliderCompleteLevel()
    {
        yield return new WaitForFixedUpdate();
        Instantiate(Resources.Load("sliderCompleteLevel"));
    }

    public void onClickAds()
    {
        Sound.Play(this.audioSours, this.soundClick, 1f);
        ClassAdMobeReward.Instance.ShowVideoAd(false);
    }

    /// <summary>
    /// Checked in order: a no-ads purchase skips at once, the debug flag loads the next build
    /// index, kids mode skips and grants the achievement, and otherwise a rewarded video is shown
    /// only if one is ready. If none of these apply, the click does nothing.
    /// </summary>
    public void onClickSkip()
    {
        if (ClassGameManager.IsBoughtNoAds())
        {
            ClassLevelController.LevelController.levelWinFromSkip();
            return;
        } 

        if (ClassFlags.IsDebugNextLevelVisible)
        {
               AutoFade.LoadLevelByInd( UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex+1, 0.5f, 0.5f, Color.black);
               return;
        }
        if (ClassFlags.IsKids)
        {
            ClassLevelController.LevelController.levelWinFromSkip();
            ClassAchievements.MakeAchiByName(ClassAchievements.SKIP_LEVEL);
            return;
        }

        if (ClassAdMobeReward.IsAdsReadyToShow)
        {
            Sound.Play(this.audioSours, this.soundClick, 1f);
            ClassAdMobeReward.Instance.ShowVideoAd(true);
        }
    }

    public void onClickWardrobe()
    {
        Sound.Play(this.audioSours, this.soundClick, 1f);
        // Remembers the level so the wardrobe can return to it.
        ClassSliderPause.NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;
        ClassLevelController.SHOP_WARDROBE();
    }


    /// <summary>
    /// Shows the number and hides the two optional objects; HideDisasterTimer reverses both.
    /// </summary>
    static public void ShowDisasterTimer(int value)
    {
        Instance.textTimerDisaster.enabled = true;
        Instance.textTimerDisaster.text = value.ToString();

        if (Instance.objForHideIfRunTimer1 != null)
        {
            Instance.objForHideIfRunTimer1.SetActive(false);
        }
        if (Instance.objForHideIfRunTimer2 != null)
        {
            Instance.objForHideIfRunTimer2.SetActive(false);
        }
    }

    static public void HideDisasterTimer()
    {
        Instance.textTimerDisaster.enabled = false;
        Instance.textTimerDisaster.text = "";
        if (Instance.objForHideIfRunTimer1 != null)
        {
            Instance.objForHideIfRunTimer1.SetActive(true);
        }
        if (Instance.objForHideIfRunTimer2 != null)
        {
            Instance.objForHideIfRunTimer2.SetActive(true);
        }
    }

    /// <summary>
    /// Uses the button's enabled flag as its shown state, so a repeated request, or a null button,
    /// returns without starting a fade. The fade needs a ClassBaseButton on the same object and
    /// steps alpha by 0.05.
    /// </summary>
    public static void HideShowButton(Button but, bool valueIsShow)
    {
        if (but == null)
        {
            return;
        }

        if (but.enabled == valueIsShow)
        {
            return;
        }else
        {
            but.enabled = valueIsShow;
        }

        if (valueIsShow)
        {
            but.GetComponent<ClassBaseButton>().startAlphaTo1(false,0.05f);
        }
        else
        {
            but.GetComponent<ClassBaseButton>().startAlphaTo0( isDestory: false,step:0.05f);
        }
    }


    /// <summary>
    /// Covers pause, shop, ads and promo; both skip buttons keep their current state.
    /// </summary>
    static public void HideShowAllButtons(bool valueIsShow)
    {
        HideShowButton(Instance.butPause, valueIsShow);
        HideShowButton(Instance.butShop, valueIsShow);
        HideShowButton(Instance.butAds, valueIsShow);
        HideShowButton(Instance.butIconPromo, valueIsShow);
    }

    static public void ShowNumLevel(int numLevel)
    {   
        // Level 12 shows "L-12" on both the main text and the black copy.
        Instance.textLevel.text = "L-"+numLevel;
        Instance.textLevelBlack.text = "L-"+numLevel;
    }

    void OnDestroy()
    {
        m_Instance = null;
    }
}
