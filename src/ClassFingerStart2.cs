/*
 * Start hint finger, hidden at Start and shown on icon selection. Once shown, it subscribes to the
 * level's mouse-down event and destroys itself on the next press.
 */
using UnityEngine;

public class ClassFingerStart2 : MonoBehaviour {
	public static ClassFingerStart2 FingerStart2;

	// Use this for initialization
	void Start () {
		gameObject.SetActive (false);
		FingerStart2 = this;
	}

	public void iconSelected() {
        print("ClassFingerStart2 iconSelected");
		gameObject.SetActive (true);

		// Subscribed only after selection, so presses made before that do not remove the hint.
		NotificationCenter.getI.addCallback (ClassLevelController.EVENT_MOUSE_DOWN, iconStart);
	}

	public void iconStart(object e) {
        print("ClassFingerStart2 iconStart");
        Destroy(gameObject);
	}
		
	public void iconUnselected() {
		gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnDestroy() {
		// Unsubscribing keeps the notification center from calling into a destroyed object; the
		// static reference is cleared too.
		NotificationCenter.getI.removeCallback (ClassLevelController.EVENT_MOUSE_DOWN, iconStart);
		FingerStart2 = null;
	}

}
