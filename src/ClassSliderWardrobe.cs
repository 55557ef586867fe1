/*
 * Keeps a static handle to the wardrobe page, set in Start and cleared in OnDestroy, and blanks
 * the connecting text in Awake, before any Start runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClassSliderWardrobe : MonoBehaviour
{
    public static ClassSliderWardrobe SliderWardrobe;
    public Text textConnecting;

    void Start()
    {
        SliderWardrobe = this;
    }

    public void clickIconWardrobe(ClassIconSliderWardrobe iconConts)
    {
        if (ClassShopScroll.IsWasMove) return;
    }

    void Awake()
    {
        textConnecting.text = "";
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        SliderWardrobe = null;
    }
}
