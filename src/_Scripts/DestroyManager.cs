/*
 * Removes the scene content of finished levels. Start caches each needed GameObject once by
 * searching the scene by name, and the private DestroyLevel1 to DestroyLevel6 and DestroyFloor1
 * methods later act on those cached references. Most objects are destroyed outright, but pontoons
 * and boxes lose only their Rigidbody, and the level-3 root only has its renderer switched off.
 * Start must have run before any teardown method, because every reference is null until it does.
 */
using UnityEngine;

public class DestroyManager : MonoBehaviour {

	// bouteille
	private GameObject _level1;
	private GameObject _hallway1;
	private GameObject _out1;
	private GameObject _deathZonePlayPause;
	private GameObject _glowLevel1;
	
	/// <summary>
	/// These are the fifteen level-1 pontoons. DestroyLevel1 removes only their Rigidbody, so the
	/// pontoon objects themselves stay in the scene.
	/// </summary>
	private GameObject _goPonton1PP;
	private GameObject _goPonton2PP;
	private GameObject _goPonton3PP;
	private GameObject _goPonton4PP;
	private GameObject _goPonton5PP;
	private GameObject _goPonton6PP;
	private GameObject _goPonton7PP;
	private GameObject _goPonton8PP;
	private GameObject _goPonton9PP;
	private GameObject _goPonton10PP;
	private GameObject _goPonton11PP;
	private GameObject _goPonton12PP;
	private GameObject _goPonton13PP;
	private GameObject _goPonton14PP;
	private GameObject _goPonton15PP;

	// tasse bureau
	private GameObject _level2;
	private GameObject _hallway2;
	private GameObject _out2;
	private GameObject _deathZoneForward;
	private GameObject _glowLevel2;

	// microphone
	private GameObject _level3;
	private GameObject _hallway3;
	private GameObject _out3;
	private GameObject _deathZoneRewind;
	private GameObject _glowLevel3;

	/// <summary>
	/// These are the movable boxes of level 3. As with the pontoons, only their Rigidbody
	/// components are destroyed, never the boxes themselves.
	/// </summary>
	private GameObject _box02;
	private GameObject _box24;
	private GameObject _box25;
	private GameObject _box26;
	private GameObject _box27;
	private GameObject _box28;
	private GameObject _box29;
	private GameObject _box30;
	private GameObject _box32;
	private GameObject _box33;
	private GameObject _box34;
	private GameObject _box37;
	private GameObject _box35;
	/// <summary>
	/// The floor and doors are looked up together with the level-3 objects. DestroyFloor1 removes
	/// them separately, not DestroyLevel3.
	/// </summary>
	private GameObject _floor1;
	private GameObject _porte1;
	private GameObject _porte2;
	private GameObject _porte3;

	// tasse cafe

	private GameObject _level4Part1;
	private GameObject _level4Part2;
	private GameObject _level4Part3;
	private GameObject _level4Part4;
	private GameObject _level4PartCafetiere;
	private GameObject _level4PlateformBeforePonton;
	private GameObject _out4;
	private GameObject _platformSwitch2;
	private GameObject _platformSwitch1;
	private GameObject _jesus1;
	private GameObject _jesus2;
	private GameObject _glow4;
	private GameObject _hallway4;


	// cafe a la goutte
	private GameObject _glowLevel5;
	private GameObject _level5;
	
	private GameObject _platformeStatic3;
	
	private GameObject _platformeL5S1;
	private GameObject _platformeL5S2;
	
	private GameObject _jesus3;
	private GameObject _jesus4;

	private GameObject _hallway5;
	private GameObject _in5;

	private GameObject _staticAfterPonton;

	private GameObject _out5;

	/// <summary>
	/// These are the eleven level-5 pontoons. They are handled like the level-1 pontoons:
	/// DestroyLevel5 removes only their Rigidbody.
	/// </summary>
	private GameObject _p1L5;
	private GameObject _p2L5;
	private GameObject _p3L5;
	private GameObject _p4L5;
	private GameObject _p5L5;
	private GameObject _p6L5;
	private GameObject _p7L5;
	private GameObject _p8L5;
	private GameObject _p9L5;
	private GameObject _p10L5;
	private GameObject _p11L5;
	

