// Stand-in for the Unity engine's Object (UnityEngine): no engine here, only the plain behaviour the
// game's scripts rely on. A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The ==, != and bool operators compare by reference but treat a destroyed object as null, so
	/// a reference kept after Destroy tests false and equals null.
	/// </summary>
	public class Object
	{
		string mName = string.Empty;
		public HideFlags hideFlags;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) {
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// A GameObject is copied with its whole hierarchy; each component gets its public and
		/// [SerializeField] fields, references inside the copied hierarchy pointing at the copies.
		/// A Mesh gets its arrays copied.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (original is Mesh mesh) {
				return mesh.Copy();
			}
			var map = new Dictionary<Object, Object>();
			// Only a GameObject or a Mesh can be copied here: any other argument fails this cast,
			// unlike Unity, which also accepts a component and returns the matching component of
			// the cloned object.
			GameObject copy = CopyTree((GameObject)original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map) {
				if (pair.Key is Component source) {
					CopyFields(source, (Component)pair.Value, map);
				}
			}
			if (copy.activeInHierarchy) {
				copy.AwakeAll();
			}
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.activeFlag = source.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					map[c] = copy.Attach(c.GetType());
				}
			}
			foreach (Transform child in source.transform) {
				CopyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Public fields marked [NonSerialized] are still copied here, while Unity
					// leaves them out of a clone.
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) {
						continue;
					}
					object value = f.GetValue(source);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) {
						value = mapped;
					} else if (value is Array array) {
						value = array.Clone();
					} else if (value != null && !(value is Object) && value.GetType().IsClass && (value.GetType().Attributes & TypeAttributes.Serializable) != 0
						&& value.GetType().Assembly != typeof(object).Assembly && !(value is Delegate)) {
						value = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
					}
					f.SetValue(target, value);
				}
			}
		}

		/// <summary>
		/// Everything happens at once here: the object counts as null as soon as this returns,
		/// while Unity waits until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) {
				if (go.activeInHierarchy) {
					go.Broadcast("OnDisable");
				}
				go.transform.parent = null;
				go.MarkDestroyed();
			} else if (obj is Component c) {
				if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) {
					Host.Call(c, "OnDisable");
				}
				if (c.awoken) {
					Host.Call(c, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			} else if ((object)obj != null) {
				obj.destroyed = true;
			}
		}

		public static void DestroyImmediate(Object obj) { Destroy(obj); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in Host.objects) {
				if (!go.activeInHierarchy) {
					continue;
				}
				if (go is T t) {
					found.Add(t);
				}
				foreach (Component c in go.components) {
					if (c is T tc) {
						found.Add(tc);
					}
				}
			}
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}
	}
}
