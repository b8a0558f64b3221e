using UnityEngine;

/// <summary>
/// A cubic Bezier curve from a start point to an end point. The two middle arguments are the
/// handles as offsets: the first from the start point, the second from the end point, so a
/// handle of zero makes the curve leave (or reach) its end straight.
/// </summary>
public class Bezier
{
	Vector3 p0;
	Vector3 p1;
	Vector3 p2;
	Vector3 p3;

	public Bezier(Vector3 startPoint, Vector3 startHandle, Vector3 endHandle, Vector3 endPoint)
	{
		p0 = startPoint;
		p1 = startPoint + startHandle;
		p2 = endPoint + endHandle;
		p3 = endPoint;
	}

	/// <summary>
	/// The point at curve time t: the start point at 0, the end point at 1.
	/// </summary>
	public Vector3 GetPointAtTime(float t)
	{
		float u = 1.0f - t;
		return (u * u * u) * p0
			+ (3.0f * u * u * t) * p1
			+ (3.0f * u * t * t) * p2
			+ (t * t * t) * p3;
	}
}
