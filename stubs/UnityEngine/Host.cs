// Stand-in for the Unity player's loop (not an engine API): the scene, the frame loop that sends the
// frame messages, coroutines, clocks and audio positions, and the host's clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static Vector2? click;
		static int frameCount;

		/// <summary>
		/// One frame: Start once before a behaviour's first Update, then Update, coroutines,
		/// LateUpdate and OnGUI on live enabled behaviours; then clocks and playing audio advance.
		/// </summary>
		public static void Frame()
		{
			var behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (go.activeInHierarchy) {
					behaviours.AddRange(go.GetComponents<MonoBehaviour>());
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (!b.started && Live(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			Send(behaviours, "Update");
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) {
					routines.Remove(r);
				} else if (Time.time >= r.resumeAt && r.frame < frameCount) {
					routines.Remove(r);
					Resume(r.owner, r.body);
				}
			}
			Send(behaviours, "LateUpdate");
			Send(behaviours, "OnGUI");
			click = null;
			foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>()) {
				source.Advance(Time.deltaTime);
			}
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += Time.deltaTime;
			frameCount++;
		}

		/// <summary>The next OnGUI pass sees a click at (x, y), in GUI coordinates.</summary>
		public static void Click(float x, float y)
		{
			click = new Vector2(x, y);
		}

		/// <summary>Empties the scene and resets the clocks.</summary>
		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray()) {
				go.MarkDestroyed();
			}
			routines.Clear();
			click = null;
			Time.time = 0;
			Time.realtimeSinceStartup = 0;
		}

		static bool Live(MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Send(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour b in behaviours) {
				if (b.started && Live(b)) {
					Call(b, message);
				}
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext()) {
				var wait = body.Current as WaitForSeconds;
				routines.Add(new Routine { owner = owner, body = body, resumeAt = Time.time + (wait != null ? wait.seconds : 0), frame = frameCount });
			}
		}

		internal static void Call(Component c, string message)
		{
			MethodInfo method = Method(c.GetType(), message, 0);
			if (method != null) {
				Invoke(method, c, null);
			}
		}

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			if (!methods.TryGetValue((type, name, parameters), out MethodInfo found)) {
				for (Type t = type; found == null && t != null; t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (m.Name == name && m.GetParameters().Length == parameters) {
							found = m;
						}
					}
				}
				methods[(type, name, parameters)] = found;
			}
			return found;
		}

		internal static void Invoke(MethodInfo method, object target, object[] args)
		{
			try {
				method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
