using UnityEngine;

using XInputDotNetPure; // Required in C#

//-----------------------------------------------
// FirstPersonOne
// Notes: Manage position Player
//-----------------------------------------------
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]
public partial class FirstPersonOne : MonoBehaviour {

	//--------------
	//  VARIABLES
	//--------------
	//	Variables : 
	//		- Movement
	private float walkSpeed;
	private float walkBackwardSpeed;
	private float maxVelocityChange;
	private float jumpHeight;
	private float gravity;
	private float inAirControl;
	
	//		- Control lock
	public static bool g_isLockedControl = false;
	/// <summary>
	/// Set on every teleport. The next OnCollisionStay only clears it, and the one after releases
	/// g_isLockedControl. Controls therefore stay locked for at least one contact step after
	/// landing. Any OnCollisionStay without the flag set releases the lock.
	/// </summary>
	private bool _isPassedTriggerExit = false;
	
	//		- Velocity
	private Vector3 targetVelocity = Vector3.zero;
	private Vector3 groundVelocity;
	
	//		- Collision
	private bool isGrounded = false;
	private int _numCollisionContact = 0;
	private bool _canJump = true;
	private bool canWalk;
	private CapsuleCollider capsule;
	
	//		- Doublon
	private string m_sActualCollider;
	private string m_sPreviousCollider;
	private bool m_bIsInLevel6 = false;
	
	//		- Progressing
	private int numRoomSucceed = 0;
	private int _numElement = 1;
	
	//		- Structure et variable drop Player
	public struct RespawnPosition
	{
		/// <summary>
		/// Where to place the player and which rotation to give it on a teleport.
		/// </summary>
		public Vector3 position;
		public Quaternion orientationLookAt;
	}
	
	private RespawnPosition respawnFloor1;
	private RespawnPosition respawnFloor2;
	private RespawnPosition respawnFloor3;
	
	private RespawnPosition respawnDeathPlayPause;
	private RespawnPosition respawnDeathForward;
	private RespawnPosition respawnDeathRewind;
	
	private RespawnPosition respawnDeathLevel4;
	private RespawnPosition respawnDeathLevel4Switch1;
	private RespawnPosition respawnDeathLevel4Switch2;
	
	private RespawnPosition respawnDeathLevel5;
	private RespawnPosition respawnDeathLevel5Switch1;
	private RespawnPosition respawnDeathLevel5Switch2;
	
	private RespawnPosition respawnDeathLevel6;
	private RespawnPosition respawnDeathLevel6Cyl2;
	
	//		- Vignette rouge
	public static float g_blurSpread;
	
	//		- Variable angle caméra respawn
	public static float g_RotationXAfterRespawn = 0;
	
	//		- Switch checkpoint
	private bool _isCheckPointSwitch1Activated = false;
	private bool _isCheckPointSwitch2Activated = false;
	private bool _isCheckPointSwitch3Activated = false;
	private bool _isCheckPointSwitch4Activated = false;
	
	//		- Sounds
	private bool _cyl2Reached = false;
	private bool _transitionElement = false;
	private float _timeToIncreaseVolumeElement = 0.0f;
	private float _timeToDecreaseVolumeElement = 2.0f;
	private float _timePauseBetweenElement = 1.0f;
	private bool _isPlayingElement3 = false;
	public static bool g_isActivatedSwitch4L5 = false;
	
	//		- GUI
	private Texture _sightHUD;
	private Vector2 _posSight;
	
	//		- Texture Checkpoints
	private Texture _texDarkSwitch;
	
	//		- Var Cyl2Level6
	private Texture blackBox;
	//		- Projection plateforme L4
	private GameObject L4PlatformPontonProjection;

	//		- Var xBox
	private bool playerIndexSet = false;

	private PlayerIndex playerIndex;

	GamePadState state;
	
	private GamePadState prevState;
	
	//-----------------------------------------------
	// FixedUpdate :
	// Update every fixed update

