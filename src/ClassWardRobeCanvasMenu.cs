/*
 * Sends the player to the Menu scene through AutoFade, with black fades.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClassWardRobeCanvasMenu : MonoBehaviour
{
    void Start()
    {

    }

    public void onClickMenu()
    {
        AutoFade.LoadLevel("Menu", 0.3f, 0.3f, Color.black);
    }
}
