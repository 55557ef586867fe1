/*
 * Credits screen handler whose menu click fades through black to the Menu scene, taking 0.3 s each
 * way.
 */
using UnityEngine;

public class ClassCreditsCanvasMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	public void onClickMenu() {
		AutoFade.LoadLevel("Menu", 0.3f, 0.3f, Color.black, true, true);
	}
		
}
