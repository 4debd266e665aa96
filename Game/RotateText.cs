/*
 * Spins text around the Y axis each frame. On request, it snaps the angle so the text starts at,
 * ends at or centers on the point where a camera ray meets its circle, then fades the material in
 * from transparent. RequestResetPosition stores the arc span and fills a static bit queue, and
 * LateUpdate consumes that queue after applying rotation. Rotation pauses during the early part of
 * each fade.
 */
using UnityEngine;

public class RotateText : MonoBehaviour
{
		// public :
		public float speed = 0.01f;
		public float radius = 1.0f;
		public float fadeTime = 1.0f;
		public float startRotation = 0.5f;
		public TextAlignment alignment;
		public float offset;
		public Material targetMaterial;
	
		// hide :
		[HideInInspector]
		public float angle = 0.0f;
		public float fadeTimeWork = 0.0f;

		// private :
		float requestAngle = 0.0f;
		/// <summary>
		/// Static, so it is shared by all instances: the value 3 makes the next two reads true, on
		/// whichever instances do them, and then false.
		/// </summary>
		static uint mRequestQueue = 0;

		/// <summary>
		/// Reading this property consumes one bit of the queue.
		/// </summary>
		public bool requestQueue {
				get {
						var result = (mRequestQueue & 1) != 0;
						mRequestQueue >>= 1;
						return result;
				}
		}
		
		void SetRequestQueue ()
		{
				mRequestQueue = 3;
		}

		void Start ()
		{
				angle = 0;
				transform.rotation = Quaternion.Euler (0, angle, 0);
		}

		void LateUpdate ()
		{
				if (this.fadeTimeWork > 0) {
						this.fadeTimeWork = Mathf.Max (0, this.fadeTimeWork - Time.deltaTime);
						SetAlpha ();
				}
				// rate is the fraction of fade time still left; with fadeTime 1 and startRotation
				// 0.5, rotation resumes 0.5 s after a reset.
				float rate = this.fadeTime > 0 ? this.fadeTimeWork / this.fadeTime : 0;
				if (rate < startRotation) {
						angle += Time.deltaTime * speed;
				}
				transform.rotation = Quaternion.Euler (0, angle, 0);
				
				if (requestQueue) {
						ResetPosition (requestAngle);
						this.fadeTimeWork = this.fadeTime;
						SetAlpha ();
				}
		}
	
		void SetAlpha ()
		{
				if (this.targetMaterial == null)
						return;
				// Alpha rises from 0 at a reset to 1 when fadeTimeWork reaches 0.
				float rate = this.fadeTime > 0 ? 1 - this.fadeTimeWork / this.fadeTime : 1;
				this.targetMaterial.SetColor ("_Color", new Color (1, 1, 1, rate));
		}
		
		float CalcAngle (Ray ray)
		{
				// 円と直線の交点を求める
				Vector2 d = new Vector2 (ray.direction.x, ray.direction.z).normalized;
				Vector2 p = new Vector2 (ray.origin.x, ray.origin.z);
				Vector2 c = new Vector2 (this.transform.position.x, this.transform.position.z);
				// The circle center is projected onto the ray in the XZ plane; if the ray passes
				// within radius, the far intersection t+t2 is used, otherwise the closest point
				// is.
				float t = Vector2.Dot (d, c - p);
				Vector2 proj = t * d + p;
				float length2 = (proj - c).sqrMagnitude;
				float radius2 = this.radius * this.radius;
				if (length2 < radius2) {
						float t2 = Mathf.Sqrt (radius2 - length2);
						Vector2 p1 = (t + t2) * d + p;
						proj = p1;
				}
			
				return Mathf.Atan2 (proj.x - c.x, proj.y - c.y) * Mathf.Rad2Deg;
		}

		public void RequestResetPosition (float length)
		{
				requestAngle = length;
				SetRequestQueue ();
		}

		void ResetPosition (float length)
		{
				// length is the text's arc span in degrees: Right subtracts it all so the text
				// ends at the ray, and Center subtracts half.
				switch (this.alignment) {
				case TextAlignment.Left:
						Ray ray = Camera.main.ViewportPointToRay (new Vector3 (this.offset, 0.5f, 0));
						this.angle = CalcAngle (ray);
						break;
				case TextAlignment.Right:
						ray = Camera.main.ViewportPointToRay (new Vector3 (1.0f - this.offset, 0.5f, 0));
						this.angle = CalcAngle (ray) - length;
						break;
				case TextAlignment.Center:
						ray = Camera.main.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));
						this.angle = CalcAngle (ray) - length / 2;
						break;
				}
		}
}
