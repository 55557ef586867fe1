/*
 * Holds inspector references to a material, a texture and a ground object only.
 */
using UnityEngine;

public class ex : MonoBehaviour
{
    public Material    mat;

    public Texture2D texture;

    public GameObject ground;
    void Start()
    {
    }
}
