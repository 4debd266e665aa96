using UnityEngine;

/// <summary>
/// Plays its clips in turn on its AudioSource; titles and artists run parallel to clips. Tells the
/// scene through ChangeMaterial when the music starts ("StartMusic") and moves on ("ChangeMusic").
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MusicPlayer : MonoBehaviour
{
	public static MusicPlayer sharedInstance;

	public AudioClip[] clips;
	public string[] titles;
	public string[] artists;
	public int currentIndex = 0;

	private AudioSource audioSource;

	void Awake()
	{
		sharedInstance = this;
		audioSource = GetComponent<AudioSource>();
	}

	void Start()
	{
		Play("StartMusic");
	}

	void Update()
	{
		if (audioSource.isPlaying) {
			return;
		}
		currentIndex = (currentIndex + 1) % clips.Length;
		Play("ChangeMusic");
	}

	void Play(string args)
	{
		audioSource.clip = clips[currentIndex];
		audioSource.Play();
		foreach (GameObject go in FindObjectsOfType<GameObject>()) {
			go.SendMessage("ChangeMaterial", args, SendMessageOptions.DontRequireReceiver);
		}
	}
}
