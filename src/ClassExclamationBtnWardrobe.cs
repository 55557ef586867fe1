using UnityEngine;

public class ClassExclamationBtnWardrobe : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The exclamation hint disappears once the wardrobe has been used.
        if (PlayerPrefs.GetInt(ClassShopScroll.WARDROBE_SELECTED_WAS) == 1) {
            gameObject.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
