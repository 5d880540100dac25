// The host's part of Unity: runs the frames of the scene on the UnityEngine stand-in, and takes the
// commands that a player gives, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FMOD;
using UnityEngine;
using XInputDotNetPure;
using Object = UnityEngine.Object;

/// <summary>
/// Keeps one run of the scene. The constructor loads it and starts its scripts. Command reads each
/// line and may run Frame, which sets Time and calls the scripts' methods in a fixed order. The
/// ground fields give the player its only collision, with the one surface it was last told to stand
/// on.
/// </summary>
public class Game
{
	/// <summary>
	/// Sixty frames a second, so "frames 60" moves Time.time on by one second.
	/// </summary>
	public const float FrameTime = 1.0f / 60;

	public readonly GameObject player;
	readonly GameObject[] scene;
	/// <summary>
	/// Objects of the scene as loaded that have since been destroyed, each listed once, in the
	/// order a command found them; objects made after loading never appear here.
	/// </summary>
	readonly List<GameObject> destroyed = new List<GameObject>();
	/// <summary>
	/// Scripts that have had Start. Only enabled scripts are listed, so a disabled one gets its
	/// Start at the first frame after it is enabled.
	/// </summary>
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	/// <summary>
	/// Frames run so far; Frame sets Time.time from it before counting up, so the first frame runs
	/// at 0 s and the second at 1/60 s.
	/// </summary>
	int frame;

	// What the player stands on, the height of its feet there, the tilt of the surface, and whether they touch
	GameObject ground;
	float groundHeight;
	float groundTilt;
	bool touching;
	/// <summary>
	/// The player's position as Physics or Stand last left it; a difference at the next Physics
	/// means a script moved the player.
	/// </summary>
	Vector3 placed;

	public Game()
	{
		// The snapshot in scene is taken after loading, so it holds every loaded object.
		player = Scene.Load();
		scene = Object.FindSceneObjectsOfType(typeof(GameObject)).Cast<GameObject>().ToArray();
		Time.time = 0;
		StartScripts(); // as the scene loads
		// The player stands flat on Floor1, at the height it has once Start has run.
		Stand(GameObject.Find("Floor1"), 0);
	}

	// One command; returns what it prints
	public string Command(string line)
	{
		// Text after '#' is dropped and runs of spaces count as one, so "frames 10 # wait" runs
		// ten frames and a blank or comment-only line answers nothing.
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string name = string.Join(" ", words.Skip(1));
		string answer = "";
		switch (words[0])
		{
		// A case whose when-guard fails falls to default, so "frames ten" answers "can't read".
		case "frames" when words.Length == 2 && int.TryParse(words[1], out int count):
			for (int i = 0; i < count; i++)
				Frame();
			answer = Status();
			break;
		// Pad sets the pad's state only when every word reads; otherwise the state stays as it was
		// and the line can't be read.
		case "pad" when Pad(words.Skip(1)):
			break;
		// The key stays down for the next frame only, since Frame ends by releasing every key.
		case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
			Input.PressKey(key);
			break;
		case "enter":
		case "leave":
			GameObject trigger = GameObject.Find(name);
			if (!trigger || !trigger.collider)
				return "no trigger named " + name;
			player.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", trigger.collider, SendMessageOptions.DontRequireReceiver);
			break;
		case "stand":
			float tilt = 0;
			// A trailing number is the tilt in degrees only after a name: "stand Ramp 30" stands
			// on Ramp tilted 30°, while "stand 30" looks for an object named 30.
			if (words.Length > 2 && Number(words[^1], out tilt))
				name = string.Join(" ", words.Skip(1).SkipLast(1));
			GameObject surface = GameObject.Find(name);
			if (words.Length > 1 && (!surface || !surface.collider))
				return "nothing solid named " + name;
			Stand(surface, tilt);
			break;
		case "send" when words.Length > 2:
			int value = 0;
			// The last word is a value only with four or more words: "send Door Open 1" calls Open
			// with 1 on Door, while "send Door Open" calls Open with no value.
			bool withValue = words.Length > 3 && int.TryParse(words[^1], out value);
			name = string.Join(" ", words.Skip(1).SkipLast(withValue ? 2 : 1));
			GameObject receiver = GameObject.Find(name);
			if (!receiver)
				return "no object named " + name;
			// With RequireReceiver, SendMessage throws when no script of the object has the
			// method, so a misspelt method shows as an error.
			receiver.SendMessage(words[withValue ? ^2 : ^1], withValue ? value : null, SendMessageOptions.RequireReceiver);
			break;
		case "show" when words.Length > 1:
			return Show(name);
		default:
			return "can't read: " + line.Trim();
		}
		// Only commands that get this far record destroyed objects; the ones that return early
		// have changed nothing.
		destroyed.AddRange(scene.Where(gameObject => !gameObject && !destroyed.Contains(gameObject)));
		return answer;
	}

