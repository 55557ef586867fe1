using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Egg part that shows a fixed frame of its costume instead of playing an animation.
/// </summary>
public class ClassPartEgg : ClassBaseAnimation {
    
    public override void Start() {
        base.Start();
        stopAnimate();

        ArrPartEgg.Add(this);
        // The frame is set one physics step later, after the parent's ClassEggAnimation has had a
        // chance to start.
        StartCoroutine(setAllDynamicSleep());
    }
    IEnumerator setAllDynamicSleep() {
        yield return new WaitForFixedUpdate();
        setNeedFrame();
    }

    [HideInInspector]
    public string nameAnim = "";
    /// <summary>
    /// Shared by all live parts so GotoAndStopNumFrame can move every part at once; OnDestroy
    /// removes entries.
    /// </summary>
    static ArrayList ArrPartEgg = new ArrayList();

    static void GotoAndStopNumFrame(int numFrame) {
        foreach (var current in ArrPartEgg) {
            ((ClassPartEgg)current).gotoAndStopNumFrame(numFrame);
        }
    }

    public virtual void gotoAndStopNumFrame(int numFrame) {
        gotoAndStop(nameAnim, numFrame);
    }
    void setNeedFrame() {

        string CashWhatWasSelected1 = PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.DEFAULT);
        // A costume picked in the menu but not saved yet wins over the saved preference.
        if(ClassCanvasMainMenu.MainMenu != null) {
            if(ClassCanvasMainMenu.MainMenu.NAME_WARDROBE_IN_MENU != "") {
                CashWhatWasSelected1 = ClassCanvasMainMenu.MainMenu.NAME_WARDROBE_IN_MENU;
            }
        }
        if(ClassLevelController.LevelController != null) {
            if(ClassLevelController.NumLevel > 92) {
                PlayerPrefs.GetInt(ClassIconSliderWardrobe.WARDROBE_WAS_SELECTED);
            }
            
        }
        // Each costume takes a block of five frames; for example KING starts at 6, so the part
        // with numID_ForWardRobe 3 shows frame 8.
        int numStartFrameForAnim = 1;
        if (CashWhatWasSelected1 == ClassIconSliderWardrobe.FASHION) {
            numStartFrameForAnim = 1;
        }
        if (CashWhatWasSelected1 == ClassIconSliderWardrobe.KING) {
            numStartFrameForAnim = 6;
        }
        if (CashWhatWasSelected1 == ClassIconSliderWardrobe.NINJAS) {
            numStartFrameForAnim = 11;
        }
        if (CashWhatWasSelected1 == ClassIconSliderWardrobe.PIRATES) {
            numStartFrameForAnim = 16;
        }
        if (CashWhatWasSelected1 == ClassIconSliderWardrobe.VIKINGS) {
            numStartFrameForAnim = 21;
        }
        if (CashWhatWasSelected1 == ClassIconSliderWardrobe.CHRISMAS) {
            numStartFrameForAnim = 31;
        }
        if (CashWhatWasSelected1 == ClassIconSliderWardrobe.WINTER) {
            numStartFrameForAnim = 36;
        }
        if (CashWhatWasSelected1 == ClassIconSliderWardrobe.DEFAULT) {
            numStartFrameForAnim = 26;
        }
        // Needs ClassEggAnimation on the direct parent, or this line throws.
        ClassEggAnimation cfa = transform.parent.transform.gameObject.GetComponent<ClassEggAnimation>();
        int n1 = numStartFrameForAnim + cfa.numID_ForWardRobe-1;
        gotoAndStopNumFrame(n1);

    }

    void OnDestroy() {
        ArrPartEgg.Remove(this);
    }
}
