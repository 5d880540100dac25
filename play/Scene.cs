// Stream's scene, made as the game's Unity scene has it: the objects that the scripts look up by name,
// with the components that they use on each, the named animation states, the respawn markers, and the
// scripts where the game puts them. No scene file of Unity's is read: places and bounds are the host's,
// enough for every job of the scripts to run.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the scene from a few static helpers. Objects are looked up later only by name through
/// GameObject.Find, so Load makes each object before States, Playing or Place looks it up.
/// </summary>
public static class Scene
{
	// Loads the scene in place of the one before; returns the player
	public static GameObject Load()
	{
		// Destroys every GameObject from an earlier load before anything new is made.
		foreach (Object old in Object.FindSceneObjectsOfType(typeof(GameObject)))
			Object.Destroy(old);

		// Floor 1 : levels 1 to 3 (play/pause, forward, rewind)
		Solids("Floor1", "Level1", "Level2", "Level3", "Hallway1", "Hallway2", "Hallway3", "Out1", "Out2", "Out3",
			"GlowLVL1", "GlowLVL2", "GlowLVL3", "BoxWhite1Rewind", "BoxWhite2Rewind", "Level2_PontonForward", "Level3_BridgeRewind");
		// Numbered yields Ponton1 to Ponton15, then Level5_Ponton1 to Level5_Ponton11. With a
		// single name, Solids returns a one-element array, so [0] is that object, and it gets a
		// Rigidbody beside its Renderer and BoxCollider.
		foreach (string name in Numbered("Ponton", 15).Concat(Numbered("Level5_Ponton", 11))
			.Concat(new[] { "Box02", "Box24", "Box25", "Box26", "Box27", "Box28", "Box29", "Box30", "Box32", "Box33", "Box34", "Box37", "Box35_Pivot" }))
			Solids(name)[0].AddComponent<Rigidbody>();
		States("Level2_PontonForward", "_AnimPontonForward");
		States("Level3_BridgeRewind", "_AnimBridgeRewind");
		States("BoxWhite1Rewind", "wAnimBridgeForwardWhiteBox2");
		States("BoxWhite2Rewind", "wAnimBridgeForwardWhiteBox");
		// Uses the same range as the Ponton objects made above. Each plays the animation with its
		// own number, so Ponton7 plays AnimPonton7.
		for (int i = 1; i <= 15; i++)
			Playing("Ponton" + i, "AnimPonton" + i);

		// Floor 2 : level 4
		Solids("Level4_PartCafetiere", "Level4_Part1", "Level4_Part2", "Level4_Part3", "Level4_Part4", "LVL4_PlateformePonton", "LVL4_Out",
			"LVL4_SwitchPlace", "LVL4_PlateformeInterrupteur", "GlowLVL4", "Hallway4", "LVL4_Plateforme3", "Level4_Plateforme4WhiteToBlack",
			"LVL4_PlateformePontonProjection", "LVL4_PlateformePontonProjectionBottom", "LVL4_PlateformePontonProjectionRight",
			"LVL4_PlateformePontonProjectionLeft", "LVL4_PlateformePontonProjectionFront", "LVL4_PlateformePontonProjectionTop",
			"Level4_PlateformePontonProjectionWhiteToBlack", "BoxCollisionL4PlateformeRapide");
		// The array from Solids passes straight into the params parameter of Hide. Both platforms
		// keep their BoxCollider and stay solid, but they are not drawn.
		Hide(Solids("LVL4_PlateformeBqck", "LVL4_PlateformeFront"));
		// Drawn and solid through a MeshCollider instead of the BoxCollider that Solids would add.
		Make("LVL4_Plateforme1", typeof(Renderer), typeof(MeshCollider));
		States("LVL4_Plateforme1", "_AnimPlateform1Level4");
		for (int i = 1; i <= 13; i++)
		{
			// Each platform is made before States, since States finds it by the same name.
			Solids("LVL4_Ponton" + i);
			States("LVL4_Ponton" + i, "_AnimPonton" + i);
		}
		// Only the first state, wAnimPlateform3Level4, starts playing. AnimPlateform3Level4 is
		// just added, stopped.
		Playing("LVL4_Plateforme3", "wAnimPlateform3Level4", "AnimPlateform3Level4");
		States("Level4_Plateforme4WhiteToBlack", "wAnimL4WhiteToBlack");
		Playing("LVL4_PlateformePontonProjection", "wAnimPlatformPontonProjection", "AnimPlatformPontonProjection");
		States("Level4_PlateformePontonProjectionWhiteToBlack", "wAnimTest");
		// Bounds take a centre and a full size. Centre y 14 with height 0.4 spans y 13.8 to 14.2,
		// and x and z span -2 to 2.
		Place("LVL4_Plateforme3", new Vector3(0, 14.0f, 0), new Vector3(4, 0.4f, 4));
		Place("LVL4_PlateformePontonProjection", new Vector3(0, 13.5f, 0), new Vector3(4, 0.4f, 4));

		// Floor 2 : level 5
		Solids("GlowLVL5", "Level5", "Level5_PlatformStatic3", "Level5_NewInterrupteur1", "Level5_NezPlatformInterrupteur2", "Hallway5", "In5",
			"Level5_NewAfterPonton", "Level5_Out", "Level5_Bloquante", "Level5_PlatformDesyncrho1", "Level5_PlatformDesyncrho3", "Level5_PlatformUp3",
			"Level5_PlateformesWhiteToBlack1", "Level5_PlateformesWhiteToBlack2", "Level5_WhitetoBlackTop_Pivot", "Level5_WhitetoBlackBottom_Pivot",
			"Level5_WhitetoBlackRight_Pivot", "Level5_WhitetoBlackLeft_Pivot", "Level5_WhitetoBlackFront_Pivot", "Level5_WhitetoBlackBack_Pivot");
		Hide(Solids("Level5_WhiteToBlack2Back_Pivot", "Level5_WhiteToBlack2Bottom_Pivot", "Level5_WhiteToBlack2Front_Pivot",
			"Level5_WhiteToBlack2Left_Pivot", "Level5_WhiteToBlack2Top_Pivot"));
		Playing("Level5_PlatformUp3", "wAnimPlatformUp3L5", "AnimPlatformUp3L5_2");
		Playing("Level5_Bloquante", "wAnimWallL5", "AnimWallL5");
		Playing("Level5_PlatformDesyncrho1", "wAnimPlatformDesynch1L5");
		Playing("Level5_PlatformDesyncrho3", "wAnimPlatformDesynch3L5");
		States("Level5_PlateformesWhiteToBlack1", "wAnimL5Switch1");
		States("Level5_PlateformesWhiteToBlack2", "wAnimL5Switch2");
		Place("Level5_PlatformUp3", new Vector3(0, 46.7f, 0), new Vector3(4, 0.4f, 4));
		// The blocking wall overlaps the first desynchronised platform, not the third
		Place("Level5_Bloquante", new Vector3(0, 40, -21), new Vector3(4, 4, 2));
		Place("Level5_PlatformDesyncrho1", new Vector3(1, 40, -19), new Vector3(2, 0.4f, 4));
		Place("Level5_PlatformDesyncrho3", new Vector3(10, 40, -19), new Vector3(2, 0.4f, 4));

		// Floor 3 : level 6, the prism between the floors, the doors, the credits
		Solids("GlowLVL6", "Level6", "LVL6_Cylindre1", "LVL6_Cylindre2Projection", "LVL6_Cylindre3", "PlatformL1toL2");
		Playing("LVL6_Cylindre1", "AnimCylindre1");
		Playing("LVL6_Cylindre2Projection", "AnimCylindre2");
		Playing("LVL6_Cylindre3", "AnimCylindre3");
		States("PlatformL1toL2", "_AnimPlatformL1toL2", "_AnimPlatformL2toL3", "wAnimPlatformL2toL3");
		// Porte1 to Porte6.
		foreach (string name in Numbered("Porte", 6))
		{
			GameObject door = Make(name, typeof(Renderer), typeof(MeshCollider));
			Hide(door);
			// The MeshCollider added by Make is the object's collider. As a trigger it reports
			// contact without blocking the player.
			door.collider.isTrigger = true;
		}
		Hide(Solids("BillboardCreditsErgo", "BillboardCreditsGD", "BillboardCreditsDevA", "BillboardCreditsPA", "BillboardCreditsDevB", "BillboardCreditsSon"));

		// Triggers and switches
		foreach (string name in Numbered("TriggerInLevel", 6).Concat(Numbered("TriggerExitLevel", 6))
			.Concat(new[] { "DeathZoneLevel4", "DeathZoneLevel5", "DeathZoneLevel6", "TriggerDisplayGuiTutoRewind", "InLevel4", "CimentCafetiereDown", "CimentCafetiereUp", "TriggerTargetFloor2", "DisableGuiTuto",
				"DeathZonePlayPause", "DeathZoneForward", "DeathZoneRewind", "TriggerTopCafetiere", "RespawnCyl2Level6" }))
			Make(name, typeof(BoxCollider)).collider.isTrigger = true;
		// CapsuleCollider objects drawn as solids, with their box collider turned into a trigger.
		foreach (GameObject capsule in Solids(Numbered("CapsuleJesus", 4)))
			capsule.collider.isTrigger = true;

		// Respawn markers, looking the way that FirstPersonOne turns the player there
		Marker("RespawnFloor1", 0, 1, 0, 0);
		Marker("RespawnFloor2", 0, 11, 0, 0);
		Marker("RespawnFloor3", 0, 51, 0, 0);
		Marker("RespawnDeathPlayPause", -20, 1, 10, 90.22053f);
		Marker("RespawnDeathForward", 0, 1, 20, 0);
		Marker("RespawnDeathRewind", 20, 1, 10, -91.2768f);
		Marker("RespawnDeathLevel4", -20, 15, 30, -94.78172f);
		Marker("RespawnDeathLevel4Switch1", -30, 15, 40, -178.9375f);
		Marker("RespawnDeathLevel4Switch2", -40, 15, 50, -230.2741f);
		Marker("RespawnDeathLevel5", 20, 41, 30, 89.22142f);
		Marker("RespawnDeathLevel5Switch1", 30, 47, 40, -48.7193f);
		Marker("RespawnDeathLevel5Switch2", 40, 41, 50, 92.40637f);
		Marker("RespawnDeathLevel6", 0, 61, 30, 0.92f);
		Marker("RespawnDeathLevel6Cyl2", 0, 61, 50, -36.31034f);

		// Camera, sound, help, parcours and the stream screens
		foreach (Behaviour effect in Make("Main Camera", typeof(MotionBlur), typeof(NoiseEffect)).GetComponents<Behaviour>())
			effect.enabled = false;
		Make("FMOD", typeof(FMODManager));
		Make("Commands", typeof(GUIText), typeof(DisplayCommand));
		Make("Parcours", typeof(Renderer), typeof(SwitchAlphaParcours));
		// Each Frames call gives four 256 by 256 textures, named from the argument with _0 to _3
		// appended, for example Floor1Rooms2_0.
		StreamTextures floor1 = Make("StreamScreenFloor1", typeof(Renderer), typeof(StreamTextures)).GetComponent<StreamTextures>();
		floor1.frames = Frames("Floor1Rooms0");
		floor1.frames2 = Frames("Floor1Rooms1");
		floor1.frames3 = Frames("Floor1Rooms2");
		floor1.frames4 = Frames("Floor1Rooms3");
		StreamTexturesFloor2 floor2 = Make("StreamScreenFloor2", typeof(Renderer), typeof(StreamTexturesFloor2)).GetComponent<StreamTexturesFloor2>();
		floor2.frames = Frames("Floor2Rooms3");
		floor2.frames2 = Frames("Floor2Rooms4");
		floor2.frames3 = Frames("Floor2Rooms5");
		Make("StreamScreenFloor3", typeof(Renderer), typeof(StreamTexturesFloor3)).GetComponent<StreamTexturesFloor3>().frames = Frames("Floor3");

		// The player, on its first respawn marker
		GameObject player = Make("Player", typeof(FirstPersonOne), typeof(TimeMaster), typeof(SwitchTextures), typeof(DestroyManager), typeof(GuiTuto));
		// Puts the player at the position of RespawnFloor1, which is 0, 1, 0.
		player.transform.position = GameObject.Find("RespawnFloor1").transform.position;
		return player;
	}

