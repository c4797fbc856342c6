// Stand-in for iTween, the path and tween library (global namespace): only the three calls that
// Controller_MainMenu makes. Own code, written from its caller; DrawPath draws editor gizmos, so it
// does nothing here.
using UnityEngine;

public static class iTween
{
	/// <summary>The point at that share of a Catmull-Rom curve through the path's points, the ends held.</summary>
	public static Vector3 PointOnPath(Transform[] path, float percent)
	{
		int last = path.Length - 1;
		float t = Mathf.Clamp01(percent) * last;
		int i = System.Math.Min(Mathf.FloorToInt(t), last - 1);
		float u = t - i;
		Vector3 p0 = path[System.Math.Max(i - 1, 0)].position, p1 = path[i].position, p2 = path[i + 1].position, p3 = path[System.Math.Min(i + 2, last)].position;
		return 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (u * u) + (3 * p1 - p0 - 3 * p2 + p3) * (u * u * u));
	}

	/// <summary>Called once a frame: moves the target so that it would close the gap over time seconds.</summary>
	public static void MoveUpdate(GameObject target, Vector3 position, float time)
	{
		Vector3 from = target.transform.position;
		target.transform.position = from + (position - from) * System.Math.Min(1, Time.deltaTime / time);
	}

	public static void DrawPath(Transform[] path, Color color) { }
}
