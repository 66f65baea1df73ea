// Stand-in for the Unity engine: the members the scripts call, and Host, the player loop that the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal virtual bool Dead => false;
		public static implicit operator bool(Object o) => o != null && !o.Dead;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			// Each component but the first is copied member by member, private fields included,
			// and references to other objects stay shared; Unity copies only serialized data.
			foreach (var component in source.components.Skip(1))
			{
				var copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is Behaviour behaviour) behaviour.awake = false;
				clone.components.Add(copy);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			// A Transform original gives the clone's Transform, but any other component gives the
			// clone's GameObject, where Unity returns the clone's component of the same type.
			return original is Transform ? clone.transform : clone;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			// Accepts only a GameObject, and a component throws InvalidCastException, where
			// Unity's Destroy removes just that component.
			var gameObject = (GameObject)obj;
			gameObject.dieAt = Math.Min(gameObject.dieAt, Time.time + t);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal float dieAt = float.PositiveInfinity;
		internal bool dead;
		internal override bool Dead => dead;
		public Transform transform => (Transform)components[0];

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.live.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// An unknown tag gives an empty array here; Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.live.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool Dead => gameObject.Dead;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
	}

	public class Behaviour : Component
	{
		internal bool awake;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Console.WriteLine(message);
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
		/// <summary>
		/// Later steps run one per frame whatever the routine yields, so a yielded wait delays
		/// nothing, unlike Unity.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) Host.routines.Add((this, routine)); }
	}

	public class Camera : Behaviour
	{
		public static Camera main => Host.live.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

		// An orthographic view, 10 units high, looking along +z from the camera's position.
		public Ray ScreenPointToRay(Vector3 point) => new Ray(transform.position + new Vector3((point.x / Screen.width - 0.5f) * 10f * Screen.width / Screen.height, (point.y / Screen.height - 0.5f) * 10f, 0), new Vector3(0, 0, 1));
	}

	public struct Ray
	{
		Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	public class Renderer : Component { public Material material = new Material(); }
	public class Material { public Color color = new Color(1, 1, 1, 1); }
	public class Rigidbody2D : Component { public Vector2 velocity; }
	public class AudioClip : Object { }

	public class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Sound " + clip.name + " plays at " + position);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a * (1 - Math.Clamp(t, 0, 1)) + b * Math.Clamp(t, 0, 1);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => default;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 by 800, where Unity reports the real screen.
		/// </summary>
		public const int width = 480, height = 800;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int seed { set => random = new System.Random(value); }
		/// <summary>
		/// max is never returned here, while Unity's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		public static bool isEditor => false;
		public static void OpenURL(string url) => Console.WriteLine("Opens " + url);
		public static void LoadLevelAdditive(int index) => Console.WriteLine("Loads level " + index + " additively");
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool multiTouchEnabled = true;
		internal static Touch? touch;
		internal static bool clicked;
		public static int touchCount => touch == null ? 0 : 1;
		public static Vector3 mousePosition { get; internal set; }
		public static Touch GetTouch(int index) => touch.Value;
		public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
	}

	// The host's part, stand-in only: runs the scene a frame at a time on the input given for that frame.
	public static class Host
	{
		public static List<GameObject> live = new List<GameObject>();
		internal static List<(MonoBehaviour behaviour, string method, float due)> invokes = new();
		internal static List<(MonoBehaviour behaviour, IEnumerator routine)> routines = new();
		static List<Action> later = new List<Action>();
		static GameObject clicked, hovered;

		public static void Reset()
		{
			live.Clear(); invokes.Clear(); routines.Clear(); later.Clear();
			Time.time = 0;
			Input.touch = null; Input.clicked = false; clicked = hovered = null;
		}

		// Keeps an asset such as a prefab out of the live scene; its clones join it.
		public static void Prefab(GameObject asset) => live.Remove(asset);
		// Runs the action at the start of the next frame, as a plugin's callback would arrive.
		public static void Later(Action action) => later.Add(action);
		public static void Click(Vector2 point, GameObject on = null) { Input.clicked = true; Input.mousePosition = point; clicked = on; }
		public static void Hover(GameObject on) => hovered = on;
		public static void Touch(Vector2 point, TouchPhase phase) => Input.touch = new Touch { position = point, phase = phase };
		public static void Run(float seconds) { for (int n = (int)Math.Round(seconds / Time.fixedDeltaTime); n > 0; n--) Frame(); }

		// A frame runs one physics step unless told otherwise, as a frame rate apart from the physics rate would.
		public static void Frame(int fixedSteps = 1)
		{
			var answers = later.ToList();
			later.Clear();
			answers.ForEach(answer => answer());
			var fresh = Behaviours(live, false);
			foreach (var b in fresh) { b.awake = true; Send(b, "Awake"); Send(b, "OnEnable"); }
			Send(fresh, "Start");
			var steps = routines.ToList();
			for (; fixedSteps > 0; fixedSteps--)
			{
				Send(Behaviours(live, true), "FixedUpdate");
				foreach (var g in live)
					if (g.GetComponent<Rigidbody2D>() is Rigidbody2D body) g.transform.position += (Vector3)body.velocity * Time.fixedDeltaTime;
			}
			if (clicked) Send(Behaviours(new[] { clicked }, true), "OnMouseDown");
			if (hovered) Send(Behaviours(new[] { hovered }, true), "OnMouseEnter");
			Send(Behaviours(live, true), "Update");
			foreach (var i in invokes.Where(i => i.due <= Time.time).ToList()) { invokes.Remove(i); if (i.behaviour) Send(i.behaviour, i.method); }
			foreach (var step in steps) if (!step.behaviour || !step.routine.MoveNext()) routines.Remove(step);
			foreach (var g in live.Where(g => g.dieAt <= Time.time).ToList()) { live.Remove(g); g.dead = true; Send(Behaviours(new[] { g }, true), "OnDisable"); }
			Time.time += Time.fixedDeltaTime;
			Input.touch = null; Input.clicked = false; clicked = hovered = null;
		}

		static List<Behaviour> Behaviours(IEnumerable<GameObject> objects, bool awake) => objects.SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.awake == awake).ToList();
		static void Send(List<Behaviour> behaviours, string message) => behaviours.ForEach(b => Send(b, message));
		// Messages are found by name, public or not, as the engine finds them; a name the class lacks does nothing.
		static void Send(Behaviour b, string message) => b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
	}
}
