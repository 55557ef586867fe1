/*
 * Trigger zone. When the one configured object enters, it asks the target to spawn its shards and
 * clears its own live flag. It then removes the target's 2D collider.
 */
using UnityEngine;

public class ClassDestroyObjIfOtherObjInMe : ClassBaseGameObject {

	public GameObject objectInArea;
	public GameObject objectDestroy;

	void OnTriggerEnter2D(Collider2D other) {

		if (other.gameObject == objectInArea) {
			if (objectDestroy != null) {
				if (objectDestroy.GetComponent<ClassDestroyObjects>() != null) {
					objectDestroy.GetComponent<ClassDestroyObjects>().createOskoloks();
					isLive = false;
				}

				// Collider removal runs even when the target has no ClassDestroyObjects component.
				Collider2D col = objectDestroy.GetComponent<Collider2D>();
				if (col != null) {
					Destroy(col);
				}
			}
		}

	}

}
