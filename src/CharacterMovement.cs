/*
 * Moves a CharacterController sideways and lets it jump, driven by the static horizontal and jump
 * values that other code sets. Each frame it applies gravity and moves the controller by the
 * result.
 */
using UnityEngine;



[RequireComponent(typeof(CharacterController))]
public class CharacterMovement : MonoBehaviour	{

	/// <summary>
	/// Static, so every instance shares one input value.
	/// </summary>
	public static float horizontal;
	public static bool jump;

	public float speed = 1.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;




	
	/// <summary>
	/// Kept between frames, so sideways speed is held while airborne and gravity keeps adding
	/// downward speed.
	/// </summary>
	private Vector3 moveDirection = Vector3.zero;

	void Update () {

		CharacterController controller = GetComponent<CharacterController>();

		// Input is read only on the ground, so a jump requested in mid-air stays pending until
		// landing.
		if (controller.isGrounded) {
			moveDirection = new Vector3(horizontal, 0, 0);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;

			if (jump) {
				moveDirection.y = jumpSpeed;
				// Cleared here so one request gives one jump.
				jump = false;
				
			}
		}

		// Gravity is subtracted every frame; with gravity 20 and 0.02 s frames, vertical speed
		// drops by 0.4 each frame.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}
}
