using UnityEngine;
using System.Linq;

/// <summary>
/// Beside the AudioSource that plays the music: reads its spectrum each frame and hands the level
/// (the sum of the bins) to every enabled modifier in the scene.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SAManager : MonoBehaviour
{
	public float[] rawSpectrum = new float[1024];

	private AudioSource audioSource;

	void Awake()
	{
		audioSource = GetComponent<AudioSource>();
	}

	void Update()
	{
		audioSource.GetSpectrumData(rawSpectrum, 0, FFTWindow.Rectangular);
		float level = rawSpectrum.Sum();
		foreach (SABaseModifier modifier in FindObjectsOfType<SABaseModifier>()) {
			if (modifier.enabled) {
				modifier.SAPerformAction(modifier.gameObject, level);
			}
		}
	}
}
