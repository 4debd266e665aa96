using UnityEngine;

/// <summary>
/// A spectrum reaction: SAManager hands it its own GameObject and the spectrum's level each frame.
/// </summary>
public abstract class SABaseModifier : MonoBehaviour
{
	public abstract void SAPerformAction(GameObject go, float value);
}
