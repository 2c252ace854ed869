// Stand-in for UnityEngine.Camera: orthographic or perspective mapping between the screen and the world, honouring the camera's position and roll.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public Color backgroundColor = Color.black;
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

		/// <summary>Screen point to the offset from the camera in its own axes, at the given depth.</summary>
		Vector3 ViewOffset (Vector3 p, float z)
		{
			float nx = p.x / Screen.width - 0.5f, ny = p.y / Screen.height - 0.5f;
			float halfH = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			return new Vector3(nx * 2f * halfH * aspect, ny * 2f * halfH, z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 p) { return transform.position + transform.rotation * ViewOffset(p, p.z); }

		public Vector3 WorldToScreenPoint (Vector3 w)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float halfH = orthographic ? orthographicSize : local.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			return new Vector3((local.x / (2f * halfH * aspect) + 0.5f) * Screen.width, (local.y / (2f * halfH) + 0.5f) * Screen.height, local.z);
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), transform.forward);
			return new Ray(transform.position, transform.rotation * ViewOffset(p, 1f));
		}
	}
}
