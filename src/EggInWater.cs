/*
 * Writes a fixed debug line to the console every frame.
 */
using UnityEngine;

public class EggInWater : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        Debug.Log("EggInWater Update UpY=");
    }
}
