// Stand-in for UnityEngine.Object: the base of every engine object (name, destroyed state, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o) { return !IsNull(o); }

		static bool IsNull (Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object o) { return o is Object other ? this == other : (o == null && IsNull(this)); }
		public override int GetHashCode () { return base.GetHashCode(); }
		public override string ToString () { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate (Object original) { return Cloner.Clone(original); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Cloner.Clone(original);
			Transform t = copy is GameObject go ? go.transform : (copy as Component)?.transform;
			if (t != null) {
				t.position = position;
				t.rotation = rotation;
			}
			return copy;
		}

		public static void Destroy (Object obj) { Destroy(obj, 0f); }

		public static void Destroy (Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.QueueDestroy(obj, t);
		}

		public static void DestroyObject (Object obj) { Destroy(obj, 0f); }

		public static void DestroyImmediate (Object obj) { Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	/// <summary>Copies a game object with its children and components, pointing references inside the copy at the copies.</summary>
	static class Cloner
	{
		public static Object Clone (Object original)
		{
			if (original is GameObject go) return CloneObject(go, null);
			if (original is Component c) {
				GameObject copy = CloneObject(c.gameObject, null);
				int index = c.gameObject.components.IndexOf(c);
				return copy.components[index];
			}
			// The copy keeps the source's name, without the (Clone) suffix Unity adds to whatever
			// Instantiate returns.
			if (original is Material m) return new Material(m);
			// Any other object comes back as itself, not as a copy, where Unity clones any Object
			// it is given.
			return original;
		}

		static GameObject CloneObject (GameObject original, Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			bool wasDeferring = Engine.deferAwake;
			Engine.deferAwake = true;
			GameObject copy = CopyTree(original, map);
			if (parent != null) copy.transform.SetParent(parent, false);
			else {
				copy.transform.localPosition = original.transform.position;
				copy.transform.localRotation = original.transform.rotation;
			}
			foreach (var pair in map) {
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			}
			copy.name = original.name + "(Clone)";
			Engine.deferAwake = wasDeferring;
			if (!wasDeferring) Engine.RunPendingAwakes();
			return copy;
		}

		static GameObject CopyTree (GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.layer = original.layer;
			copy.tag = original.tag;
			copy.activeSelfValue = original.activeSelfValue;
			map[original] = copy;
			Transform t = copy.transform, o = original.transform;
			t.localPosition = o.localPosition;
			t.localRotation = o.localRotation;
			t.localScale = o.localScale;
			map[o] = t;
			foreach (Component c in original.components) {
				if (c is Transform) continue;
				Component componentCopy = copy.AddComponent(c.GetType());
				map[c] = componentCopy;
			}
			foreach (Transform child in o.children.ToArray()) {
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.SetParent(t, false);
			}
			return copy;
		}

		static void CopyFields (Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type type = src.GetType(); type != null && type != typeof(Component); type = type.BaseType) {
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null && !IsEngineState(type)) continue;
					if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map));
				}
			}
		}

		static bool IsEngineState (Type type) { return type.Assembly == typeof(Component).Assembly; }

		static object CopyValue (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array a) {
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			// Other references, such as a plain class instance or a dictionary, end up shared by
			// the original and the copy; Unity gives the copy its own instance of a serializable
			// class and leaves types it does not serialize at their initial value.
			return value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
