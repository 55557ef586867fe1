/*
 * Scrolls the object left by 0.005 units each frame and jumps it back to its starting x once it
 * reaches -9.33, giving an endless loop.
 */
using UnityEngine;

public class ClassOblMenu : MonoBehaviour
{

    private float startPosX;
    private Transform trans;
	void Start ()
	{
	    trans = GetComponent<Transform>();
        startPosX = trans.position.x;
	}
	
	void Update ()
	{
	    this.transform.position = new Vector3(trans.position.x - 0.005f, trans.position.y, trans.position.z);
        if (trans.position.x <= -9.33f)
	    {
	        trans.position = new Vector3(startPosX, trans.position.y, trans.position.z);
	    } 
	}
}