	// A frame: Start where due, FixedUpdate, physics and collisions, Update, the animations, OnGUI (layout, repaint)
	public void Frame()
	{
		Time.deltaTime = FrameTime;
		// Time comes from the frame count rather than from summed deltas, so it does not drift.
		Time.time = frame++ * FrameTime;
		// Runs before FixedUpdate, so a script enabled during the last frame gets Start before its
		// first update.
		StartScripts();
		Each("FixedUpdate");
		// Runs between FixedUpdate and Update, so velocities set in FixedUpdate move the bodies
		// before Update reads positions.
		Physics();
		Each("Update");
		foreach (Animation animation in Object.FindSceneObjectsOfType(typeof(Animation)))
			animation.Advance(FrameTime);
		// DrawTexture records only during a repaint, so after both passes drawn holds just this
		// frame's drawings.
		GUI.drawn.Clear();
		foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
		{
			UnityEngine.Event.current.type = type;
			// Reset for each pass, so a rotation one pass leaves in GUI.matrix doesn't turn the
			// next pass; within a pass it carries over from script to script.
			GUI.matrix = Matrix4x4.identity;
			Each("OnGUI");
		}
		Input.ReleaseKeys();
	}

	void StartScripts()
	{
		foreach (MonoBehaviour script in Scripts())
			if (started.Add(script))
				script.Call("Start");
	}

	// As Unity does when the game quits
	public void Quit() => Each("OnDisable");

	/// <summary>
	/// Looked up anew on each call, so scripts added, destroyed or switched during a frame count
	/// from the next step on.
	/// </summary>
	IEnumerable<MonoBehaviour> Scripts() => Object.FindSceneObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(script => script.enabled);

	void Each(string method)
	{
		foreach (MonoBehaviour script in Scripts())
			script.Call(method);
	}

	void Stand(GameObject surface, float tilt)
	{
		// The exit goes to the old ground, since ground changes only afterwards.
		if (touching)
			Collide("OnCollisionExit");
		touching = false;
		ground = surface;
		groundTilt = tilt;
		// The ground's height is the player's height at this moment, not the surface's, so the
		// player is held where it stood.
		groundHeight = player.transform.position.y;
		placed = player.transform.position;
	}

	// Moves the rigidbodies by their velocity; a player on the ground doesn't sink, and touches it
	void Physics()
	{
		// An exact comparison: any move by a script, however small, drops the ground.
		if (ground && !player.transform.position.Equals(placed))
			Stand(null, 0); // a script moved the player away from its ground
		foreach (Rigidbody body in Object.FindSceneObjectsOfType(typeof(Rigidbody)))
			body.transform.position += body.velocity * Time.deltaTime;
		Rigidbody rigidbody = player.rigidbody;
		// At or below groundHeight the player is lifted back and loses its downward speed. For
		// example, at y 0.98 falling at 3 with groundHeight 1, it ends at y 1 with vertical speed
		// 0 and gets OnCollisionEnter, then OnCollisionStay on later frames until a jump takes it
		// above.
		if (ground && rigidbody && player.transform.position.y <= groundHeight)
		{
			Vector3 position = player.transform.position;
			position.y = groundHeight;
			player.transform.position = position;
			Vector3 velocity = rigidbody.velocity;
			velocity.y = Math.Max(velocity.y, 0);
			rigidbody.velocity = velocity;
			Collide(touching ? "OnCollisionStay" : "OnCollisionEnter");
			touching = true;
		}
		else if (touching)
		{
			Collide("OnCollisionExit");
			touching = false;
		}
		placed = player.transform.position;
	}