	private GameObject _level6;
	private GameObject _cyl1;
	private GameObject _cyl2;
	private GameObject _cyl3;
	private GameObject _glow6;


	/// <summary>
	/// GameObject.Find searches the whole scene, so each object is looked up once here and the
	/// teardown methods never search. Find returns only active objects, so a name that is missing
	/// or inactive at this point leaves its field null. If several objects share a name, only one
	/// of them is kept.
	/// </summary>
	void Start () {

		_level1 = GameObject.Find ("Level1");
		_hallway1 = GameObject.Find ("Hallway1");
		_out1 = GameObject.Find ("Out1");
		_deathZonePlayPause = GameObject.Find ("DeathZonePlayPause");
		_glowLevel1 = GameObject.Find ("GlowLVL1");
		_goPonton1PP = GameObject.Find ("Ponton1");
		_goPonton2PP = GameObject.Find ("Ponton2");
		_goPonton3PP = GameObject.Find ("Ponton3");
		_goPonton4PP = GameObject.Find ("Ponton4");
		_goPonton5PP = GameObject.Find ("Ponton5");
		_goPonton6PP = GameObject.Find ("Ponton6");
		_goPonton7PP = GameObject.Find ("Ponton7");
		_goPonton8PP = GameObject.Find ("Ponton8");
		_goPonton9PP = GameObject.Find ("Ponton9");
		_goPonton10PP = GameObject.Find ("Ponton10");
		_goPonton11PP = GameObject.Find ("Ponton11");
		_goPonton12PP = GameObject.Find ("Ponton12");
		_goPonton13PP = GameObject.Find ("Ponton13");
		_goPonton14PP = GameObject.Find ("Ponton14");
		_goPonton15PP = GameObject.Find ("Ponton15");



		_level2 = GameObject.Find ("Level2");
		_hallway2 = GameObject.Find ("Hallway2");
		_out2 = GameObject.Find ("Out2");
		_deathZoneForward = GameObject.Find ("DeathZoneForward");
		_glowLevel2 = GameObject.Find ("GlowLVL2");


		// bureau microphone

		_level3 = GameObject.Find ("Level3");
		_hallway3 = GameObject.Find ("Hallway3");
		_out3 = GameObject.Find ("Out3");
		_deathZoneRewind = GameObject.Find ("DeathZoneRewind");
		_glowLevel3 = GameObject.Find ("GlowLVL3");

		
		_box02 = GameObject.Find("Box02");
		_box24 = GameObject.Find("Box24");
		_box25 = GameObject.Find("Box25");
		_box26 = GameObject.Find("Box26");
		_box27 = GameObject.Find("Box27");
		_box28 = GameObject.Find("Box28");
		_box29 = GameObject.Find("Box29");
		_box30 = GameObject.Find("Box30");
		_box32 = GameObject.Find("Box32");
		_box33 = GameObject.Find("Box33");
		_box34 = GameObject.Find("Box34");
		_box37 = GameObject.Find("Box37");
		// The field for box 35 holds the object named Box35_Pivot, so DestroyLevel3 removes that
		// object's Rigidbody.
		_box35 = GameObject.Find("Box35_Pivot");
		_floor1 = GameObject.Find("Floor1");
		_porte1 = GameObject.Find("Porte1");
		_porte2 = GameObject.Find("Porte2");
		_porte3 = GameObject.Find("Porte3");
		


		
		_level4PartCafetiere = GameObject.Find("Level4_PartCafetiere");
		_level4Part1 = GameObject.Find("Level4_Part1");
		_level4Part2 = GameObject.Find("Level4_Part2");
		_level4Part3 = GameObject.Find("Level4_Part3");
		_level4Part4 = GameObject.Find("Level4_Part4");
		_level4PlateformBeforePonton = GameObject.Find("LVL4_PlateformePonton");
		_out4 = GameObject.Find ("LVL4_Out");
		_platformSwitch2 = GameObject.Find("LVL4_SwitchPlace");
		_platformSwitch1 = GameObject.Find ("LVL4_PlateformeInterrupteur");
		_jesus1 = GameObject.Find ("CapsuleJesus1");
		_jesus2 = GameObject.Find ("CapsuleJesus2");
		_glow4 = GameObject.Find ("GlowLVL4");
		_hallway4 = GameObject.Find ("Hallway4");


		
		_glowLevel5 = GameObject.Find ("GlowLVL5");
		_level5 = GameObject.Find ("Level5");

		_platformeStatic3 = GameObject.Find ("Level5_PlatformStatic3");
		
		_platformeL5S1 = GameObject.Find ("Level5_NewInterrupteur1");
		_platformeL5S2 = GameObject.Find ("Level5_NezPlatformInterrupteur2");
		
		_jesus3 = GameObject.Find ("CapsuleJesus3");
		_jesus4 = GameObject.Find ("CapsuleJesus4");

		_hallway5 = GameObject.Find ("Hallway5");
		_in5 = GameObject.Find ("In5");

		_staticAfterPonton = GameObject.Find ("Level5_NewAfterPonton");

		_out5 = GameObject.Find ("Level5_Out");

		_p1L5 = GameObject.Find("Level5_Ponton1");
		_p2L5 = GameObject.Find("Level5_Ponton2");
		_p3L5 = GameObject.Find("Level5_Ponton3");
		_p4L5 = GameObject.Find("Level5_Ponton4");
		_p5L5 = GameObject.Find("Level5_Ponton5");
		_p6L5 = GameObject.Find("Level5_Ponton6");
		_p7L5 = GameObject.Find("Level5_Ponton7");
		_p8L5 = GameObject.Find("Level5_Ponton8");
		_p9L5 = GameObject.Find("Level5_Ponton9");
		_p10L5 = GameObject.Find("Level5_Ponton10");
		_p11L5 = GameObject.Find("Level5_Ponton11");


		_glow6 = GameObject.Find("GlowLVL6");
		_level6 = GameObject.Find ("Level6");
		_cyl1 = GameObject.Find("LVL6_Cylindre1");
		_cyl2 = GameObject.Find("LVL6_Cylindre2Projection");
		_cyl3 = GameObject.Find("LVL6_Cylindre3");
	}
	
