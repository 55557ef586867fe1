/*
 * Holds only fields: a static skip flag and a back-scene name defaulting to Selector.
 */
using UnityEngine;

public class ClassStartUnityAdsFromGame : MonoBehaviour
{
	public static bool IsSkip = false;

	public static string nameSceneBack = "Selector";

	private bool isStart;

	private int n;
}
