using UnityEngine;

/// <summary>
/// Outline shapes out of Gizmos.DrawLine, in the current Gizmos.color. Call from OnDrawGizmos.
/// </summary>
public class GizmoDrawer
{
	/// <summary>
	/// Circle in the xy plane, as a polygon of the given number of segments.
	/// </summary>
	public static void drawCircle(Vector3 center, float radius, int segments)
	{
		drawCircle(center, Vector3.right, Vector3.up, radius, segments);
	}

	/// <summary>
	/// Circle around the transform, in the plane of its right and up axes.
	/// </summary>
	public static void drawCircle(Transform t, float radius, int segments)
	{
		drawCircle(t.position, t.right, t.up, radius, segments);
	}

	/// <summary>
	/// Axis-aligned rectangle of the given width and height centred on center.
	/// </summary>
	public static void drawQuad(Vector3 center, float width, float height)
	{
		Vector3 w = Vector3.right * width * 0.5f;
		Vector3 h = Vector3.up * height * 0.5f;

		Gizmos.DrawLine(center - w - h, center + w - h);
		Gizmos.DrawLine(center + w - h, center + w + h);
		Gizmos.DrawLine(center + w + h, center - w + h);
		Gizmos.DrawLine(center - w + h, center - w - h);
	}

	private static void drawCircle(Vector3 center, Vector3 right, Vector3 up, float radius, int segments)
	{
		if (segments < 3) segments = 3;

		float step = 2f * Mathf.PI / segments;
		Vector3 prev = center + right * radius;
		for (int k = 1; k <= segments; k++) {
			Vector3 next = center + (right * Mathf.Cos(k * step) + up * Mathf.Sin(k * step)) * radius;
			Gizmos.DrawLine(prev, next);
			prev = next;
		}
	}
}
