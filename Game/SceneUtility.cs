using UnityEngine;

public class SceneUtility
{
	/// <summary>
	/// Loads the level and sends its screen view to analytics.
	/// </summary>
	public static void LoadLevelWithGA(string level, string screenName)
	{
		Application.LoadLevel(level);
		GAManager.ChangeScene(screenName);
	}
}
