using UnityEngine;

/// <summary>
/// Camera moves take their cue from these flags; time counts up with the frames, and the spectrum
/// can push it further.
/// </summary>
public class CameraController : MonoBehaviour
{
	public bool isPositionFinished;
	public bool isTargetFinished;
	public float time;

	void Update()
	{
		time += Time.deltaTime;
	}
}
