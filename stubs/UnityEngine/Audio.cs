// Stand-in for the Unity engine's audio (UnityEngine). There is no speaker: a source only keeps its
// play position, which Host advances, and its spectrum is computed from the clip's samples.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal float[] data;

		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public float length { get { return (float)samples / frequency; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
		}

		public bool SetData(float[] data, int offsetSamples)
		{
			Array.Copy(data, 0, this.data, offsetSamples * channels, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
			return true;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float time;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			time = 0;
			isPlaying = clip != null;
		}

		public void Stop()
		{
			time = 0;
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("PlayOneShot: " + clip.name);
		}

		internal void Advance(float seconds)
		{
			if (!isPlaying) {
				return;
			}
			time += seconds;
			if (time >= clip.length) {
				Stop();
			}
		}

		/// <summary>
		/// Magnitudes of the 2n samples just before the play position, by a plain DFT, bin k at
		/// k * frequency / 2n; scaled so that a tone of amplitude A gives about A in its bin.
		/// </summary>
		public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
		{
			int n = samples.Length, size = 2 * n;
			Array.Clear(samples);
			if (!isPlaying) {
				return;
			}
			var x = new float[size];
			int end = (int)(time * clip.frequency);
			for (int i = 0; i < size; i++) {
				int s = end - size + i;
				x[i] = s >= 0 && s < clip.samples ? clip.data[s * clip.channels + channel] : 0;
			}
			var cos = new double[size];
			var sin = new double[size];
			for (int i = 0; i < size; i++) {
				cos[i] = Math.Cos(2 * Math.PI * i / size);
				sin[i] = Math.Sin(2 * Math.PI * i / size);
			}
			for (int k = 0; k < n; k++) {
				double re = 0, im = 0;
				for (int i = 0; i < size; i++) {
					int j = (int)((long)k * i % size);
					re += x[i] * cos[j];
					im -= x[i] * sin[j];
				}
				samples[k] = (float)(Math.Sqrt(re * re + im * im) / n);
			}
		}
	}
}
