using UnityEngine;

public class ClassTestMenu : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
		
	}
	
    /// <summary>
    /// Each button loads a scene with a 0.3 second fade through black.
    /// </summary>
    public void testMenu()
    {
        AutoFade.LoadLevel("Menu", 0.3f, 0.3f, Color.black, true, true);
    }

    public void testSelector()
    {
        AutoFade.LoadLevel("Selector", 0.3f, 0.3f, Color.black, true, true);
    }

    public void testGame()
    {
        AutoFade.LoadLevel("Level_1-s", 0.3f, 0.3f, Color.black, true, true);
    }
    // Update is called once per frame
    void Update ()
    {
		
	}
}
