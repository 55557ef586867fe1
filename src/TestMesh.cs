/*
 * Turns the points of an EdgeCollider2D into a filled, triangulated mesh plus a LineRenderer
 * outline kept on a separate GameObject named after this one. In the editor, Update rebuilds both
 * every frame, so edited points show at once; in play mode, Start builds them once and swaps the
 * edge collider for a PolygonCollider2D with the same points. A static flag shared by all
 * instances is set 0.03 s after a play-mode Start and cleared in OnDestroy, and it makes later
 * play-mode Start calls skip setup.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class TestMesh : MonoBehaviour
{

    private MeshFilter filter;
    private Mesh msh;
    private int ind = 0;
    private EdgeCollider2D eC;
    private Vector2[] vertices2D;
    public Material mat;
    private GameObject myLine;
    private LineRenderer lr;
    public float width_Line = 0.08f;
    private Mesh s;
    private static bool isStart = false;
    // Use this for initialization
    void Start()
    {
        // Because isStart is static, any instance whose Start runs after the flag is set skips
        // rigidbody, line and mesh setup entirely.
        if (Application.isPlaying && isStart)
        {
            return;
        }
        if (Application.isPlaying)
        {
            if (GetComponent<Rigidbody2D>() != null)
            {
                if (isContinous)
                {
                    GetComponent<Rigidbody2D>().collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                }
                else
                {
                    GetComponent<Rigidbody2D>().collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                }
                // Bodies begin asleep, so they stay still until something wakes them.
                GetComponent<Rigidbody2D>().sleepMode = RigidbodySleepMode2D.StartAsleep;
            }
        }
        // Looking the line up by name reuses it across editor reloads instead of creating a
        // duplicate; objects that share a name also share one line.
        myLine = GameObject.Find(this.name + "_line");
        if (myLine == null)
        {
            myLine = new GameObject();
            myLine.name = this.name + "_line";
            myLine.AddComponent<LineRenderer>();
            lr = myLine.GetComponent<LineRenderer>();
            lr.material = mat;
            Color c1 = new Color(0.2f, 0.4f, 0.4f, 0.9f);
            lr.SetColors(c1, c1);
            lr.SetWidth(width_Line, width_Line);
            lr.sortingLayerName = "lineRock";
        }
        else
        {
            lr = myLine.GetComponent<LineRenderer>();
            lr.SetWidth(width_Line, width_Line);
        }

        if (GetComponent<MeshFilter>() == null)
        {
            this.gameObject.AddComponent<MeshFilter>();
        }
        filter = GetComponent<MeshFilter>();
        if (GetComponent<MeshRenderer>() == null)
        {

            this.gameObject.AddComponent<MeshRenderer>();
        }

        // A fresh Mesh per instance keeps these edits from touching any shared mesh asset.
        s = new Mesh();
        filter.sharedMesh = s;
        msh = filter.sharedMesh;
        msh.Clear();
        filter.GetComponent<Renderer>().sharedMaterial = mat;
        GetComponent<MeshRenderer>().sortingLayerName = "rock";

        eC = GetComponent<EdgeCollider2D>();
        buildMesh();
        drawLine(verticesLines);

        StartCoroutine(setIsStart());


        // In play mode the edge points become a solid PolygonCollider2D and the edge collider is
        // removed. Update returns early in play mode, so buildMesh does not read it again.
        if (Application.isPlaying)
        {
            this.gameObject.AddComponent<PolygonCollider2D>().points = eC.points;
            Destroy(eC);
        }

        

    }
    IEnumerator setIsStart()
    {
        yield return new WaitForSeconds(0.03f);
        isStart = true;
    }
    public Vector3 lineDelta;
    public bool isContinous = false;
    // Update is called once per frame
    void Update()
    {

        if (Application.isPlaying)
        {
            return;
        }

        if (s == null)
        {
            return;
        }

        buildMesh();


    }

    Vector3[] verticesLines;

    void buildMesh()
    {
        // An EdgeCollider2D must be present; in play mode it is read only once, before Start
        // destroys it.
        vertices2D = eC.points;
        Vector3[] vertices = new Vector3[vertices2D.Length];

        verticesLines = new Vector3[vertices2D.Length];

        for (int i = 0; i < vertices.Length; i++)
        {
            vertices[i] = new Vector3(vertices2D[i].x, vertices2D[i].y, 0);
            // Only the object's position and lineDelta are added, so rotation and scale do not
            // reach the outline; point (1,2) at position (10,0,0) with lineDelta (0,0.1,0) becomes
            // (11,2.1,0).
            verticesLines[i] = vertices[i] + this.transform.position + lineDelta;
        }


        drawLine(verticesLines);


        Triangulator tr = new Triangulator(vertices2D);
        int[] triangles = tr.Triangulate();

        Vector3[] normals = new Vector3[vertices2D.Length];

        Vector2[] uv = new Vector2[vertices2D.Length];



        for (int px = 0; px < vertices2D.Length; px++)
        {
            normals[px] = Vector3.back * 1;
            // uv grows by 0.3 per local unit, so uv 1.0 is reached every 3.33 units.
            uv[px] = (vertices2D[px]) * 0.3f;
        }

        // Clearing first lets the new vertex array be shorter than the indices the old triangles
        // still refer to.
        msh.Clear();
        msh.vertices = vertices;
        msh.normals = normals;
        msh.uv = uv;
        msh.triangles = triangles;
        msh.RecalculateNormals();
        msh.RecalculateBounds();


    }
    void drawLine(Vector3[] arrPoints)
    {
        lr.SetVertexCount(arrPoints.Length);
        lr.SetPositions(arrPoints);
        lr.SetWidth(width_Line, width_Line);
    }
    bool AreEqual(Vector2 a, Vector2 b)
    {
        return a.x == b.x && a.y == b.y;
    }

    void OnDestroy()
    {
        if (!Application.isPlaying)
        {
            DestroyImmediate(lr);
            DestroyImmediate(myLine);
        }
        else
        {
            isStart = false;
        }
    }

}
