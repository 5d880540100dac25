/*
 * Turns gamepad input into one global playback speed for the scene's animations, and runs the
 * per-level platform sequences that depend on it. The X button toggles play and pause, the left
 * trigger rewinds and the right trigger fast-forwards, and the result is stored in the static
 * g_fTimeControl. Start sorts every AnimationState in the scene into two lists: one whose speed
 * follows g_fTimeControl every frame, and a trigger-gated list that starts disabled and is
 * switched on by name when this object enters trigger colliders. Update reads the pad first,
 * pushes the speed into the animations and sets camera effects through SendMessage. It then steps
 * four one-shot platform sequences armed by OnTriggerEnter, each showing white helper pieces,
 * waiting for a helper animation time, then retexturing the platform black and playing its
 * follow-up clip. OnGUI draws a dial whose rotation accumulates from the same input, plus tutorial
 * images toggled by the triggers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// State is kept in instance fields that Start fills, ControlWithXBoxPad and OnTriggerEnter write,
/// and Update and OnGUI read each frame, so Start must run before the others touch the lists and
/// objects.
/// </summary>
public class TimeMaster : MonoBehaviour {
#region Attributes
	/// <summary>
	/// Play/pause mode toggled by X; as a field it starts at PLAY, the first enum member. Rewind
	/// and forward never assign REWIND or FORWARD; they run as a held trigger while this stays
	/// PLAY.
	/// </summary>
	DefaultState defaultState;
	DefaultState saveStateBeforeRewindForward;
	/// <summary>
	/// Speed multiplier for the registered animations: _defaultVelocityTime in play, 0 in pause,
	/// negative while rewinding, up to _factorSpeed forward. It is static, so other classes can
	/// read it without an instance.
	/// </summary>
	public static float g_fTimeControl;
	/// <summary>
	/// Largest trigger speed: 4 from Start, so a fully pressed trigger (1.0) gives ±4;
	/// TriggerInLevel6 lowers it to _valueFactorSpeed (2).
	/// </summary>
	float _factorSpeed;
	/// <summary>
	/// Speed used in PLAY, 1 until TriggerInLevel6 sets 0.5; Update also turns motion blur off when
	/// the speed equals it exactly.
	/// </summary>
	float _defaultVelocityTime = 1.0f;
	float _valueFactorSpeed = 2.0f;
	/// <summary>
	/// Set when X is pressed while the left trigger is held; it blocks both rewinding and the X
	/// toggle until the trigger reads exactly 0.
	/// </summary>
	bool _bPauseIsPriorityOnRewind;
	bool _bPauseIsPriorityOnForward;
	/// <summary>
	/// Animations whose names start with neither '_' nor 'w'; Update overwrites their speed every
	/// frame.
	/// </summary>
	List<AnimationState> animationsState;
	/// <summary>
	/// Animations with an empty name or a name starting with '_'; they start disabled and follow
	/// the global speed only once OnTriggerEnter enables them.
	/// </summary>
	List<AnimationState> animationsTriggerState;
	/// <summary>
	/// Maps each trigger animation name to its index in animationsTriggerState. Hashtable.Add
	/// throws on a duplicate key, so two '_' clips with the same name anywhere in the scene stop
	/// Start partway.
	/// </summary>
	Hashtable saveIndexAnimTrigger;
	
	//XBOX360 Controller
	bool  playerIndexSet;
	/// <summary>
	/// Pad slot read each frame, chosen by scanning slots 0 to 3 whenever no pad is known or the
	/// last one disconnected.
	/// </summary>
	XInputDotNetPure.PlayerIndex playerIndex;
	XInputDotNetPure.GamePadState state;
	/// <summary>
	/// Last frame's pad state, used for press and release edges on X and both triggers. Before the
	/// first read it is default-constructed and reports not connected, which forces the first scan.
	/// </summary>
	XInputDotNetPure.GamePadState prevState;
	//-----------------------------------------------------------------------
	//Attributes to do draw and move the HUD
	private Texture _timeHUD;
	/// <summary>
	/// Top-left of the dial texture, placed flush with the bottom-right screen corner.
	/// </summary>
	private Vector2 _posHUD;
	/// <summary>
	/// Pivot for the dial rotation: the texture's centre.
	/// </summary>
	private Vector2 _posCenterHUD;
	/// <summary>
	/// Accumulated dial rotation in degrees: it rises in play and forward, falls while rewinding,
	/// and is never wrapped.
	/// </summary>
	private float _fAngleHUD;
	/// <summary>
	/// Dial rotation in degrees per second at play speed.
	/// </summary>
	private float _fNormalSpeedTimeHUD;
	//-----------------------------------------------------------------------
	private GameObject _goMainCamera;
	/// <summary>
	/// True between TriggerInLevel1 and TriggerExitLevel1; pausing while true also stops the
	/// lateral platform sound.
	/// </summary>
	bool inLevel1 = false;
	
	//---------------------WorldObject Level2 -------------------------------
	GameObject _pontRewindDalleBlanche1;
	GameObject _pontRewindDalleBlanche2;
	//---------------------WorldObject Level3 -------------------------------
	GameObject _goPlateformeBloquante;
	GameObject _goPlateformDesyncrho1;
	GameObject _goPlateformDesyncrho3;
	Texture _texBlackStandard;
	Texture _texWhiteStandard;
	Texture _texBlackPlateformeBloquante;
	//Support with DAE to work around the anim with fbx
	//enable when launch the anim and disabled when finish the anim
	//------------------------Background--------------------------------
	float _timeForward;
	float _timeRewind;
	/// <summary>
	/// Set on a right-trigger release edge; Update then runs a one-second volume ramp on the
	/// forward sound before stopping it.
	/// </summary>
	bool _attenuateForward;
	float _timeAttenuateForward;
	float _timeAttenuateRewind;
	/// <summary>
	/// True while the right trigger is held, so Update keeps motion blur on during fast-forward.
	/// </summary>
	bool _forwardPressed;
	/// <summary>
	/// Starts true, so the first second of play runs the rewind-sound ramp and ends with
	/// StopRewind, just like after a release.
	/// </summary>
	bool _attenuateRewind = true;
	//---------------------WorldObject Level2 -------------------------------
	GameObject _goPlateformeL4Projection;
	GameObject _goPlateformeL4TopDAE;
	GameObject _goPlateformeL4BottomDAE;
	GameObject _goPlateformeL4RightDAE;
	GameObject _goPlateformeL4LeftDAE;
	GameObject _goPlateformeL4FrontDAE;
	GameObject _goPlateformeL4PontonProjectionWhiteToBlack;
	GameObject _goPlateformeL4S1Back;
	GameObject _goPlateformeL4S1Front;
	bool _isL2toL3Black;
	GameObject _goPlateforme3L4;
	GameObject _goPlateformeDAESwitch1;
	
	GameObject _goPlateformeL5TopDAE;
	GameObject _goPlateformeL5BottomDAE;
	GameObject _goPlateformeL5RightDAE;
	GameObject _goPlateformeL5LeftDAE;
	GameObject _goPlateformeL5FrontDAE;
	GameObject _goPlateformeL5BackDAE;
	GameObject _goMasterWhiteToBlackJesus3;
	GameObject _goPlateformeL5Up3;
	
	//Second platform blanche
	GameObject _goL5WhiteToBlack2Back;
	GameObject _goL5WhiteToBlack2Bottom;
	GameObject _goL5WhiteToBlack2Front;
	GameObject _goL5WhiteToBlack2Left;
	GameObject _goL5WhiteToBlack2Top;
	GameObject _goMasterWhiteToBlackJesus4;
	
	//----------------------FLOOR2---------------------
	public static uint _levelCompletedOnFloor2;
	
	//------------------LvL4 Main Platform--------------------------
	GameObject _goMainPlatformL4;
	GameObject _goPrisme;
	Texture blackBox;
	//------------------Level2 prisme-------------------
	Texture _blackPlateformeL1toL2;
	Texture _whitePlateformePrisme;
	//Triggers
	bool _activateAnimationAfterSwitch1;
	bool _activateAnimationAfterSwitch2;
	bool _activateAnimationAfterSwitch3;
	bool _activateAnimationAfterSwitch4;
	
	//In waiting of both sides are togethers
	//Both bool will be true when the both platforms are together and the lights are white
	bool _activateAnimWhiteToBlackSwitch1;
	bool _activateAnimWhiteToBlackSwitch2;
	bool _activateAnimWhiteToBlackSwitch3;
	bool _activateAnimWhiteToBlackSwitch4;
	//Texture2D GUI for Tuto
	Texture _texGUITutoPlayPause;
	Texture _texGUITutoForward;
	Texture _texGUITutoRewind;
	/// <summary>
	/// Left edge of the 1024x512 tutorial images, centred horizontally; yLabel puts their top 350
	/// pixels above the bottom edge.
	/// </summary>
	int xLabel;
	int yLabel;
	bool _guiTutoPlayPause;
	public static bool _guiTutoForward;
	bool _guiTutoRewind;
	
	//Bool usefull to avoid the triggering after step in the capsules
	bool _onceJesus1;
	bool _onceJesus2;
	bool _onceJesus3;
	bool _onceJesus4;

	/// <summary>
	/// Only PLAY and PAUSE are assigned anywhere in this class.
	/// </summary>
	enum DefaultState
	{
		PLAY,
		PAUSE,
		REWIND,
		FORWARD
	};
#endregion

#region HandlingVelocityCoherence
	/// <summary>
	/// Caches the dial position, scene objects and textures, and classifies every scene animation;
	/// the screen size is read only here, so later resolution changes do not move the dial or the
	/// labels.
	/// </summary>
	void Start ()
	{
		g_fTimeControl = 1.0f;
		_factorSpeed = 4.0f;
		
		_bPauseIsPriorityOnRewind = false;
		_bPauseIsPriorityOnForward = false;
		
		// If the TimeHUD resource is missing, the as-cast gives null and the width access on the
		// next line throws.
		_timeHUD = Resources.Load("TimeHUD") as Texture;
		// Example: a 1920x1080 screen and a 256x256 texture give a top-left of (1664, 824) and a
		// pivot of (1792, 952).
		_posHUD.x = Screen.width - _timeHUD.width;
		_posHUD.y = Screen.height - _timeHUD.height;
		
		_posCenterHUD.x = _posHUD.x + _timeHUD.width / 2f;
		_posCenterHUD.y = _posHUD.y + _timeHUD.height / 2f;
		_fAngleHUD = 0.0f;
		_fNormalSpeedTimeHUD = 35.0f;
		
		_goMainCamera = GameObject.Find("Main Camera");
		
		//-------------------------Find GameObject LEVEL2--------------------------------------
		_pontRewindDalleBlanche1 = GameObject.Find("BoxWhite1Rewind");
		_pontRewindDalleBlanche2 = GameObject.Find("BoxWhite2Rewind");
		//--------------------------------------------------------------------------------------
		_goMainPlatformL4 = GameObject.Find("LVL4_Plateforme1");
		_goPrisme = GameObject.Find("PlatformL1toL2");
		// The scene is scanned once, so animations on objects created later are never registered
		// and never follow the global speed.
		Object[] allObject = FindSceneObjectsOfType(typeof(GameObject));
		
		animationsState = new List<AnimationState>();
		animationsTriggerState = new List<AnimationState>();
		saveIndexAnimTrigger = new Hashtable();
		int sizeAnimation = allObject.Length;
		int numCheckLoad = 0;
		
		{
			for (int i = 0; i < sizeAnimation; i++)
			{
				// Objects without an Animation component are skipped.
				if (((GameObject)allObject[i]).animation)
				{
					foreach(AnimationState state in ((GameObject)allObject[i]).animation)
					{
						// Sorting rule: "AnimWallL5" goes to animationsState, "wAnimWallL5" goes
						// to neither list so its speed is left to the code that sets it, and
						// "_AnimPonton1" or an empty name goes to the trigger list.
						if(state.name.Length > 0 && state.name[0] != '_')
						{
							//Separate the animation with the w to split in another list the animation of FBX
							if(state.name[0] != 'w')
							{
								animationsState.Add(state);
								++numCheckLoad;
							}
							// These two white-box bridge clips are disabled and parked at the
							// 5-second point until TriggerInLevel3 plays them.
							if(state.name == "wAnimBridgeForwardWhiteBox" || state.name == "wAnimBridgeForwardWhiteBox2")
							{
								state.enabled = false;
								state.time = 5.0f;
							}
						}
						else
						{
							// Disabled so the clip does not run before its trigger; Update's speed
							// loop also skips it while disabled.
							state.enabled = false;
							animationsTriggerState.Add(state);
							++numCheckLoad;
							int numSizeStateTrigger = animationsTriggerState.Count;
							// The index stored is Count-1 of the state just added, so it matches
							// the position used by the lookups in OnTriggerEnter.
							saveIndexAnimTrigger.Add(animationsTriggerState[numSizeStateTrigger - 1].name, numSizeStateTrigger - 1);
							if(state.name == "_AnimBridgeRewind")
							{
								// The trigger-gated rewind bridge is parked at the 5-second point
								// before it is enabled.
								state.time = 5.0f;
							}
						}
					}
				}
			}
		}
		_goPlateformeBloquante = GameObject.Find("Level5_Bloquante");
		_goPlateformDesyncrho1 = GameObject.Find("Level5_PlatformDesyncrho1");
		_goPlateformDesyncrho3 = GameObject.Find("Level5_PlatformDesyncrho3");
		_texBlackStandard = Resources.Load("BPlateforme_Standard") as Texture;
		_texWhiteStandard = Resources.Load("WPlateforme_Standard") as Texture;
		_texBlackPlateformeBloquante = Resources.Load("BPlateformeBloquante") as Texture;
		
		_goPlateformeL4Projection = GameObject.Find("LVL4_PlateformePontonProjection");
		
		//------------------------Disable the first platform blanche------------------------
		_goPlateformeL4BottomDAE = GameObject.Find("LVL4_PlateformePontonProjectionBottom");
		// The five level-4 helper pieces stay hidden until sequence 2 shows them.
		_goPlateformeL4BottomDAE.renderer.enabled = false;
		_goPlateformeL4RightDAE = GameObject.Find("LVL4_PlateformePontonProjectionRight");
		_goPlateformeL4RightDAE.renderer.enabled = false;
		_goPlateformeL4LeftDAE = GameObject.Find("LVL4_PlateformePontonProjectionLeft");
		_goPlateformeL4LeftDAE.renderer.enabled = false;
		_goPlateformeL4FrontDAE = GameObject.Find("LVL4_PlateformePontonProjectionFront");
		_goPlateformeL4FrontDAE.renderer.enabled = false;
		_goPlateformeL4TopDAE = GameObject.Find("LVL4_PlateformePontonProjectionTop");
		_goPlateformeL4TopDAE.renderer.enabled = false;
		_goPlateformeL4PontonProjectionWhiteToBlack = GameObject.Find("Level4_PlateformePontonProjectionWhiteToBlack");
		// Stops the helper clip at load so it only moves once sequence 2 plays it.
		GameObject.Find("Level4_PlateformePontonProjectionWhiteToBlack").animation.Stop("wAnimTest");
		
		_goPlateformeL4S1Back = GameObject.Find("LVL4_PlateformeBqck");
		_goPlateformeL4S1Front = GameObject.Find("LVL4_PlateformeFront");
		
		//------------------------Platform1 Level4----------------------------
		_goPlateforme3L4 = GameObject.Find("LVL4_Plateforme3");
		_goPlateformeDAESwitch1 = GameObject.Find("Level4_Plateforme4WhiteToBlack");
		//------------------------Platform Level5------------------------------
		_goPlateformeL5TopDAE = GameObject.Find("Level5_WhitetoBlackTop_Pivot");
		// The six level-5 helper pieces stay hidden until sequence 3 shows them.
		_goPlateformeL5TopDAE.renderer.enabled = false;
		_goPlateformeL5BottomDAE = GameObject.Find("Level5_WhitetoBlackBottom_Pivot");
		_goPlateformeL5BottomDAE.renderer.enabled = false;
		_goPlateformeL5RightDAE = GameObject.Find("Level5_WhitetoBlackRight_Pivot");
		_goPlateformeL5RightDAE.renderer.enabled = false;
		_goPlateformeL5LeftDAE = GameObject.Find("Level5_WhitetoBlackLeft_Pivot");
		_goPlateformeL5LeftDAE.renderer.enabled = false;
		_goPlateformeL5FrontDAE = GameObject.Find("Level5_WhitetoBlackFront_Pivot");
		_goPlateformeL5FrontDAE.renderer.enabled = false;
		_goPlateformeL5BackDAE = GameObject.Find("Level5_WhitetoBlackBack_Pivot");
		_goPlateformeL5BackDAE.renderer.enabled = false;
		_goPlateformeL5Up3 = GameObject.Find("Level5_PlatformUp3");
		_goMasterWhiteToBlackJesus3 = GameObject.Find("Level5_PlateformesWhiteToBlack1");
		
		//------------------------Platform2 Level5-----------------------------
		_goL5WhiteToBlack2Back = GameObject.Find("Level5_WhiteToBlack2Back_Pivot");
		_goL5WhiteToBlack2Bottom = GameObject.Find("Level5_WhiteToBlack2Bottom_Pivot");
		_goL5WhiteToBlack2Front = GameObject.Find("Level5_WhiteToBlack2Front_Pivot");
		_goL5WhiteToBlack2Left = GameObject.Find("Level5_WhiteToBlack2Left_Pivot");
		_goL5WhiteToBlack2Top = GameObject.Find("Level5_WhiteToBlack2Top_Pivot");
		_goMasterWhiteToBlackJesus4 = GameObject.Find("Level5_PlateformesWhiteToBlack2");
		
		//-------------------Texture2d to be change material------------------
		blackBox = Resources.Load("BPlateforme_Standard") as Texture;
		_blackPlateformeL1toL2 = Resources.Load("PlateformeL1toL2") as Texture;
		_whitePlateformePrisme = Resources.Load("wPlateformeL1toL2") as Texture;
		//Texture to Display GUI with the AnimationPlay/Pause
		_texGUITutoPlayPause = Resources.Load("PlayPause") as Texture;
		_texGUITutoForward = Resources.Load("Forward") as Texture;
		_texGUITutoRewind = Resources.Load("Rewind") as Texture;
		
		// Example: a 1920x1080 screen gives xLabel 448 and yLabel 730.
		xLabel = Screen.width / 2 - 512;
		yLabel = Screen.height - 350;
	}
#endregion

	/// <summary>
	/// Runs once per frame: input, speed propagation, camera effects, the four platform sequences,
	/// then the sound fades.
	/// </summary>
	void Update ()
	{
		// Input is read first so this frame's g_fTimeControl is the one applied below.
		ControlWithXBoxPad();
		
		int i;
		// Every main-list state gets the speed, enabled or not; 'w' clips are not in this list and
		// keep their own speeds.
		for(i = 0 ; i < animationsState.Count ; i++)
		{
			animationsState[i].speed = g_fTimeControl;
		}
		int j;
		for(j = 0 ; j < animationsTriggerState.Count ; j++)
		{
			if(animationsTriggerState[j].enabled == true)
			{
				animationsTriggerState[j].speed = g_fTimeControl;
			}
		}
		
		
		// These four checks run in order and the last match wins. Example: a right trigger at 0.25
		// with _factorSpeed 4 gives exactly 1.0, so blur is switched on by the forward check and
		// off again by the default-speed check in the same frame.
		if(g_fTimeControl < 0.0f)
		{
			_goMainCamera.SendMessage("EnableDisableMotionBlurScript",1,SendMessageOptions.DontRequireReceiver); // 1 attenue ( G_fTimeControl negatif)
		}
		
		if(g_fTimeControl > 0.0f && _forwardPressed)
		{
			_goMainCamera.SendMessage("EnableDisableMotionBlurScript",1,SendMessageOptions.DontRequireReceiver);
		}
		
		if(g_fTimeControl == 0.0f)
		{
			_goMainCamera.SendMessage("EnableDisableMotionBlurScript",0,SendMessageOptions.DontRequireReceiver); //Disable when stop
		}
		
		if(g_fTimeControl == _defaultVelocityTime)
		{
			_goMainCamera.SendMessage("EnableDisableMotionBlurScript",0,SendMessageOptions.DontRequireReceiver); // Disable
		}
		
		// While the static switch flag is set, each desynchronised level-5 platform is frozen when
		// the blocking wall overlaps it in z and their x gap is under 1, and runs at speed 1 again
		// once the wall is clear in z.
		if(FirstPersonOne.g_isActivatedSwitch4L5 == true)
		{
			if(_goPlateformeBloquante.renderer.bounds.min.z < _goPlateformDesyncrho1.renderer.bounds.max.z)
			{
				float boundsMinXPlateformeBloquante = _goPlateformeBloquante.renderer.bounds.min.x;
				float boundsMaxXPlateformeBloquante = _goPlateformeBloquante.renderer.bounds.max.x;
				float boundsMinXPlateformDesyncrho1 = _goPlateformDesyncrho1.renderer.bounds.min.x;
				float boundsMaxXPlateformDesyncrho1 = _goPlateformDesyncrho1.renderer.bounds.max.x;
				
				float gapX;
				// The double negation reduces to platform minX minus wall maxX, the gap with the
				// platform to the wall's right. Example: wall x 0..4 and platform x 4.5..8 give
				// 0.5, so the platform freezes.
				gapX = -boundsMaxXPlateformeBloquante - -boundsMinXPlateformDesyncrho1;
				if(gapX > 0.0f)
				{
					if(Mathf.Abs(gapX) < 1.0f)
					{
						_goPlateformDesyncrho1.animation["wAnimPlatformDesynch1L5"].speed = 0.0f;
					}
				}
				else
				{
					// Otherwise it measures wall minX minus platform maxX; overlapping spans come
					// out negative and also freeze. Example: wall 0..4 and platform 2..6 give -6.
					gapX = -boundsMaxXPlateformDesyncrho1 - -boundsMinXPlateformeBloquante;
					if(gapX < 1.0f)
					{
						_goPlateformDesyncrho1.animation["wAnimPlatformDesynch1L5"].speed = 0.0f;
					}
				}
			}
			else
			{
				// A fixed 1, not g_fTimeControl, because 'w' clips are outside the global speed
				// loop. With z overlap but a gap of 1 or more, the speed keeps its last value.
				_goPlateformDesyncrho1.animation["wAnimPlatformDesynch1L5"].speed = 1.0f;
			}
			
			// Same test for the third desynchronised platform.
			if(_goPlateformeBloquante.renderer.bounds.min.z < _goPlateformDesyncrho3.renderer.bounds.max.z)
			{
				float boundsMinXPlateformeBloquante = _goPlateformeBloquante.renderer.bounds.min.x;
				float boundsMaxXPlateformeBloquante = _goPlateformeBloquante.renderer.bounds.max.x;
				float boundsMinXPlateformDesyncrho3 = _goPlateformDesyncrho3.renderer.bounds.min.x;
				float boundsMaxXPlateformDesyncrho3 = _goPlateformDesyncrho3.renderer.bounds.max.x;
				
				float gapX;
				gapX = -boundsMaxXPlateformeBloquante - -boundsMinXPlateformDesyncrho3;
				if(gapX > 0.0f)
				{
					if(Mathf.Abs(gapX) < 1.0f)
					{
						_goPlateformDesyncrho3.animation["wAnimPlatformDesynch3L5"].speed = 0.0f;
					}
				}
				else
				{
					gapX = -boundsMaxXPlateformDesyncrho3 - -boundsMinXPlateformeBloquante;
					if(gapX < 1.0f)
					{
						_goPlateformDesyncrho3.animation["wAnimPlatformDesynch3L5"].speed = 0.0f;
					}
				}
			}
			else
			{
				_goPlateformDesyncrho3.animation["wAnimPlatformDesynch3L5"].speed = 1.0f;
			}
		}		
		// Sequence 4: once the wall's bottom z drops below -20, the wall clip stops and the white
		// helper set plays. When the helper clip reaches 1.26 s, the set is hidden, the wall turns
		// black, and the globally timed AnimWallL5 takes over.
		if(_activateAnimationAfterSwitch4 == true)
		{
			if(_goPlateformeBloquante.renderer.bounds.min.z < -20)
			{
				_goPlateformeBloquante.animation.Stop("wAnimWallL5");
				_goL5WhiteToBlack2Back.renderer.enabled = true;
				_goL5WhiteToBlack2Bottom.renderer.enabled = true;
				_goL5WhiteToBlack2Front.renderer.enabled = true;
				_goL5WhiteToBlack2Left.renderer.enabled = true;
				_goL5WhiteToBlack2Top.renderer.enabled = true;
				_activateAnimWhiteToBlackSwitch4 = true;
				
				_goMasterWhiteToBlackJesus4.animation.enabled = true;
				_goMasterWhiteToBlackJesus4.animation.Play("wAnimL5Switch2");
			}
			if(_activateAnimWhiteToBlackSwitch4 == true)
			{
				float timeAnimWhiteToBlackSwitch4 = _goMasterWhiteToBlackJesus4.animation["wAnimL5Switch2"].time;
				// The check is on the clip's time, not on elapsed frames, so the handover waits
				// for the helper clip to pass 1.26 s.
				if(timeAnimWhiteToBlackSwitch4 >= 1.26f)
				{
					_goL5WhiteToBlack2Back.renderer.enabled = false;
					_goL5WhiteToBlack2Bottom.renderer.enabled = false;
					_goL5WhiteToBlack2Front.renderer.enabled = false;
					_goL5WhiteToBlack2Left.renderer.enabled = false;
					_goL5WhiteToBlack2Top.renderer.enabled = false;
					_activateAnimWhiteToBlackSwitch4 = false;
					
					_goMasterWhiteToBlackJesus4.animation.enabled = false;
					_goMasterWhiteToBlackJesus4.animation.Stop("wAnimL5Switch2");
					
					_goPlateformeBloquante.renderer.material.mainTexture = _texBlackPlateformeBloquante;
					_goPlateformeBloquante.animation.Play("AnimWallL5");
					
					_activateAnimationAfterSwitch4 = false;
					_activateAnimWhiteToBlackSwitch4 = false;
				}
			}
		}		
		// Sequence 3: the rising platform is forced to speed 6 every frame until its bottom y
		// enters the band between 46 and 47. The band must be sampled on some frame for the helper
		// phase to start.
		if(_activateAnimationAfterSwitch3 == true)
		{
			_goPlateformeL5Up3.animation["wAnimPlatformUp3L5"].speed = 6.0f;
			
			float boundsMinSwitch3L5 = _goPlateformeL5Up3.renderer.bounds.min.y;
			if(boundsMinSwitch3L5 > 46 && boundsMinSwitch3L5 < 47)
			{
				//---------------------Start whiteToblack1Switch3L5-------------------------------
				_goPlateformeL5Up3.animation.Stop("wAnimPlatformUp3L5");
				_goPlateformeL5TopDAE.renderer.enabled = true;
				_goPlateformeL5BottomDAE.renderer.enabled = true;
				_goPlateformeL5RightDAE.renderer.enabled = true;
				_goPlateformeL5LeftDAE.renderer.enabled = true;
				_goPlateformeL5FrontDAE.renderer.enabled = true;
				_goPlateformeL5BackDAE.renderer.enabled = true;
				
				_goMasterWhiteToBlackJesus3.animation.enabled = true;
				_goMasterWhiteToBlackJesus3.animation.Play("wAnimL5Switch1");
				_activateAnimWhiteToBlackSwitch3 = true;
			}	
			if(_activateAnimWhiteToBlackSwitch3 == true)
			{
				float timeAnimWhiteToBlackSwitch3 = _goMasterWhiteToBlackJesus3.animation["wAnimL5Switch1"].time;
				if(timeAnimWhiteToBlackSwitch3 >= 1.26f)
				{
					_goPlateformeL5TopDAE.renderer.enabled = false;
					_goPlateformeL5BottomDAE.renderer.enabled = false;
					_goPlateformeL5RightDAE.renderer.enabled = false;
					_goPlateformeL5LeftDAE.renderer.enabled = false;
					_goPlateformeL5FrontDAE.renderer.enabled = false;
					_goPlateformeL5BackDAE.renderer.enabled = false;
					
					_goMasterWhiteToBlackJesus3.animation.enabled = false;
					_goMasterWhiteToBlackJesus3.animation.Stop("wAnimL5Switch1");
					
					_goPlateformeL5Up3.renderer.material.mainTexture = blackBox;
					// The black follow-up clip starts at 4.5 s, not at its beginning.
					_goPlateformeL5Up3.animation.Play("AnimPlatformUp3L5_2");
					_goPlateformeL5Up3.animation["AnimPlatformUp3L5_2"].time = 4.5f;
					//---------------------------------------------------------------------------------
					_activateAnimationAfterSwitch3 = false;
					_activateAnimWhiteToBlackSwitch3 = false;
				}
			}
			
		}		
		// Sequence 2: once the projected platform's bottom y falls below 13.8, its white clip
		// stops and the five helper pieces play wAnimTest; at 0.97 s the platform switches to the
		// black clip and texture.
		if(_activateAnimationAfterSwitch2 == true)
		{
			Vector3 boundsMinSwitch2L4 = _goPlateformeL4Projection.renderer.bounds.min;
			if(boundsMinSwitch2L4.y < 13.8f)
			{
				_goPlateformeL4Projection.animation.Stop("wAnimPlatformPontonProjection");
				//-------------------activate whiteToBlack pivot------------------
				_goPlateformeL4BottomDAE.renderer.enabled = true;
				_goPlateformeL4TopDAE.renderer.enabled = true;
				_goPlateformeL4RightDAE.renderer.enabled = true;
				_goPlateformeL4LeftDAE.renderer.enabled = true;
				_goPlateformeL4FrontDAE.renderer.enabled = true;
				
				_activateAnimWhiteToBlackSwitch2 = true;
				
				_goPlateformeL4PontonProjectionWhiteToBlack.animation.Play("wAnimTest");
				//------------------end whitetoblack2-------------------------
			}
			if(_activateAnimWhiteToBlackSwitch2 == true)
			{
				float timeAnimWhiteToBlackSwitch2 = _goPlateformeL4PontonProjectionWhiteToBlack.animation["wAnimTest"].time;
				if(timeAnimWhiteToBlackSwitch2 >= 0.97f)
				{
					_goPlateformeL4PontonProjectionWhiteToBlack.animation.Stop("wAnimTest");
					//------------------disable box------------------
					_goPlateformeL4BottomDAE.renderer.enabled = false;
					_goPlateformeL4TopDAE.renderer.enabled = false;
					_goPlateformeL4RightDAE.renderer.enabled = false;
					_goPlateformeL4LeftDAE.renderer.enabled = false;
					_goPlateformeL4FrontDAE.renderer.enabled = false;
					//------------------enable ansiFBX--------------
					_goPlateformeL4Projection.animation.Play("AnimPlatformPontonProjection");
					//------------------desactive Dae and enable FBX----
					_goPlateformeL4Projection.renderer.material.mainTexture = blackBox;
					//-------------------------------------------------
					_activateAnimationAfterSwitch2 = false;
					_activateAnimWhiteToBlackSwitch2 = false;
				}
			}
		}		
		// Sequence 1: once platform 3's bottom y falls below 14.2, the two helper pieces play; at
		// 0.97 s platform 3 turns black and plays its globally timed clip.
		if(_activateAnimationAfterSwitch1 == true)
		{
			float boundsMinSwitch1L4 = _goPlateforme3L4.renderer.bounds.min.y;
			if(boundsMinSwitch1L4 < 14.2f)
			{
				_goPlateforme3L4.animation.Stop("wAnimPlateform3Level4");
				//-------------------activate whiteToBlack dae------------------
				_goPlateformeL4S1Back.renderer.enabled = true;
				_goPlateformeL4S1Front.renderer.enabled = true;
				
				_activateAnimWhiteToBlackSwitch1 = true;
				
				_goPlateformeDAESwitch1.animation.Play("wAnimL4WhiteToBlack");
				//------------------end whitetoblack-------------------------
			}
			if(_activateAnimWhiteToBlackSwitch1 == true)
			{
				float timeAnimWhiteToBlackSwitch1 = _goPlateformeDAESwitch1.animation["wAnimL4WhiteToBlack"].time;
				if(timeAnimWhiteToBlackSwitch1 >= 0.97f)
				{
					_goPlateformeDAESwitch1.animation.Stop("wAnimL4WhiteToBlack");
					
					//------------------disable box------------------
					_goPlateformeL4S1Back.renderer.enabled = false;
					_goPlateformeL4S1Front.renderer.enabled = false;
					
					_activateAnimationAfterSwitch1 = false;
					_activateAnimWhiteToBlackSwitch1 = false;
					
					_goPlateforme3L4.renderer.material.mainTexture = blackBox;
					_goPlateforme3L4.animation.Play("AnimPlateform3Level4");
				}
			}
		}
		
		// Ramps the forward volume as 0.72 + 0.28 × elapsed seconds (0.86 after 0.5 s, 1.0 at 1
		// s), then zeroes and stops the sound.
		if(_attenuateForward == true)
		{
			_timeAttenuateForward += Time.deltaTime;
			float attenueVolumeForward = 0.72f + 0.28f * _timeAttenuateForward;
			SoundManager.StartForward(attenueVolumeForward);
			if(_timeAttenuateForward > 1.0f)
			{
				_attenuateForward = false;
				_timeAttenuateForward = 0.0f;
				SoundManager.SetVolumeForwardToZero();
				SoundManager.StopForward();
			}
		}
		
		// Same ramp for the rewind sound, ending with StopRewind only.
		if(_attenuateRewind == true)
		{
			_timeAttenuateRewind += Time.deltaTime;
			
			float attenueVolumeRewind = 0.72f + 0.28f * _timeAttenuateRewind;
			SoundManager.StartRewind(attenueVolumeRewind);
			
			if(_timeAttenuateRewind > 1.0f)
			{
				_attenuateRewind = false;
				_timeAttenuateRewind = 0.0f;
				SoundManager.StopRewind();
			}
		}
	}
	
#region FunctionHandlingXBoxController
	/// <summary>
	/// Reads the pad and sets defaultState and g_fTimeControl. Later blocks override earlier ones
	/// within the call, so with both triggers held the forward block, running last, sets the speed.
	/// </summary>
	private void ControlWithXBoxPad()
	{
		if (!playerIndexSet || !prevState.IsConnected)
		{
			// The loop does not break, so the highest connected slot wins. Example: pads in slots
			// 0 and 2 select slot 2.
			for (int i = 0; i < 4; ++i )
			{
				XInputDotNetPure.PlayerIndex testPlayerIndex = (XInputDotNetPure.PlayerIndex)i;
				if (XInputDotNetPure.GamePad.GetState(testPlayerIndex).IsConnected)
				{
					playerIndex = testPlayerIndex;
					playerIndexSet = true;
				}
			}
		}
		state = XInputDotNetPure.GamePad.GetState(playerIndex);
		// PLAY resets the speed to the default every frame and turns the dial at 35°/s; a held
		// trigger then overrides the speed further down.
		if(defaultState == DefaultState.PLAY)
		{
			g_fTimeControl = _defaultVelocityTime;
			//-------------------------------------------------------------
			//We modify the _faAngleHUD to move the texture with the angle
			//---------------------------------------------------------------
			_fAngleHUD = _fAngleHUD + _fNormalSpeedTimeHUD * Time.deltaTime;
			SoundManager.StartPitch(0.5f);
		}
		if(defaultState == DefaultState.PAUSE)
		{
			g_fTimeControl = 0.0f;
			SoundManager.StartPitch(0.25f);
		}
		if(_bPauseIsPriorityOnRewind == true)
		{
			// The priority clears only when the trigger reads exactly 0, so a slightly pressed
			// trigger keeps the pause locked.
			if(state.Triggers.Left == 0)//When we Release the Left Trigger 
			{
				_bPauseIsPriorityOnRewind = false;
			}
		}
		
		if(_bPauseIsPriorityOnForward == true)
		{
			if(state.Triggers.Right == 0)
			{
				_bPauseIsPriorityOnForward = false;
			}
		}
		
		// Toggle on the X press edge only, so holding X flips the state once.
		if(!_bPauseIsPriorityOnForward && !_bPauseIsPriorityOnRewind)
		{
			if (state.Buttons.X == XInputDotNetPure.ButtonState.Pressed)
			{
				if (prevState.Buttons.X == XInputDotNetPure.ButtonState.Released)
				{
					if(defaultState == DefaultState.PLAY) //1
					{
						defaultState = DefaultState.PAUSE;
						g_fTimeControl = 0.0f;
						_goMainCamera.SendMessage("EnableDisableNoiseEffect",1,SendMessageOptions.DontRequireReceiver);
						_guiTutoPlayPause = false;
					}
					else
					{
						defaultState = DefaultState.PLAY;
						g_fTimeControl = _defaultVelocityTime;
						_goMainCamera.SendMessage("EnableDisableNoiseEffect",0,SendMessageOptions.DontRequireReceiver);
					}
				}
				// These sound calls sit outside the edge check, so they repeat on every frame X is
				// held.
				if(defaultState == DefaultState.PLAY)
				{
					SoundManager.StartPlay();
					SoundManager.StartPitch(0.5f);
				}
				if(defaultState == DefaultState.PAUSE)
				{
					SoundManager.StartPause();
					SoundManager.StartPitch(0.25f);
					
					if(inLevel1 == true)
					{
						SoundManager.StopPlateformeLaterale();
					}
				}
			}
		}
		// Pressing X while rewinding pauses and sets the priority flag, which stops this block and
		// the toggle from undoing the pause until the trigger is released.
		if (state.Triggers.Left > 0.0f && !_bPauseIsPriorityOnRewind) // Rewind
		{
			if(state.Buttons.X == XInputDotNetPure.ButtonState.Pressed)
			{
				g_fTimeControl = 0.0f;
				defaultState = DefaultState.PAUSE;
				_bPauseIsPriorityOnRewind = true;
				SoundManager.StopRewind();
				_goMainCamera.SendMessage("EnableDisableNoiseEffect",1,SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				// Example: trigger 0.5 with factor 4 gives -2. The dial then moves by (-2 × 4.5 ×
				// 35) = -315°/s, plus the +35°/s the PLAY branch already added, for -280°/s net.
				g_fTimeControl = state.Triggers.Left * -1.0f * _factorSpeed;
				_fAngleHUD = _fAngleHUD + ((g_fTimeControl * 4.5f) * _fNormalSpeedTimeHUD) * Time.deltaTime;
				defaultState = DefaultState.PLAY;
				// The rewind sound and pitch start only on the frame the trigger first leaves 0.
				if(prevState.Triggers.Left == 0.0f)
				{
					SoundManager.StartRewind(0.0f);
					SoundManager.StartPitch(0.0f);
				}
				_timeRewind = _timeRewind + Time.deltaTime;
				
				_guiTutoRewind = false;
				
				_goMainCamera.SendMessage("EnableDisableNoiseEffect",0,SendMessageOptions.DontRequireReceiver);
				// Passes the raw trigger depth to the MotionBlur static field.
				MotionBlur._enfoncementGachette = state.Triggers.Left;
			}
		}
		// Same pause priority as rewind, applied to the right trigger.
		if (state.Triggers.Right > 0.0f && !_bPauseIsPriorityOnForward) // Forward
		{
			if(state.Buttons.X == XInputDotNetPure.ButtonState.Pressed)
			{
				g_fTimeControl = 0.0f;
				defaultState = DefaultState.PAUSE;
				_bPauseIsPriorityOnForward = true;
				SoundManager.StopForward();
				_timeForward = 0.0f;
				_goMainCamera.SendMessage("EnableDisableNoiseEffect",1,SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				if(prevState.Triggers.Right == 0.0f)
				{
					SoundManager.StartForward(0.0f);
					SoundManager.StartPitch(0.75f);
				}
				// Example: a full trigger with factor 4 gives 4, turning the dial by 4 × 3.5 × 35
				// = 490°/s plus the PLAY branch's 35°/s.
				g_fTimeControl = state.Triggers.Right * _factorSpeed;
				_fAngleHUD = _fAngleHUD + ((g_fTimeControl * 3.5f) * _fNormalSpeedTimeHUD) * Time.deltaTime;
				defaultState = DefaultState.PLAY;
				_timeForward = _timeForward + Time.deltaTime;
				
				_guiTutoForward = false;
				_forwardPressed = true;
				_goMainCamera.SendMessage("EnableDisableNoiseEffect",0,SendMessageOptions.DontRequireReceiver);
				MotionBlur._enfoncementGachette = state.Triggers.Right;
			}
		}
		if(state.Triggers.Right == 0.0f)
		{
			_timeForward = 0.0f;
			_forwardPressed = false;	
		}
		if(state.Triggers.Left == 0.0f)
		{
			_timeRewind = 0.0f;
		}
		
		// Called every frame with both trigger depths and hold times, whether or not a trigger is
		// pressed.
		SoundManager.HandlingActions(state.Triggers.Left,state.Triggers.Right,false,_timeForward,_timeRewind);
		
		// A release edge starts the forward fade that Update runs for one second.
		if(prevState.Triggers.Right > 0.0f)
		{
			if(state.Triggers.Right == 0.0f)
			{
				SoundManager.StartForward(0.72f);
				_attenuateForward = true;
			}
		}
		
		if(prevState.Triggers.Left > 0.0f)
		{
			if(state.Triggers.Left == 0.0f)
			{
				SoundManager.StartRewind(0.72f);
				_attenuateRewind = true;
			}
		}
		// Updated last so every edge test above compares against the previous frame.
		prevState = state;
	}
#endregion
#region CollidertoActivateAnimation
	/// <summary>
	/// Dispatches on the name of the collider entered. A lookup of a trigger animation that Start
	/// did not register yields null, and the (int) unboxing then throws.
	/// </summary>
	private void OnTriggerEnter(Collider collider)
	{
		string nameColliderTrigger = collider.name;
		switch(nameColliderTrigger)
		{
		case "CapsuleJesus1":
			// Capsules arm their sequence only on the first entry; later entries do nothing.
			if(_onceJesus1 == false)
			{
				_activateAnimationAfterSwitch1 = true;
				_onceJesus1 = true;
			}
			break;
		case "CapsuleJesus2":
			if(_onceJesus2 == false)
			{
				_activateAnimationAfterSwitch2 = true;
				_onceJesus2 = true;
			}
			break;
		case "CapsuleJesus3":
			if(_onceJesus3 == false)
			{
				_activateAnimationAfterSwitch3 = true;
				_onceJesus3 = true;
			}
			break;
		case "CapsuleJesus4":
			if(_onceJesus4 == false)
			{
				_activateAnimationAfterSwitch4 = true;
				_onceJesus4 = true;
			}
			break;
			
		//-------------------------Second floor-------------------------
		case "TriggerInLevel2":
			_guiTutoForward = true;
			// Enables the stored trigger animation so Update's loop starts giving it the global
			// speed.
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPontonForward"]].enabled = true;
			break;
		//--------------------------Third floor-------------------------
		case "TriggerInLevel3":
			// Enables the rewind bridge and plays both white-box bridge clips that Start parked at
			// 5 seconds.
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimBridgeRewind"]].enabled = true;
			_pontRewindDalleBlanche1.animation.enabled = true;
			_pontRewindDalleBlanche1.animation.Play("wAnimBridgeForwardWhiteBox2");
			_pontRewindDalleBlanche2.animation.enabled = true;
			_pontRewindDalleBlanche2.animation.Play("wAnimBridgeForwardWhiteBox");
			break;
		case "TriggerDisplayGuiTutoRewind":
			_guiTutoRewind = true;
			break;
		case "InLevel4":
			// Enables fourteen trigger animations at once: the level-4 platform and pontoons 1 to
			// 13.
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPlateform1Level4"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton1"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton2"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton3"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton4"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton5"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton6"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton7"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton8"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton9"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton10"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton11"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton12"]].enabled = true;
			animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPonton13"]].enabled = true;
			break;
		// Shows the play/pause tutorial and marks level 1, so pausing there also stops the lateral
		// platform sound.
		case "TriggerInLevel1":
			_guiTutoPlayPause = true;
			inLevel1 = true;
			break;
		// The level exits force PLAY and turn the noise effect off; defaultState is changed but
		// the speed only follows on the next pad read.
		case "TriggerExitLevel1":
			inLevel1 = false;
			defaultState = DefaultState.PLAY;
			_goMainCamera.SendMessage("EnableDisableNoiseEffect",0,SendMessageOptions.DontRequireReceiver);
			_guiTutoPlayPause = false;
			_guiTutoRewind = false;
			break;
		case "TriggerExitLevel2":
			defaultState = DefaultState.PLAY;
			_goMainCamera.SendMessage("EnableDisableNoiseEffect",0,SendMessageOptions.DontRequireReceiver);
			_guiTutoPlayPause = false;
			_guiTutoRewind = false;
			break;
		case "TriggerExitLevel3":
			defaultState = DefaultState.PLAY;
			_goMainCamera.SendMessage("EnableDisableNoiseEffect",0,SendMessageOptions.DontRequireReceiver);
			_guiTutoPlayPause = false;
			_guiTutoRewind = false;
			break;
		case "TriggerExitLevel4":
			// Levels 4 and 5 also reset the prism through activePlatformL2toL3, whose colour
			// depends on _levelCompletedOnFloor2.
			activePlatformL2toL3();
			defaultState = DefaultState.PLAY;
			_goMainCamera.SendMessage("EnableDisableNoiseEffect",0,SendMessageOptions.DontRequireReceiver);
			break;
		case "TriggerExitLevel5":
			activePlatformL2toL3();
			defaultState = DefaultState.PLAY;
			_goMainCamera.SendMessage("EnableDisableNoiseEffect",0,SendMessageOptions.DontRequireReceiver);
			break;
		// Hides the main level-4 platform and makes its collider a trigger so it can be passed
		// through; OnTriggerExit restores both.
		case "CimentCafetiereDown":
			_goMainPlatformL4.renderer.enabled = false;
			MeshCollider meshCollider = _goMainPlatformL4.GetComponent<MeshCollider>();
			meshCollider.isTrigger = true;
			break;
		case "CimentCafetiereUp":
			_goMainPlatformL4.renderer.enabled = false;
			MeshCollider meshColliderUp = _goMainPlatformL4.GetComponent<MeshCollider>();
			meshColliderUp.isTrigger = true;
			break;
		case "TriggerTargetFloor2":
			activePlatformL2toL3();
			// Sets the grain size on the static NoiseEffect field.
			NoiseEffect.grainSize = 2;
			break;
		case "DisableGuiTuto":
			_guiTutoPlayPause = false;
			_guiTutoForward = false;
			_guiTutoRewind = false;
			break;
		// Halves the play speed to 0.5 and caps trigger speed at 2; nothing here restores the
		// earlier values.
		case "TriggerInLevel6":
			_defaultVelocityTime = 0.5f;
			_factorSpeed = _valueFactorSpeed;
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Undoes the CimentCafetiere changes: the platform is shown again and its collider becomes
	/// solid.
	/// </summary>
	private void OnTriggerExit(Collider collider)
	{
		if(collider.name == "CimentCafetiereUp")
		{
			_goMainPlatformL4.renderer.enabled = true;
			MeshCollider meshCollider = _goMainPlatformL4.GetComponent<MeshCollider>();
			meshCollider.isTrigger = false;
		}
		if(collider.name == "CimentCafetiereDown")
		{
			_goMainPlatformL4.renderer.enabled = true;
			MeshCollider meshCollider = _goMainPlatformL4.GetComponent<MeshCollider>();
			meshCollider.isTrigger = false;
		}
		
	}
#endregion

#region HUD Handling
	/// <summary>
	/// The dial is rotated by saving GUI.matrix, rotating around its centre, drawing it and
	/// restoring the matrix, so the tutorial images below are drawn unrotated.
	/// </summary>
	private void OnGUI()
	{
		Matrix4x4 matrixGUI = GUI.matrix;
		GUIUtility.RotateAroundPivot(_fAngleHUD, _posCenterHUD);
		// The dial is hidden while MenuPause.g_bPauseGame is true; the tutorial images are not.
		if(MenuPause.g_bPauseGame == false)
		{
			Rect ProgressBarRect = new Rect(_posHUD.x, _posHUD.y, _timeHUD.width, _timeHUD.height);
			GUI.DrawTexture(ProgressBarRect, _timeHUD);
		}
		GUI.matrix = matrixGUI;
		//----------------------Display GUI On Play/Pause--------------------
		if(_guiTutoPlayPause == true)
		{
			// All three tutorial images share one rectangle, so if several flags are true the
			// later one is drawn on top.
			Rect PlayPausePosition = new Rect(xLabel, yLabel, 1024, 512);
			GUI.Label(PlayPausePosition,_texGUITutoPlayPause);
		}
		//----------------------Display GUI On Forward-----------------------
		if(_guiTutoForward == true)
		{
			Rect ForwardPosition = new Rect(xLabel, yLabel, 1024, 512);
			GUI.Label(ForwardPosition,_texGUITutoForward);
		}
		//----------------------Display GUI On Rewind-----------------------
		if(_guiTutoRewind == true)
		{
			Rect RewindPosition = new Rect(xLabel, yLabel, 1024, 512);
			GUI.Label(RewindPosition,_texGUITutoRewind);
		}
	}
#endregion

#region FunctionActivateL2L3
	/// <summary>
	/// Enables the prism's trigger animation, plays it and applies the black texture.
	/// </summary>
	void activePlatformL1toL2()
	{
		animationsTriggerState[(int)saveIndexAnimTrigger["_AnimPlatformL1toL2"]].enabled = true;
		_goPrisme.animation.Play("_AnimPlatformL1toL2");
		_goPrisme.renderer.material.mainTexture = _blackPlateformeL1toL2;
	}
	
	//On prend en compte les conditions pour activer la plateforme en noir ou en blanc
	void activePlatformL2toL3()
	{
		// Only a count of exactly 2 plays the black variant; any other value, such as 0, 1 or 3,
		// plays the white clip with the white texture.
		if(_levelCompletedOnFloor2 != 2)
		{
			_goPrisme.animation.Play("wAnimPlatformL2toL3");
			_goPrisme.renderer.material.mainTexture = _whitePlateformePrisme;
		}
		else
		{
			_goPrisme.animation.Play("_AnimPlatformL2toL3");
			_goPrisme.renderer.material.mainTexture = _blackPlateformeL1toL2;
		}
	}
#endregion		
}