	//-----------------------------------------------
	void FixedUpdate () {
		// Player lock
		if( !FirstPersonOne.g_isLockedControl )
		{
			// Input is ignored while locked; the music fade below still runs.
			ControlWithXBoxPad();
		}
		
		// Gestion des sons
		if(_transitionElement)
			transitionElementXtoElementY();
		
	}
	
	//-----------------------------------------------
	// CalculateJumpVerticalSpeed ()
	// - Calculate jump vertical speed
	// - Logic, Balistic calcul
	//-----------------------------------------------
	private float CalculateJumpVerticalSpeed () {
		// Launch speed that peaks at jumpHeight under gravity, from v² = 2gh. With jumpHeight 2
		// and gravity 9.81 this gives sqrt(39.24), about 6.26. gravity must be a positive
		// magnitude; a negative product gives NaN.
		return Mathf.Sqrt (2 * jumpHeight * gravity);
	}
	
	//-----------------------------------------------
	// TrackGrounded ()
	// - Check if Player is grounded
	//-----------------------------------------------
	private void TrackGrounded (Collision collision) {
		// Local Variable Only
		float minimumNormalY;
		
		// Calcul on player
		Bounds bounds = capsule.bounds;
		// Only contacts below the centre of the capsule's lower hemisphere count as ground. With
		// bounds.min.y 0 and radius 0.5, a contact at y 0.4 grounds the player and one at y 0.6
		// does not.
		minimumNormalY = bounds.min.y + capsule.radius;
		
		// For each colliders
		foreach (var contact in collision.contacts)
		{
			// Ground or floor
			if (contact.point.y < minimumNormalY)
			{
				// Ground Velocity
				if (collision.rigidbody)
					groundVelocity = collision.rigidbody.velocity;
				else
					groundVelocity = Vector3.zero;
				
				//Player is Grounded
				isGrounded = true;

				// Specific to Level 6
				if( (m_bIsInLevel6) && (m_sActualCollider != contact.otherCollider.name) ) { // If it's a new collider
					// Updated only when the ground changes name, so m_sPreviousCollider keeps the
					// last different object stood on. The steep-contact override in
					// OnCollisionStay and OnCollisionEnter reads it.
					m_sPreviousCollider = m_sActualCollider;
					m_sActualCollider = contact.otherCollider.name;
				}

			}
		}
	}
	
	//-----------------------------------------------
	// OnCollissionExit ()
	// - Collision exit for track grounded
	//-----------------------------------------------
	private void OnCollisionExit (Collision collision)
	{
		// Leaving the object the player is parented to detaches it, so it is no longer carried
		// along.
		if (collision.transform == transform.parent)
		{
			transform.parent = null;
		}
		
		// Save number of collision contact
		_numCollisionContact = collision.contacts.Length;
	}	
	
	//-----------------------------------------------
	// OnCollissionStay ()
	// - Collision Stay for track grounded
	//-----------------------------------------------
	private void OnCollisionStay (Collision collision)
	{
		// Track Grounded
		TrackGrounded(collision);
		
		// Local variable only
		float ratioContact = 0.0f;
		
		// For All contact point
		foreach(ContactPoint contact in collision.contacts)
		{
			// Draw a ray
			Debug.DrawRay(contact.point, contact.normal * 2, Color.blue);
			
			// Angle Between Collider and vector up
			float angle = Vector3.Angle(Vector3.up, Vector3.Normalize(contact.normal));
			
			// Initialization passable angle
			canWalk = true;
			// Contacts tilted 35 degrees or more from straight up are not walkable. canWalk is
			// overwritten for every contact, so only the last contact in the list decides.
			if(angle >= 35)
				canWalk = false;
				
			// Doublon Specific
			if( (m_bIsInLevel6) && (m_sPreviousCollider == "Level6") && (!canWalk) ) {
				// In level 6, once the previous ground was "Level6", steep contacts are still
				// treated as walkable.
				canWalk = true;
			}
			
			// Ratio by y
			ratioContact += contact.normal.y;
		}
		
		// Nb Collision contact
		_numCollisionContact = collision.contacts.Length;
		
		// Ratio moy by number of contact
		ratioContact = ratioContact / _numCollisionContact;
		
		// Player can jump if only ground is normal of 1
		_canJump = true;
		if(_numCollisionContact > 1)
			_canJump = false;
		
		// Player can't jump if the ratio is too high --> a wall or a limit
		if(ratioContact > 0.80f)
			_canJump = true;
		else
			_canJump = false;
			
		// Collision is passed or not
		if(_isPassedTriggerExit)
			_isPassedTriggerExit = false;
		else							// Collision passed --> We can't use the magicien tuch !!!
			g_isLockedControl = false;
		
	}
	
