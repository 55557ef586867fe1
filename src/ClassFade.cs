/*
 * Fade overlay that survives scene loads. It switches between a black cover, a clock image, and a
 * second image used only in the Preloader scene. startAction shows the cover at alpha 0 and
 * setAlpha drives its opacity. showClock sets full opacity and shows the image suited to the
 * scene. endAction hides the cover and clock, and destroys the Preloader image once that scene is
 * active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClassFade : MonoBehaviour {

	public GameObject picClock;
	public GameObject picRenvivan;
	public GameObject picBlack;

	// Use this for initialization
	void Start () {
		
	}

	void Awake() {
		// Keeps this overlay across scene changes, so the scene-name checks below see whichever
		// scene is current when each method runs.
		DontDestroyOnLoad(this);
		picBlack.gameObject.SetActive(false);
		picClock.gameObject.SetActive(false);
		// Outside the Preloader the Preloader image starts hidden; inside it, the image stays as
		// placed.
		if (SceneManager.GetActiveScene().name != "Preloader") {
			picRenvivan.gameObject.SetActive(false);
		}
	}

	public void setAlpha(float aAlpha) {
		picBlack.GetComponent<CanvasRenderer>().SetAlpha(aAlpha);
	}

	public void startAction() {
		// In the Preloader the cover is not turned on here.
		if (SceneManager.GetActiveScene().name != "Preloader") {
			picBlack.gameObject.SetActive(true);
			picBlack.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
		}
	}

	public void startPicBlackActive() {
		picBlack.gameObject.SetActive(true);
	}

	public void endAction() {
		picBlack.gameObject.SetActive(false);
		picClock.gameObject.SetActive(false);
		if (SceneManager.GetActiveScene().name == "Preloader") {
			Destroy(picRenvivan.gameObject);
		}
	}

	public void showClock() {
		setAlpha(1.0f);

		if (SceneManager.GetActiveScene().name == "Preloader") {
			picRenvivan.gameObject.SetActive(true);
		} else {
			picClock.gameObject.SetActive(true);
		}
	}

	public void hideClock() {
		picClock.gameObject.SetActive(false);
		if (SceneManager.GetActiveScene().name == "Preloader") {
			picBlack.gameObject.SetActive(true);
			// In the Preloader the black cover stays on while the Preloader image is destroyed.
			Destroy(picRenvivan);
		}
	}
}
