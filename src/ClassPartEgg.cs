/*
 * An animated egg part. On Start it stops its animation and registers itself in a static list.
 * After one fixed update it freezes on a frame chosen from the wardrobe and from the parent's
 * ClassEggAnimation. The list lets the static GotoAndStopNumFrame move every live part to the same
 * frame, and OnDestroy takes the part out again. nameAnim must be set before the deferred frame
 * choice, because gotoAndStop uses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassPartEgg : ClassBaseAnimation {
    
    public override void Start() {
        base.Start();
        stopAnimate();

        ArrPartEgg.Add(this);
        // The frame is chosen after the first fixed update, not directly in Start.
        StartCoroutine(setAllDynamicSleep());
    }
    IEnumerator setAllDynamicSleep() {
        yield return new WaitForFixedUpdate();
        setNeedFrame();
    }

    [HideInInspector]
    public string nameAnim = "";
    /// <summary>
    /// This static list is shared by all instances. It only stays free of destroyed parts because
    /// OnDestroy removes each one.
    /// </summary>
    static ArrayList ArrPartEgg = new ArrayList();

    static void GotoAndStopNumFrame(int numFrame) {
        foreach (ClassPartEgg part in ArrPartEgg) {
            part.gotoAndStopNumFrame(numFrame);
        }
    }

    public virtual void gotoAndStopNumFrame(int numFrame) {
        gotoAndStop(nameAnim, numFrame);
    }
    void setNeedFrame() {

        // The menu's non-empty NAME_WARDROBE_IN_MENU takes priority over the stored wardrobe name.
        string selectedWardrobe = PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.DEFAULT);
        if(ClassCanvasMainMenu.MainMenu != null) {
            if(ClassCanvasMainMenu.MainMenu.NAME_WARDROBE_IN_MENU != "") {
                selectedWardrobe = ClassCanvasMainMenu.MainMenu.NAME_WARDROBE_IN_MENU;
            }
        }
        if(ClassLevelController.LevelController != null) {
            if(ClassLevelController.NumLevel > 92) {
                PlayerPrefs.GetInt(ClassIconSliderWardrobe.WARDROBE_WAS_SELECTED);
            }
            
        }
        // A name that matches none of the cases keeps frame 1. The wardrobe blocks start 5 frames
        // apart.
        int numStartFrameForAnim = 1;
        if (selectedWardrobe == ClassIconSliderWardrobe.FASHION) {
            numStartFrameForAnim = 1;
        }
        if (selectedWardrobe == ClassIconSliderWardrobe.KING) {
            numStartFrameForAnim = 6;
        }
        if (selectedWardrobe == ClassIconSliderWardrobe.NINJAS) {
            numStartFrameForAnim = 11;
        }
        if (selectedWardrobe == ClassIconSliderWardrobe.PIRATES) {
            numStartFrameForAnim = 16;
        }
        if (selectedWardrobe == ClassIconSliderWardrobe.VIKINGS) {
            numStartFrameForAnim = 21;
        }
        if (selectedWardrobe == ClassIconSliderWardrobe.CHRISMAS) {
            numStartFrameForAnim = 31;
        }
        if (selectedWardrobe == ClassIconSliderWardrobe.WINTER) {
            numStartFrameForAnim = 36;
        }
        if (selectedWardrobe == ClassIconSliderWardrobe.DEFAULT) {
            numStartFrameForAnim = 26;
        }
        ClassEggAnimation eggAnimation = transform.parent.GetComponent<ClassEggAnimation>();
        // For example, KING with numID_ForWardRobe 3 gives 6 + 3 − 1 = 8. This needs the parent to
        // carry a ClassEggAnimation.
        int frame = numStartFrameForAnim + eggAnimation.numID_ForWardRobe-1;
        gotoAndStopNumFrame(frame);

    }

    void OnDestroy() {
        ArrPartEgg.Remove(this);
    }
}
