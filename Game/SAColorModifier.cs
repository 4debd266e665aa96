/*
 * Tints the emission of the first material on go whose name contains rampShader1. The color lies
 * between darkColor and lightColor by the clamped value, smoothed from the last color by lerp.
 */
using UnityEngine;

public class SAColorModifier : SABaseModifier
{
	public Color darkColor   = Color.black;
	public Color lightColor  = Color.red;
	public float lerp        = 0.1f;
	
	/// <summary>
	/// Shared by every go passed to this modifier, not kept per object.
	/// </summary>
	private Color lastColor = Color.black;

	public override void SAPerformAction(GameObject go, float value)
	{
        MeshRenderer meshRenderer = go.GetComponent<MeshRenderer>();
        if (meshRenderer != null) {
            Material[] materials = meshRenderer.materials;
            for (int i = 0; i < materials.Length; ++i) {
                if (materials[i].name.Contains("rampShader1") == false) continue;
                float calcValue = Mathf.Clamp(value, 0, 1);
                Color calcColor = Color.Lerp(darkColor, lightColor, calcValue);
                calcColor       = Color.Lerp(lastColor, calcColor, lerp);
                materials[i].SetColor("_Emission", calcColor);
                lastColor = calcColor;
                break;
            }
        }
	}
}
