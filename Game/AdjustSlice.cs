/*
 * Copies the three inspector sliders into the target material's shader properties every frame,
 * also in the editor, and does nothing without a target.
 */
using UnityEngine; 

[ExecuteInEditMode]
public class AdjustSlice : MonoBehaviour
{
	public Material target;
	[Range(0f, 1f)]
	public float offset     = 0.0f;
	
	[Range(0f, 100f)]
	public float multiplier = 1f;
	
	[Range(0f, 1f)]
	public float ratio      = 0.5f;
	
	private void Update()
	{
		if(target == null) return;
		
		target.SetFloat("_Offset", offset);
		target.SetFloat("_Multiplier", multiplier);
		target.SetFloat("_Ratio", ratio);
	}
}
