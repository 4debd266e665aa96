/*
 * Keeps a sibling TextMeshRound showing the current title or artist from
 * MusicPlayer.sharedInstance. It checks every frame and copies only on change, trimming the text
 * to 400 characters.
 */
using UnityEngine;

public class UpdateText : MonoBehaviour {
	public TextType textType;
	public enum TextType
	{
		Title,
		Artist,
	};

	TextMeshRound textMeshRound;
	string text = string.Empty;

	string currentText {
		get {
			MusicPlayer player = MusicPlayer.sharedInstance;
			if (player == null) {
				return null;
			}
			// Looks up the title or artist by currentIndex; the value is null when there is no
			// player.
			return textType == TextType.Title ? player.titles[player.currentIndex] : player.artists[player.currentIndex];
		}
	}

	// Use this for initialization
	void Start () {
		this.textMeshRound = GetComponent<TextMeshRound> ();
		this.text = currentText;
		// null becomes empty, and longer text is cut to its first 400 characters.
		this.textMeshRound.text = this.text == null 
						? string.Empty 
						: this.text.Substring(0, Mathf.Min(400, this.text.Length));
	}
	
	// Update is called once per frame
	void Update () {
		if (this.textMeshRound == null) {
			return;
		}
		var curText = currentText;
		// The untrimmed value is compared, so a change beyond character 400 still triggers a
		// rebuild.
		if (this.text == curText) {
			return;
		}
		this.text = curText;
		this.textMeshRound.text = this.text == null 
						? string.Empty 
						: this.text.Substring(0, Mathf.Min(400, this.text.Length));
	}
}
