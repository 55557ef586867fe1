/*
 * Checks the geometry helpers with small hand-worked cases: triangle indices and area for a square
 * and an L shape, and the two flood fills on a 5 by 3 texture. It also checks points along a
 * segment and the fill mesh, outline and collider built from a block's edge collider and the
 * ground.
 */
using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>J32: triangulation, flood fills, points on a segment, the ground's fill mesh and outlines.</summary>
public class GeometryTests : GameTest
{
    static readonly Vector2[] Square = { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) };

    [Fact]
    public void PolygonsSplitIntoTrianglesAndTooFewPointsGiveNone()
    {
        Assert.Equal(6, new Triangulator(Square).Triangulate().Length);
        // The L shape is a 2 by 2 square less one unit corner: its 6 vertices give 4 triangles,
        // whose areas (each half the absolute cross product) sum to 3.
        Vector2[] ell = { new Vector2(0, 0), new Vector2(2, 0), new Vector2(2, 1), new Vector2(1, 1), new Vector2(1, 2), new Vector2(0, 2) };
        int[] triangles = new Triangulator(ell).Triangulate();
        Assert.Equal(12, triangles.Length);
        float area = 0;
        for (int i = 0; i < triangles.Length; i += 3)
        {
            Vector2 a = ell[triangles[i]], b = ell[triangles[i + 1]], c = ell[triangles[i + 2]];
            area += Mathf.Abs((b.x - a.x) * (c.y - a.y) - (c.x - a.x) * (b.y - a.y)) / 2;
        }
        Assert.Equal(3, area, 4);
        Assert.Empty(new Triangulator(new[] { new Vector2(0, 0), new Vector2(1, 0) }).Triangulate());
    }

    [Fact]
    public void FloodFillsStopAtOtherColoursOrAtTheBorder()
    {
        Texture2D texture = new Texture2D(5, 3);
        Color[] pixels = texture.GetPixels();
        // Pixel (x, y) is index x + y * 5; column 2 is red and column 4 white in every row.
        for (int y = 0; y < 3; y++) { pixels[2 + y * 5] = Color.red; pixels[4 + y * 5] = Color.white; }
        texture.SetPixels(pixels);

        // Filling from (0, 1) covers columns 0 and 1 and stops at the red column.
        texture.FloodFillArea(0, 1, Color.yellow);
        pixels = texture.GetPixels();
        Assert.Equal(Color.yellow, pixels[0]);
        Assert.Equal(Color.yellow, pixels[1 + 2 * 5]);
        Assert.Equal(Color.red, pixels[2]);
        Assert.NotEqual(Color.yellow, pixels[3]);

        // The border fill from (3, 0) crosses the white column and stops only at red, so columns 3
        // and 4 turn grey and the yellow side stays.
        texture.FloodFillBorder(3, 0, Color.grey, Color.red);
        pixels = texture.GetPixels();
        Assert.Equal(Color.grey, pixels[3]);
        Assert.Equal(Color.grey, pixels[4 + 2 * 5]);
        Assert.Equal(Color.red, pixels[2 + 5]);
        Assert.Equal(Color.yellow, pixels[0]);
    }

    [Fact]
    public void PointsAreLaidAlongASegmentInHundredthsBeforeItsEnd()
    {
        // From 0 to 0.05 there are 5 points, ending at 0.04, so the end point itself is left out.
        ArrayList points = ClassMath.getArrPointsOnSegment(new Vector3(0, 0, 0), new Vector3(0.05f, 0, 0));
        Assert.Equal(5, points.Count);
        Assert.Equal(0.04f, ((Vector3)points[4]).x, 4);
        // The third argument is a distance along the segment: 2.5 along the 3-4-5 segment of
        // length 5 is its midpoint (1.5, 2).
        Vector3 mid = ClassMath.getPointOnSegment(new Vector3(0, 0, 0), new Vector3(3, 4, 0), 2.5f);
        Assert.Equal(1.5f, mid.x, 4);
        Assert.Equal(2, mid.y, 4);
    }

    [Fact]
    public void TheGroundFillMeshOutlineAndColliderComeFromItsEdgeAndBlocksDrawTheirOutline()
    {
        TestMesh fill = null;
        Host.Open("Level4", () =>
        {
            MainCamera();
            GameObject rock = new GameObject("rock");
            rock.transform.position = new Vector3(2, 1, 0);
            rock.AddComponent<EdgeCollider2D>().points = Square;
            fill = rock.AddComponent<TestMesh>();
            Level.Ground(new GameObject("ground"), 0, -3);
        });
        Host.Frame();
        Mesh mesh = fill.GetComponent<MeshFilter>().sharedMesh;
        Assert.Equal(4, mesh.vertices.Length);
        Assert.Equal(6, mesh.triangles.Length);
        Assert.Equal(new Vector2(0.3f, 0.3f), mesh.uv[2]);
        LineRenderer outline = GameObject.Find("rock_line").GetComponent<LineRenderer>();
        Assert.Equal(4, outline.positionCount);
        // Outline points are in world space: the square's corner (1, 1) plus the rock's position
        // (2, 1) gives (3, 2).
        Assert.Equal(new Vector3(3, 2, 0), outline.GetPosition(2));
        Assert.Equal(Square, fill.GetComponent<PolygonCollider2D>().points);
        // The second frame removes the edge collider, leaving the polygon collider.
        Host.Frame();
        Assert.Null(fill.GetComponent<EdgeCollider2D>());

        LineRenderer ground = GameObject.Find("ground_line").GetComponent<LineRenderer>();
        Assert.Equal(7, ground.positionCount);
        // Points 0 and 4 sit one unit above the ground's height -3 at x 5, and point 2 one unit
        // below it at x -5.
        Assert.Equal(new Vector3(5, -2, 0), ground.GetPosition(0));
        Assert.Equal(new Vector3(-5, -4, 0), ground.GetPosition(2));
        Assert.Equal(new Vector3(5, -2, 0), ground.GetPosition(4));
    }
}
