/*
 * Drives AdjustEqualizer bars and AdjustEqualizerPeak markers from the SAManager spectrum. If no
 * manager exists, Start disables the component. Otherwise Update folds the spectrum into one level
 * per bar and eases each bar halfway toward its boosted, clamped level.
 */
using UnityEngine;
using System.Linq;

public class AnimateEqualizer : MonoBehaviour
{
	public AdjustEqualizer[] bars;
    public AdjustEqualizerPeak[] barPeaks;
    
    private SAManager manager;
    
	private float[] bandLevels;
    private float[] holds;

	public float boost   = 10;
    public float hold    = 1; //ピーク値の保持時間
    public float max     = 16;

	void Start()
	{
		manager = GameObject.FindObjectOfType<SAManager>();
		
        if (manager == null) {
            this.enabled = false;
            return;
        }

		bandLevels = new float[bars.Length];
        holds = new float[barPeaks.Length];
	}

	void Update()
	{
        if (bandLevels == null || bandLevels.Length < 1) {
            return;
        }

		ConvertRawSpectrumToBandLevels();
		
		for(int i = 0; i < bars.Length; ++i)
		{
			bars[i].level = Mathf.Lerp(bars[i].level, Mathf.Clamp(bandLevels[i] * boost, 0.0f, max), 0.5f);

            // A peak jumps to bar + 1 once the bar comes within one unit of it, then holds for
            // hold seconds. After that it drops one unit per frame, never below bar + 1.
            if (barPeaks[i].level - 1 < bars[i].level) {
                barPeaks[i].level = bars[i].level + 1;
                holds[i] = hold;
            }
            
            if(holds[i] > 0f)
            {
                holds[i] = Mathf.Max(holds[i] - Time.deltaTime, 0.0f);
            }
            else
            {
                barPeaks[i].level = Mathf.Max(barPeaks[i].level - 1, bars[i].level + 1);
            }
		}
	}

	private void ConvertRawSpectrumToBandLevels()
	{
		float minFreq  = Mathf.Log(manager.rawSpectrum.Length);
		int currentBin = 0;
		for(int i = 0; i < bandLevels.Length; ++i)
		{
			// Band i ends near N^((i+1)/bands). With 1024 bins and 10 bars, band 0 covers bins 0–1
			// and band 1 covers bins 2–3.
			float factor     = Mathf.Exp((minFreq / bandLevels.Length) * (i + 1));
			float range      = 1.0f / (factor - currentBin);
			float totalLevel = 0.0f;

			while (currentBin < factor) {
                totalLevel += manager.rawSpectrum[currentBin];
                ++currentBin;
			}

            bandLevels[i] = Mathf.Sqrt(range * totalLevel);
		}
	}
}
