/*
 * While the object is held, sends "OnClick" to its own components every interval+1 frames. OnPress
 * sets a 0.25 s deadline, and each frame that arrives before it extends it.
 */
using UnityEngine;

//ボタンをおし続けると指定のメッセージを連続で送る（tapボタン用）
public class RepeatButton : MonoBehaviour {
	
	public int interval = 25;								//リピート間隔
	/// <summary>
	/// Not reset by OnPress, so a new hold resumes counting from where the last one stopped.
	/// </summary>
	int n;													//リピート間隔の時間カウント用
	bool mIsPressed;										//押されたらtrue、押された状態のときもtrue

	float extra = 0.25f;
	float mNextClick;

	//押したり離したりしたときの更新処理
	void OnPress(bool isPressed)
	{
		mIsPressed = isPressed;
		mNextClick = Time.realtimeSinceStartup + extra;
	}

	//常時Update
	void Update ()
	{
		//リピート処理
		if( mIsPressed && Time.realtimeSinceStartup < mNextClick)
		{
			mNextClick = Time.realtimeSinceStartup + extra;
			
			n++;
			
			// With interval 25, n must reach 26, so one message goes out every 26 frames.
			if (n > interval)
			{
				//Nチック
				SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				//-----使用方法-----//「OnClick」このメッセージを送った所をリピートする。

				n = 0;
			}
		}
	}
}
