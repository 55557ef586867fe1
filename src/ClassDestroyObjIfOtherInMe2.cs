using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassDestroyObjIfOtherInMe2 : ClassBaseGameObject {

	public GameObject objectInArea;
	public GameObject objectDestroy;
	/// <summary>
	/// Counted in fixed steps; the pre-decrement makes 10 wait 9 steps.
	/// </summary>
	public int timeDelay = 10;


	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject == objectInArea) {
			if ((objectDestroy != null) && (objectDestroy.GetComponent<ClassDestroyObjects>() != null)) {
				StartCoroutine(waitDelay());
			}
		}
	}

	IEnumerator waitDelay() {
		// timeDelay is consumed, so a second trigger entry finishes after a single step; only the
		// first wait to end makes the shards.
		while (--timeDelay > 0) {
			yield return new WaitForFixedUpdate();
		}
		if (!isLive) yield break;
		isLive = false;
		// Shards are created after the wait, not on contact.
		objectDestroy.GetComponent<ClassDestroyObjects>().createOskoloks();


	}

}
