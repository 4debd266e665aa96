/*
 * Draws four 100-pixel buttons stacked down the right screen edge that write a log, warning, error
 * or exception to Unity's console, with a shared counter numbering the messages.
 */
using UnityEngine;

public class GUIConsoleTest : MonoBehaviour {
	int _debugCount = 0;

	void OnGUI(){
		if (GUI.Button (new Rect (Screen.width - 100, 0, 100, 100), "Log")) {
			Debug.Log("Log:" + _debugCount);
			_debugCount++;
		}
		if (GUI.Button (new Rect (Screen.width - 100, 100, 100, 100), "Warning")) {
			Debug.LogWarning("Log:" + _debugCount);
			_debugCount++;
		}
		if (GUI.Button (new Rect (Screen.width - 100, 200, 100, 100), "Error")) {
			Debug.LogError("Log:" + _debugCount);
			_debugCount++;
		}
		if (GUI.Button (new Rect (Screen.width - 100, 300, 100, 100), "Exception")) {
			// The counter still advances here, although the exception carries no number.
			Debug.LogException(new System.Exception());
			_debugCount++;
		}
	}
}
