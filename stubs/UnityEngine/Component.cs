// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: parts attached to a game object, with the old shortcut properties.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject attachedTo;

		public GameObject gameObject { get { return attachedTo; } }
		public Transform transform { get { return attachedTo.transform; } }
		public override string name { get { return attachedTo.name; } set { attachedTo.name = value; } }
		public string tag { get { return attachedTo.tag; } set { attachedTo.tag = value; } }

		public bool active { get { return attachedTo.active; } set { attachedTo.active = value; } }

		public Renderer renderer { get { return attachedTo.renderer; } }
		public Collider collider { get { return attachedTo.collider; } }
		public Rigidbody rigidbody { get { return attachedTo.rigidbody; } }
		public AudioSource audio { get { return attachedTo.audio; } }
		public Animation animation { get { return attachedTo.animation; } }
		public GUIText guiText { get { return attachedTo.guiText; } }

		public Component GetComponent (Type type) { return attachedTo.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return attachedTo.GetComponent<T>(); }
		public T[] GetComponents<T> () where T : Component { return attachedTo.GetComponents<T>(); }
		public T GetComponentInChildren<T> () where T : Component { return attachedTo.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T> () where T : Component { return attachedTo.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) where T : Component { return attachedTo.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage (string methodName) { attachedTo.SendMessage(methodName); }
		public void SendMessage (string methodName, object value) { attachedTo.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool awoken, started;
		bool enabledValue = true;

		public bool enabled {
			get { return enabledValue; }
			// Setting this only stores the flag, whereas Unity also sends OnEnable or OnDisable to
			// the script.
			set { enabledValue = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{

	}
}
