/*
 * Hint finger hidden at Start and shown or hidden by icon selection. Either iconStart or nozhStart
 * destroys it, with the same effect. Its static reference is cleared on destroy.
 */
using UnityEngine;

public class ClassFingerStartRazlom : MonoBehaviour {
	public static ClassFingerStartRazlom FingerStartRazlom;

	// Use this for initialization
	void Start () {
		gameObject.SetActive (false);
		FingerStartRazlom = this;
	}

	public void iconSelected() {
		gameObject.SetActive (true);
	}

	public void iconUnselected() {
		gameObject.SetActive (false);
	}

	public void iconStart() {
		Destroy(gameObject);
	}

	public void nozhStart() {
		DestroyObject(gameObject);
	}

	void OnDestroy() {
		FingerStartRazlom = null;
	}
		
}
