/*
 * Google Play Games sign-out button. On release it signs out and disables itself. It then stores 0
 * under the authorization prefs key, so ClassButtonGooglePlay no longer auto-connects in its
 * Start, and closes the slider.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ClassButtonGoogleOut : ClassBaseButton {
    public Button ownBut;
    public ClassSliderGPG slider;


	// Use this for initialization
	public override void Start () {
        base.Start();
	}

    public override void OnPointerUp(PointerEventData eventData) {
        base.OnPointerUp(eventData);

		PlayGamesPlatform.Instance.SignOut();
        ownBut.interactable = false;
        signOut();
    }
    private void signOut() {
        PlayerPrefs.SetInt(ClassButtonGooglePlay.GooglePlayWasAutorize, 0);
        slider.clickClose();
    }
}
