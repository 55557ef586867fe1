using System.Runtime.CompilerServices;
using UnityEngine;

public class ClassNotificationsJK : MonoBehaviour
{
	private void Start()
	{
	}

	private System.Collections.IEnumerator waitStartNotify()
	{
		yield return new WaitForFixedUpdate();
		Debug.Log("ClassNotificationsJK SetShceduledNotify 2");
		yield break;
	}

	/// <summary>
	/// pSeconds is widened to long for the Java call; isDWS is passed through as a string.
	/// </summary>
	public static void SetShceduledNotify(string pTitle, string pText, int pSeconds, int id, string idChannelNotify, string isDWS = "no")
	{
		Debug.Log("ClassNotificationsJK SetShceduledNotify 3");
		// Android-only bridge; a new Java class handle is made and released per call.
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.TalbeVel.CoverOrange.gp.jkextension.JKExtension");
		if (androidJavaClass != null)
		{
			androidJavaClass.CallStatic("SetNotification", new object[]
			{
				pTitle,
				pText,
				(long)pSeconds,
				id,
				idChannelNotify,
				isDWS
			});
			androidJavaClass.Dispose();
		}
	}

	/// <summary>
	/// Clears notifications only for the given channel id.
	/// </summary>
	public static void CancelAllLocalNotify(string idChannelNotify)
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.TalbeVel.CoverOrange.gp.jkextension.JKExtension");
		if (androidJavaClass != null)
		{
			androidJavaClass.CallStatic("ClearNotifys", new object[]
			{
				idChannelNotify
			});
			androidJavaClass.Dispose();
		}
	}

	public string ID_NOTIFY = "DWS_ID";
}
