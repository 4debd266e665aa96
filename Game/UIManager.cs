using UnityEngine;

/// <summary>
/// Sits on the UI root: keeps the dancer and stage picked for the later scenes and plays the select
/// sound on its AudioSource.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager sharedInstance;
	public static string stageName;
	public static string dancerName;
	public static GameObject dancerBanner;

	public int dancerBannerNum;
	public int stageBannerNum;
	public AudioClip selectSE;

	void Awake()
	{
		sharedInstance = this;
	}

	public void PlaySelectSE()
	{
		GetComponent<AudioSource>().PlayOneShot(selectSE);
	}
}
