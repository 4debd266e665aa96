/*
 * Builds a mesh of glyph quads from a font and bends each quad onto a circle of the given radius
 * around the object's Y axis. It rebuilds the mesh whenever the public text changes. After each
 * rebuild, it sends the text's arc span in degrees to a parent RotateText, if one exists, so the
 * text is realigned. Once the text runs past an angle limit, at most three more characters are
 * drawn, as dots, and the rest are dropped.
 */
using UnityEngine;

[RequireComponent (typeof(MeshFilter))]
[RequireComponent (typeof(MeshRenderer))]
public class TextMeshRound : MonoBehaviour
{
		public string text = string.Empty;
		public Color colorLeftTop;
		public Color colorRightTop;
		public Color colorLeftBottom;
		public Color colorRightBottom;
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public float characterSize = 1;
		public float letterSpacing;
		public float radius;
		// defalt: false
		public bool useCharacterInfoWidth;


		private string mText = string.Empty;
		private MeshFilter meshFilter;
		private RotateText rotateText;

		// Use this for initialization
		void Start ()
		{
				this.meshFilter = GetComponent<MeshFilter> ();
				this.meshFilter.mesh = new Mesh ();
				this.rotateText = GetComponentInParent<RotateText> ();
				UpdateText (this.text);
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (mText == this.text) {
						return;
				}
				UpdateText (this.text);
		}

		Vector3 Convert (Vector3 input)
		{
				// x is treated as arc length and turned into an angle; with radius 5 and x = 5π/2,
				// a = π/2 and the point lands at (5, y, 0); y is kept.
				float a = input.x / this.radius;
				input.x = this.radius * Mathf.Sin (a);
				input.z = this.radius * Mathf.Cos (a);
				return input;
		}

		void UpdateText (string input)
		{
				mText = input;
				if (this.meshFilter == null) {
						return;
				}
				if (input == null) {
						input = string.Empty;
				}
				// The '.' is requested too, so the dots used on overflow are available.
				this.font.RequestCharactersInTexture (input + ".", this.fontSize, this.fontStyle);

				Mesh mesh = this.meshFilter.mesh;
				Vector2 line = Vector2.zero;
				// Each character gets four vertices and six indices; slots of skipped characters
				// stay all-zero and form triangles that draw nothing.
				int amount = input.Length * 4;
				Vector3[] vertices = new Vector3[amount];
				Vector2[] uv = new Vector2[amount];
				Color[] colors = new Color[amount];
				int[] indices = new int[input.Length * 6];
				int index = 0;
				int index2 = 0;
				int period = 0;
				foreach (char ch in input) {
						char letter = ch;
						// Once the pen's angle in radians passes this limit, the next three
						// characters become '.', and a fourth overflow ends the loop.
						if (((line.x) / this.radius * this.characterSize * 0.1f) > 6.1959186f) {
								if (++period > 3) {
										break;
								} else {
										letter = '.';
								}
						}
			
						CharacterInfo ci;
						if (!this.font.GetCharacterInfo (letter, out ci)) {
								continue;
						}
						Rect r = new Rect (ci.minX, ci.minY, ci.maxX - ci.minX, ci.maxY - ci.minY);
			
						// The glyph rectangle is moved to the current pen position before scaling.
						r.position += line;
						Vector3 pos = new Vector3 (0, 0, this.radius);
						vertices [index] = this.Convert (
								(new Vector3 (r.xMin, r.yMin, 0) * this.characterSize * 0.1f) + pos);
						vertices [index + 1] = this.Convert (
								(new Vector3 (r.xMin, r.yMax, 0) * this.characterSize * 0.1f) + pos);
						vertices [index + 2] = this.Convert (
								(new Vector3 (r.xMax, r.yMax, 0) * this.characterSize * 0.1f) + pos);
						vertices [index + 3] = this.Convert (
								(new Vector3 (r.xMax, r.yMin, 0) * this.characterSize * 0.1f) + pos);
						uv [index] = ci.uvBottomLeft;
						uv [index + 1] = ci.uvTopLeft;
						uv [index + 2] = ci.uvTopRight;
						uv [index + 3] = ci.uvBottomRight;
						colors [index] = this.colorLeftBottom;
						colors [index + 1] = this.colorLeftTop;
						colors [index + 2] = this.colorRightTop;
						colors [index + 3] = this.colorRightBottom;

						// Two triangles per quad: bottom-left, top-right, top-left, then
						// bottom-left, bottom-right, top-right.
						indices [index2] = index;
						indices [index2 + 1] = index + 2;
						indices [index2 + 2] = index + 1;
						indices [index2 + 3] = index;
						indices [index2 + 4] = index + 3;
						indices [index2 + 5] = index + 2;
			
						index += 4;
						index2 += 6;
			
						// The pen advances either by the glyph's advance or from the glyph's right
						// edge, plus letterSpacing.
						if (this.useCharacterInfoWidth) {
								line.x += ci.advance + this.letterSpacing;
						} else {
								line.x = r.xMax + this.letterSpacing;
						}
				}

				mesh.Clear ();
				mesh.vertices = vertices;
				mesh.uv = uv;
				mesh.colors = colors;
				mesh.triangles = indices;
				mesh.RecalculateNormals ();

				if (this.rotateText == null) {
						return;
				}
				// The pen position uses the same scale as the vertices, divided by radius, which
				// gives the span in radians, then in degrees.
				this.rotateText.RequestResetPosition ((((line.x) / this.radius * this.characterSize * 0.1f) * Mathf.Rad2Deg));
		}
}
