using UnityEngine;

public class ClassVeter : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Logs the click position in world coordinates for testing.
    /// </summary>
    void OnMouseUp()
    {
        Vector3 worldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
        Debug.Log("ClassVeter OnMouseUp " + worldPos);
    }
    void OnMouseDown()
    {
        Vector3 worldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
        Debug.Log("ClassVeter OnMouseDown " + worldPos);

    }
}
