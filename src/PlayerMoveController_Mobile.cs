/*
 * Moves a first-person character from touch input. Each frame while movement is allowed, the move
 * pad's delta becomes a displacement passed to a CharacterController, and either the rotate pad or
 * device tilt turns the body. Start, reload and pause-end enable the pads; game over and pause
 * disable them. Jump sets an upward velocity that gravity then reduces while airborne.
 */
using UnityEngine;

public class PlayerMoveController_Mobile : MonoBehaviour
{
	public JoystickController rotateTouchPad;
	public JoystickController moveTouchPad;
	
	public Transform cameraPivot;					// This is the anchor for the camera that forms part of the first person stuff
	public float forwardSpeed = 4f;					// Speed when walking forward
	public float backwardSpeed = 1f;				// Speed when walking backwards
	public float sidestepSpeed = 1f;				// Speed when walking sideways
	public float jumpSpeed = 8f;					// Speed when jumping
	public float inAirMultiplier = 0.25f;			// Limiter for ability to change direction mid-air (jumping)
	
	public Vector2 rotationSpeed = new Vector2(50,25);		// Speed for rotation around own axis			
	public float tiltPositiveYAxis = 0.6f;			// Rotation threshold (positive)
	public float tiltNegativeYAxis = 0.4f;			// Rotation threshold (negative)
	public float tiltXAxisMinimum = 0.1f;			// Up/down rotation threshold
	
    private Transform thisTransform;
	private CharacterController character;			// The character attached to this game object
	private Vector3 cameraVelocity;					// The current velocity of the camera
	private Vector3 velocity;						// The current velocity of the character

	private Animation animationController;

	private bool jump;
	private bool canJump = true;
	private bool canMove = true;

	private void Start()
	{
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();

		// If a PlayerSpawn object exists, the player starts at its position; otherwise the scene
		// position stays.
		GameObject playerPosition = GameObject.Find("PlayerSpawn");
		if(playerPosition)
		{
			thisTransform.position = playerPosition.transform.position;
		}

		animationController = GetComponentInChildren<Animation>();
    }

	private void OnEnable()
	{
		GamePlayEvents.OnGameStart += OnGameStart;
		GamePlayEvents.OnGameOver += OnGameOver;
		GamePlayEvents.OnGameReload += OnGameReload;
		GamePlayEvents.OnGamePause += OnGamePause;
		GamePlayEvents.OnGamePauseEnd += OnGamePauseEnd; 
	}
	private void OnDisable()
	{
		GamePlayEvents.OnGameStart -= OnGameStart;
		GamePlayEvents.OnGameOver -= OnGameOver;
		GamePlayEvents.OnGameReload -= OnGameReload;
		GamePlayEvents.OnGamePause -= OnGamePause;
		GamePlayEvents.OnGamePauseEnd -= OnGamePauseEnd;
	}
	private void OnGameStart()
	{
		canMove = true;
		moveTouchPad.Enable();

		if(rotateTouchPad)
		{
			rotateTouchPad.Enable();
		}
	}
	private void OnGameOver()
	{
		canMove = false;
		moveTouchPad.Disable();

		if(rotateTouchPad)
		{
			rotateTouchPad.Disable();
		}
	}
	private void OnGamePause()
	{
		canMove = false;
		moveTouchPad.Disable();

		if(rotateTouchPad)
		{
			rotateTouchPad.Disable();
		}
	}
	private void OnGamePauseEnd()
	{
		canMove = true;
		moveTouchPad.Enable();

		if(rotateTouchPad)
		{
			rotateTouchPad.Enable();
		}
	}
	private void OnGameReload()
	{
		canMove = true;
		moveTouchPad.Enable();

		if(rotateTouchPad)
		{
			rotateTouchPad.Enable();
		}
	}

