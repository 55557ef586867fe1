/*
 * Tells listeners via PartGo_FINISH, with this object as sender, that its animation ended, then
 * destroys it.
 */
using System;
using UnityEngine;

public class ClassPartGo : MonoBehaviour
{
	public void stopAnimate()
	{
		NotificationCenter.getI.postNotification(ClassPartGo.PartGo_FINISH, base.gameObject);
		UnityEngine.Object.DestroyObject(base.gameObject);
	}

	public static string PartGo_FINISH = "PartGo_FINISH";
}
