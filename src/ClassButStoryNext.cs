/*
 * Story screen "next" handler. It raises a static pressed flag, stops music, records that the
 * story was seen, and fades to build index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassButStoryNext : MonoBehaviour {

    public static bool IsBtnPress;
    // Use this for initialization
    void Start () {
		IsBtnPress = false;
	}

	public void startLevel_1() {
		print("ClassButStoryNext startLevel_1");
		IsBtnPress = true;
		ClassMusic.StopMusic();
		PlayerPrefs.SetInt(ClassIconLevel.IsStoryWas, 1);
		AutoFade.LoadLevelByInd(1, 0.5f, 0.5f, Color.black);
	}
		
}