	private void Update()
	{
		if(canMove)
		{
			Vector3 speed = thisTransform.TransformDirection(new Vector3(moveTouchPad.parameterDelta.x, 0, moveTouchPad.parameterDelta.y));

			// Flattened and normalised so only the direction remains; the pad's magnitude is
			// applied below.
			speed.y = 0;
			speed.Normalize();

			Vector2 absDelta = new Vector2(Mathf.Abs(moveTouchPad.parameterDelta.x), Mathf.Abs(moveTouchPad.parameterDelta.y));

			// The larger axis picks the speed: a delta of (0.2, -0.6) moves backward at
			// backwardSpeed times 0.6, and sideways moves use sidestepSpeed times the x magnitude.
			if(absDelta.y > absDelta.x)
			{
				if (moveTouchPad.parameterDelta.y > 0)
				{
					speed *= forwardSpeed * absDelta.y;
				}
				else
				{
					speed *= backwardSpeed * absDelta.y;
				}
			}
			else
			{
				speed *= sidestepSpeed * absDelta.x;
			}

			if (character.isGrounded)
			{
				jump = false;

			}
			else
			{
				// In the air, the jump velocity loses gravity each frame, and steering drops to
				// inAirMultiplier of its ground value.
				velocity.y += Physics.gravity.y * Time.deltaTime;
				speed.x *= inAirMultiplier;
				speed.z *= inAirMultiplier;
			}

			speed += velocity;
			// Gravity is added every frame, grounded or not, then everything is scaled by frame
			// time into a displacement.
			speed += Physics.gravity;
			speed *= Time.deltaTime;


			character.Move(speed);


			if (!jump)
			{

				// After a jump, the clip started by Jump keeps playing. Idle needs zero horizontal
				// movement, and run needs an axis above 0.5 in the positive direction, so backward
				// or leftward pushes only walk.
				if (speed.x == 0 && speed.z == 0)
				{
					animationController.CrossFade("Idle");
				}
				else if (moveTouchPad.parameterDelta.x > 0.5 || moveTouchPad.parameterDelta.y > 0.5)
				{
					animationController.CrossFade("Run");
				}
				else
				{
					animationController.CrossFade("Walk");
				}
			}


			if (character.isGrounded)
			{
				velocity = Vector3.zero;
			}

			if (character.isGrounded)
			{
				Vector2 rotationDelta = Vector2.zero;

				if (rotateTouchPad)
				{
					rotationDelta = rotateTouchPad.parameterDelta;
				}
				else
				{
					Vector3 acc = Input.acceleration;
					float acc_x = Mathf.Abs(acc.x);

					//X
					if (acc.z < 0.0f && acc.x < 0.0f)
					{

						// rotationDelta.y is set only when acc.z and acc.x are both negative: an
						// |acc.x| of 0.8 gives (0.8-0.6)/0.4 = 0.5, and 0.2 gives -(0.4-0.2)/0.4 =
						// -0.5.
						if (acc_x >= tiltPositiveYAxis)
						{
							rotationDelta.y = (acc_x - tiltPositiveYAxis) / (1 - tiltPositiveYAxis);
						}
						else if (acc_x <= tiltNegativeYAxis)
						{
							rotationDelta.y = -(tiltNegativeYAxis - acc_x) / tiltNegativeYAxis;
						}

					}

					//Y
					if (Mathf.Abs(acc.y) >= tiltXAxisMinimum)
					{
						// With the default 0.1 minimum, an acc.y of 0.55 gives -(0.55-0.1)/0.9 =
						// -0.5.
						rotationDelta.x = -(acc.y - tiltXAxisMinimum) / (1 - tiltXAxisMinimum);
					}


				}

				rotationDelta.x *= rotationSpeed.x;
				rotationDelta.y *= rotationSpeed.y;
				rotationDelta *= Time.deltaTime;

				// Only the x component turns the body, as a turn about its own up axis, at
				// rotationSpeed.x degrees per second at full input.
				thisTransform.Rotate (0.0f, rotationDelta.x, 0.0f, Space.Self);
			}
		}
	}

	public void Jump()
	{
		// Jumps start only from the ground; the controller's current velocity is kept for
		// momentum, with its vertical part replaced by jumpSpeed.
		if (character.isGrounded)
		{
			Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();

			jump = true;

			animationController.Play("Attack2");

            velocity = character.velocity;
            velocity.y = jumpSpeed;
		}
	}

	float AngleBetweenTwoPoints(Vector3 a, Vector3 b)
	{
		return Mathf.Atan2(a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;
	}
}
