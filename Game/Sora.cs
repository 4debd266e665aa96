/*
 * Turns the object about Y by (sin(time·frequency) + time)·amplitude degrees. Time gains the frame
 * time plus up to random per frame.
 */
using UnityEngine;

public class Sora : MonoBehaviour {
    public Material skyMaterial;
    float time = 0;
    public float frequency = 0.1f; // frequency
    public float amplitude = 0.01f; // amplitude
    public float random = 0.01f;
	void Start () {
	    
	}
	void Update () {
        float theta = (Mathf.Sin(time * frequency) + time) * amplitude ;
        transform.rotation = Quaternion.Euler(0,theta, 0);
        time += Time.deltaTime + UnityEngine.Random.Range(0f, random);
	}
}
