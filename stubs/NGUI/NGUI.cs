// Stand-in for the NGUI user-interface kit (global namespace, as NGUI has it): only the widgets,
// grid, centring and button that the game's menus use, doing the plain layout and nothing drawn.
using System;
using UnityEngine;

public class UIRoot : MonoBehaviour { }

public class UIWidget : MonoBehaviour
{
	[Serializable]
	public class AnchorPoint
	{
		public Transform target;
	}

	public int depth;
	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200;

	/// <summary>Lays the active children along x, cellWidth apart.</summary>
	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform) {
			if (child.gameObject.activeSelf) {
				child.localPosition = new Vector3(cellWidth * i++, 0, 0);
			}
		}
	}
}

/// <summary>Sits on the scroll view's content, whose x moves to bring a child to the centre (x 0).</summary>
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public OnCenterCallback onCenter;

	public void CenterOn(Transform target)
	{
		Vector3 pos = transform.localPosition;
		pos.x = -target.localPosition.x;
		transform.localPosition = pos;
		if (onCenter != null) {
			onCenter(target.gameObject);
		}
	}

	/// <summary>Centres on the child nearest the centre, as when a drag ends.</summary>
	public void Recenter()
	{
		Transform nearest = null;
		foreach (Transform child in transform) {
			if (child.gameObject.activeSelf && (nearest == null
				|| Math.Abs(transform.localPosition.x + child.localPosition.x) < Math.Abs(transform.localPosition.x + nearest.localPosition.x))) {
				nearest = child;
			}
		}
		if (nearest != null) {
			CenterOn(nearest);
		}
	}
}

/// <summary>Its OnClick message calls the handler it was given.</summary>
public class UIButton : MonoBehaviour
{
	public Action onClick;

	void OnClick()
	{
		if (onClick != null) {
			onClick();
		}
	}
}
