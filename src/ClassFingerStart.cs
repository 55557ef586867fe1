using UnityEngine;

public class ClassFingerStart : MonoBehaviour {
	public static ClassFingerStart FingerStart;

	// Use this for initialization
	void Start () {
		// Hidden from the start; only the level-selection hint shows it.
		gameObject.SetActive (false);
		FingerStart = this;
	}

	public void iconSelected() {
		gameObject.SetActive (true);
	}

	/// <summary>
	/// Destroying clears the static reference via OnDestroy.
	/// </summary>
	public void iconStart() {
		Destroy(gameObject);
	}

	public void iconUnselected() {
		gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnDestroy() {
		FingerStart = null;
	}
		
}
