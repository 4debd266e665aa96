using System;
using UnityEngine;

/// <summary>
/// Builds a scene the way the editor saves one: roots wait inactive while they are filled in, so
/// Awake comes when the scene is loaded, with every field already set.
/// </summary>
public static class Scene
{
	public static GameObject Make(string name, Transform parent, params Type[] components)
	{
		var go = new GameObject(name);
		go.SetActive(parent != null);
		go.transform.parent = parent;
		foreach (Type type in components) {
			go.AddComponent(type);
		}
		return go;
	}

	public static T Add<T>(string name, Transform parent) where T : Component
	{
		return Make(name, parent, typeof(T)).GetComponent<T>();
	}

	/// <summary>An NGUI button whose click calls the handler.</summary>
	public static GameObject Button(string name, Transform parent, Action onClick)
	{
		GameObject go = Make(name, parent, typeof(UIButton));
		go.GetComponent<UIButton>().onClick = onClick;
		return go;
	}

	/// <summary>A press as NGUI sends it when the player taps the button.</summary>
	public static void Press(string name)
	{
		GameObject.Find(name).SendMessage("OnClick");
	}

	/// <summary>Runs that many frames of the host's loop.</summary>
	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) {
			Host.Frame();
		}
	}

	public static void Load(params GameObject[] roots)
	{
		foreach (GameObject root in roots) {
			root.SetActive(true);
		}
	}
}
