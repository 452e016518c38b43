// Stand-in for the Unity engine: scene loading, the frame loop and the engine's objects (Object,
// GameObject, Component, Transform, MonoBehaviour), with only the members that this project calls.
// Physics, rendering and sound are not simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The engine's own part: scenes by build index and name, and frames of 0.02 s that run the
	/// scripts as Unity does.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode> ();
		static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string> ();
		static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static double time;
		static int pendingScene = -1;

		class Routine { public IEnumerator body; public double due; }

		public static void AddScene (int index, string name, Action build)
		{
			sceneNames [index] = name;
			sceneBuilders [index] = build;
		}

		/// <summary>Starts a fresh run on the named scene.</summary>
		public static void Boot (string name)
		{
			quit = false;
			time = 0;
			Time.timeScale = 1f;
			keysUp.Clear ();
			Load (IndexOf (name));
		}

		/// <summary>Presses and releases a key; GetKeyUp sees it during the next frame.</summary>
		public static void PressKey (KeyCode key)
		{
			keysUp.Add (key);
		}

		internal static int IndexOf (string name)
		{
			return sceneNames.First (scene => scene.Value == name).Key;
		}

		internal static void RequestLoad (int index)
		{
			pendingScene = index;
		}

		static void Load (int index)
		{
			pendingScene = -1;
			objects.Clear ();
			routines.Clear ();
			Application.loadedLevel = index;
			Application.loadedLevelName = sceneNames [index];
			sceneBuilders [index] ();
			Begin ();
		}

		public static void Run (float seconds)
		{
			for (int frame = 0; frame < Mathf.RoundToInt (seconds / FrameTime) && !quit; frame++)
				Frame ();
		}

		public static void Frame ()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			// Kept in double steps of exactly 0.02, so that a wait of whole seconds ends on its frame.
			time += 0.02 * Time.timeScale;
			Begin ();
			Each ("FixedUpdate");
			Each ("Update");
			foreach (Routine routine in routines.ToArray ())
				if (routine.due <= time + 1e-7)
					Step (routine);
			Each ("LateUpdate");
			keysUp.Clear ();
			if (pendingScene >= 0)
				Load (pendingScene);
		}

		static MonoBehaviour[] Live ()
		{
			return objects.ToArray ().Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToArray ();
		}

		/// <summary>Awake on scripts of active objects that have not had it, then Start on enabled ones.</summary>
		internal static void Begin ()
		{
			foreach (MonoBehaviour script in Live ().Where (s => !s.awoken)) {
				script.awoken = true;
				Call (script, "Awake");
			}
			foreach (MonoBehaviour script in Live ().Where (s => s.enabled && !s.started)) {
				script.started = true;
				Call (script, "Start");
			}
		}

		static void Each (string method)
		{
			foreach (MonoBehaviour script in Live ())
				if (script.enabled)
					Call (script, method);
		}

		internal static void StartRoutine (IEnumerator body)
		{
			Routine routine = new Routine { body = body };
			routines.Add (routine);
			Step (routine);
		}

		static void Step (Routine routine)
		{
			if (!routine.body.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = time + (wait == null ? 0 : wait.seconds);
		}

		/// <summary>Calls a method by name, private or not, as Unity calls messages; null if there is none.</summary>
		internal static object Call (object target, string name, object argument = null)
		{
			MethodInfo method;
			(Type, string) key = (target.GetType (), name);
			if (!methods.TryGetValue (key, out method))
				methods [key] = method = key.Item1.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			object[] arguments = method.GetParameters ().Length == 0 ? null : new [] { argument };
			return method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}

	public class Object
	{
		public string name;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.SetActive (original.activeSelf);
			foreach (Component component in original.components.Where (c => !(c is Transform))) {
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script)
					script.awoken = script.started = false;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Begin ();
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>A new object belongs to the scene being built or played.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}

		/// <summary>Calls the named method, private or not, on each script of this object.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ())
				Engine.Call (script, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Engine.Call (this, methodName));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartRoutine (routine);
		}
	}

	/// <summary>World position and Euler angles; parent serves root and activeInHierarchy.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		Vector3 angles;

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Mathf.Repeat (value.x, 360f), Mathf.Repeat (value.y, 360f), Mathf.Repeat (value.z, 360f)); }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler (angles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public void Translate (Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Rotate (Vector3 angles)
		{
			eulerAngles = eulerAngles + angles;
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float pitch = -Mathf.Atan2 (d.y, Mathf.Sqrt (d.x * d.x + d.z * d.z));
			eulerAngles = new Vector3 (pitch * Mathf.Rad2Deg, Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0f);
		}
	}
}
