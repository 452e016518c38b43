// The start, standing in for the Unity engine's player: opens "MainManu" with the scenes of
// Scenes.cs, then plays the player's typed lines, running one frame after each and printing what
// the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

Console.WriteLine (Typed.Start ());
string line;
while (!Engine.quit && (line = Console.ReadLine ()) != null) {
	try {
		Console.WriteLine (Typed.Do (line));
	} catch (Exception e) {
		Console.WriteLine ("error: " + e.Message);
	}
}

/// <summary>
/// The player's typed lines: "wait S", "key K", a button's name, or "OBJECT METHOD [ARGS]", which
/// sends the message to that object's scripts as the UI, the event system or physics would.
/// </summary>
public static class Typed
{
	public static string Start ()
	{
		Scenes.Register ();
		Engine.Boot ("MainManu");
		Engine.Frame ();
		return Status ();
	}

	public static string Do (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject target = words.Length > 0 ? Find (words [0]) : null;
		KeyCode key;
		if (words.Length == 2 && words [0] == "wait") {
			Engine.Run (Number (words [1]));
			return Status ();
		}
		if (words.Length == 2 && words [0] == "key" && Enum.TryParse (words [1], out key))
			Engine.PressKey (key);
		else if (words.Length == 1 && target != null && target.GetComponent<Button> () != null)
			target.SendMessage ("OnPointerClick", new PointerEventData ());
		else if (words.Length >= 2 && target != null) {
			object argument;
			try {
				argument = Argument (target, words);
			} catch (Exception) {
				return "can't follow: " + line;
			}
			target.SendMessage (words [1], argument);
		} else
			return "can't follow: " + line;
		Engine.Frame ();
		return Status ();
	}

	/// <summary>The active object of that name, else any.</summary>
	static GameObject Find (string name)
	{
		return Engine.objects.Find (o => o.name == name && o.activeInHierarchy) ?? Engine.objects.Find (o => o.name == name);
	}

	static float Number (string word)
	{
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/// <summary>Builds what the named method takes from the words after it; throws when it can't.</summary>
	static object Argument (GameObject target, string[] words)
	{
		MethodInfo method = target.GetComponents<MonoBehaviour> ()
			.Select (script => script.GetType ().GetMethod (words [1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			.First (m => m != null);
		Type type = method.GetParameters ().Select (p => p.ParameterType).SingleOrDefault ();
		if (type == null)
			return words.Length == 2 ? null : throw new ArgumentException ();
		if (type == typeof (PointerEventData))
			return new PointerEventData { position = new Vector2 (Number (words [2]), Number (words [3])) };
		if (type == typeof (Collider))
			return Find (words [2]).GetComponent<Collider> () ?? throw new ArgumentException ();
		if (type == typeof (Collision))
			return new Collision { gameObject = Find (words [2]) ?? throw new ArgumentException () };
		return Convert.ChangeType (Number (words [2]), type, CultureInfo.InvariantCulture);
	}

	static string Status ()
	{
		if (Engine.quit)
			return "quit";
		if (Application.loadedLevel == 1)
			return "scene MainManu | " + GUIManager.Instance.CurrentStates;
		Transform car = Controlplayer.Instance.transform;
		return string.Format (CultureInfo.InvariantCulture, "scene {0} | {1} | time {2} | health {3} | parks {4} | car ({5:0.0}, {6:0.0}) heading {7:0}",
			Application.loadedLevelName, GameManger.Instance.CurrentStates, GameManger.Instance.Timer.text,
			car.GetComponent<ReducePlayerHealthOnBarrierCollied> ().HealthBar.value, ParkingClliederScript.count,
			car.position.x, car.position.z, car.eulerAngles.y);
	}
}
