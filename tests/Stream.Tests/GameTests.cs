/*
 * Drives the whole game through Game.Command, one text line at a time, and checks what the scripts
 * leave in their statics, scene objects, GUI drawings and sound events. Each test builds a game
 * with NewGame, which first resets the static fields the scripts share and gives pad one its
 * default state. It then sends pad, trigger and frame commands through Run, and asserts once
 * frames have passed. Because the shared state lives in statics, the tests run one after another
 * and never in parallel. The helpers look objects up by scene name, so each assertion reads what
 * the latest frames produced.
 */
using System;
using System.Linq;
using FMOD;
using UnityEngine;
using Xunit;
using Event = FMOD.Event;

// The scripts keep their state in statics: one game at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// A fresh game, the scripts' statics as at launch and the pad not yet given, after its first frame where asked
	static Game NewGame(bool firstFrame = true)
	{
		// Every field the scripts share is set back here, because all tests run in one process in
		// turn and a value left by an earlier test would change the next one's results.
		TimeMaster._levelCompletedOnFloor2 = 0;
		TimeMaster._guiTutoForward = false;
		SwitchTextures.g_nbRoomAchieved = 0;
		FirstPersonOne.g_isLockedControl = false;
		FirstPersonOne.g_RotationXAfterRespawn = 0;
		FirstPersonOne.g_isActivatedSwitch4L5 = false;
		MotionBlur._enfoncementGachette = 0;
		MenuPause.g_bPauseGame = false;
		// default gives a pad that reads not connected, with both buttons released and every
		// trigger and stick at 0.
		XInputDotNetPure.GamePad.SetState(XInputDotNetPure.PlayerIndex.One, default);
		Game game = new Game();
		// With firstFrame false the caller sees the game before any frame has run, right after the
		// scene is set up.
		if (firstFrame)
			game.Command("frames 1");
		return game;
	}

	// Commands as a player types them; only "frames" prints
	static void Run(Game game, params string[] commands)
	{
		foreach (string command in commands)
		{
			// Any command other than frames must answer the empty string; the assertion message
			// joins the command and its answer, so a failing line names itself.
			string answer = game.Command(command);
			Assert.True(command.StartsWith("frames") || answer == "", command + ": " + answer);
		}
	}

	static GameObject Find(string name) => GameObject.Find(name);
	static string TextureOf(string name) => Find(name).renderer.material.mainTexture.name;
	static AnimationState State(string name, string state) => Find(name).animation[state];
	/// <summary>
	/// Reads from the last EventSystem created, so it follows the game built most recently.
	/// </summary>
	static Event Sound(string name) => EventSystem.last.events[name];
	/// <summary>
	/// True when any drawing in GUI.drawn uses a texture of this name, however many do.
	/// </summary>
	static bool Drawn(string texture) => GUI.drawn.Any(drawing => drawing.texture.name == texture);
	/// <summary>
	/// Single throws unless exactly one drawing uses the TimeHUD texture, so Dial fails outright
	/// while the dial is hidden.
	/// </summary>
	static float Dial() => GUI.drawn.Single(drawing => drawing.texture.name == "TimeHUD").angle;

	[Fact]
	public void TimeControlFollowsThePad()
	{
		Game game = NewGame();
		AnimationState plain = State("LVL6_Cylindre2Projection", "AnimCylindre2");
		// An X press held for two frames and then released toggles pause once: the first round
		// pauses, so time and the animation's speed both read 0, and the second round resumes at
		// 1.
		Run(game, "pad x", "frames 2", "pad", "frames 2");
		Assert.Equal(0, TimeMaster.g_fTimeControl);
		Assert.Equal(0, plain.speed);
		Run(game, "pad x", "frames 2", "pad", "frames 2");
		Assert.Equal(1, TimeMaster.g_fTimeControl);
		// A trigger scales time by its depth: lt=0.5 gives -2, and full lt gives -4 in the next
		// test; rt=0.75 gives 3, so full rt gives 4. Letting go returns time to 1.
		Run(game, "pad lt=0.5", "frames 2");
		Assert.Equal(-2, TimeMaster.g_fTimeControl);
		Assert.Equal(-2, plain.speed);
		Run(game, "pad rt=0.75", "frames 2");
		Assert.Equal(3, TimeMaster.g_fTimeControl);
		Run(game, "pad", "frames 1");
		Assert.Equal(1, TimeMaster.g_fTimeControl);

		// Level 6 halves every value: plain play reads 0.5, rt=1 reads 2 instead of 4, and lt=1
		// reads -2 instead of -4.
		Run(game, "enter TriggerInLevel6", "frames 1");
		Assert.Equal(0.5f, TimeMaster.g_fTimeControl);
		Run(game, "pad rt=1", "frames 1");
		Assert.Equal(2, TimeMaster.g_fTimeControl);
		Run(game, "pad lt=1", "frames 1");
		Assert.Equal(-2, TimeMaster.g_fTimeControl);
	}

	[Fact]
	public void PauseWhileATriggerIsHeldWinsUntilItIsLetGo()
	{
		Game game = NewGame();
		// The same steps run once with each trigger.
		foreach (string trigger in new[] { "lt=1", "rt=1" })
		{
			// Pressing X while the trigger stays held pauses the game, and time stays at 0 for as
			// long as that trigger is kept down.
			Run(game, "pad " + trigger, "frames 2", "pad x " + trigger, "frames 1");
			Assert.Equal(0, TimeMaster.g_fTimeControl);
			Run(game, "pad " + trigger, "frames 3");
			Assert.Equal(0, TimeMaster.g_fTimeControl);
			// A new trigger press takes effect again only after a frame with nothing held: full
			// travel then gives -4 or 4.
			Run(game, "pad", "frames 1", "pad " + trigger, "frames 1");
			Assert.Equal(trigger == "lt=1" ? -4 : 4, TimeMaster.g_fTimeControl);
			// Releasing everything leaves the game running at 1 before the second trigger's round.
			Run(game, "pad", "frames 1");
		}
	}

	[Fact]
	public void CameraEffectsFollowTime()
	{
		Game game = NewGame();
		GameObject camera = Find("Main Camera");
		Behaviour blur = camera.GetComponent<MotionBlur>(), noise = camera.GetComponent<NoiseEffect>();
		// The blur's strength follows the trigger's depth: rt=0.6 stores 0.6 and lt=0.3 stores
		// 0.3. With no trigger held, the blur is off.
		Run(game, "pad rt=0.6", "frames 1");
		Assert.True(blur.enabled);
		Assert.Equal(0.6f, MotionBlur._enfoncementGachette);
		Run(game, "pad", "frames 1");
		Assert.False(blur.enabled);
		Run(game, "pad lt=0.3", "frames 1");
		Assert.True(blur.enabled);
		Assert.Equal(0.3f, MotionBlur._enfoncementGachette);
		// Pausing turns the noise on and the blur off; resuming turns the noise off again.
		Run(game, "pad", "frames 1", "pad x", "frames 1");
		Assert.True(noise.enabled);
		Assert.False(blur.enabled);
		Run(game, "pad", "frames 1", "pad x", "frames 1");
		Assert.False(noise.enabled);
		// Level 6 plays at half speed: letting go of the trigger there turns the blur off too
		Run(game, "pad", "enter TriggerInLevel6", "pad lt=1", "frames 1", "pad", "frames 1");
		Assert.False(blur.enabled);
	}

	[Fact]
	public void TimeSoundsFollowTheState()
	{
		Game game = NewGame();
		Event forward = Sound("feedbacks/forward"), rewind = Sound("feedbacks/rewind");
		Func<float> pitch = () => Sound("pitch").parameters["vitesse_pitch"].value;
		// After 70 frames of plain play the pitch parameter reads 0.5; pause sets it to 0.25,
		// forward to 1 and rewind to 0.
		Run(game, "frames 70");
		Assert.Equal(0.5f, pitch());
		Assert.False(rewind.playing);
		Run(game, "pad x", "frames 1", "pad", "frames 1");
		Assert.Equal(0.25f, pitch());
		Assert.True(Sound("feedbacks/pause").playing);
		Run(game, "pad x", "frames 1", "pad", "frames 1");
		Assert.True(Sound("feedbacks/play").playing);

		// The tremble parameter stays small while the trigger is held, about 0.07 after 30 frames
		// forward. It climbs to about 0.85 in the 30 frames after release, and 40 frames later the
		// sound has stopped with its volume back at 1.
		Run(game, "pad rt=1", "frames 30");
		Assert.True(forward.playing);
		Assert.Equal(1.0f, pitch());
		Assert.InRange(forward.parameters["tremblements"].value, 0.06f, 0.08f);
		Run(game, "pad", "frames 30");
		Assert.True(forward.playing);
		Assert.InRange(forward.parameters["tremblements"].value, 0.8f, 0.9f);
		Run(game, "frames 40");
		Assert.False(forward.playing);
		Assert.Equal(1.0f, forward.volume);

		// Rewind follows the same pattern with its own parameter, which is nearer 0.18 while the
		// trigger is held.
		Run(game, "pad lt=1", "frames 30");
		Assert.True(rewind.playing);
		Assert.Equal(0.0f, pitch());
		Assert.InRange(rewind.parameters["tremblements_rewind"].value, 0.17f, 0.19f);
		Run(game, "pad", "frames 30");
		Assert.InRange(rewind.parameters["tremblements_rewind"].value, 0.8f, 0.9f);
		Run(game, "frames 40");
		Assert.False(rewind.playing);
	}

	[Fact]
	public void TheTimeDialAndTheTutorialsOfTheHUD()
	{
		Game game = NewGame();
		// turn holds a pad state for six frames and returns how far the dial moved, wrapped into
		// -180 to 180. From 350 to 4 degrees: -346 + 540 = 194, and 194 % 360 - 180 = 14.
		Func<string, float> turn = pad =>
		{
			float before = Dial();
			Run(game, pad, "frames 6");
			return (Dial() - before + 540) % 360 - 180;
		};
		// Plain play turns the dial 3 to 4 degrees in six frames, full forward more than ten times
		// that, rewind turns it backward, and pause not at all.
		float play = turn("pad");
		Assert.InRange(play, 3, 4);
		Assert.True(turn("pad rt=1") > 10 * play);
		Assert.True(turn("pad lt=1") < 0);
		Run(game, "pad", "pad x", "frames 1", "pad", "frames 1");
		Assert.Equal(0, turn("pad"));
		// While the pause menu is up, the dial is not drawn.
		MenuPause.g_bPauseGame = true;
		Run(game, "frames 1");
		Assert.False(Drawn("TimeHUD"));
		MenuPause.g_bPauseGame = false;

		// Entering level 1 while paused shows the PlayPause tutorial, and the next resume hides
		// it.
		Run(game, "pad x", "frames 1", "pad", "enter TriggerInLevel1", "frames 1");
		Assert.True(Drawn("PlayPause"));
		Run(game, "pad x", "frames 1", "pad", "frames 1");
		Assert.False(Drawn("PlayPause"));
		// In level 2 both the Forward and Rewind hints show, and each is cleared by one use of its
		// own trigger.
		Run(game, "enter TriggerInLevel2", "enter TriggerDisplayGuiTutoRewind", "frames 1");
		Assert.True(Drawn("Forward") && Drawn("Rewind"));
		Run(game, "pad rt=1", "frames 1", "pad", "frames 1");
		Assert.False(Drawn("Forward"));
		Run(game, "pad lt=1", "frames 1", "pad", "frames 1");
		Assert.False(Drawn("Rewind"));
		// DisableGuiTuto hides all three hints, even right after the triggers that show them.
		Run(game, "enter TriggerInLevel1", "enter TriggerInLevel2", "enter TriggerDisplayGuiTutoRewind", "enter DisableGuiTuto", "frames 1");
		Assert.False(Drawn("PlayPause") || Drawn("Forward") || Drawn("Rewind"));
	}

	[Fact]
	public void LevelTriggersStartTheirAnimations()
	{
		Game game = NewGame();
		Run(game, "enter TriggerInLevel2", "frames 1");
		Assert.True(State("Level2_PontonForward", "_AnimPontonForward").enabled);
		Run(game, "enter TriggerInLevel3", "frames 1");
		Assert.True(State("Level3_BridgeRewind", "_AnimBridgeRewind").enabled);
		Assert.True(State("BoxWhite1Rewind", "wAnimBridgeForwardWhiteBox2").enabled);
		Assert.True(State("BoxWhite2Rewind", "wAnimBridgeForwardWhiteBox").enabled);

		// A trigger's animation follows time once started only
		AnimationState ponton = State("LVL4_Ponton13", "_AnimPonton13");
		// Before level 4 has started, a full rewind leaves its animation at speed 1 while the
		// bridge already started runs at -4; after InLevel4, the same pad gives -4.
		Run(game, "pad lt=1", "frames 1");
		Assert.Equal(1, ponton.speed);
		Assert.Equal(-4, State("Level3_BridgeRewind", "_AnimBridgeRewind").speed);
		Run(game, "pad", "enter InLevel4", "frames 1");
		Assert.True(State("LVL4_Plateforme1", "_AnimPlateform1Level4").enabled);
		// InLevel4 starts all thirteen pontoons, numbered 1 to 13.
		Assert.All(Enumerable.Range(1, 13), i => Assert.True(State("LVL4_Ponton" + i, "_AnimPonton" + i).enabled));
		Run(game, "pad lt=1", "frames 1");
		Assert.Equal(-4, ponton.speed);

		GameObject platform = Find("LVL4_Plateforme1");
		// Standing in either cafetière trigger hides the platform and turns its collider into a
		// trigger; leaving restores both. Neither enter nor leave runs a frame here.
		foreach (string cafetiere in new[] { "CimentCafetiereDown", "CimentCafetiereUp" })
		{
			Run(game, "enter " + cafetiere);
			Assert.False(platform.renderer.enabled);
			Assert.True(platform.collider.isTrigger);
			Run(game, "leave " + cafetiere);
			Assert.True(platform.renderer.enabled);
			Assert.False(platform.collider.isTrigger);
		}
	}

	[Fact]
	public void CapsuleSwitchesRunTheirWhiteToBlackSequence()
	{
		Game game = NewGame();
		var switches = new[]
		{
			("CapsuleJesus1", "LVL4_PlateformeBqck", "LVL4_Plateforme3", "AnimPlateform3Level4", "BPlateforme_Standard"),
			("CapsuleJesus2", "LVL4_PlateformePontonProjectionTop", "LVL4_PlateformePontonProjection", "AnimPlatformPontonProjection", "BPlateforme_Standard"),
			("CapsuleJesus3", "Level5_WhitetoBlackTop_Pivot", "Level5_PlatformUp3", "AnimPlatformUp3L5_2", "BPlateforme_Standard"),
			("CapsuleJesus4", "Level5_WhiteToBlack2Top_Pivot", "Level5_Bloquante", "AnimWallL5", "BPlateformeBloquante")
		};
		// Entering a capsule darkens it and shows the pivot. 80 frames later the pivot is hidden,
		// the platform has its black texture and its next animation is enabled.
		foreach ((string capsule, string pivot, string platform, string next, string black) in switches)
		{
			Run(game, "enter " + capsule, "frames 1");
			Assert.Equal("DarkSwitch", TextureOf(capsule));
			Assert.True(Find(pivot).renderer.enabled, pivot);
			Assert.False(State(platform, next).enabled);
			Run(game, "frames 80");
			Assert.False(Find(pivot).renderer.enabled, pivot);
			Assert.Equal(black, TextureOf(platform));
			Assert.True(State(platform, next).enabled, next);
			// Once only
			Run(game, "enter " + capsule, "frames 1");
			Assert.False(Find(pivot).renderer.enabled, pivot);
		}
		// After all four switches: the switch sound is playing, the fast platform's box is a
		// trigger, the third switch's animation has run past 4.5, the Desyncrho1 animation is
		// stopped and Desyncrho3 runs at 1.
		Assert.True(Sound("feedbacks/int_blanc_noir").playing);
		Assert.True(Find("BoxCollisionL4PlateformeRapide").collider.isTrigger);
		Assert.True(State("Level5_PlatformUp3", "AnimPlatformUp3L5_2").time > 4.5f);
		Assert.Equal(0, State("Level5_PlatformDesyncrho1", "wAnimPlatformDesynch1L5").speed);
		Assert.Equal(1, State("Level5_PlatformDesyncrho3", "wAnimPlatformDesynch3L5").speed);
	}

	[Fact]
	public void ThePlayerWalksTurnsAndJumpsFromFlatGroundOnly()
	{
		Game game = NewGame();
		Transform player = game.player.transform;
		// ly=1 for 30 frames moves the player more than 1 along z, with x unchanged to three
		// places. rx=1 for 45 frames turns the view 90 degrees, after which forward runs along x.
		Run(game, "pad ly=1", "frames 30");
		Assert.True(player.position.z > 1);
		Assert.Equal(0, player.position.x, 3);
		Run(game, "pad rx=1", "frames 45");
		Assert.Equal(90, FirstPersonOne.g_RotationXAfterRespawn, 1);
		float x = player.position.x;
		Run(game, "pad ly=1", "frames 30");
		Assert.True(player.position.x > x + 1);

		Event jump = Sound("feedbacks/saut");
		// The jump sound plays only when standing on Floor1 named alone. With 40 after the name,
		// or with nothing under the player, A gives no sound. The three frames before each press
		// let the player settle first.
		Run(game, "pad", "stand Floor1 40", "frames 3", "pad a", "frames 1");
		Assert.False(jump.playing);
		Run(game, "pad", "stand", "frames 3", "pad a", "frames 1");
		Assert.False(jump.playing);
		Run(game, "pad", "stand Floor1", "frames 3");
		float ground = player.position.y;
		Run(game, "pad a", "frames 1");
		Assert.True(jump.playing);
		// Ten frames after the jump the player is more than 0.5 above the ground, and 60 frames
		// later back at exactly the height from before the jump.
		Run(game, "frames 10");
		Assert.True(player.position.y > ground + 0.5f);
		Run(game, "frames 60");
		Assert.Equal(ground, player.position.y);
	}

	[Fact]
	public void FinishingRoomsOneToThree()
	{
		Game game = NewGame();
		Vector3 respawn = Find("RespawnFloor1").transform.position;
		// Leaving level 1 puts the player on RespawnFloor1 with control locked, removes Level1,
		// shows the closed door and moves the floor and hallway textures on one step.
		Run(game, "pad ly=1", "frames 20", "enter TriggerExitLevel1", "frames 1");
		Assert.Equal(respawn, game.player.transform.position);
		Assert.True(FirstPersonOne.g_isLockedControl);
		Assert.Null(Find("Level1"));
		Assert.Null(Find("Ponton1").rigidbody);
		Assert.True(Find("Porte1").renderer.enabled);
		Assert.False(Find("Porte1").collider.isTrigger);
		Assert.Equal("Floor1_2", TextureOf("Floor1"));
		Assert.Equal("Hallway1_2", TextureOf("Hallway2"));

		// Each later exit moves Floor1's texture on by one, from 1_2 to 1_4.
		Run(game, "enter TriggerExitLevel2", "frames 1");
		Assert.Null(Find("Level2"));
		Assert.True(Find("Porte2").renderer.enabled);
		Assert.Equal("Floor1_3", TextureOf("Floor1"));
		Assert.Equal("Level123_3", TextureOf("Level3"));
		Assert.False(State("PlatformL1toL2", "_AnimPlatformL1toL2").enabled);

		// Level 3's exit hides Level3 rather than removing it, starts the platform from level 1 to
		// level 2 and shows the Forward hint.
		Run(game, "enter TriggerExitLevel3", "frames 1");
		Assert.False(Find("Level3").renderer.enabled);
		Assert.Null(Find("Box35_Pivot").rigidbody);
		Assert.True(Find("Porte3").renderer.enabled);
		Assert.Equal("Floor1_4", TextureOf("Floor1"));
		Assert.True(State("PlatformL1toL2", "_AnimPlatformL1toL2").enabled);
		Assert.Equal("PlateformeL1toL2", TextureOf("PlatformL1toL2"));
		Assert.True(Drawn("Forward"));
	}

	[Fact]
	public void FloorTwoAndTheEnd()
	{
		Game game = NewGame();
		Event element1 = Sound("ambiance/element1"), element2 = Sound("ambiance/element2"), element3 = Sound("ambiance/element3");
		// 320 frames give the ambiance cross-fade time to end: the old element falls under 0.05
		// and the next one plays above 0.95.
		Run(game, "enter TriggerTargetFloor2", "frames 320");
		Assert.Null(Find("Floor1"));
		Assert.Null(Find("Porte1"));
		Assert.True(element1.volume < 0.05f);
		Assert.True(element2.playing && element2.volume > 0.95f);
		Assert.Equal("wPlateformeL1toL2", TextureOf("PlatformL1toL2"));

		// Each floor-two exit adds one to _levelCompletedOnFloor2. After the second exit, the
		// platform gets its plain texture and its level 2 to 3 animation.
		Run(game, "enter TriggerExitLevel4", "frames 320");
		Assert.Equal(1u, TimeMaster._levelCompletedOnFloor2);
		Assert.Null(Find("Level4_Part1"));
		Assert.True(element2.volume < 0.05f);
		Assert.True(element3.playing && element3.volume > 0.95f);
		Assert.Equal("wPlateformeL1toL2", TextureOf("PlatformL1toL2"));

		Run(game, "enter TriggerExitLevel5", "frames 1");
		Assert.Equal(2u, TimeMaster._levelCompletedOnFloor2);
		Assert.Null(Find("Level5"));
		Assert.Equal("PlateformeL1toL2", TextureOf("PlatformL1toL2"));
		Assert.True(State("PlatformL1toL2", "_AnimPlatformL2toL3").enabled);

		// The last exit shows the credits, removes Level6 and puts the player on RespawnFloor3.
		// The FirstPersonOne component is then gone, so pad input no longer moves the player.
		Run(game, "enter TriggerExitLevel6", "frames 1");
		Assert.True(Find("Porte6").renderer.enabled);
		Assert.All(new[] { "Ergo", "GD", "DevA", "PA", "DevB", "Son" }, credits => Assert.True(Find("BillboardCredits" + credits).renderer.enabled));
		Assert.Null(Find("Level6"));
		Vector3 end = Find("RespawnFloor3").transform.position;
		Assert.Equal(end, game.player.transform.position);
		Run(game, "stand LVL6_Cylindre2Projection", "pad ly=1 a", "frames 30");
		Assert.Null(game.player.GetComponent<FirstPersonOne>());
		Assert.Equal(end, game.player.transform.position);
	}

	[Fact]
	public void DeathZonesRespawnOnTheirMarker()
	{
		Game game = NewGame(false); // the scripts start as the scene loads
		// After a death, control stays locked through the respawn and two more frames on solid
		// ground, and unlocks on the next frame; the rotation matches the marker one frame after
		// that.
		Run(game, "enter DeathZonePlayPause", "frames 5");
		Assert.Equal(Find("RespawnDeathPlayPause").transform.position, game.player.transform.position);
		Assert.True(FirstPersonOne.g_isLockedControl);
		Assert.True(Sound("feedbacks/respawn").playing);
		Run(game, "stand Level1", "frames 2");
		Assert.True(FirstPersonOne.g_isLockedControl);
		Run(game, "frames 1");
		Assert.False(FirstPersonOne.g_isLockedControl);
		Run(game, "frames 1");
		Assert.Equal(Find("RespawnDeathPlayPause").transform.localRotation, game.player.transform.localRotation);

		var deaths = new[]
		{
			("DeathZoneForward", null, "RespawnDeathForward"),
			("DeathZoneRewind", null, "RespawnDeathRewind"),
			("DeathZoneLevel4", null, "RespawnDeathLevel4"),
			("TriggerTopCafetiere", "CapsuleJesus1", "RespawnDeathLevel4Switch1"),
			("DeathZoneLevel4", "CapsuleJesus2", "RespawnDeathLevel4Switch2"),
			("DeathZoneLevel4", "CapsuleJesus1", "RespawnDeathLevel4Switch2"), // an earlier switch touched again
			("DeathZoneLevel5", null, "RespawnDeathLevel5"),
			("DeathZoneLevel5", "CapsuleJesus3", "RespawnDeathLevel5Switch1"),
			("DeathZoneLevel5", "CapsuleJesus4", "RespawnDeathLevel5Switch2"),
			("DeathZoneLevel5", "CapsuleJesus3", "RespawnDeathLevel5Switch2"),
			("DeathZoneLevel6", null, "RespawnDeathLevel6"),
			("DeathZoneLevel6", "RespawnCyl2Level6", "RespawnDeathLevel6Cyl2")
		};
		// Each row first enters an optional switch or marker, then the zone; the player must land
		// on that row's marker with its rotation. A later switch moves the respawn point, and an
		// earlier switch touched again does not move it back.
		foreach ((string zone, string reached, string marker) in deaths)
		{
			if (reached != null)
				Run(game, "enter " + reached);
			Run(game, "enter " + zone, "frames 1");
			Assert.Equal(Find(marker).transform.position, game.player.transform.position);
			Assert.Equal(Find(marker).transform.localRotation, game.player.transform.localRotation);
		}
	}

	[Fact]
	public void StreamScreensFollowTimeAndRooms()
	{
		Game game = NewGame();
		Renderer screen = Find("StreamScreenFloor1").renderer;
		// The screen's frame index is the last character of its texture name read as a digit, 0 to
		// 3.
		Func<int> index = () => screen.material.mainTexture.name[^1] - '0';
		// changes runs four frames and counts those in which the index moved: at most one in plain
		// play, three or more at full forward and none while paused.
		Func<int> changes = () => Enumerable.Range(0, 4).Count(i => { int before = index(); Run(game, "frames 1"); return index() != before; });
		Assert.True(changes() <= 1);
		Run(game, "pad rt=1", "frames 1");
		Assert.True(changes() >= 3);
		Run(game, "pad x", "frames 1", "pad", "frames 1");
		Assert.Equal(0, changes());
		// In rewind the index steps back one each frame by (i + 3) % 4: 2 becomes 1, and 0 becomes
		// 3.
		Run(game, "pad x", "frames 1", "pad lt=1", "frames 1");
		int rewound = index();
		Run(game, "frames 1");
		Assert.Equal((rewound + 3) % 4, index());

		// Room exits switch each screen to the texture set for the rooms finished.
		Run(game, "pad", "enter TriggerExitLevel1", "frames 1");
		Assert.StartsWith("Floor1Rooms1_", screen.material.mainTexture.name);
		Run(game, "enter TriggerExitLevel2", "enter TriggerExitLevel3", "frames 1");
		Assert.StartsWith("Floor1Rooms3_", screen.material.mainTexture.name);
		Assert.StartsWith("Floor2Rooms3_", TextureOf("StreamScreenFloor2"));
		Run(game, "enter TriggerExitLevel4", "frames 1");
		Assert.StartsWith("Floor2Rooms4_", TextureOf("StreamScreenFloor2"));
		Assert.StartsWith("Floor3_", TextureOf("StreamScreenFloor3"));
	}

	[Fact]
	public void TheParcoursAlphaRisesThenFalls()
	{
		Game game = NewGame();
		Material parcours = Find("Parcours").renderer.material;
		// Alpha rises for 20 frames, falls for the next 60 without reaching 0, and is rising again
		// after frame 160.
		float start = parcours.color.a;
		Run(game, "frames 20");
		Assert.True(parcours.color.a > start && parcours.color.a < 1);
		float top = parcours.color.a;
		Run(game, "frames 60");
		Assert.True(parcours.color.a < top && parcours.color.a > 0);
		// Past the first rise and fall (2.5 s): it rises again
		Run(game, "frames 80");
		float again = parcours.color.a;
		Run(game, "frames 5");
		Assert.True(parcours.color.a > again);
		// A rise set to 1 s in the inspector: three quarters up at 0.75 s
		GameObject slow = new GameObject("SlowParcours");
		slow.AddComponent<Renderer>();
		slow.AddComponent<SwitchAlphaParcours>().timeIncrease = 1.0f;
		Run(game, "frames 45");
		Assert.InRange(slow.renderer.material.color.a, 0.7f, 0.8f);
	}

	[Fact]
	public void TheHelpShowsThePadsOrTheKeyboardsCommands()
	{
		Game game = NewGame();
		GUIText help = Find("Commands").guiText;
		// F1 shows the pad's commands, F2 the keyboard's, and F3 clears the text.
		Run(game, "key F1", "frames 1");
		Assert.Contains(" X  : PLAY / PAUSE", help.text);
		Assert.Contains(" A  : Sauter", help.text);
		Run(game, "key F2", "frames 1");
		Assert.StartsWith("Commandes clavier", help.text);
		Run(game, "key F3", "frames 1");
		Assert.Equal("", help.text);
	}

	[Fact]
	public void TheSoundSystemStartsWithTheGameAndIsReleasedAtTheEnd()
	{
		Game game = NewGame();
		EventSystem sound = EventSystem.last;
		// NewGame loads the event file at this path and starts the first ambiance with the pitch
		// at 0.5; Quit releases the system and stops that sound.
		Assert.Equal("Assets/Stream Assets/Sounds/streamsound2.fev", sound.loaded);
		Assert.True(Sound("ambiance/element1").playing);
		Assert.Equal(0.5f, Sound("pitch").parameters["vitesse_pitch"].value);
		game.Quit();
		Assert.True(sound.released);
		Assert.False(Sound("ambiance/element1").playing);
	}

	[Fact]
	public void GuiTutoShowsEachTutorialForItsTime()
	{
		Game game = NewGame();
		// ActiveGUI 1 keeps its tutorial drawn for more than 305 frames and fewer than 365.
		// Tutorials 2 and 3 last between 505 and 605 frames, and while they show, exactly one of
		// their two pad pictures is drawn at a time.
		Run(game, "send Player ActiveGUI 1", "frames 5");
		Assert.True(Drawn("Tuto_Play_Pause"));
		Run(game, "frames 300");
		Assert.True(Drawn("Tuto_Play_Pause"));
		Run(game, "frames 60");
		Assert.False(Drawn("Tuto_Play_Pause"));
		foreach ((int tuto, string info) in new[] { (2, "TutoForward3"), (3, "TutoRewind3") })
		{
			Run(game, "send Player ActiveGUI " + tuto, "frames 5");
			Assert.True(Drawn(info) && Drawn("XboxPadTopNormal") != Drawn(info == "TutoForward3" ? "TutoForward2" : "TutoRewind2"));
			Run(game, "frames 500");
			Assert.True(Drawn(info));
			Run(game, "frames 100");
			Assert.False(Drawn(info));
		}
	}

	[Fact]
	public void TheHostAnswersALineItCannotRead()
	{
		Game game = NewGame();
		// Each unreadable line gets an answer naming the problem, except a message the player has
		// no method for, which throws. A line that starts with # after spaces is ignored and
		// answers the empty string.
		Assert.StartsWith("can't read", game.Command("frames many"));
		Assert.StartsWith("can't read", game.Command("pad y"));
		Assert.StartsWith("no trigger", game.Command("enter Nowhere"));
		Assert.StartsWith("nothing solid", game.Command("stand Main Camera"));
		Assert.Throws<MissingMethodException>(() => game.Command("send Player Fly"));
		Assert.Equal("", game.Command("  # a comment"));
	}
}
