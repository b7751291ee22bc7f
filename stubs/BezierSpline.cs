// Stand-in for the Bezier spline component, own code: control points in local space joined by
// cubic curves (points 0-3, 3-6, ...); GetPoint and GetDirection answer in world space.
using UnityEngine;

public enum SplineWalkerMode { Once, Loop, PingPong }

public class BezierSpline : MonoBehaviour
{
	public Vector3[] points = new Vector3[4];
	public bool Loop;

	// Curve index and the t within it, for t from 0 to 1 over the whole spline.
	int Curve(ref float t)
	{
		int count = (points.Length - 1) / 3;
		t = Mathf.Clamp01(t) * count;
		int i = Mathf.FloorToInt(t);
		if (i >= count) i = count - 1;
		t -= i;
		return i * 3;
	}

	public Vector3 GetPoint(float t)
	{
		int i = Curve(ref t);
		float u = 1 - t;
		return transform.TransformPoint(u * u * u * points[i] + 3 * u * u * t * points[i + 1] + 3 * u * t * t * points[i + 2] + t * t * t * points[i + 3]);
	}

	public Vector3 GetDirection(float t)
	{
		int i = Curve(ref t);
		float u = 1 - t;
		Vector3 d = 3 * u * u * (points[i + 1] - points[i]) + 6 * u * t * (points[i + 2] - points[i + 1]) + 3 * t * t * (points[i + 3] - points[i + 2]);
		return (transform.TransformPoint(d) - transform.position).normalized;
	}
}
