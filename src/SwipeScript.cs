using UnityEngine;

/// <summary>
/// The level list's swipe: while the mouse is held, this object moves along x against the
/// mouse, so the list follows the finger.
/// </summary>
public class SwipeScript : MonoBehaviour
{
	// Set while a popup is over the level list.
	public static bool mb_cantSwipe;

	public float mf_speed = 0.01f;

	float mf_lastX;
	bool mb_dragging;

	void Update()
	{
		if (Input.GetMouseButton(0) && !mb_cantSwipe)
		{
			if (mb_dragging)
			{
				Vector3 posi = transform.position;
				posi.x -= (Input.mousePosition.x - mf_lastX) * mf_speed;
				transform.position = posi;
			}
			mf_lastX = Input.mousePosition.x;
			mb_dragging = true;
		}
		else
		{
			mb_dragging = false;
		}
	}
}
