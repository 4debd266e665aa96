/*
 * Switches particle effects in time with the spectrum from the scene's SAManager. Update folds the
 * spectrum into length bands and counts the bands that set a new peak this frame. When more than
 * threshold do, it enters fire mode for duration seconds, and the listed particle systems emit at
 * emissionRate and startSpeed instead of a low idle rate. ChangeMaterial, given StartMusic or
 * ChangeMusic, plays one particle set picked at random by weight and stops the rest. Start plays
 * the first set.
 */
using UnityEngine;
using System.Linq;

[System.Serializable]
public class ChangeParticleSet
{
    public GameObject particle;
    /// <summary>
    /// Relative weight of this set in ChangeMaterial's random pick.
    /// </summary>
    public int ratio = 10;
}

public class AnimateParticle : MonoBehaviour
{
    public ParticleSystem[] paricles;
    public ChangeParticleSet[] particleSets;

    private SAManager manager;

    private float[] bandLevels;
    private float[] levels;
    private float[] peaks;
    private float[] holds;

    public float emissionRate = 10;
    public float startSpeed = 2;
    public float duration = 1;

    public float boost = 10;
    public float hold = 1; //ピーク値の保持時間
    public bool isFire = false;

    public int length = 10; //配列サイズ
    public int threshold = 5; //発火のしきい値
    private float fireTimer = 0; //発火タイマー

    void Start() {
        manager = GameObject.FindObjectOfType<SAManager>();

        if (manager == null) {
            this.enabled = false;
            return;
        }

        bandLevels = new float[length];
        levels = new float[length];
        peaks = new float[length];
        holds = new float[length];

        foreach (Transform child in particleSets[0].particle.transform) {
            child.GetComponent<ParticleSystem>().Play();
        }
    }

    void Update() {
        if (bandLevels == null || bandLevels.Length < 1) {
            return;
        }

        ConvertRawSpectrumToBandLevels();

        int peakCount = 0;

        for (int i = 0; i < levels.Length; ++i) {
            levels[i] = Mathf.Clamp(bandLevels[i] * boost, 0.0f, 16);

            if (peaks[i] < levels[i]) {
                peaks[i] = levels[i];
                holds[i] = hold;
                // Only bands whose level rises above their held peak are counted, so a steady loud
                // signal does not keep retriggering.
                ++peakCount;
            }

            if (holds[i] > 0f) {
                holds[i] = Mathf.Max(holds[i] - Time.deltaTime, 0.0f);
            } else {
                peaks[i] = Mathf.Max(peaks[i] - 1, levels[i]);
            }
        }
       
        if (peakCount > threshold) {
            // Each triggering frame restarts the full duration, so fire mode ends duration seconds
            // after the last burst.
            fireTimer = duration;
            isFire = true;
        }
        
        foreach (ParticleSystem system in paricles) {
            system.emissionRate = isFire ? emissionRate : 3;
            // The idle start speed is drawn again every frame.
            system.startSpeed = isFire ? startSpeed : Random.Range(0.3f,1.5f);
        }

        if (fireTimer > 0) {
            fireTimer -= Time.deltaTime;
            if (fireTimer <= 0) {
                fireTimer = 0;
                isFire = false;
            }
        }
    }

    void ChangeMaterial(string args) {
        if (args != "StartMusic" && args != "ChangeMusic") {
            return;
        }

        int ratioSum = particleSets.Select(s=>s.ratio).Sum();
        // Min keeps a Random.value of exactly 1 inside the range. Ratios 10 and 30 give targets 0
        // to 39.
        int target = Mathf.Min((int)(Random.value * ratioSum), ratioSum - 1);
        // The lambda subtracts each weight from target as First walks the sets in order, and it
        // stops at the first negative result. Target 25 minus 10 is 15, then minus 30 is -15, so
        // the second set wins.
        ChangeParticleSet match = particleSets.Where(s => (target = (target - s.ratio)) < 0 ).First();
        foreach (ChangeParticleSet set in particleSets) {
            if (set == match) {
                foreach (Transform child in set.particle.transform) {
                    child.GetComponent<ParticleSystem>().Play();
                }
            } else {
                foreach (Transform child in set.particle.transform) {
                    child.GetComponent<ParticleSystem>().Stop();
                }
            }
        }
    }


    private void ConvertRawSpectrumToBandLevels() {
        float minFreq = Mathf.Log(manager.rawSpectrum.Length);
        int currentBin = 0;
        for (int i = 0; i < bandLevels.Length; ++i) {
            float factor = Mathf.Exp((minFreq / bandLevels.Length) * (i + 1));
            float range = 1.0f / (factor - currentBin);
            float totalLevel = 0.0f;

            while (currentBin < factor) {
                totalLevel += manager.rawSpectrum[currentBin];
                ++currentBin;
            }

            bandLevels[i] = Mathf.Sqrt(range * totalLevel);
        }
    }
}
