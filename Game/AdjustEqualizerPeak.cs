/*
 * Places the peak marker above an equalizer bar, also in the editor. It keeps a private mesh copy
 * the same way AdjustEqualizer does: GetMesh clones baseMesh into the MeshFilter, and OnDisable
 * restores baseMesh and destroys the clone. Unlike the bar, its scale and texture strip stay one
 * step tall, and only its height above the base follows the floored level.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AdjustEqualizerPeak : MonoBehaviour
{
    public Mesh baseMesh;

    public float level = 8;
    public float height = 30;

    public Color leftTop;
    public Color rightTop;
    public Color leftBottom;
    public Color rightBottom;

    private Mesh m_Mesh;
    /// <summary>
    /// Set once in Start from height, so later changes to height do not update it.
    /// </summary>
    private float ratio = 1.0f;

    private Mesh GetMesh() {
        if (baseMesh == null) {
            return null;
        }
        if (m_Mesh == null) {
            m_Mesh = (Mesh)GameObject.Instantiate(baseMesh);
            m_Mesh.hideFlags = HideFlags.HideAndDontSave;
            MeshFilter filter = this.GetComponent<MeshFilter>();
            if (filter != null) {
                filter.mesh = m_Mesh;
            }
        }
        return m_Mesh;
    }

    private void OnDisable() {
        if (m_Mesh != null) {
            MeshFilter filter = this.GetComponent<MeshFilter>();
            if (filter != null) {
                filter.mesh = baseMesh;
            }
            DestroyImmediate(m_Mesh);
        }
    }

    void Start() {
        ratio = 30  / height;
    }

    private void Update() {
        Mesh mesh = GetMesh();
        if (mesh == null) {
            return;
        }

        mesh.colors = new Color[] {
			rightBottom, leftBottom, rightTop, leftTop
		};

        Vector3 scale = transform.localScale;
        scale.y = height / 8;
        transform.localScale = scale;

        Vector3 position = transform.localPosition;
        // With height 30 (ratio 1), level 8 gives 30*0.02*((7+1)*2-1)/16 = 0.5625 and level 1
        // gives 0.0375, a rise of 0.075 per level.
        position.y = height* 0.02f *(((Mathf.Floor(level)-1) *ratio +1)*2 -1)/16;
        transform.localPosition = position;

        Vector2[] uv = new Vector2[4];
        float offset = 0.125f;
        uv[0] = new Vector2(1, 0);
        uv[1] = new Vector2(0, 0);
        uv[2] = new Vector2(1, offset);
        uv[3] = new Vector2(0, offset);

        mesh.uv = uv;
    }
}
