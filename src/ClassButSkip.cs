/*
 * Skip button that can be shown only when a flag allows it. When the ad-ready state differs from
 * the button's interactable state, it copies that state onto the button and shows or hides its two
 * label texts, its arrow and its background. It also freezes or resumes its Animator to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassButSkip : ClassShowAdsButton {

	// Use this for initialization
	public override void Start () {
		base.Start();
        gameObject.SetActive(ClassFlags.IsShowButtonSkip);
    }

    public override void testInteractable() {
        // Acts only on a change. If interactable already equals the ad-ready value, nothing is
        // touched. While the debug-next-level flag is on, no updates happen at all.
        if (!ClassFlags.IsDebugNextLevelVisible && but.interactable != ClassAdMobeReward.IsAdsReadyToShow ) {
            but.interactable = ClassAdMobeReward.IsAdsReadyToShow;
            if (!but.interactable) {
                transform.Find("Text").GetComponent<Text>().enabled = false;
                transform.Find("Text2").GetComponent<Text>().enabled = false;
                transform.Find("arrow").GetComponent<Image>().enabled = false;
                GetComponent<Image>().enabled = false;
            } else {
                transform.Find("Text").GetComponent<Text>().enabled = true;
                transform.Find("Text2").GetComponent<Text>().enabled = true;
                transform.Find("arrow").GetComponent<Image>().enabled = true;
                GetComponent<Image>().enabled = true;
            }

            // The Animator is optional. Speed 0 freezes it while no ad is ready, and speed 1
            // resumes it.
            if (GetComponent<Animator>() != null) {
                if (but.interactable) {
                    GetComponent<Animator>().speed = 1f;
                } else {
                    GetComponent<Animator>().speed = 0f;
                }
            }
        }
    }
}