	//-----------------------------------------------
	// OnCollissionEnter ()
	// - Gestion de collision
	//-----------------------------------------------
	private void OnCollisionEnter (Collision collision)
	{
		// Update variables
		TrackGrounded(collision);

		// Fixed the bug of collider deactive too fast by the player
		// Player can' pass the collider, just fix the mail bug
		// It's not a super cool fix but it's work
		if( (m_bIsInLevel6) && (m_sPreviousCollider == "Level6") ) {
			// Runs the stay logic on first contact too, so walkability, jumping and the control
			// lock are settled on the same step. TrackGrounded runs twice, but the second call
			// finds the same collider name and changes nothing.
			OnCollisionStay(collision);
		}

	}
	
	//-----------------------------------------------
	// OnTriggerEnter () : Gestion des zone de respawn du player
	//-----------------------------------------------
	private void OnTriggerEnter(Collider collider) // control is locked on levelN
	{
		// Local variable only
		string nom = collider.name;
		
		// Manages collider
		switch(nom)
		{
		////////////////////////
		// Success Rooms GUUUUUUUUUUUUUUUUUUU
		////////////////////////
		
		// Success Level 1
		case "TriggerExitLevel1" :
			// Velocity is cleared before the move, so the player does not carry its fall or run
			// speed to the respawn point. Every teleport sets position, rotation, camera angle,
			// the lock and _isPassedTriggerExit together; the unlock in OnCollisionStay relies on
			// the last two being set as a pair.
			rigidbody.velocity = Vector3.zero;
			transform.position = respawnFloor1.position;
			transform.localRotation = respawnFloor1.orientationLookAt;				// Rotation look at
			FirstPersonOne.g_isLockedControl = true;
			// Camera angle restored after this respawn; each respawn point below has its own
			// value.
			FirstPersonOne.g_RotationXAfterRespawn = 0;
			_isPassedTriggerExit = true;
			
			// Calls
			SendMessage("DestroyLevel1", SendMessageOptions.DontRequireReceiver); // --> DestroyLevel1()
			// Counts cleared floor-1 rooms; switchTextures receives the count after the increment.
			// The platform to floor 2 activates only when the count reaches exactly 3, in
			// whichever order the rooms are done.
			this.numRoomSucceed++;
			SendMessage("switchTextures", this.numRoomSucceed, SendMessageOptions.DontRequireReceiver); // --> changement de texture de porte en fonction de variable
			// Var 6 (If all room on the floor are passed)
			if(this.numRoomSucceed == 3)
			{
				SendMessage("activePlatformL1toL2", SendMessageOptions.DontRequireReceiver); // activation de la plateforme no1
				TimeMaster._guiTutoForward = true;
			}
				
			// Open the door to level2 and deactive the collider
			GameObject.Find("Porte1").renderer.enabled = true;				// Active
			MeshCollider useCollider = GameObject.Find("Porte1").GetComponent<MeshCollider>();
			useCollider.isTrigger = false;									// Passable
			SoundManager.StartTeleportation();
			break;
			
			// Success Level 2
		case "TriggerExitLevel2" :
			rigidbody.velocity = Vector3.zero;
			transform.position = respawnFloor1.position;
			transform.localRotation = respawnFloor1.orientationLookAt;				// Rotation look at
			FirstPersonOne.g_isLockedControl = true;
			FirstPersonOne.g_RotationXAfterRespawn = 0;
			_isPassedTriggerExit = true;
			this.numRoomSucceed++;
			
			// Var 6 (If all room on the floor are passed)
			if(this.numRoomSucceed == 3)
			{
				SendMessage("activePlatformL1toL2", SendMessageOptions.DontRequireReceiver); // activation de la plateforme no1
				TimeMaster._guiTutoForward = true;
			}
				
			// Calls
			SendMessage("DestroyLevel2", SendMessageOptions.DontRequireReceiver); // -- > Desciption ci dessus
			SendMessage("switchTextures", this.numRoomSucceed, SendMessageOptions.DontRequireReceiver);
			
			// Open the door to level3 and deactive the collider
			GameObject.Find("Porte2").renderer.enabled = true;
			MeshCollider useCollider2 = GameObject.Find("Porte2").GetComponent<MeshCollider>();
			useCollider2.isTrigger = false;
			SoundManager.StartTeleportation();
			break;
			
		// Success Level 3	
		case "TriggerExitLevel3" :
			rigidbody.velocity = Vector3.zero;
			transform.position = respawnFloor1.position;
			transform.localRotation = respawnFloor1.orientationLookAt;				// Rotation look at
			FirstPersonOne.g_isLockedControl = true;
			FirstPersonOne.g_RotationXAfterRespawn = 0;
			_isPassedTriggerExit = true;
			
			// Calls
			SendMessage("DestroyLevel3", SendMessageOptions.DontRequireReceiver);
			this.numRoomSucceed++;
			
			// Var 6 (If all room on the floor are passed)
			if(this.numRoomSucceed == 3)
			{
				SendMessage("activePlatformL1toL2", SendMessageOptions.DontRequireReceiver); // activation de la plateforme no1
				TimeMaster._guiTutoForward = true;
			}
			
			SendMessage("switchTextures", this.numRoomSucceed, SendMessageOptions.DontRequireReceiver);
			
			// Open the door to level4 and deactive the collider
			GameObject.Find("Porte3").renderer.enabled = true;
			MeshCollider useCollider3 = GameObject.Find("Porte3").GetComponent<MeshCollider>();
			useCollider3.isTrigger = false;
			SoundManager.StartTeleportation();
			break;
			
		// Success Level 4
		case "TriggerExitLevel4" :
			rigidbody.velocity = Vector3.zero;
			transform.position = respawnFloor2.position;
			transform.localRotation = respawnFloor2.orientationLookAt;				// Rotation look at
			FirstPersonOne.g_RotationXAfterRespawn = 0;
			FirstPersonOne.g_isLockedControl = true;
			_isPassedTriggerExit = true;
			// Floor-2 progress lives in static counters on other classes, not in numRoomSucceed.
			TimeMaster._levelCompletedOnFloor2++;
			
			// Open the door to level5 and deactive the collider
			SendMessage("DestroyLevel4", SendMessageOptions.DontRequireReceiver);
			SwitchTextures.g_nbRoomAchieved++;
			
			GameObject.Find("Porte4").renderer.enabled = true;
			MeshCollider useCollider4 = GameObject.Find("Porte4").GetComponent<MeshCollider>();
			useCollider4.isTrigger = false;
			SoundManager.StartTeleportation();
			// _numElement 2 selects the element 2 to element 3 fade. Once element 3 is playing,
			// that branch does nothing.
			_transitionElement = true;
			_numElement = 2;
			break;
		
		// Success Level 5
		case "TriggerExitLevel5" :
			rigidbody.velocity = Vector3.zero;
			transform.position = respawnFloor2.position;
			transform.localRotation = respawnFloor2.orientationLookAt;				// Rotation look at
			FirstPersonOne.g_RotationXAfterRespawn = 0;
			FirstPersonOne.g_isLockedControl = true;
			_isPassedTriggerExit = true;
			
			// Open the door to level6 and deactive the collider
			GameObject.Find("Porte5").renderer.enabled = true;
			MeshCollider useCollider5 = GameObject.Find("Porte5").GetComponent<MeshCollider>();
			useCollider5.isTrigger = false;
			SoundManager.StartTeleportation();
			SendMessage("DestroyLevel5", SendMessageOptions.DontRequireReceiver);
			SwitchTextures.g_nbRoomAchieved++;
			_transitionElement = true;
			_numElement = 2;
			TimeMaster._levelCompletedOnFloor2++;
			break;
		
		// Success Level 6 : FIN	
		case "TriggerExitLevel6" :
			
			// Close the End door
			GameObject.Find("Porte6").renderer.enabled = true;
			MeshCollider useCollider6 = GameObject.Find("Porte6").GetComponent<MeshCollider>();
			useCollider6.isTrigger = false;
			SendMessage("DestroyLevel6", SendMessageOptions.DontRequireReceiver);
			
			// Return at the first room
			transform.position = respawnFloor3.position;
			transform.localRotation = respawnFloor3.orientationLookAt;				// Rotation look at
			FirstPersonOne.g_RotationXAfterRespawn = 0;
			FirstPersonOne.g_isLockedControl = true;
			SoundManager.StartTeleportation();
			
			// Active Credits
			GameObject.Find("BillboardCreditsErgo").renderer.enabled = true;
			GameObject.Find("BillboardCreditsGD").renderer.enabled = true;
			GameObject.Find("BillboardCreditsDevA").renderer.enabled = true;
			GameObject.Find("BillboardCreditsPA").renderer.enabled = true;
			GameObject.Find("BillboardCreditsDevB").renderer.enabled = true;
			GameObject.Find("BillboardCreditsSon").renderer.enabled = true;
			
			// Block the player at the end of game
			rigidbody.velocity = Vector3.zero;
			// Destroy takes effect at the end of the frame, so the rest of this case still runs.
			// With this component and the rigidbody gone, input and physics stop and the control
			// lock stays set.
			Destroy(this);
			Destroy(rigidbody);
			break;
		
		//////////////////////////
		// Death Zone ON ROOMs AUUUUUUUUUUUU
		//////////////////////////
			
		// On Level 4 : Active platform
		case "TriggerInLevel4" :
			SendMessage("ActivateMeshRendererL4", SendMessageOptions.DontRequireReceiver);
			break;
		
		// On Level 5 : Active platform	
		case "TriggerInLevel5" :
			SendMessage("ActivateMeshRendererL5", SendMessageOptions.DontRequireReceiver);
			break;	
			
		// On Level 6 : Active platform	
		case "TriggerInLevel6" :
			SendMessage("ActivateMeshRendererL6", SendMessageOptions.DontRequireReceiver);
			// Turns on the level 6 collider-name tracking used by TrackGrounded and the
			// walkability override.
			m_bIsInLevel6 = true;
			break;
			
		// "Death" Play X	
		case "DeathZonePlayPause" :
			rigidbody.velocity = Vector3.zero;
			//respawn
			transform.position = respawnDeathPlayPause.position;
			transform.localRotation = respawnDeathPlayPause.orientationLookAt;				// Rotation look at
			
			//pendant la seconde
			FirstPersonOne.g_isLockedControl = true;
			FirstPersonOne.g_RotationXAfterRespawn = 90.22053f;
			_isPassedTriggerExit = true;
			SoundManager.StartRespawn();
			break;
			
		// "Death" Forward
		case "DeathZoneForward" :
			rigidbody.velocity = Vector3.zero;
			transform.position = respawnDeathForward.position;
			transform.localRotation = respawnDeathForward.orientationLookAt;				// Rotation look at
			FirstPersonOne.g_RotationXAfterRespawn = 0;
			FirstPersonOne.g_isLockedControl = true;
			_isPassedTriggerExit = true;
			SoundManager.StartRespawn();
			break;
			
		// "Death" Rewind	
		case "DeathZoneRewind" :
			rigidbody.velocity = Vector3.zero;
			transform.position = respawnDeathRewind.position;
			transform.localRotation = respawnDeathRewind.orientationLookAt;				// Rotation look at
			FirstPersonOne.g_RotationXAfterRespawn = -91.2768f;
			FirstPersonOne.g_isLockedControl = true;
			_isPassedTriggerExit = true;
			SoundManager.StartRespawn();
			break;
			
		// "Death" on Top Cafetiere Level 4	
		case "TriggerTopCafetiere" :
			// Checkpoint priority is switch 1, then switch 2, then the level start. Switch 2
			// clears switch 1, so at most one of them is set.
			if(_isCheckPointSwitch1Activated)
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = respawnDeathLevel4Switch1.position;
				transform.localRotation = respawnDeathLevel4Switch1.orientationLookAt;				// Rotation look at
				FirstPersonOne.g_RotationXAfterRespawn = -178.9375f;
				FirstPersonOne.g_isLockedControl = true;
				_isPassedTriggerExit = true;
				SoundManager.StartRespawn();
			}
			else if(_isCheckPointSwitch2Activated)
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = respawnDeathLevel4Switch2.position;
				transform.localRotation = respawnDeathLevel4Switch2.orientationLookAt;				// Rotation look at
				FirstPersonOne.g_RotationXAfterRespawn = -230.2741f;
				FirstPersonOne.g_isLockedControl = true;
				_isPassedTriggerExit = true;
				SoundManager.StartRespawn();
			}
			else
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = respawnDeathLevel4.position;
				transform.localRotation = respawnDeathLevel4.orientationLookAt;				// Rotation look at
				FirstPersonOne.g_RotationXAfterRespawn = -94.78172f;
				FirstPersonOne.g_isLockedControl = true;
				_isPassedTriggerExit = true;
				SoundManager.StartRespawn();
			}
			break;
		
		// "Death" Level 4
		case "DeathZoneLevel4" :
			
			if(_isCheckPointSwitch1Activated)
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = respawnDeathLevel4Switch1.position;
				transform.localRotation = respawnDeathLevel4Switch1.orientationLookAt;				// Rotation look at
				FirstPersonOne.g_RotationXAfterRespawn = -178.9375f;
				FirstPersonOne.g_isLockedControl = true;
				_isPassedTriggerExit = true;
				SoundManager.StartRespawn();
			}
			else if(_isCheckPointSwitch2Activated)
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = respawnDeathLevel4Switch2.position;
				transform.localRotation = respawnDeathLevel4Switch2.orientationLookAt;				// Rotation look at
				FirstPersonOne.g_RotationXAfterRespawn = -230.2741f;
				FirstPersonOne.g_isLockedControl = true;
				_isPassedTriggerExit = true;
				SoundManager.StartRespawn();
			}
			else
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = respawnDeathLevel4.position;
				transform.localRotation = respawnDeathLevel4.orientationLookAt;				// Rotation look at
				FirstPersonOne.g_RotationXAfterRespawn = -94.78172f;
				FirstPersonOne.g_isLockedControl = true;
				_isPassedTriggerExit = true;
				SoundManager.StartRespawn();
			}
			break;
			
		// "Death" Level 5	
		case "DeathZoneLevel5" :
			
			if(_isCheckPointSwitch3Activated)
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = respawnDeathLevel5Switch1.position;
				transform.localRotation = respawnDeathLevel5Switch1.orientationLookAt;				// Rotation look at
				FirstPersonOne.g_RotationXAfterRespawn = -48.7193f;
				FirstPersonOne.g_isLockedControl = true;
				_isPassedTriggerExit = true;
				SoundManager.StartRespawn();
			}
			else if(_isCheckPointSwitch4Activated)
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = respawnDeathLevel5Switch2.position;
				transform.localRotation = respawnDeathLevel5Switch2.orientationLookAt;				// Rotation look at
				FirstPersonOne.g_RotationXAfterRespawn = 92.40637f;
				FirstPersonOne.g_isLockedControl = true;
				_isPassedTriggerExit = true;
				SoundManager.StartRespawn();
			}
			else
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = respawnDeathLevel5.position;
				transform.localRotation = respawnDeathLevel5.orientationLookAt;				// Rotation look at
				FirstPersonOne.g_RotationXAfterRespawn = 89.22142f;
				FirstPersonOne.g_isLockedControl = true;
				_isPassedTriggerExit = true;
				SoundManager.StartRespawn();
			}
			break;
			
		// "Death" Level 6
		case "DeathZoneLevel6" :
			// _cyl2Reached is set by RespawnCyl2Level6 and not cleared in this switch, so later
			// level 6 deaths respawn at cyl2.
			if(_cyl2Reached)
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = respawnDeathLevel6Cyl2.position;
				transform.localRotation = respawnDeathLevel6Cyl2.orientationLookAt;				// Rotation look at
				FirstPersonOne.g_RotationXAfterRespawn = -36.31034f;
				FirstPersonOne.g_isLockedControl = true;
				_isPassedTriggerExit = true;
				SoundManager.StartRespawn();
			}
			else
			{
				rigidbody.velocity = Vector3.zero;
				transform.position = respawnDeathLevel6.position;
				transform.localRotation = respawnDeathLevel6.orientationLookAt;				// Rotation look at
				FirstPersonOne.g_RotationXAfterRespawn = 0.92f;
				FirstPersonOne.g_isLockedControl = true;
				_isPassedTriggerExit = true;
				SoundManager.StartRespawn();
			}
			break;
		
		// On body of cyl2 Level 6 (Active boolean referred to cyl2)	--> useful to the death of Level6
		case "RespawnCyl2Level6" :
			_cyl2Reached = true;
			break;
			
		
		/////////////////////////////////
		// CheckPoint Level 4 and 5
		/////////////////////////////////
		
		// Check Point Level 4 : Switch 1
		case "CapsuleJesus1" :
			// Switch 1 counts only before switch 2, so the player cannot fall back to the earlier
			// checkpoint. It also makes BoxCollisionL4PlateformeRapide a trigger, so it stops
			// blocking.
			if(!_isCheckPointSwitch1Activated && !_isCheckPointSwitch2Activated)
			{
				// assignation desactive valeur initiale
				GameObject.Find("CapsuleJesus1").renderer.material.mainTexture = _texDarkSwitch;
				_isCheckPointSwitch1Activated = true;
				
				BoxCollider platformCollider = GameObject.Find("BoxCollisionL4PlateformeRapide").GetComponent<BoxCollider>();
				platformCollider.isTrigger = true;
				SoundManager.StartInterrupteur();
			}
			break;
		
		// Check Point Level 4 : Switch 2
		case "CapsuleJesus2":
			if(!_isCheckPointSwitch2Activated)
			{
				// Switch 2 supersedes switch 1 and can be taken without it.
				_isCheckPointSwitch1Activated = false;
				_isCheckPointSwitch2Activated = true;
				
				GameObject.Find("CapsuleJesus2").renderer.material.mainTexture = _texDarkSwitch;
				SoundManager.StartInterrupteur();
			}
			break;
			
		// Check Point Level 5 : Switch 1
		case "CapsuleJesus3" :
			// Same rule as level 4: switch 3 counts only before switch 4, and switch 4 clears
			// switch 3.
			if(!_isCheckPointSwitch3Activated && !_isCheckPointSwitch4Activated)
			{
				// assignation desactive valeur initiale
				GameObject.Find("CapsuleJesus3").renderer.material.mainTexture = _texDarkSwitch;
				_isCheckPointSwitch3Activated = true;
				SoundManager.StartInterrupteur();
			}
			break;
		
		// Check Point Level 5 : Switch 2
		case "CapsuleJesus4":
			if(!_isCheckPointSwitch4Activated)
			{
				// assignation desactive valeur initiale
				GameObject.Find("CapsuleJesus4").renderer.material.mainTexture = _texDarkSwitch;
				_isCheckPointSwitch3Activated = false;
				_isCheckPointSwitch4Activated = true;
				// Static, so other scripts can read that the second level 5 checkpoint was
				// reached.
				FirstPersonOne.g_isActivatedSwitch4L5 = true;
				SoundManager.StartInterrupteur();
			}
			break;
			
		// Sound, Son
		case "TriggerTargetFloor2":
			// Entering floor 2 fades element 1 out and element 2 in.
			_transitionElement = true;
			_numElement = 1;
			SendMessage("DestroyFloor1", SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
	
	//-----------------------------------------------
	// OnGUI () : Display sight
	//-----------------------------------------------
	void OnGUI () {
		// Display sight
		Rect labelRect = new Rect(_posSight.x, _posSight.y, _sightHUD.width, _sightHUD.height);
		// _sightHUD must be set before the first OnGUI; the label uses the texture's own size at
		// _posSight.
		GUI.Label(labelRect, _sightHUD);
	}
	
	//-----------------------------------------------
	// transitionElementXtoElementY() : Gestion des sons transition element elementX to elementY
	//-----------------------------------------------
	private void transitionElementXtoElementY()
	{
		// Time.deltaTime is the fixed step here because FixedUpdate calls this. The timeline is a
		// 2 s fade-out with volume remaining/2 (1 to 0), a 1 s pause, then a 2 s fade-in with
		// volume elapsed/2 (0 to 1). Example: 0.5 s in, 1.5 s remain, so the volume is 0.75.
		_timeToDecreaseVolumeElement -= Time.deltaTime;
		if(_numElement == 1)
		{
			if(_timeToDecreaseVolumeElement > 0)
				SoundManager.DecreaseVolumeElement1(_timeToDecreaseVolumeElement/2) ;
			else
			{
				_timePauseBetweenElement -= Time.deltaTime;
				if(_timePauseBetweenElement < 0)
				{
					_timeToIncreaseVolumeElement += Time.deltaTime;
					// StartElement2 is called on every step of the fade-in.
					SoundManager.StartElement2();
					SoundManager.IncreaseVolumeElement2(_timeToIncreaseVolumeElement/2) ;
					
					// Reset
					if(_timeToIncreaseVolumeElement > 2)
					{
						// Resetting the timers lets the next transition start again with a full
						// fade-out.
						_transitionElement = false;
						_timePauseBetweenElement = 1.0f;
						_timeToDecreaseVolumeElement = 2.0f;
						_timeToIncreaseVolumeElement = 0.0f;
					}
				}
			}
		}
		else
		{
			if(!_isPlayingElement3)
			{
				if(_timeToDecreaseVolumeElement > 0)
					SoundManager.DecreaseVolumeElement2(_timeToDecreaseVolumeElement/2) ;
				else
				{
					_timePauseBetweenElement -= Time.deltaTime;
					if(_timePauseBetweenElement < 0)
					{
						_timeToIncreaseVolumeElement += Time.deltaTime;
						SoundManager.StartElement3();
						SoundManager.IncreaseVolumeElement3(_timeToIncreaseVolumeElement/2) ;
						
						// Reset
						if(_timeToIncreaseVolumeElement > 2)
						{
							_transitionElement = false;
							_timeToDecreaseVolumeElement = 2.0f;
							_timeToIncreaseVolumeElement = 0.0f;
							// Marks element 3 as playing, so the fade branch above is skipped from
							// then on.
							_isPlayingElement3 = true;
						}
					}
				}
			}
		}
	}
	

}
