// Stand-in for the Unity engine's services, attributes and enums (UnityEngine): the log, the screen,
// immediate-mode buttons, the device browser and level loading (both hosts: printed and kept),
// Resources for text assets, and the attributes and enums the game's scripts name.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("Log: " + message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public static class GUI
	{
		/// <summary>True in the OnGUI pass after a host click inside the rectangle (origin top left).</summary>
		public static bool Button(Rect position, string text)
		{
			return Host.click.HasValue && position.Contains(Host.click.Value);
		}
	}

	public static class Application
	{
		public static string openedURL { get; private set; }
		public static string loadedLevelName { get; private set; }

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("LoadLevel: " + name);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text) { this.text = text; }
	}

	/// <summary>Text assets from the Resources folder beside the program, found by name without extension.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
			return files.Length == 0 ? null : new TextAsset(File.ReadAllText(files[0])) { name = Path.GetFileName(path) } as T;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public abstract class PropertyAttribute : Attribute { }

	public sealed class RangeAttribute : PropertyAttribute
	{
		public readonly float min, max;

		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}

	public enum HideFlags { HideAndDontSave = 61 }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum TextAlignment { Left, Center, Right }

	public enum FontStyle { Normal }

	public enum FFTWindow { Rectangular }
}
