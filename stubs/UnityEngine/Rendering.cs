// Stand-ins for Unity's drawing classes: they hold state only (materials, textures, meshes, text, trails, particles); nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static Shader Find (string name)
		{
			// Every name gives a shader, made on first request, where Unity returns null for a
			// shader it does not know.
			if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D () { }
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureScale = Vector2.one;
		public Vector2 mainTextureOffset;

		public Material (Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }

		public Material (Material source)
		{
			name = source.name;
			shader = source.shader;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
			foreach (var pair in source.colors) colors[pair.Key] = pair.Value;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor (string property, Color value) { colors[property] = value; }
		public Color GetColor (string property) { return colors.TryGetValue(property, out Color c) ? c : Color.white; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[System.NonSerialized] Material instance;
		Material shared;

		public Material sharedMaterial {
			get { return shared; }
			set { shared = value; instance = null; }
		}

		/// <summary>The renderer's own copy of its material, made on first use.</summary>
		public Material material {
			get {
				if (instance == null && shared != null) shared = instance = new Material(shared) { name = shared.name + " (Instance)" };
				return instance;
			}
			set { shared = instance = value; }
		}

	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Vector2[] uv1 = new Vector2[0];
		public int[] triangles = new int[0];

		public void Clear ()
		{
			vertices = new Vector3[0];
			uv = new Vector2[0];
			uv1 = new Vector2[0];
			triangles = new int[0];
		}
	}

	public class MeshFilter : Component
	{
		Mesh meshValue;
		public Mesh mesh {
			get { if (meshValue == null) meshValue = new Mesh(); return meshValue; }
			set { meshValue = value; }
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class TextAsset : Object
	{
		public string text = "";
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
		public TextAsset () { }
		public TextAsset (string text) { this.text = text; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Material material;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public int playCount;
		/// <summary>
		/// isPlaying stays true until Stop is called, whereas a Unity system that does not loop
		/// stops by itself once its duration ends.
		/// </summary>
		public void Play () { isPlaying = true; playCount++; }
		public void Stop () { isPlaying = false; }
	}
}
