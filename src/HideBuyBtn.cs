using UnityEngine;

/// <summary>
/// A buy button that goes once its content is unlocked.
/// </summary>
public class HideBuyBtn : MonoBehaviour
{
	public void HideIt()
	{
		gameObject.SetActive(false);
	}
}
