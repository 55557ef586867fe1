/*
 * Settings panel with hidden debug gestures. Tap counters on click_1 to click_4 and click_1_5
 * toggle ClassFlags values, unlock levels in PlayerPrefs or reveal the clear-progress button once
 * they reach 10 or 20. Separately, once each of the four click handlers has been hit at least
 * once, every later call unlocks all levels and closes the panel, because those flags are never
 * reset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class ClassSliderSettings : ClassBaseMenuSlider
{
    public static string SHOW_DEBUG = "SHOW_DEBUG";
    public GameObject butCredits;
    public Button butClear;
    public Text textVer;

    private bool isClick_1;
    private bool isClick_2;
    private bool isClick_3;
    private bool isClick_4;
    private int countClick4;

	private int countClick3;

	private int countClick2;
    private int countClick1;

    private int noText;

    public override void Start()
    {
        base.Start();

        textVer.text = ClassFlags.version;
        // The credits button calls clickCredits by name when tapped.
        butCredits.GetComponent<ClassBaseButton>().waitClickEvent(gameObject, "clickCredits");
    }

    public override void stopedInCenter()
    {
        base.stopedInCenter();
    }

    public override void clickClose()
    {
        base.clickClose();
    }
    private void clickCredits()
    {
        AutoFade.LoadLevel("Credits", 0.5f, 0.5f, Color.black);
    }

    public void onClickClearProgress()
    {

        // Loads the sliderClearProgress prefab from Resources into the scene; this panel stays
        // open.
        Instantiate(Resources.Load("sliderClearProgress"));
    }

    public void click_1()
    {
        isClick_1 = true;
        testClick();

        countClick1++;
        if (countClick1 == 10)
        {
            // Marks levels 1 to 99 as open, not skipped and passed; each key is a ClassIconLevel
            // prefix with the level number appended.
            for (int i = 1; i < 100; i++)
            {
                PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + i, 1);
                PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + i, 1);
                PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + i, 1);
            }
            countClick1 = 0;
            clickClose();
        }
    }

    public void click_1_5()
    {
        noText++;
        // Twenty taps flip IsNoText; the counter restarts, so the next twenty taps flip it back.
        if(noText == 20)
        {
            noText = 0;
            ClassFlags.IsNoText = !ClassFlags.IsNoText;
            clickClose();
        }
    }

    public void click_2()
    {
        isClick_2 = true;
        testClick();

        countClick2++;
        if (countClick2 == 20)
        {
            ClassFlags.IsDebugNextLevelVisible = !ClassFlags.IsDebugNextLevelVisible;
            countClick2 = 0;
            clickClose();
        }

	}
    public void click_3()
    {
        isClick_3 = true;
        testClick();

        countClick3 = countClick3 + 1;
        if (countClick3 == 10)
        {
            ClassFlags.IsShowDebug = !ClassFlags.IsShowDebug;
            // Unlike the other toggles, this one is saved, as 1 or 0 under SHOW_DEBUG.
            PlayerPrefs.SetInt(SHOW_DEBUG, ClassFlags.IsShowDebug ? 1 : 0);
            countClick3 = 0;
            clickClose();
        }
    }

    public void click_4()
    {
        isClick_4 = true;
        testClick();

        countClick4 = countClick4 + 1;
        if (countClick4 == 10)
        {
           // Toggles the clear button's visibility and leaves the panel open.
           butClear.gameObject.SetActive(!butClear.IsActive());
           countClick4 = 0;
        }
    }

    private void testClick()
    {
        print("ClassSliderSettings testClick");
        if(isClick_1 && isClick_2 && isClick_3 && isClick_4)
        {
            // Runs from 1 to CountLevels − 1, so with CountLevels 30 it unlocks levels 1 to 29.
            for (int i = 1; i < ClassFlags.CountLevels; i++)
            {
                PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + i, 1);
                PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + i, 1);
                PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + i, 1);
            }

            clickClose();
        }
    }
}
