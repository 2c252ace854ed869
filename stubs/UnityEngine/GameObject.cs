// Stand-in for UnityEngine.GameObject: a named object holding a transform and components, active or not (each object's own flag, as in the old engine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keepOnLoad;
		internal bool inScene;
		public int layer;
		public string tag = "Untagged";

		public GameObject () : this("New Game Object") { }

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			AddComponentRaw(typeof(Transform));
			inScene = !Engine.buildingPrefab;
			Engine.Register(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfValue; } }

		public bool active {
			get { return activeSelfValue; }
			set { SetActive(value); }
		}

		public void SetActive (bool value)
		{
			// Turning an object off reaches nothing else here, whereas Unity sends OnDisable to
			// its enabled behaviours; only turning it on goes through the engine.
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			if (value) Engine.OnActivated(this);
		}

		/// <summary>Sets the whole tree first, then wakes what needs it, so an Awake sees its children active.</summary>
		public void SetActiveRecursively (bool state)
		{
			bool was = Engine.deferAwake;
			Engine.deferAwake = true;
			SetActive(state);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
			Engine.deferAwake = was;
			if (!was) Engine.RunPendingAwakes();
		}

		internal Component AddComponentRaw (Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.attachedTo = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent (Type type)
		{
			Component c = AddComponentRaw(type);
			Engine.OnComponentAdded(c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		public T[] GetComponents<T> () where T : Component
		{
			var list = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T t) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T> () where T : Component { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T> (bool includeInactive) where T : Component
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T> (GameObject go, bool includeInactive, List<T> list) where T : Component
		{
			if (!includeInactive && !go.activeSelfValue) return;
			foreach (Component c in go.components) if (!c.destroyed && c is T t) list.Add(t);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, list);
		}

		public void SendMessage (string methodName) { SendMessage(methodName, null); }

		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour mb) Engine.Call(mb, methodName, value);
			}
		}

		public static GameObject Find (string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.SceneObjects()) {
				// Only the object's own flag is checked, so an object switched on under a
				// switched-off parent is still found; Unity returns only objects active in the
				// hierarchy.
				if (!go.activeSelfValue || go.name != path[path.Length - 1]) continue;
				Transform t = go.transform;
				bool match = true;
				for (int i = path.Length - 2; i >= 0 && match; i--) {
					t = t.parent;
					match = t != null && t.gameObject.name == path[i];
				}
				if (match) return go;
			}
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}
}
