/*
 * Schedules and clears local notifications by calling static methods on an Android Java class.
 * Each call opens its own class handle and disposes it afterwards; the per-channel id lets
 * CancelAllLocalNotify clear only that channel.
 */
using System.Collections;
using UnityEngine;

public class ClassNotificationsJK : MonoBehaviour
{
	private void Start()
	{
	}

	private IEnumerator waitStartNotify()
	{
		yield return new WaitForFixedUpdate();
		Debug.Log("ClassNotificationsJK SetShceduledNotify 2");
	}

	public static void SetShceduledNotify(string pTitle, string pText, int pSeconds, int id, string idChannelNotify, string isDWS = "no")
	{
		Debug.Log("ClassNotificationsJK SetShceduledNotify 3");
		// Android-only bridge; a new Java class handle is made and released per call.
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.TalbeVel.CoverOrange.gp.jkextension.JKExtension");
		if (androidJavaClass != null)
		{
			// Seconds are widened to long to match the Java method's parameter; isDWS is passed
			// through as a string.
			androidJavaClass.CallStatic("SetNotification", pTitle, pText, (long)pSeconds, id, idChannelNotify, isDWS);
			androidJavaClass.Dispose();
		}
	}

	public static void CancelAllLocalNotify(string idChannelNotify)
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.TalbeVel.CoverOrange.gp.jkextension.JKExtension");
		if (androidJavaClass != null)
		{
			androidJavaClass.CallStatic("ClearNotifys", idChannelNotify);
			androidJavaClass.Dispose();
		}
	}

	public string ID_NOTIFY = "DWS_ID";
}
