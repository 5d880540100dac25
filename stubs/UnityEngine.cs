// Stand-in for the Unity 4 engine (UnityEngine), which can't be had here.
// It holds the members that Stream's scripts call, plain, and the few that the host in play/ needs
// to do the engine's part (the frame's time, a key going down, an object's bounds, a named animation
// state, what a frame drew). It renders nothing and has no physics solver and no animation curves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		bool destroyed;

		public virtual string name { get; set; }

		// Not null and not destroyed
		public static implicit operator bool(Object obj) => (object)obj != null && !obj.destroyed;

		/// <summary>
		/// Takes effect at once: during this call the object tests false, and a GameObject leaves
		/// the scene and loses its components. Unity waits until after the current frame's update.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			obj.OnDestroy();
		}

		internal virtual void OnDestroy() { }

		// The live objects of that type: GameObjects and their components
		public static Object[] FindSceneObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject gameObject in GameObject.scene)
			{
				if (type.IsInstanceOfType(gameObject))
					found.Add(gameObject);
				found.AddRange(gameObject.components.Where(type.IsInstanceOfType));
			}
			return found.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Matches whole names only and returns the first match in order of creation; unlike Unity,
		/// a '/' in the name is not read as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => scene.Find(gameObject => gameObject.name == name);

		public Transform transform { get; }
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Animation animation => GetComponent<Animation>();
		public GUIText guiText => GetComponent<GUIText>();

		public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Exists(required.m_Type0.IsInstanceOfType))
					AddComponent(required.m_Type0);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		// Calls the method on every script of the object, enabled or not
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				received |= script.Call(methodName, value);
			// Unity logs an error when no script receives a RequireReceiver message; this stub
			// throws instead.
			if (!received && options == SendMessageOptions.RequireReceiver)
				throw new MissingMethodException("SendMessage " + methodName + " has no receiver!");
		}

		internal override void OnDestroy()
		{
			scene.Remove(this);
			foreach (Component component in components.ToArray())
				Destroy(component);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;
		public Animation animation => gameObject.animation;
		public GUIText guiText => gameObject.guiText;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);

		internal override void OnDestroy() => gameObject.components.Remove(this);
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Calls this script's method of that name, whatever its access, with the value where it takes one;
		// false where the script is destroyed or has no such method. The host calls Start, Update... through it.
		public bool Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (!this || method == null)
				return false;
			object[] arguments = method.GetParameters().Length == 1 ? new[] { value } : null;
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			return true;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public sealed class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Transform parent { get; set; }

		/// <summary>
		/// Uses the local rotation alone and ignores parent, while Unity applies the world
		/// rotation, which includes the parents' rotations.
		/// </summary>
		public Vector3 TransformDirection(Vector3 direction) => localRotation * direction;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
		// Set by the host: nothing moves a mesh here
		public Bounds bounds { get; set; }
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
	}

	public class Collider : Component
	{
		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider { }

	public class CapsuleCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2.0f;
		/// <summary>
		/// An upright box around the position, built from radius and height; the object's scale
		/// plays no part, unlike in Unity.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position, new Vector3(2 * radius, height, 2 * radius));
	}

	public class Collision
	{
		public ContactPoint[] contacts;
		public Rigidbody rigidbody;
		public Transform transform;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider otherCollider;
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] => states.Find(state => state.name == name);
		public IEnumerator GetEnumerator() => states.GetEnumerator();

		/// <summary>
		/// Only turns the named state on; Unity's Play by default also stops the other clips of its
		/// layer.
		/// </summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state != null)
				state.enabled = true;
			return state != null;
		}

		public void Stop(string name)
		{
			AnimationState state = this[name];
			if (state == null)
				return;
			state.enabled = false;
			state.time = 0.0f;
		}

		// Host: the state of a clip that the scene gives this object
		public AnimationState AddState(string name)
		{
			AnimationState state = new AnimationState { name = name };
			states.Add(state);
			return state;
		}

		// Host: a frame of time for every enabled state
		public void Advance(float deltaTime)
		{
			// Time only grows: with no clip lengths it neither wraps nor stops at the end of a
			// clip, as Unity's wrap modes would make it.
			if (enabled)
				foreach (AnimationState state in states.Where(state => state.enabled))
					state.time += state.speed * deltaTime;
		}
	}

	public sealed class AnimationState
	{
		public string name { get; set; }
		public bool enabled { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1.0f;
	}

	public static class Time
	{
		// Set by the host at each frame
		public static float time { get; set; }
		public static float deltaTime { get; set; }
	}

	public enum KeyCode { F1, F2, F3 }

	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		// Host: the key goes down in the next frame; the frame's end lets them go
		public static void PressKey(KeyCode key) => keysDown.Add(key);
		public static void ReleaseKeys() => keysDown.Clear();
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	// Assets come from the folder that holds Assets/: the program's own, where the host copies them
	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

		// The texture Assets/**/Resources/<path>.png, with the width and height of its header, or null
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Texture2D texture))
				return texture;
			string assets = Path.Combine(AppContext.BaseDirectory, "Assets");
			string file = Directory.GetFiles(assets, path + ".png", SearchOption.AllDirectories)
				.FirstOrDefault(found => Path.GetFileName(Path.GetDirectoryName(found)) == "Resources");
			if (file == null)
				return null;
			byte[] png = File.ReadAllBytes(file);
			texture = new Texture2D(BigEndian(png, 16), BigEndian(png, 20)) { name = Path.GetFileNameWithoutExtension(file) };
			loaded[path] = texture;
			return texture;
		}

		static int BigEndian(byte[] bytes, int offset) => bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3];
	}

	public enum EventType { Layout, Repaint }

	// The GUI event that OnGUI runs for: the host runs OnGUI for a layout, then a repaint, at each frame
	public class Event
	{
		public static Event current { get; } = new Event();
		public EventType type { get; set; } = EventType.Repaint;
	}

	public static class GUI
	{
		public struct Drawing
		{
			public Texture texture;
			public Rect position;
			public float angle;
		}

		// What the frame's repaint drew, with the rotation of the GUI matrix in degrees; the host clears it
		public static readonly List<Drawing> drawn = new List<Drawing>();

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		public static void DrawTexture(Rect position, Texture image)
		{
			if (Event.current.type != EventType.Repaint)
				return;
			float angle = (float)(Math.Atan2(matrix.m10, matrix.m00) * 180 / Math.PI);
			drawn.Add(new Drawing { texture = image, position = position, angle = angle });
		}

		public static void Label(Rect position, Texture image) => DrawTexture(position, image);
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			double radians = angle * Math.PI / 180;
			float cos = (float)Math.Cos(radians);
			float sin = (float)Math.Sin(radians);
			Matrix4x4 rotation = new Matrix4x4
			{
				m00 = cos, m01 = -sin, m03 = pivotPoint.x - cos * pivotPoint.x + sin * pivotPoint.y,
				m10 = sin, m11 = cos, m13 = pivotPoint.y - sin * pivotPoint.x - cos * pivotPoint.y
			};
			GUI.matrix = rotation * GUI.matrix;
		}
	}

	// Only the screen plane's part of the matrix, which is all that GUI uses
	public struct Matrix4x4
	{
		public float m00, m01, m03, m10, m11, m13;

		public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1 };

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => new Matrix4x4
		{
			m00 = a.m00 * b.m00 + a.m01 * b.m10, m01 = a.m00 * b.m01 + a.m01 * b.m11, m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m03,
			m10 = a.m10 * b.m00 + a.m11 * b.m10, m11 = a.m10 * b.m01 + a.m11 * b.m11, m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m13
		};
	}

	public enum TextAlignment { Left }

	public enum TextAnchor { MiddleCenter }

	public sealed class GUIText : Behaviour
	{
		public string text { get; set; } = "";
		public TextAlignment alignment { get; set; }
		public TextAnchor anchor { get; set; }
		public Material material { get; set; } = new Material();
		public Vector2 pixelOffset { get; set; }
	}

	public static class Debug
	{
		// Draws in the editor's scene view, which there is none of here
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Mathf
	{
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Abs(float f) => Math.Abs(f);
		/// <summary>
		/// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp returns a value instead.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);

		public float magnitude => (float)Math.Sqrt(Dot(this, this));

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		/// <summary>
		/// Gives zero only for an exact zero length; Unity's Normalize also gives zero below a
		/// small epsilon.
		/// </summary>
		public static Vector3 Normalize(Vector3 value) => value.magnitude > 0 ? value / value.magnitude : zero;

		// In degrees
		public static float Angle(Vector3 from, Vector3 to)
		{
			float cos = Dot(Normalize(from), Normalize(to));
			return (float)(Math.Acos(Math.Clamp(cos, -1, 1)) * 180 / Math.PI);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public override string ToString() => string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity => new Quaternion { w = 1 };

		// A rotation of angle degrees about axis
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360;
			Vector3 v = Vector3.Normalize(axis) * (float)Math.Sin(half);
			return new Quaternion { x = v.x, y = v.y, z = v.z, w = (float)Math.Cos(half) };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Vector3 q = new Vector3(rotation.x, rotation.y, rotation.z);
			Vector3 t = 2 * Vector3.Cross(q, point);
			return point + rotation.w * t + Vector3.Cross(q, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1, 0, 0, 1);
		public static Color blue => new Color(0, 0, 1, 1);
		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float left, float top, float width, float height)
		{
			x = left;
			y = top;
			this.width = width;
			this.height = height;
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 min => center - size / 2;
		public Vector3 max => center + size / 2;
	}
}
