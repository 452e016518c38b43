using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh through the example and plays typed lines as a player would, with the
/// console captured.
/// </summary>
public abstract class Play
{
	protected readonly StringWriter log = new StringWriter ();

	protected Play ()
	{
		Console.SetOut (log);
		PlayerPrefs.DeleteAll ();
		Typed.Start ();
	}

	protected string Do (params string[] lines)
	{
		string status = null;
		foreach (string line in lines)
			status = Typed.Do (line);
		return status;
	}

	/// <summary>Opens scene N from the menu, as saved unlocked.</summary>
	protected void EnterLevel (int scene)
	{
		PlayerPrefs.SetInt ("Level_" + scene, 1);
		Typed.Start ();
		Do ("Play", "Level" + scene);
	}

	protected void Park ()
	{
		Do ("Player OnTriggerStay Bottom", "Player OnTriggerStay Left", "Player OnTriggerStay Right", "Player OnTriggerStay Top");
	}

	protected int Logged (string line)
	{
		return Regex.Matches (log.ToString (), "^" + Regex.Escape (line) + "$", RegexOptions.Multiline).Count;
	}

	protected static GameObject Named (string name)
	{
		return Engine.objects.Find (o => o.name == name);
	}
}