	/// <summary>
	/// Removes the level-1 geometry, hallway, exit, death zone and glow, then strips the pontoons
	/// of physics. Object.Destroy delays the actual removal until after the current update loop, so
	/// other scripts can still reach these objects for the rest of this frame.
	/// </summary>
	private void DestroyLevel1(){
	
		Object.Destroy(_level1);
		Object.Destroy(_hallway1);
		Object.Destroy (_out1);
		Object.Destroy(_deathZonePlayPause);
		Object.Destroy(_glowLevel1);
		// Destroying only the Rigidbody stops physics from moving the pontoon, while its colliders
		// and mesh remain. A null pontoon field throws here and stops the lines that follow.
		Object.Destroy(_goPonton1PP.rigidbody);
		Object.Destroy(_goPonton2PP.rigidbody);
		Object.Destroy(_goPonton3PP.rigidbody);
		Object.Destroy(_goPonton4PP.rigidbody);
		Object.Destroy(_goPonton5PP.rigidbody);
		Object.Destroy(_goPonton6PP.rigidbody);
		Object.Destroy(_goPonton7PP.rigidbody);
		Object.Destroy(_goPonton8PP.rigidbody);
		Object.Destroy(_goPonton9PP.rigidbody);
		Object.Destroy(_goPonton10PP.rigidbody);
		Object.Destroy(_goPonton11PP.rigidbody);
		Object.Destroy(_goPonton12PP.rigidbody);
		Object.Destroy(_goPonton13PP.rigidbody);
		Object.Destroy(_goPonton14PP.rigidbody);
		Object.Destroy(_goPonton15PP.rigidbody);

	}
	
