/*
 * Debug button that deactivates itself in Awake unless the debug flag is on. On release it fades
 * to the next scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class ClassDebugNexBtn : ClassBaseButton {


	// Use this for initialization
	public override void Start () {
		base.Start ();
	}

		void Awake () {
		if (!ClassFlags.IsDebugNextLevelVisible) {
			gameObject.SetActive (false);
		}
	}


	public override void OnPointerUp(PointerEventData eventData) {
		base.OnPointerUp(eventData);
		// The target comes from build settings order; for example, a scene at index 3 loads index
		// 4.
		AutoFade.LoadLevelByInd(SceneManager.GetActiveScene().buildIndex+1,0.5f,0.5f,Color.black);
	}
}
