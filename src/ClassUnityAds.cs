/*
 * Holds one static flag, IsWasUnityAd, and has no behaviour.
 */
using UnityEngine;

public class ClassUnityAds : MonoBehaviour
{
    public static bool IsWasUnityAd;
}
