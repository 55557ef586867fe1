/*
 * At Start, saves 1 under the preferences key RegistredNotification followed by 2.
 */
using UnityEngine;

public class NotificationTest : MonoBehaviour
{
    public static string RegistredNotification = "RegistredNotification";

    void Start ()
    {
        PlayerPrefs.SetInt(RegistredNotification + 2, 1);
    }
}