	private void DestroyLevel2(){
		Object.Destroy(_level2);
		Object.Destroy(_hallway2);
		Object.Destroy (_out2);
		Object.Destroy(_deathZoneForward);
		Object.Destroy(_glowLevel2);
		
	}
	
	/// <summary>
	/// Unlike the other levels, the level-3 root object is kept and only hidden, so its other
	/// components stay live.
	/// </summary>
	private void DestroyLevel3(){

		// This disables only the Renderer on the root object. Renderers on child objects are not
		// affected, and the line throws if the root has no Renderer.
		_level3.renderer.enabled = false;

		Object.Destroy(_hallway3);
		Object.Destroy (_out3);
		Object.Destroy(_deathZoneRewind);
		Object.Destroy(_glowLevel3);

		// The thirteen boxes lose their physics but keep their colliders, the same handling the
		// pontoons get in DestroyLevel1.
		Object.Destroy(_box02.rigidbody);
		Object.Destroy(_box24.rigidbody);
		Object.Destroy(_box25.rigidbody);
		Object.Destroy(_box26.rigidbody);
		Object.Destroy(_box27.rigidbody);
		Object.Destroy(_box28.rigidbody);
		Object.Destroy(_box29.rigidbody);
		Object.Destroy(_box30.rigidbody);
		Object.Destroy(_box32.rigidbody);
		Object.Destroy(_box33.rigidbody);
		Object.Destroy(_box34.rigidbody);
		Object.Destroy(_box35.rigidbody);
		Object.Destroy(_box37.rigidbody);

	}
	
	private void DestroyLevel4(){
		Object.Destroy(_level4PartCafetiere);
		Object.Destroy(_level4Part1);
		Object.Destroy(_level4Part2);
		Object.Destroy(_level4Part3);
		Object.Destroy(_level4Part4);
		
		Object.Destroy(_level4PlateformBeforePonton);
		Object.Destroy(_platformSwitch2);
		Object.Destroy(_platformSwitch1);
		
		Object.Destroy(_jesus1);
		Object.Destroy(_jesus2);

		Object.Destroy(_glow4);
		Object.Destroy(_hallway4);

	}
	
	/// <summary>
	/// Destroys the level-5 root and its separate pieces outright. It then freezes the pontoons by
	/// removing their Rigidbody components, as in level 1.
	/// </summary>
	private void DestroyLevel5(){
		Object.Destroy(_glowLevel5);
		Object.Destroy(_level5);

		Object.Destroy(_platformeStatic3);
		Object.Destroy(_platformeL5S1);
		Object.Destroy(_platformeL5S2);
	
		Object.Destroy(_jesus3);
		Object.Destroy(_jesus4);

	
		Object.Destroy(_hallway5);
		Object.Destroy(_in5);
	
		Object.Destroy(_staticAfterPonton);
		
		Object.Destroy (_out5);

		Object.Destroy(_p1L5.rigidbody);
		Object.Destroy(_p2L5.rigidbody);
		Object.Destroy(_p3L5.rigidbody);
		Object.Destroy(_p4L5.rigidbody);
		Object.Destroy(_p5L5.rigidbody);
		Object.Destroy(_p6L5.rigidbody);
		Object.Destroy(_p7L5.rigidbody);
		Object.Destroy(_p8L5.rigidbody);
		Object.Destroy(_p9L5.rigidbody);
		Object.Destroy(_p10L5.rigidbody);
		Object.Destroy(_p11L5.rigidbody);

	}
	
	/// <summary>
	/// Destroys the level-6 glow, the level-6 root, and the first and third cylinders.
	/// </summary>
	private void DestroyLevel6(){

		Object.Destroy(_glow6);
		Object.Destroy(_level6);
		Object.Destroy(_cyl1);
		Object.Destroy(_cyl3);
	}

	/// <summary>
	/// Destroys the floor and the three doors found in the level-3 block of Start, independently of
	/// DestroyLevel3.
	/// </summary>
	private void DestroyFloor1(){
		Object.Destroy(_floor1);
		Object.Destroy(_porte1);
		Object.Destroy(_porte2);
		Object.Destroy(_porte3);
	}

}
