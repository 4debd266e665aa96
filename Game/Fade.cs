using UnityEngine;

/// <summary>
/// The screen fade on the object named "Fade": alpha moves toward 1 or 0 over fadeTime.
/// </summary>
public class Fade : MonoBehaviour
{
	public float fadeTime = 0.5f;
	public float alpha = 0f;
	int fadeDir = 0;

	/// <summary>
	/// 1 fades out to black, -1 fades back in; returns how long it takes.
	/// </summary>
	public float BeginFade(int direction)
	{
		fadeDir = direction;
		return fadeTime;
	}

	void Update()
	{
		alpha = Mathf.Clamp01(alpha + fadeDir * Time.deltaTime / fadeTime);
	}
}
