/*
 * Handles the buttons of an information screen. Most log a tag and report a screen name through
 * GAManager.ChangeScene, and the FAQ button also opens a web page. Start hides the UIManager
 * object. Closing fades out through the "Fade" object, waits for the duration BeginFade returns,
 * then loads "beach".
 */
using UnityEngine;
using System.Collections;

public class UIInfo : MonoBehaviour 
{
	private string _url;
	private bool closeFlag; //連打制御用

	// Use this for initialization
	void Start () 
	{
		closeFlag = false;
		UIManager.sharedInstance.gameObject.SetActive(false);
	}

	void Update () {
	
	}

	public void click_closeButton()
	{
		Debug.Log("!close info!");

		// closeFlag is never cleared, so only the first press starts the fade and later presses
		// are ignored.
		if (!closeFlag) {
			closeFlag = true;//連打制御用
            StartCoroutine(this.eventChangeStage());
		}

	}

	private IEnumerator eventChangeStage()
	{
		// Requires an active object named "Fade"; the returned value is used as the wait in
		// seconds.
		float fadeTime = GameObject.Find("Fade").GetComponent<Fade>().BeginFade(1);
		Debug.Log(fadeTime);
		yield return new WaitForSeconds(fadeTime);
		SceneUtility.LoadLevelWithGA("beach","Main");

	}
	
	public void OpenBrowser(string _url)
	{
		//ブラウザにアクセスする
		Application.OpenURL (_url);

	}

	public void click_privacypolicy()
	{
		Debug.Log("!privacypolicy!");	
		GAManager.ChangeScene("Information Privacy Policy");

	}
	
	public void click_message ()
	{
		Debug.Log("!message!");
	}

	public void click_howto ()
	{
		Debug.Log("!howto!");

		GAManager.ChangeScene("Infomation Basic Op.");
	}
	
	public void click_others ()
	{
		Debug.Log("!others!");
		GAManager.ChangeScene("Information Other Op.");
	}

	public void click_FAQ()
	{
		Debug.Log("!FAQ!");
		GAManager.ChangeScene("Information FAQ");
		OpenBrowser("https://info.example/");
		
	}

	public void click_copyright()
	{
		Debug.Log("!copyright!");
		GAManager.ChangeScene("Information Rights");
	}

	public void click_backInfo()
	{
		Debug.Log("!backInfo!");
		GAManager.ChangeScene("Information Root");
	}
	
}
