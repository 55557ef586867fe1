/*
 * Outlines a static ground block with a separate LineRenderer object sized from its BoxCollider2D.
 * Start must run before createLine, because the outline reads the collider cached there, and
 * updateLine needs the renderer that createLine makes. destroy removes the line object before the
 * base teardown.
 */
using UnityEngine;

public class ClassGroundBase : ClassStaticObjects
{
    public Camera cam; //если камера не указана то будет использоваться основная
    GameObject myLine;
    LineRenderer lr;
    BoxCollider2D boxCollider;

    public Material matLine;

    override public void Start()
    {
        base.Start();
        if (cam == null) { cam = Camera.main; }
        boxCollider = GetComponent<BoxCollider2D>();
    }

    public void createLine()
    {
        myLine = new GameObject();
        myLine.name = name + "_line";
        myLine.AddComponent<LineRenderer>();

        lr = myLine.GetComponent<LineRenderer>();
        lr.material = matLine;

        Color c1 = new Color(0.2F, 0.4F, 0.4F, 0.9F);
        lr.SetColors(c1, c1);
        lr.SetWidth(0.08f, 0.08f);
        lr.sortingLayerName = "lineRock";
        updateLine();
    }
 
    public void updateLine()
    {
        Vector2 myBoxSize = boxCollider.size;

        // Corners use only the collider size and the transform position: size (2,1) at (5,3) gives
        // x from 4 to 6 and y from 2.5 to 3.5.
        float w = myBoxSize.x/2;
        float h = myBoxSize.y/2;

        Vector2 pos = transform.position;

        // Seven points go round the box and back down and up its right side, so every side is
        // drawn.
        Vector3[] positions = new Vector3[7];
        positions[0] = new Vector3(pos.x + w, pos.y + h, 0);
        positions[1] = new Vector3(pos.x + w, pos.y - h, 0);
        positions[2] = new Vector3(pos.x - w, pos.y - h, 0);
        positions[3] = new Vector3(pos.x - w, pos.y + h, 0);
        positions[4] = new Vector3(pos.x + w, pos.y + h, 0);
        positions[5] = new Vector3(pos.x + w, pos.y - h, 0);
        positions[6] = new Vector3(pos.x + w, pos.y + h, 0);

        lr.SetVertexCount(positions.Length);
        lr.SetPositions(positions);
    }

    public override void removeFirstIfOutOfScreen()
    {

    }

    override public void destroy()
    {
        // The line is a separate root GameObject, not a child, so it has to be destroyed here
        // explicitly.
        DestroyObject(lr);
        DestroyObject(myLine);
        base.destroy();
    }
}
