using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Expects the parent to carry ClassPlayFreeInLevel; a press on a different parent throws.
/// </summary>
public class ClassClosePromo : MonoBehaviour, IPointerDownHandler {
    public void OnPointerDown(PointerEventData eventData) {
        // Reacts on press rather than release.
        transform.parent.GetComponent<ClassPlayFreeInLevel>().closeAnimFree();
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
