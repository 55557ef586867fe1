/*
 * Samples evenly spaced points along a segment: getArrPointsOnSegment scales both ends by 100,
 * walks a distance from 0 toward the length, gets each point from getPointOnSegment and scales it
 * back.
 */
using System.Collections;
using UnityEngine;

public class ClassMath : MonoBehaviour
{
	public static ArrayList getArrPointsOnSegment(Vector3 start, Vector3 end, float step = 1f)
	{
		// Scaling makes step count in hundredths of a unit: ends 0.05 apart with step 1 give 5
		// points 0.01 apart. The end point is never added, and equal ends give an empty list.
		start *= 100f;
		end *= 100f;
		ArrayList points = new ArrayList();
		float length = Vector3.Distance(start, end);
		float distance = 0f;
		while (distance < length)
		{
			Vector3 pointOnSegment = getPointOnSegment(start, end, distance);
			pointOnSegment /= 100f;
			points.Add(pointOnSegment);
			distance += step;
		}
		return points;
	}

	public static Vector3 getPointOnSegment(Vector3 start, Vector3 end, float distance)
	{
		Vector3 result = default(Vector3);
		if (distance == 0f)
		{
			result = start;
		}
		else
		{
			// Only x and y enter the length and the result, so the result's z stays 0.
			float length = Mathf.Sqrt((start.x - end.x) * (start.x - end.x) + (start.y - end.y) * (start.y - end.y));
			if (length == 0f)
			{
				result = start;
			}
			else
			{
				float fraction = distance / length;
				result.x = start.x + fraction * (end.x - start.x);
				result.y = start.y + fraction * (end.y - start.y);
			}
		}
		return result;
	}
}
