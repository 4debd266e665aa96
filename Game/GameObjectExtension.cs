using UnityEngine;

public static class GameObjectExtension
{
	/// <summary>
	/// Destroys every child, last first, so the indices still left stay valid.
	/// </summary>
	public static void DeleteAllChild(this GameObject self)
	{
		for (int i = self.transform.childCount - 1; i >= 0; i--) {
			Object.Destroy(self.transform.GetChild(i).gameObject);
		}
	}
}
