// Stand-in for the Unity engine, the host, which can't run here: only the members the scripts call.
// Frames, coroutines, keys and scene loads are run by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// As in Unity, an object of a scene that was left compares equal to null.
		internal virtual bool alive => true;
		static bool gone (Object o) => ReferenceEquals (o, null) || !o.alive;
		public static bool operator == (Object a, Object b) => ReferenceEquals (a, b) || gone (a) && gone (b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => base.Equals (o);
		public override int GetHashCode () => base.GetHashCode ();
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public readonly Transform transform;
		readonly int scene = Engine.load;
		readonly List<Component> components = new List<Component> ();
		bool active = true;
		internal override bool alive => scene == Engine.load;
		public bool activeSelf => active;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value)
		{
			if (active == value) return;
			active = value;
			foreach (var b in components.OfType<Behaviour> ().ToList ()) b.Activate (value);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			if (c is Behaviour b) {
				Engine.behaviours.Add (b);
				if (active) b.Activate (true);
			}
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string methodName, object value)
		{
			// A method name no component has is skipped silently here, while Unity's default
			// RequireReceiver option logs an error.
			foreach (var c in components.ToList ()) c.Send (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool alive => gameObject.alive;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		// Calls the script's message method of that name, if it has one, as the engine does.
		internal void Send (string method, object arg = null)
		{
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new [] { arg }, null);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		bool awake;
		internal bool started;

		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				on = value;
				if (gameObject.activeSelf) Send (value ? "OnEnable" : "OnDisable");
			}
		}

		// Awake comes the first time the object is active, then OnEnable or OnDisable on each change.
		internal void Activate (bool active)
		{
			if (active && !awake) {
				awake = true;
				Send ("Awake");
			}
			if (on) Send (active ? "OnEnable" : "OnDisable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) => Engine.Run (this, routine);
		public void Invoke (string methodName, float time) => Engine.Run (this, After (time, methodName), methodName);
		public void CancelInvoke (string methodName) => Engine.Cancel (this, methodName);

		IEnumerator After (float time, string methodName)
		{
			yield return new WaitForSeconds (time);
			Send (methodName);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => (float) Math.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0f, 1f);

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
		static System.Numerics.Quaternion N (Quaternion q) => new System.Numerics.Quaternion (q.x, q.y, q.z, q.w);
		static Quaternion Q (System.Numerics.Quaternion q) => new Quaternion (q.X, q.Y, q.Z, q.W);
		const float deg = (float) (Math.PI / 180);

		// Degrees about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) =>
			Q (System.Numerics.Quaternion.CreateFromYawPitchRoll (y * deg, x * deg, z * deg));
		public static Quaternion operator * (Quaternion a, Quaternion b) => Q (N (a) * N (b));
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) =>
			Q (System.Numerics.Quaternion.Lerp (N (a), N (b), Math.Clamp (t, 0f, 1f)));
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Rotate (Vector3 eulers) => rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);

		// Turns the forward axis (z) toward the point.
		public void LookAt (Vector3 worldPosition)
		{
			var d = worldPosition - position;
			if (d.magnitude > 0)
				rotation = Quaternion.Euler ((float) (-Math.Asin (d.y / d.magnitude) * 180 / Math.PI), (float) (Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; }
		public Collision (GameObject other) { gameObject = other; }
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class Material : Object { public Texture mainTexture; }
	public class Renderer : Component { public Material material = new Material (); }
	/// <summary>
	/// In both classes isPlaying stays true once Play is called; in Unity it turns false when the
	/// animation or clip ends.
	/// </summary>
	public class Animation : Behaviour { public bool isPlaying; public void Play () => isPlaying = true; }
	public class AudioSource : Behaviour { public bool isPlaying; public void Play () => isPlaying = true; }

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey (KeyCode key) => Engine.held.Contains (key);
		public static bool GetKeyDown (KeyCode key) => Engine.pressed.Contains (key);
	}

	public static class Application
	{
		public static int loadedLevel => Engine.level;
		/// <summary>
		/// The switch happens at once: loadedLevel changes and every object made before compares
		/// equal to null right away, while Unity loads the scene in the next frame.
		/// </summary>
		public static void LoadLevel (int index) => Engine.Load (index);
		/// <summary>
		/// Only records the address in Engine.urls; nothing is opened.
		/// </summary>
		public static void OpenURL (string url) => Engine.urls.Add (url);
		public static void Quit () => Engine.quit = true;
	}

	// Kept in memory; a missing key reads 0 or "".
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key) => prefs.GetValueOrDefault (key) is int i ? i : 0;
		public static string GetString (string key) => prefs.GetValueOrDefault (key) as string ?? "";
		public static void SetInt (string key, int value) => prefs [key] = value;
		public static void SetString (string key, string value) => prefs [key] = value;
		public static void DeleteAll () => prefs.Clear ();
	}

	public static class AudioListener { public static float volume = 1; }
	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Debug { public static void Log (object message) => Console.WriteLine (message); }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public int buildIndex; }

	public static class SceneManager
	{
		/// <summary>
		/// Switches at once, like Application.LoadLevel here.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex) => Engine.Load (sceneBuildIndex);
		public static Scene GetActiveScene () => new Scene { buildIndex = Engine.level };
	}
}
