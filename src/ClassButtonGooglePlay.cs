/*
 * Google Play Games sign-in button. Start auto-connects when a previous sign-in was saved in
 * prefs. A click either connects or, if already signed in, goes straight to success. Connecting
 * disables the button, activates the platform, waits 20 fixed steps in a coroutine, then
 * authenticates. Success refreshes achievements, re-enables the button and saves the flag. On
 * clicks only, it also spawns the sliderGPG prefab from Resources.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using GooglePlayGames;

public class ClassButtonGooglePlay : ClassBaseButton {
    public GameObject slider;
    /// <summary>
    /// True while the current attempt came from Start rather than a click. On success it stops the
    /// slider from opening.
    /// </summary>
    private bool isAutomaticConnect = false;
    public static string GooglePlayWasAutorize = "GooglePlayWasAutorize2";

    public Button butOwn;



	// Use this for initialization
	public override void Start () {
        base.Start();
        if (PlayerPrefs.GetInt(GooglePlayWasAutorize) == 1) {
            if (!Social.localUser.authenticated) {
                isAutomaticConnect = true;
                gameCenterActivate();
            }
        }
    }

    public override void OnPointerUp(PointerEventData eventData) {
        base.OnPointerUp(eventData);
        // Cleared so that a click made after an automatic attempt still opens the slider.
        isAutomaticConnect = false;

       if (!Social.localUser.authenticated) {
            gameCenterActivate();
        } else {
            successAutorisation();
        }
    }
	// Update is called once per frame
	void Update () {
	}
    private void gameCenterActivate() {
        butOwn.interactable = false;
        PlayGamesPlatform.Activate();
        StartCoroutine(waitAutorisation());
    }

    private IEnumerator waitAutorisation() {
        // Twenty physics steps; at Unity's default 0.02 s fixed timestep that is about 0.4 s.
        for (var n=0; n<20; n++) {
            yield return new WaitForFixedUpdate();
        }
        gameCenterAutorisation();
    }

    private void gameCenterAutorisation() {
        Social.localUser.Authenticate((bool success) => {
            if (success) {
                Debug.Log("Username: " + Social.localUser.userName +
                          "\nUser ID: " + Social.localUser.id +
                          "\nIsUnderage: " + Social.localUser.underage);
                ClassAchievements.UpdateAchievementsAndLeaderboards();

                successAutorisation();
            } else {
                // On failure only the button is restored; the saved prefs flag stays as it was.
                butOwn.interactable = true;
            }
        });
    }

    private void successAutorisation() {
        butOwn.interactable = true;
        if (!isAutomaticConnect) {
            Instantiate(Resources.Load("sliderGPG"));

        }

        PlayerPrefs.SetInt(GooglePlayWasAutorize, 1);
	}
}
