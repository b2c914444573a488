// Part of the Unity stand-in: what the engine does and Unity gives no call for (run a frame, hold a key,
// fill an inspector field, start afresh). Used by the start and the tests alone.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static int level;
		public static bool quit;
		public static readonly List<string> urls = new List<string> ();
		internal static int load;
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> ();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static double now;
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double time;
			public int frame;
			public string invoke;
		}

		// The scene left stops getting frames.
		internal static void Load (int index)
		{
			level = index;
			load++;
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps, string invoke = null)
		{
			var r = new Routine { owner = owner, steps = steps, invoke = invoke };
			if (Step (r)) routines.Add (r);
		}

		internal static void Cancel (MonoBehaviour owner, string invoke) => routines.RemoveAll (r => r.owner == owner && r.invoke == invoke);

		// Runs the routine to its next yield: WaitForSeconds waits that much scaled time, anything else a frame.
		static bool Step (Routine r)
		{
			if (!r.steps.MoveNext ()) return false;
			r.time = now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frame + 1;
			return true;
		}

		static bool On (Behaviour b) => b.alive && b.gameObject.activeSelf && b.enabled;

		// One frame of that many seconds: Start before a behaviour's first Update, then Update, then coroutines and Invokes.
		public static void Frame (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			behaviours.RemoveAll (b => !b.alive);
			foreach (var b in behaviours.ToList ())
				if (On (b) && !b.started) {
					b.started = true;
					b.Send ("Start");
				}
			foreach (var b in behaviours.ToList ())
				if (On (b) && b.started) b.Send ("Update");
			foreach (var r in routines.ToList ())
				if (!r.owner.alive || frame >= r.frame && now >= r.time && !Step (r)) routines.Remove (r);
			pressed.Clear ();
		}

		public static void Frames (float seconds, int count)
		{
			for (int i = 0; i < count; i++) Frame (seconds);
		}

		public static void Hold (KeyCode key)
		{
			held.Add (key);
			pressed.Add (key);
		}

		public static void Release (KeyCode key) => held.Remove (key);

		// Sets a field as the inspector would, private ones included.
		public static void Set (object target, string field, object value) =>
			target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);

		public static void Reset ()
		{
			Load (0);
			quit = false;
			now = 0;
			urls.Clear ();
			held.Clear ();
			pressed.Clear ();
			behaviours.Clear ();
			routines.Clear ();
			PlayerPrefs.DeleteAll ();
			Time.timeScale = 1;
			AudioListener.volume = 1;
		}
	}
}
