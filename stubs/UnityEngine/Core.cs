// Stand-in for the Unity engine: its values, static services and plain components, with only the
// members that this project calls. A played sound is a console line; physics is not simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0f, 0f, 0f); } }

		public static Vector3 forward { get { return new Vector3 (0f, 0f, 1f); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>Kept as Euler angles, which is enough for the turns these scripts make.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return Euler (new Vector3 (x, y, z));
		}

		/// <summary>Turns v about z, then x, then y, as Unity applies Euler angles.</summary>
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			float x = q.eulerAngles.x * Mathf.Deg2Rad, y = q.eulerAngles.y * Mathf.Deg2Rad, z = q.eulerAngles.z * Mathf.Deg2Rad;
			v = new Vector3 (v.x * Mathf.Cos (z) - v.y * Mathf.Sin (z), v.x * Mathf.Sin (z) + v.y * Mathf.Cos (z), v.z);
			v = new Vector3 (v.x, v.y * Mathf.Cos (x) - v.z * Mathf.Sin (x), v.y * Mathf.Sin (x) + v.z * Mathf.Cos (x));
			return new Vector3 (v.x * Mathf.Cos (y) + v.z * Mathf.Sin (y), v.y, v.z * Mathf.Cos (y) - v.x * Mathf.Sin (y));
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180f;
		public const float Rad2Deg = 180f / (float)Math.PI;

		public static float Abs (float f) { return Math.Abs (f); }

		public static float Sin (float f) { return (float)Math.Sin (f); }

		public static float Cos (float f) { return (float)Math.Cos (f); }

		public static float Sqrt (float f) { return (float)Math.Sqrt (f); }

		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }

		public static int RoundToInt (float f) { return (int)Math.Round (f); }

		public static float Clamp (float value, float min, float max) { return Math.Max (min, Math.Min (max, value)); }

		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp (t, 0f, 1f); }

		public static float Repeat (float t, float length) { return t - (float)Math.Floor (t / length) * length; }

		/// <summary>The shortest turn from current to target, -180 to 180 degrees.</summary>
		public static float DeltaAngle (float current, float target)
		{
			float delta = Repeat (target - current, 360f);
			return delta > 180f ? delta - 360f : delta;
		}

		public static float LerpAngle (float a, float b, float t) { return a + DeltaAngle (a, b) * Clamp (t, 0f, 1f); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public enum KeyCode { Escape, UpArrow, DownArrow }

	public static class Input
	{
		public static bool GetKeyUp (KeyCode key) { return Engine.keysUp.Contains (key); }

		/// <summary>A typed key is held only in the frame it is released.</summary>
		public static bool GetKey (KeyCode key) { return GetKeyUp (key); }

		/// <summary>No axis is bound here.</summary>
		public static float GetAxis (string axisName) { return 0f; }
	}

	public enum RuntimePlatform { Android, WindowsEditor }

	public static class Application
	{
		/// <summary>
		/// Only stored: the frame loop steps 0.02 s whatever this is set to, while Unity paces
		/// frames by it.
		/// </summary>
		public static int targetFrameRate;

		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Android here on any machine, whereas Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel (int index) { Engine.RequestLoad (index); }

		public static void LoadLevel (string name) { Engine.RequestLoad (Engine.IndexOf (name)); }

		/// <summary>
		/// Returns nothing and loads just as LoadLevel does, unlike Unity, whose LoadLevelAsync
		/// returns an AsyncOperation for tracking the load.
		/// </summary>
		public static void LoadLevelAsync (int index) { Engine.RequestLoad (index); }

		public static void OpenURL (string url) { Console.WriteLine ("open url: " + url); }

		/// <summary>
		/// Prints a line and sets Engine.quit, which ends Program's input loop; Unity instead
		/// closes the player.
		/// </summary>
		public static void Quit ()
		{
			Console.WriteLine ("application quit");
			Engine.quit = true;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static void SetInt (string key, int value) { ints [key] = value; }

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		/// <summary>The ints are kept for the run alone.</summary>
		public static void Save () { }

		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play () { Sound ("play " + clip.name); }

		public void Stop () { Sound ("stop " + clip.name); }

		public void PlayOneShot (AudioClip oneShot) { Sound (oneShot.name); }

		/// <summary>A disabled source plays nothing.</summary>
		void Sound (string what)
		{
			if (enabled)
				Console.WriteLine ("sound: " + what);
		}
	}

	public class Rigidbody : Component
	{
		public float drag;
	}

	public class Collider : Component { }

	public class Collision
	{
		/// <summary>
		/// A settable field here, so a Collision can be built by hand; in Unity this property is
		/// read-only.
		/// </summary>
		public GameObject gameObject;
	}
}
