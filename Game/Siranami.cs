/*
 * Scrolls this renderer's main texture vertically as a sine wobble plus a steady drift by slope.
 * Time advances by the frame time plus a random extra of up to random per frame.
 */
using UnityEngine;

public class Siranami : MonoBehaviour {
    float time = 0;
    public float frequency = 0.5f; // frequency
    public float amplitude = 0.5f; // amplitude
    public float slope = 0.1f;
    public float random = 0.01f;
	void Start () {
	    
	}
	void Update () {
        Material mate = this.GetComponent<Renderer>().material;
        if (mate == null) return;
        Vector2 offset = Vector2.zero;
        offset.y = Mathf.Sin(time * frequency) * amplitude + time * slope;
        mate.SetTextureOffset("_MainTex", offset);
        time += Time.deltaTime + UnityEngine.Random.Range(0f, random);
	}
}
