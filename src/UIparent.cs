using UnityEngine;

/// <summary>
/// A GUI page. MoveInGUI shows it and replays the slide-in of its MoveUIBase children;
/// MoveOutGUI hides it.
/// </summary>
public class UIparent : MonoBehaviour
{
	public void MoveInGUI()
	{
		gameObject.SetActive(true);
		foreach (Transform child in transform)
		{
			MoveUIBase button = child.GetComponent<MoveUIBase>();
			if (button != null)
			{
				button.CallStart();
			}
		}
	}

	public void MoveOutGUI()
	{
		gameObject.SetActive(false);
	}
}
