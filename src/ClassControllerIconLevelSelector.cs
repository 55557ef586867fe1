/*
 * Each frame, deactivates level icons whose world y lies outside the visible vertical range and
 * reactivates those inside it.
 */
using UnityEngine;

public class ClassControllerIconLevelSelector : MonoBehaviour {
    private Vector2 worldScreenSize;
    // Use this for initialization
    void Start () {
        // Top-right screen corner in world units. Its y serves as the half-height, so the range is
        // symmetric about y 0. For example, with y = 5, an icon at y 6 or -6 is hidden.
        worldScreenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
    }

    // Update is called once per frame
    void Update () {
        foreach (ClassIconLevel ctrl in ClassIconLevel.ArrIL) {
            float ypos = ctrl.transform.position.y;

            if (ypos > worldScreenSize.y || ypos < -worldScreenSize.y) {
                ctrl.gameObject.SetActive(false);
            } else {
                ctrl.gameObject.SetActive(true);
            }
        }
    }
}
