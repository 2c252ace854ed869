// Stand-ins for Unity's immediate GUI and gizmos: GUI.Button answers to the mouse released inside its rect (GUI y runs from the top); drawing does nothing.
namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = "";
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

		public static bool Button (Rect position, string text) { return Hit(position); }
		public static bool Button (Rect position, string text, GUIStyle style) { return Hit(position); }
		public static bool Button (Rect position, Texture image) { return Hit(position); }

		static bool Hit (Rect r)
		{
			return releasedThisFrame && r.Contains(new Vector2(releasePosition.x, Screen.height - releasePosition.y));
		}

		public static void DrawTexture (Rect position, Texture image) { }
		public static void Label (Rect position, string text) { }
		public static void Box (Rect position, string text) { }
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawLine (Vector3 from, Vector3 to) { }
		public static void DrawCube (Vector3 center, Vector3 size) { }
		public static void DrawWireCube (Vector3 center, Vector3 size) { }
		public static void DrawSphere (Vector3 center, float radius) { }
		public static void DrawWireSphere (Vector3 center, float radius) { }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.gray;
	}
}
