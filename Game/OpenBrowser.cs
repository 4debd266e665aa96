using UnityEngine;

public class OpenBrowser : MonoBehaviour 
{

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Opens the support site in the device browser; the game keeps running behind it.
	/// </summary>
	public void click_href()
	{
		//ブラウザにアクセスする
		Application.OpenURL ("https://info.example/");
	}

}
