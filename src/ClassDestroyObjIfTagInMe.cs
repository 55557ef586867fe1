/*
 * Trigger zone matched by tag rather than by a specific object. Any entering collider whose tag
 * equals tagInArea makes the target spawn shards and lose its 2D collider.
 */
using UnityEngine;

public class ClassDestroyObjIfTagInMe : ClassBaseGameObject {

	public string tagInArea="";
	public GameObject objectDestroy;

	void OnTriggerEnter2D(Collider2D other) {

		if (other.gameObject.tag == tagInArea) {
			if (objectDestroy != null) {
				if (objectDestroy.GetComponent<ClassDestroyObjects>() != null) {
					objectDestroy.GetComponent<ClassDestroyObjects>().createOskoloks();
					// isLive is cleared only when shards were actually made.
					isLive = false;
				}

				Collider2D col = objectDestroy.GetComponent<Collider2D>();
				if (col != null) {
					Destroy(col);
				}
			}
		}

	}

}
