using System;
using UnityEngine;

/// <summary>
/// What a scene file holds, written as code: objects with their components and field values.
/// Art is a blank placeholder: plain materials, empty textures and meshes.
/// </summary>
public static class Build
{
	/// <summary>A new object, under a parent when one is given, at a local position.</summary>
	public static GameObject Obj (string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>Adds a component and sets its fields, as the scene file would before Awake.</summary>
	public static T Add<T> (GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// <summary>A blank material named after the art it stands for.</summary>
	public static Material Mat (string name)
	{
		return new Material(Shader.Find("Diffuse")) { name = name, mainTexture = new Texture2D(1, 1) { name = name } };
	}

	/// <summary>A renderer with a blank material and an empty mesh.</summary>
	public static MeshRenderer Renderer (GameObject go, string materialName = null)
	{
		Add<MeshFilter>(go);
		return Add<MeshRenderer>(go, r => r.sharedMaterial = Mat(materialName ?? go.name));
	}

	public static BoxCollider Box (GameObject go, float w, float h, bool trigger = false, float d = 1f)
	{
		return Add<BoxCollider>(go, b => { b.size = new Vector3(w, h, d); b.isTrigger = trigger; });
	}

	/// <summary>A silent clip of the given length.</summary>
	public static AudioClip Clip (string name, float length = 1f) { return AudioClip.Create(name, length); }

	public static AudioSource Sound (GameObject go, string clipName, float length = 1f, bool loop = false)
	{
		return Add<AudioSource>(go, s => { s.clip = Clip(clipName, length); s.loop = loop; });
	}

	/// <summary>A camera, tagged MainCamera when it is the main one.</summary>
	public static Camera Camera (string name, float size, bool main = true, float z = -10f, Transform parent = null)
	{
		GameObject go = Obj(name, parent, 0f, 0f, z);
		if (main) go.tag = "MainCamera";
		return Add<Camera>(go, c => c.orthographicSize = size);
	}

	public static GameObject Prefab (string path, string name, Action<GameObject> build)
	{
		return Engine.RegisterPrefab(path, () => { GameObject go = new GameObject(name); build(go); return go; });
	}
}
