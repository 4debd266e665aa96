// Stand-in for the Unity engine's GameObject (UnityEngine): a named object in the scene holding its
// components, with activation, lookups and messages done the plain way.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;

		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)Attach(typeof(Transform));
			Host.objects.Add(this);
			foreach (Type type in components) {
				AddComponent(type);
			}
		}

		public bool activeSelf { get { return activeFlag; } }

		public bool activeInHierarchy {
			get { return activeFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true)) {
				if (GetComponent(require.type) == null) {
					AddComponent(require.type);
				}
			}
			Component c = Attach(type);
			if (activeInHierarchy) {
				c.Awaken();
			}
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		Component GetComponent(Type type)
		{
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) {
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in components) {
				if (c is T t) {
					found.Add(t);
				}
			}
			return found.ToArray();
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T>();
				if (found != null) {
					return found;
				}
			}
			return default(T);
		}

		/// <summary>This object's components of that type and those of its active children.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			found.AddRange(GetComponents<T>());
			foreach (Transform child in transform) {
				if (child.gameObject.activeSelf) {
					child.gameObject.Collect(found);
				}
			}
		}

		/// <summary>Off: OnDisable down the hierarchy. On: Awake for what has not woken yet.</summary>
		public void SetActive(bool value)
		{
			if (value == activeFlag) {
				return;
			}
			if (!value && activeInHierarchy) {
				Broadcast("OnDisable");
			}
			activeFlag = value;
			if (activeInHierarchy) {
				AwakeAll();
			}
		}

		internal void AwakeAll()
		{
			foreach (Component c in components.ToArray()) {
				c.Awaken();
			}
			foreach (Transform child in transform) {
				if (child.gameObject.activeSelf) {
					child.gameObject.AwakeAll();
				}
			}
		}

		internal void Broadcast(string message)
		{
			foreach (Component c in components.ToArray()) {
				if (c is Behaviour b && b.enabled) {
					Host.Call(c, message);
				}
			}
			foreach (Transform child in transform) {
				if (child.gameObject.activeSelf) {
					child.gameObject.Broadcast(message);
				}
			}
		}

		internal void MarkDestroyed()
		{
			foreach (Transform child in transform) {
				child.gameObject.MarkDestroyed();
			}
			foreach (Component c in components) {
				if (c.awoken && !c.destroyed) {
					Host.Call(c, "OnDestroy");
				}
				c.destroyed = true;
			}
			destroyed = true;
			Host.objects.Remove(this);
		}

		public static GameObject Find(string name)
		{
			// This stub matches whole names only, whereas Unity's GameObject.Find also treats a
			// name containing '/' as a path down the hierarchy.
			return Host.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		/// <summary>Calls the method of that name, private or public, on every component.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray()) {
				MethodInfo method = (value != null ? Host.Method(c.GetType(), methodName, 1) : null) ?? Host.Method(c.GetType(), methodName, 0);
				if (method != null) {
					received = true;
					Host.Invoke(method, c, method.GetParameters().Length == 1 ? new object[] { value } : null);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
