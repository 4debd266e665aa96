// Stand-in for the Unity engine's rendering types (UnityEngine). There is no renderer: meshes,
// materials and particle systems only keep what the game's scripts set on them, a font gives plain
// glyph boxes, and the camera is a perspective camera at its transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];

		public void Clear()
		{
			vertices = new Vector3[0];
			uv = new Vector2[0];
			colors = new Color[0];
			triangles = new int[0];
		}

		/// <summary>Normals are for the renderer, which the stand-in does not have.</summary>
		public void RecalculateNormals() { }

		internal Mesh Copy()
		{
			return new Mesh { name = name, vertices = (Vector3[])vertices.Clone(), uv = (Vector2[])uv.Clone(), colors = (Color[])colors.Clone(), triangles = (int[])triangles.Clone() };
		}
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		bool mOwnMaterials;

		public Material sharedMaterial {
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}

		/// <summary>The renderer's own copies of its shared materials, made on first use.</summary>
		public Material[] materials {
			get {
				if (!mOwnMaterials) {
					sharedMaterials = Array.ConvertAll(sharedMaterials, m => new Material(m) { name = m.name + " (Instance)" });
					mOwnMaterials = true;
				}
				return sharedMaterials;
			}
		}

		public Material material {
			get { return materials.Length > 0 ? materials[0] : null; }
			set { sharedMaterial = value; mOwnMaterials = true; }
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	/// <summary>Keeps the properties set on it by name.</summary>
	public sealed class Material : Object
	{
		readonly Dictionary<string, object> mProperties;

		public Material(Shader shader) { mProperties = new Dictionary<string, object>(); }
		public Material(Material source) { name = source.name; mProperties = new Dictionary<string, object>(source.mProperties); }

		T Get<T>(string property) { return mProperties.TryGetValue(property, out object value) ? (T)value : default(T); }

		public void SetColor(string property, Color color) { mProperties[property] = color; }
		public Color GetColor(string property) { return Get<Color>(property); }
		public void SetFloat(string property, float value) { mProperties[property] = value; }
		public float GetFloat(string property) { return Get<float>(property); }
		public void SetTextureOffset(string property, Vector2 offset) { mProperties[property + "_ST"] = offset; }
		public Vector2 GetTextureOffset(string property) { return Get<Vector2>(property + "_ST"); }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
	}

	public class Texture : Object
	{
		public float mipMapBias;
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public struct CharacterInfo
	{
		public int minX, minY, maxX, maxY, advance;
		public Vector2 uvBottomLeft, uvTopLeft, uvTopRight, uvBottomRight;
	}

	/// <summary>A font whose glyphs are plain boxes: half the size wide, the size tall, on the baseline.</summary>
	public sealed class Font : Object
	{
		readonly Dictionary<char, int> mRequested = new Dictionary<char, int>();

		public Font(string name) { this.name = name; }

		public void RequestCharactersInTexture(string characters, int size, FontStyle style)
		{
			foreach (char c in characters) {
				mRequested[c] = size;
			}
		}

		/// <summary>False for a character never requested.</summary>
		public bool GetCharacterInfo(char ch, out CharacterInfo info)
		{
			info = new CharacterInfo();
			if (!mRequested.TryGetValue(ch, out int size)) {
				return false;
			}
			info.maxX = size / 2;
			info.maxY = size;
			info.advance = size / 2;
			info.uvTopLeft = new Vector2(0, 1);
			info.uvTopRight = new Vector2(1, 1);
			info.uvBottomRight = new Vector2(1, 0);
			return true;
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main { get { return FindObjectOfType<Camera>(); } }

		/// <summary>The ray from the camera through a viewport point (0..1 on each axis).</summary>
		public Ray ViewportPointToRay(Vector3 position)
		{
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			var direction = new Vector3((position.x * 2 - 1) * tan * Screen.width / Screen.height, (position.y * 2 - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}

	public sealed class ParticleSystem : Component
	{
		public float emissionRate = 10;
		public float startSpeed = 5;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
