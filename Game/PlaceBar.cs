/*
 * Builds a ring of animated equalizer bars once, at start. It creates numberOfGroup child objects
 * spread evenly around the Y axis, gives each an AnimateEqualizer, and fills that component's
 * arrays with numberOfBars level bars and peak bars instantiated from the prefabs and laid on an
 * arc of the given radius. Level bars get a bottom color from GetColor and a top color blended
 * toward white. With isSymmetry, odd-numbered groups lay their bars out in reverse order. It then
 * applies a mip-map bias to any listed textures.
 */
using UnityEngine;

public class PlaceBar : MonoBehaviour
{
		// public :
		public GameObject prefabLevelBar;
		public GameObject prefabPeakBar;
		public float radius = 5f;
		public int numberOfBars = 16;
		public int numberOfGroup = 6;
		public float anglePerBar = 8f;
		public Vector3 origin;
		public float boost = 30f;
		public float hold = 0.25f;
		public float max = 16f;
		public bool isSymmetry;
		public float red = 1f;
		public float green = 1f;
		public float blue = 1f;
		public float white = 0.75f;
		public bool isManualColor;
		public Color[] sampleColors;
		public Texture[] textures;
		public float bias;

		void Start ()
		{
				if (numberOfBars < 1) {
						gameObject.SetActive (false);
						return;
				}
				// Manual colors are used only when there is exactly one sample color per bar;
				// otherwise the computed hue sweep is used.
				if (this.sampleColors == null || this.numberOfBars != this.sampleColors.Length) {
						this.isManualColor = false;
				}
				float rgb = red + green + blue;
				for (int i = 0; i < this.numberOfGroup; ++i) {
						GameObject barGroup = new GameObject ("BarGroup" + i, typeof(AnimateEqualizer));
						barGroup.transform.parent = transform;
						barGroup.transform.localPosition = Vector3.zero;
						// Groups are spaced evenly: with 6 groups, each is turned 60° further than
						// the previous one.
						barGroup.transform.localRotation = Quaternion.Euler (0, 360f / numberOfGroup * i, 0);
						barGroup.transform.localScale = Vector3.one;
						AnimateEqualizer equalizer = barGroup.GetComponent<AnimateEqualizer> ();
						equalizer.bars = new AdjustEqualizer[numberOfBars];
						equalizer.barPeaks = new AdjustEqualizerPeak[numberOfBars];
						equalizer.boost = boost;
						equalizer.hold = hold;
						equalizer.max = max;

						for (int j = 0; j < numberOfBars; ++j) {
								// jn picks the position on the arc, while j picks the array slot
								// and color; with isSymmetry and 16 bars, slot 0 of an odd group
								// sits at position 15.
								int jn = this.isSymmetry && (i & 1) == 1 ? numberOfBars - 1 - j : j;
								GameObject g = CreateBar (barGroup, prefabLevelBar, jn);
								equalizer.bars [j] = g.GetComponent<AdjustEqualizer> ();
								Color color = this.GetColor (j, rgb);
								equalizer.bars [j].leftBottom = color;
								equalizer.bars [j].rightBottom = color;
								// The top color moves the bottom color toward white by the white
								// fraction, so 0.75 makes it mostly white.
								color = Color.Lerp (color, Color.white, this.white);
								equalizer.bars [j].leftTop = color;
								equalizer.bars [j].rightTop = color;
				
								// The peak bar shares jn with its level bar, so each pair occupies
								// the same spot on the arc.
								GameObject gpeak = CreateBar (barGroup, prefabPeakBar, jn);
								equalizer.barPeaks [j] = gpeak.GetComponent<AdjustEqualizerPeak> ();
						}
				}

				if (this.textures == null)
						return;
				foreach (Texture texture in this.textures) {
						texture.mipMapBias = this.bias;
				}
		}

		void Update ()
		{
	
		}

		Color GetColor (int index, float rgb)
		{
				if (this.isManualColor) {
						return this.sampleColors [index];
				}
				// col maps indices 0..numberOfBars-1 onto 0..rgb; the Max keeps a single bar from
				// dividing by zero.
				float col = (float)index / Mathf.Max (this.numberOfBars - 1, 1) * rgb;

				float hr = this.red / 2;
				float hg = this.green / 2;
				float hb = this.blue / 2;

				// The hue sweep runs red→yellow (hr), yellow→green (hg), green→cyan (hg),
				// cyan→blue (hb), blue→magenta (hb) and magenta→red (hr); with all weights 1, col
				// 0.75 passes the first segment and gives (0.5, 1, 0).
				if (col < hr) {
						return new Color (1, col / hr, 0);
				}
				col -= hr;
				if (col < hg) {
						return new Color (1 - col / hg, 1, 0);
				}
				col -= hg;
				if (col < hg) {
						return new Color (0, 1, col / hg);
				}
				col -= hg;
				if (col < hb) {
						return new Color (0, 1 - col / hb, 1);
				}
				col -= hb;
				if (col < hb) {
						return new Color (col / hb, 0, 1);
				}
				col -= hb;
				return new Color (1, 0, 1 - col / hr);
		}

		GameObject CreateBar (GameObject parent, GameObject prefabBar, int index)
		{
				GameObject bar = (GameObject)Instantiate (prefabBar);
				bar.transform.parent = parent.transform;
				// Bars are centered on the arc: with 16 bars at 8°, index 0 sits at -60° and index
				// 15 at +60°.
				float rad = (index - (this.numberOfBars - 1) / 2f) * this.anglePerBar * Mathf.Deg2Rad;
				float x = this.radius * Mathf.Sin (rad);
				float z = this.radius * Mathf.Cos (rad);
				// The bar keeps the prefab's own height.
				float y = prefabBar.transform.localPosition.y;
				
				bar.transform.localPosition = new Vector3 (x, y, z);
				// Zeroing world x and z makes the bar face the world Y axis at its own height.
				Vector3 linkTarget = bar.transform.position;
				linkTarget.x = 0;
				linkTarget.z = 0;
				bar.transform.LookAt (linkTarget);
				
				return bar;
		}
}
