// Stand-in for UnityEngine.Camera: orthographic mapping between the screen and the world, honouring the camera's position and roll.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float depth;
		/// <summary>Layers this camera shows, as a bit mask.</summary>
		public int cullingMask = -1;
		float aspectValue = -1f;

		public float aspect {
			get { return aspectValue > 0f ? aspectValue : (float)Screen.width / Screen.height; }
			set { aspectValue = value; }
		}

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				Camera first = null;
				foreach (GameObject go in Engine.SceneObjects()) {
					if (!go.activeSelf) continue;
					Camera c = go.GetComponent<Camera>();
					if (c == null || !c.enabled) continue;
					if (go.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		public static Camera mainCamera { get { return main; } }

		/// <summary>The screen point p, p.z in front of the camera, in the world.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			float nx = p.x / Screen.width - 0.5f, ny = p.y / Screen.height - 0.5f;
			return transform.position + transform.rotation * new Vector3(nx * 2f * orthographicSize * aspect, ny * 2f * orthographicSize, p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 w)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3((local.x / (2f * orthographicSize * aspect) + 0.5f) * Screen.width, (local.y / (2f * orthographicSize) + 0.5f) * Screen.height, local.z);
		}

		public Ray ScreenPointToRay (Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), transform.forward); }
	}
}
