/*
 * Static front for one shared yes/no slider built from a resource prefab. Show reuses it while it
 * exists, passes the text to its PanelMove child and can start a timed close. OnDestroy clears the
 * static so the next Show builds a new one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassSliderYesNoMain : MonoBehaviour
{
	public static void Show(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int timeWaitToClose = 0, int fontSize = 30)
	{
		if (ClassSliderYesNoMain.SliderYesNoMain == null)
		{
			ClassSliderYesNoMain.SliderYesNoMain = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("sliderYesNo")).GetComponent<ClassSliderYesNoMain>();
		}
		ClassSliderYesNoMain.SliderYesNoMain.setText(text, isShowOk, isShowClose, isStartWithMove, fontSize);
		// An earlier message's timer does not close this one.
		ClassSliderYesNoMain.SliderYesNoMain.StopCoroutine("waitClose");
		// Zero or negative means no automatic close.
		if (timeWaitToClose > 0)
		{
			ClassSliderYesNoMain.SliderYesNoMain.startAutimaticClose(timeWaitToClose);
		}
	}

	private void startAutimaticClose(int timeWaitToClose)
	{
		// Started by name so Show can stop it with StopCoroutine("waitClose").
		base.StartCoroutine("waitClose", timeWaitToClose);
	}

	private IEnumerator waitClose(int timeWaitToClose)
	{
		// Real-time wait, so the close still comes while time scale is 0.
		yield return new WaitForSecondsRealtime(timeWaitToClose);
		ClassSliderYesNoMain.Close();
	}

	public static void Close()
	{
		// Does nothing when no slider exists.
		if (ClassSliderYesNoMain.SliderYesNoMain != null)
		{
			ClassSliderYesNoMain.SliderYesNoMain.close();
		}
	}

	private void setText(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int fontSize = 30)
	{
		base.transform.Find("Canvas").Find("PanelMove").GetComponent<ClassSliderYesNo>().setText(text, isShowOk, isShowClose, isStartWithMove, fontSize);
	}

	private void close()
	{
		base.transform.Find("Canvas").Find("PanelMove").GetComponent<ClassSliderYesNo>().clickClose();
	}

	private void OnDestroy()
	{
		print("ClassSliderYesNoMain OnDestroy");
		ClassSliderYesNoMain.SliderYesNoMain = null;
	}

	public static ClassSliderYesNoMain SliderYesNoMain;
}
