/*
 * Clears its live flag once the watched object is destroyed or unassigned, checked each physics
 * step.
 */
using UnityEngine;

public class ClassDestroyIfOtherObjNULL : ClassBaseGameObject {

	public GameObject objForLook;

	void FixedUpdate() {
		if (objForLook == null) {
			isLive = false;
		}
	}
}
