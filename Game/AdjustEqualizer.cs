/*
 * Sizes and tints one equalizer bar from its level, also in the editor. GetMesh lazily clones
 * baseMesh and swaps the clone into the MeshFilter, so Update edits a private copy and leaves the
 * shared asset alone. OnDisable puts baseMesh back and destroys the clone. Each frame Update sets
 * the corner colors, then stretches, lifts and crops the bar in whole level steps.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AdjustEqualizer : MonoBehaviour
{
    public Mesh baseMesh;
	
	public float level   = 8;
	public float height  = 30;
	
	public Color leftTop;
	public Color rightTop;
	public Color leftBottom;
	public Color rightBottom;
	
	private Mesh m_Mesh;
	
	private Mesh GetMesh()
	{
        if (baseMesh == null) {
            return null;
        }
		if(m_Mesh == null)
		{
            m_Mesh = (Mesh)GameObject.Instantiate(baseMesh);
			// Hidden, unsaved objects are not cleaned up automatically, which is why OnDisable
			// destroys the clone explicitly.
			m_Mesh.hideFlags = HideFlags.HideAndDontSave;
            MeshFilter filter = this.GetComponent<MeshFilter>();
            if (filter != null) {
                filter.mesh = m_Mesh;
            }
		}
		return m_Mesh;
	}
	
	private void OnDisable()
	{
		if(m_Mesh != null)
		{
            MeshFilter filter = this.GetComponent<MeshFilter>();
            if (filter != null) {
                filter.mesh = baseMesh;
            }
			DestroyImmediate(m_Mesh);
		}
	}
	
	private void Update()
	{
		Mesh mesh = GetMesh();
        if (mesh == null) {
            return;
        }
		
		mesh.colors = new Color[] {
			rightBottom, leftBottom, rightTop, leftTop
		};
		
		Vector3 scale       = transform.localScale;
		// Level counts whole eighths of height. With height 30, level 8.7 floors to 8, which gives
		// scale.y 30, local y 0.3 and a V range of 0 to 1.
		scale.y             = height / 8 * Mathf.Floor(level);
		transform.localScale = scale;
		
		Vector3 position      = transform.localPosition;
		position.y            = (height / 8) * Mathf.Floor(level) * 0.01f;
		transform.localPosition = position;
		
		Vector2[] uv = new Vector2[4]; 
		float    offset   = (0.125f  * Mathf.Floor(level));
		uv[0] = new Vector2(1, 0);
		uv[1] = new Vector2(0, 0);
		uv[2] = new Vector2(1, offset);
		uv[3] = new Vector2(0, offset);
        mesh.uv = uv;
	}
}
