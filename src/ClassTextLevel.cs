/*
 * Holds references to two UI Text fields and has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassTextLevel : MonoBehaviour
{
    public Text textNumLevel;
    public Text textTimerDisaster;

    void Start () {

	}
	
	void Update () {
	
	}
}
