// Stand-ins for Unity's immediate GUI and gizmos: GUI.Button answers to the mouse released inside its rect (GUI y runs from the top); drawing does nothing.
namespace UnityEngine
{
	public class GUIStyle
	{
	}

	public static class GUI
	{
		static bool releasedThisFrame;
		static Vector3 releasePosition;

		internal static void BeginFrame ()
		{
			releasedThisFrame = Input.GetMouseButtonUp(0);
			releasePosition = Input.mousePosition;
		}

		public static bool Button (Rect position, string text, GUIStyle style) { return Hit(position); }

		static bool Hit (Rect r)
		{
			return releasedThisFrame && r.Contains(new Vector2(releasePosition.x, Screen.height - releasePosition.y));
		}

		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawLine (Vector3 from, Vector3 to) { }
		public static void DrawCube (Vector3 center, Vector3 size) { }
		public static void DrawSphere (Vector3 center, float radius) { }
	}
}
