/*
 * Hint finger reachable through a static reference. After 20 fixed steps it moves next to the
 * first level icon. It hides when an icon is selected, reappears when one is deselected, and is
 * destroyed when an icon starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassFingerSelect : MonoBehaviour {
	public static ClassFingerSelect FingerSelect;

	// Use this for initialization
	void Start () {
		StartCoroutine(waitABit());
		FingerSelect = this;
	}

	IEnumerator waitABit() {
		for (var t = 0; t < 20; t ++) {
			yield return new WaitForFixedUpdate();
		}
		Vector3 vecImage;
		// Places the finger 2.2 units right of and 1.3 units below icon 0's position, keeping its
		// z.
		vecImage = ClassIconController.IconController.getIcon (0).transform.position;
		transform.position = new Vector3 (vecImage.x + 2.2f, vecImage.y - 1.3f, vecImage.z);
	}

	public void iconSelected() {
		gameObject.SetActive (false);
	}

	public void iconUnselected() {
		gameObject.SetActive (true);
	}

	public void iconStart() {
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy() {
		// Clearing the static reference tells other code the hint no longer exists.
		FingerSelect = null;
	}
}
