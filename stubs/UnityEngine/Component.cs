// Stand-in for the Unity engine's Component, Behaviour, MonoBehaviour and Transform (UnityEngine):
// the plain parts the game's scripts use, with the frame messages delivered by Host.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal void Awaken()
		{
			if (!awoken) {
				awoken = true;
				Host.Call(this, "Awake");
			}
		}

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool mEnabled = true;

		/// <summary>Turning it off sends OnDisable, as in Unity.</summary>
		public bool enabled {
			get { return mEnabled; }
			// Setting it back to true sends no OnEnable in this stub, unlike Unity, which sends
			// OnEnable when a behaviour is re-enabled on an active object.
			set {
				if (mEnabled && !value && gameObject.activeInHierarchy) {
					Host.Call(this, "OnDisable");
				}
				mEnabled = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs to the first yield now, then resumes each frame (see Host).</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Resume(this, routine);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform mParent;
		readonly List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting it re-parents, keeping the local values.</summary>
		public Transform parent {
			get { return mParent; }
			// Unlike Unity, whose parent setter keeps the world position by changing the local
			// values, this stub leaves the local values as they are, so the world placement
			// follows the new parent.
			set {
				if ((object)mParent != null) {
					mParent.mChildren.Remove(this);
				}
				mParent = value;
				if ((object)value != null) {
					value.mChildren.Add(this);
				}
			}
		}

		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }
		public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return mParent == null ? p : mParent.TransformPoint(p);
		}

		public Vector3 position { get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); } }

		public Quaternion rotation {
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		/// <summary>Turns forward (+Z) toward the point, keeping the world's up.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			rotation = Quaternion.Euler(-Mathf.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}
}