	void Collide(string message)
	{
		// The normal leans in the x-y plane: 0° gives (0, 1, 0) and 30° gives (0.5, 0.87, 0).
		double tilt = groundTilt * Math.PI / 180;
		Vector3 feet = player.transform.position;
		// The contact is at the bottom of the player's capsule, which must exist. A capsule of
		// height 2 centred at y 1 touches at y 0.
		feet.y = player.GetComponent<CapsuleCollider>().bounds.min.y;
		ContactPoint contact = new ContactPoint { point = feet, normal = new Vector3((float)Math.Sin(tilt), (float)Math.Cos(tilt), 0), otherCollider = ground.collider };
		// An exit carries no contact point.
		Collision collision = new Collision
		{
			contacts = message == "OnCollisionExit" ? new ContactPoint[0] : new[] { contact },
			rigidbody = ground.rigidbody,
			transform = ground.transform
		};
		player.SendMessage(message, collision, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Words are buttons ("a", "x") or axes with values ("lt=0.5", "lx=-1"). Each command builds a
	/// new connected state, so buttons and axes it doesn't name are released or zero. Words such as
	/// "a=1" or a bare "lt" fail.
	/// </summary>
	static bool Pad(IEnumerable<string> words)
	{
		GamePadState state = new GamePadState { IsConnected = true };
		foreach (string word in words)
		{
			string[] pair = word.Split('=');
			float value = 0;
			if (pair.Length > 2 || (pair.Length == 2 && !Number(pair[1], out value)))
				return false;
			switch (pair.Length == 1 ? pair[0] : pair[0] + "=")
			{
			case "x": state.Buttons.X = ButtonState.Pressed; break;
			case "a": state.Buttons.A = ButtonState.Pressed; break;
			case "lt=": state.Triggers.Left = value; break;
			case "rt=": state.Triggers.Right = value; break;
			case "lx=": state.ThumbSticks.Left.X = value; break;
			case "ly=": state.ThumbSticks.Left.Y = value; break;
			case "rx=": state.ThumbSticks.Right.X = value; break;
			default: return false;
			}
		}
		GamePad.SetState(PlayerIndex.One, state);
		return true;
	}

	/// <summary>
	/// Uses the invariant culture, so "0.5" reads as a half whatever the system's settings.
	/// </summary>
	static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

	/// <summary>
	/// Gives one line for each part of the game's state; every object it finds by name must exist.
	/// </summary>
	public string Status()
	{
		Rigidbody rigidbody = player.rigidbody;
		// Yaw from the facing: 0° faces +z and 90° faces +x.
		Vector3 facing = player.transform.localRotation * new Vector3(0, 0, 1);
		GameObject camera = GameObject.Find("Main Camera");
		string[] lines =
		{
			string.Format("time {0:0.00} s, timeControl {1:0.###}, AnimCylindre2 speed {2:0.###}",
				Time.time, TimeMaster.g_fTimeControl, GameObject.Find("LVL6_Cylindre2Projection").animation["AnimCylindre2"].speed),
			string.Format("player {0} velocity {1} yaw {2:0.#}{3}", player.transform.position, rigidbody ? rigidbody.velocity.ToString() : "none",
				Math.Atan2(facing.x, facing.z) * 180 / Math.PI, FirstPersonOne.g_isLockedControl ? ", locked" : ""),
			string.Format("rooms achieved {0}, on floor 2 {1}; shown: {2}", SwitchTextures.g_nbRoomAchieved, TimeMaster._levelCompletedOnFloor2,
				Names(scene.Where(gameObject => gameObject && (gameObject.name.StartsWith("Porte") || gameObject.name.StartsWith("BillboardCredits")) && gameObject.renderer.enabled))),
			string.Format("destroyed {0}, last: {1}", destroyed.Count, Names(destroyed.TakeLast(5))),
			string.Format("camera: motion blur {0} (trigger {1:0.00}), noise {2}, grain {3:0.##}", camera.GetComponent<MotionBlur>().enabled ? "on" : "off",
				MotionBlur._enfoncementGachette, camera.GetComponent<NoiseEffect>().enabled ? "on" : "off", NoiseEffect.grainSize),
			"sounds: " + (EventSystem.last == null ? "" : string.Join(", ", EventSystem.last.events.Values.Where(sound => sound.playing).Select(sound => string.Format("{0} {1:0.00}{2}",
				sound.name, sound.volume, string.Concat(sound.parameters.Select(parameter => string.Format(" {0}={1:0.00}", parameter.Key, parameter.Value.value))))))),
			"drawn: " + string.Join(", ", GUI.drawn.Select(drawing => drawing.texture.name + (drawing.angle != 0 ? string.Format(" at {0:0.0}°", drawing.angle) : ""))),
			"help: " + GameObject.Find("Commands").guiText.text.Replace("\n", "/"),
			"screens: " + Names(new[] { "StreamScreenFloor1", "StreamScreenFloor2", "StreamScreenFloor3" }.Select(GameObject.Find).Select(screen => screen.renderer.material.mainTexture)),
			string.Format("parcours alpha {0:0.##}", GameObject.Find("Parcours").renderer.material.color.a)
		};
		return string.Join(Environment.NewLine, lines);
	}

	// One object as a player of the host sees it: its renderer, collider, texture, rigidbody and animation states
	static string Show(string name)
	{
		// Each part appears only for a component that the object has.
		GameObject shown = GameObject.Find(name);
		if (!shown)
			return "no object named " + name;
		List<string> parts = new List<string>();
		if (shown.renderer)
			parts.Add(shown.renderer.enabled ? "shown" : "hidden");
		if (shown.collider)
			parts.Add(shown.collider.isTrigger ? "passable" : "solid");
		if (shown.renderer)
			parts.Add("texture " + Names(new Object[] { shown.renderer.material.mainTexture }));
		if (shown.rigidbody)
			parts.Add("rigidbody");
		if (shown.animation)
			foreach (AnimationState state in shown.animation)
				parts.Add(string.Format("{0} {1} t={2:0.00} x{3:0.###}", state.name, state.enabled ? "on" : "off", state.time, state.speed));
		return name + ": " + string.Join(", ", parts);
	}

	/// <summary>
	/// == null is a reference test here, so a destroyed object still prints its name; only a
	/// missing one prints "-".
	/// </summary>
	static string Names(IEnumerable<Object> objects) => string.Join(" ", objects.Select(found => found == null ? "-" : found.name));
}
