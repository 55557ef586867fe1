/*
 * A countdown score. It resets to 1000 on Start and loses one point every 11 unpaused frames until
 * it reaches zero or isStopScore is set. It is shown zero-padded to four digits. The static Scores
 * value is set to 0 when this object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassScores : MonoBehaviour {


    public static int Scores = 1000;
    public Text textScores;
    public Image imageFon;
    private string strScores = "";
    private int stepPause;
    public static bool isStopScore;
    void Start(){
        Scores = 1000;
        isStopScore = false;
        showScores();
    }

	void Update () {
        if (!isStopScore)
        {
            if (Time.timeScale != 0)
            {
                {
                    if (Scores > 0)
                    {
                        // Pre-incrementing past 10 means one point per 11 frames, so going from
                        // 1000 to 0 takes about 11,000 frames.
                        if (++stepPause > 10)
                        {
                            stepPause = 0;
                            Scores--;
                            showScores();
                        }
                    }
                }
            }
        }
	}

    void showScores(){
        strScores = Scores.ToString();
        // The value is padded to four digits, for example 42 → "0042".
        while (strScores.Length < 4){
            strScores = "0" + strScores;
        }
        textScores.text = strScores;
    }
    void OnDestroy(){
        Scores = 0;
    }
}
