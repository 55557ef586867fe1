/*
 * Extension methods that flood-fill a Texture2D through its GetPixels array, using a queue instead
 * of recursion. Each dequeued Point paints a horizontal run rightward from its x and then leftward
 * from x-1, and queues the pixels above and below each painted pixel that still qualify.
 * FloodFillArea replaces the connected region that shares the start pixel's color; FloodFillBorder
 * paints everything reachable without crossing a border color. Both write the result back with
 * SetPixels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class TextureExtension
{
    public static void FloodFillArea(this Texture2D aTex, int aX, int aY, Color aFillColor)
    {
        var w = aTex.width;
        var h = aTex.height;
        var colors = aTex.GetPixels();
        // Pixels are indexed x + y*w; the start point must lie inside the texture or this lookup
        // goes out of range.
        var refColor = colors[aX + aY * w];
        var queue = new Queue<Point>();
        queue.Enqueue(new Point(aX, aY));
        while (queue.Count > 0)
        {
            var p = queue.Dequeue();
            for (int x = p.x; x < w; x++)
            {
                var tmpC = colors[x + p.y * w];
                // A pixel already painted now equals aFillColor and stops the run, which ends
                // duplicate queue entries; if the start color equals aFillColor, nothing changes.
                // Example: row [A,A,B] from x=1 paints x=1, stops at B, then paints x=0.
                if (tmpC != refColor || tmpC == aFillColor)
                    break;
                colors[x + p.y * w] = aFillColor;
                if (p.y + 1 < h)
                {
                    tmpC = colors[x + p.y * w + w];
                    if (tmpC == refColor && tmpC != aFillColor)
                        queue.Enqueue(new Point(x, p.y + 1));
                }
                if (p.y - 1 >= 0)
                {
                    tmpC = colors[x + p.y * w - w];
                    if (tmpC == refColor && tmpC != aFillColor)
                        queue.Enqueue(new Point(x, p.y - 1));
                }
            }
            for (int x = p.x - 1; x >= 0; x--)
            {
                var tmpC = colors[x + p.y * w];
                if (tmpC != refColor || tmpC == aFillColor)
                    break;
                colors[x + p.y * w] = aFillColor;
                if (p.y + 1 < h)
                {
                    tmpC = colors[x + p.y * w + w];
                    if (tmpC == refColor && tmpC != aFillColor)
                        queue.Enqueue(new Point(x, p.y + 1));
                }
                if (p.y - 1 >= 0)
                {
                    tmpC = colors[x + p.y * w - w];
                    if (tmpC == refColor && tmpC != aFillColor)
                        queue.Enqueue(new Point(x, p.y - 1));
                }
            }
        }
        aTex.SetPixels(colors);
    }
    // simple and fast method to fill any area surrounded with "border" color
    // doesn't use recursion
    public static void FloodFillBorder(this Texture2D aTex, int aX, int aY, Color aFillColor, Color aBorderColor)
    {
        var w = aTex.width;
        var h = aTex.height;
        var colors = aTex.GetPixels();
        // bytes marks visited pixels, because here painted pixels need not differ from unpainted
        // ones, so colors alone cannot end the fill.
        var bytes = new byte[colors.Length];
        var borderColor = aBorderColor;
        var queue = new System.Collections.Generic.Queue<Point>();
        queue.Enqueue(new Point(aX, aY));
        while (queue.Count > 0)
        {
            var p = queue.Dequeue();
            for (int x = p.x; x < w; x++)
            {
                // A start pixel that already has the border color paints nothing.
                if (bytes[x + p.y * w] > 0 || colors[x + p.y * w] == borderColor)
                    break;
                colors[x + p.y * w] = aFillColor;
                bytes[x + p.y * w] = 1;
                // Neighbours are queued only when unvisited and not border, though one pixel can
                // still be queued several times before it is painted.
                if (p.y + 1 < h && bytes[x + p.y * w + w] == 0 && colors[x + p.y * w + w] != borderColor)
                    queue.Enqueue(new Point(x, p.y + 1));
                if (p.y - 1 >= 0 && bytes[x + p.y * w - w] == 0 && colors[x + p.y * w - w] != borderColor)
                    queue.Enqueue(new Point(x, p.y - 1));
            }
            for (int x = p.x - 1; x >= 0; x--)
            {
                if (bytes[x + p.y * w] > 0 || colors[x + p.y * w] == borderColor)
                    break;
                colors[x + p.y * w] = aFillColor;
                bytes[x + p.y * w] = 1;
                if (p.y + 1 < h && bytes[x + p.y * w + w] == 0 && colors[x + p.y * w + w] != borderColor)
                    queue.Enqueue(new Point(x, p.y + 1));
                if (p.y - 1 >= 0 && bytes[x + p.y * w - w] == 0 && colors[x + p.y * w - w] != borderColor)
                    queue.Enqueue(new Point(x, p.y - 1));
            }
        }
        aTex.SetPixels(colors);
    }
        public struct Point
    {
        public short x;
        public short y;
        public Point(short aX, short aY)
        {
            x = aX;
            y = aY;
        }
        /// <summary>
        /// The int constructor casts to short, so coordinates above 32767 wrap around.
        /// </summary>
        public Point(int aX, int aY) : this((short)aX, (short)aY) { }
    }
}