	/// <summary>
	/// Adds the components in the order given. With no types, the object has only its Transform.
	/// </summary>
	static GameObject Make(string name, params Type[] components)
	{
		GameObject gameObject = new GameObject(name);
		foreach (Type component in components)
			gameObject.AddComponent(component);
		return gameObject;
	}

	// Level objects: seen, and solid
	static GameObject[] Solids(params string[] names) => names.Select(name => Make(name, typeof(Renderer), typeof(BoxCollider))).ToArray();

	/// <summary>
	/// Counts from 1, so Numbered("Porte", 6) gives Porte1 to Porte6. A count of 0 gives an empty
	/// array.
	/// </summary>
	static string[] Numbered(string name, int count) => Enumerable.Range(1, count).Select(i => name + i).ToArray();

	/// <summary>
	/// Turns off only the Renderer, so colliders keep working.
	/// </summary>
	static void Hide(params GameObject[] gameObjects)
	{
		foreach (GameObject gameObject in gameObjects)
			gameObject.renderer.enabled = false;
	}

	// Animation states, stopped
	static void States(string name, params string[] states)
	{
		// Expects an object of that name to exist already.
		GameObject gameObject = GameObject.Find(name);
		// Reuses an Animation the object already has, so repeated calls on the same object add
		// states to one component.
		Animation animation = gameObject.animation ? gameObject.animation : gameObject.AddComponent<Animation>();
		foreach (string state in states)
			animation.AddState(state);
	}

	// Animation states, the first one playing
	static void Playing(string name, params string[] states)
	{
		// The first state is added before it is played, and states must hold at least one name for
		// states[0].
		States(name, states);
		GameObject.Find(name).animation.Play(states[0]);
	}

	/// <summary>
	/// Overrides the drawn bounds that scripts read from the renderer. The collider is not moved.
	/// </summary>
	static void Place(string name, Vector3 center, Vector3 size) => GameObject.Find(name).renderer.bounds = new Bounds(center, size);

	static void Marker(string name, float x, float y, float z, float yaw)
	{
		// A bare object with no components, read only for its transform.
		Transform marker = new GameObject(name).transform;
		marker.position = new Vector3(x, y, z);
		// The marker has no parent, so its local rotation is its world rotation. A yaw of 90.22053
		// turns the forward axis to almost +x.
		marker.localRotation = Quaternion.AngleAxis(yaw, Vector3.up);
	}

	// Four distinctly named frames of a stream screen
	static Texture2D[] Frames(string name) => Enumerable.Range(0, 4).Select(i => new Texture2D(256, 256) { name = name + "_" + i }).ToArray();
}
