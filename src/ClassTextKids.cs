/*
 * At Start, keeps its game object active only if ClassFlags.IsKids is true.
 */
using UnityEngine;

public class ClassTextKids : MonoBehaviour
{
    void Start ()
    {
        gameObject.SetActive(ClassFlags.IsKids);
    }
	
}
