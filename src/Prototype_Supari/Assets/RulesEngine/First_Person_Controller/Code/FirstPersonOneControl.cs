using UnityEngine;

using XInputDotNetPure; // Required in C#

//-----------------------------------------------
// FirstPersonOne (Start and xBox pad)
// Notes: Settings of the Player and its moves with the pad
//-----------------------------------------------
public partial class FirstPersonOne : MonoBehaviour {

	//-----------------------------------------------
	// Start :
	// - Movement, collider, sight, checkpoints
	// - Respawn positions from the markers of the scene
	//-----------------------------------------------
	void Start () {
		// Movement (metres and seconds)
		walkSpeed = 5.0f;
		walkBackwardSpeed = 3.0f;
		maxVelocityChange = 10.0f;
		jumpHeight = 1.2f;
		gravity = 20.0f;
		inAirControl = 0.1f;
		
		// Collision
		capsule = GetComponent<CapsuleCollider>();
		
		// Sight in the middle of the screen
		_sightHUD = Resources.Load("SightHUD") as Texture;
		_posSight = new Vector2(Screen.width / 2f - _sightHUD.width / 2f, Screen.height / 2f - _sightHUD.height / 2f);
		
		// Texture Checkpoints
		_texDarkSwitch = Resources.Load("DarkSwitch") as Texture;
		
		// Respawn
		respawnFloor1 = GetRespawnPosition("RespawnFloor1");
		respawnFloor2 = GetRespawnPosition("RespawnFloor2");
		respawnFloor3 = GetRespawnPosition("RespawnFloor3");
		
		respawnDeathPlayPause = GetRespawnPosition("RespawnDeathPlayPause");
		respawnDeathForward = GetRespawnPosition("RespawnDeathForward");
		respawnDeathRewind = GetRespawnPosition("RespawnDeathRewind");
		
		respawnDeathLevel4 = GetRespawnPosition("RespawnDeathLevel4");
		respawnDeathLevel4Switch1 = GetRespawnPosition("RespawnDeathLevel4Switch1");
		respawnDeathLevel4Switch2 = GetRespawnPosition("RespawnDeathLevel4Switch2");
		
		respawnDeathLevel5 = GetRespawnPosition("RespawnDeathLevel5");
		respawnDeathLevel5Switch1 = GetRespawnPosition("RespawnDeathLevel5Switch1");
		respawnDeathLevel5Switch2 = GetRespawnPosition("RespawnDeathLevel5Switch2");
		
		respawnDeathLevel6 = GetRespawnPosition("RespawnDeathLevel6");
		respawnDeathLevel6Cyl2 = GetRespawnPosition("RespawnDeathLevel6Cyl2");
	}
	
	//-----------------------------------------------
	// GetRespawnPosition ()
	// - Position and orientation of a marker of the scene
	//-----------------------------------------------
	private RespawnPosition GetRespawnPosition (string markerName) {
		Transform marker = GameObject.Find(markerName).transform;
		
		RespawnPosition respawn;
		respawn.position = marker.position;
		respawn.orientationLookAt = marker.localRotation;
		return respawn;
	}
	
	//-----------------------------------------------
	// ControlWithXBoxPad ()
	// - Turn with the right stick, walk with the left one
	// - Jump with A
	//-----------------------------------------------
	private void ControlWithXBoxPad () {
		// Find the connected pad
		if (!playerIndexSet || !prevState.IsConnected)
		{
			for (int i = 0; i < 4; ++i)
			{
				PlayerIndex testPlayerIndex = (PlayerIndex)i;
				if (GamePad.GetState(testPlayerIndex).IsConnected)
				{
					playerIndex = testPlayerIndex;
					playerIndexSet = true;
				}
			}
		}
		state = GamePad.GetState(playerIndex);
		
		// Turn about the up axis, from the angle of the last respawn (degrees per second)
		g_RotationXAfterRespawn += state.ThumbSticks.Right.X * 120.0f * Time.deltaTime;
		transform.localRotation = Quaternion.AngleAxis(g_RotationXAfterRespawn, Vector3.up);
		
		// Walk in the facing of the Player
		float speedForward = (state.ThumbSticks.Left.Y > 0) ? walkSpeed : walkBackwardSpeed;
		targetVelocity = transform.TransformDirection(new Vector3(state.ThumbSticks.Left.X * walkSpeed, 0, state.ThumbSticks.Left.Y * speedForward));
		
		// Velocity change, vertical velocity untouched
		Vector3 velocity = rigidbody.velocity;
		Vector3 velocityChange = targetVelocity + groundVelocity - velocity;
		velocityChange.x = Mathf.Clamp(velocityChange.x, -maxVelocityChange, maxVelocityChange);
		velocityChange.y = 0;
		velocityChange.z = Mathf.Clamp(velocityChange.z, -maxVelocityChange, maxVelocityChange);
		if (!isGrounded)
			velocity = velocity + velocityChange * inAirControl;
		else if (canWalk)
			velocity = velocity + velocityChange;
		
		// Jump : A pressed on this step, from the ground only
		if (state.Buttons.A == ButtonState.Pressed && prevState.Buttons.A == ButtonState.Released && isGrounded && _canJump)
		{
			velocity.y = CalculateJumpVerticalSpeed();
			SoundManager.StartSaut();
		}
		
		// Gravity
		velocity.y -= gravity * Time.deltaTime;
		rigidbody.velocity = velocity;
		
		// Grounded again by the collisions only
		isGrounded = false;
		prevState = state;
	}
}
