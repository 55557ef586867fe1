/*
 * Draws a red GL line from a start point, reset to the mouse position when Space is pressed, to
 * the current mouse position.
 */
using UnityEngine;

public class MyMesh : MonoBehaviour
{

    public Material mat;
    Vector3 startVertex;
    Vector3 mousePos;
    void Update()
    {
        mousePos = Input.mousePosition;

        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Dividing by the screen size maps pixels into the 0..1 range that GL.LoadOrtho uses;
            // (960,540) on a 1920x1080 screen gives (0.5,0.5).
            startVertex = new Vector3(mousePos.x / Screen.width, mousePos.y / Screen.height, 0);
        }
        OnPostRender();
    }

    void OnPostRender()
    {
        if (!mat)
        {
            Debug.LogError("Please Assign a material on the inspector");
            return;
        }

        GL.PushMatrix();
        mat.SetPass(0);
        GL.LoadOrtho();
       
        GL.Begin(GL.LINES);
        GL.Color(Color.red);
        GL.Vertex(startVertex);
        GL.Vertex(new Vector3(mousePos.x / Screen.width, mousePos.y / Screen.height, 0));


        GL.End();
        GL.PopMatrix();

    }

    void Example()
    {
        startVertex = new Vector3(0, 0, 0);
    }
}
