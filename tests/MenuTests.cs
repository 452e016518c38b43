/*
 * Tests the menu scene, which the Play constructor starts afresh for each test. Tests press
 * buttons with Do and check which GUIManager screens are active, which level buttons are locked,
 * whether the music and sound components are enabled, the loaded scene index, and the console
 * lines. LoadingWatch samples the loading slider each frame because the loading screen is no
 * longer shown once the scene has loaded.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Added to the GUIManager object, it keeps the last slider value seen while the loading screen
	/// was active.
	/// </summary>
	class LoadingWatch : MonoBehaviour
	{
		public float slider;

		void LateUpdate ()
		{
			if (GUIManager.Instance.LodingScreen.activeSelf)
				slider = GUIManager.Instance.loadingslider.value;
		}
	}

	[Fact]
	public void MenuOpensOnMainWithUnsavedLevelsLocked ()
	{
		// The menu is restarted after saving so it reads the pref. With only Level_4 saved, the
		// test expects levels[2] enabled with lockImg[1] hidden, so each lock image sits one index
		// below its level button. levels[0] opens unsaved.
		PlayerPrefs.SetInt ("Level_4", 1);
		Typed.Start ();
		GUIManager gui = GUIManager.Instance;
		Assert.True (gui.MainScreen.activeSelf);
		Assert.True (gui.levels [0].enabled);
		Assert.True (gui.levels [2].enabled);
		Assert.False (gui.lockImg [1].activeSelf);
		Assert.False (gui.levels [1].enabled);
		Assert.True (gui.lockImg [0].activeSelf);
		Assert.False (gui.levels [5].enabled);
		Assert.True (gui.lockImg [4].activeSelf);
		Assert.True (MusicManager.Instance.music.enabled);
		Assert.True (SoundManger.Instance.soundSource.enabled);
	}

	[Fact]
	public void PlayHelpAndSettingsOpenAndBackReturns ()
	{
		GUIManager gui = GUIManager.Instance;
		Do ("Play");
		Assert.True (gui.LevelSelectionScreen.activeSelf);
		Assert.False (gui.MainScreen.activeSelf);
		Do ("Back", "Help");
		Assert.True (gui.HelpScreen.activeSelf);
		Do ("Back", "Settings");
		Assert.True (gui.SettingsScreen.activeSelf);
		Do ("Back");
		Assert.True (gui.MainScreen.activeSelf);
		Assert.False (gui.SettingsScreen.activeSelf);
	}

	[Fact]
	public void OpenLevelLoadsBehindTheLoadingScreenAndLockedDoesNothing ()
	{
		LoadingWatch watch = GUIManager.Instance.gameObject.AddComponent<LoadingWatch> ();
		// Level3 is locked, so the menu stays on level selection in scene 1. Level2 then loads
		// scene 2 after the slider has been seen above 0.
		Do ("Play", "Level3");
		Assert.Equal (GUIManager.MainState.LevelSelection, GUIManager.Instance.CurrentStates);
		Assert.Equal (1, Application.loadedLevel);
		Do ("Level2");
		Assert.True (watch.slider > 0f);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void MusicAndSoundSettingsHoldInTheLevel ()
	{
		GUIManager gui = GUIManager.Instance;
		Do ("Settings", "MusicOff", "SoundOff");
		Assert.True (gui.musicOff.activeSelf && gui.soundOff.activeSelf);
		Assert.False (MusicManager.Instance.music.enabled);
		Assert.False (SoundManger.Instance.soundSource.enabled);
		Do ("MusicOn", "SoundOn");
		Assert.True (gui.musicOn.activeSelf && gui.soundOn.activeSelf);
		Assert.True (MusicManager.Instance.music.enabled);
		Assert.True (SoundManger.Instance.soundSource.enabled);
		Do ("MusicOff", "SoundOff", "Back", "Play", "Level2");
		// The log is cleared here so only lines from inside the level are checked for sound
		// output.
		log.GetStringBuilder ().Clear ();
		Do ("GameManger OnPressd", "GameManger BreakPress", "Pause");
		Assert.False (MusicManager.Instance.music.enabled);
		Assert.DoesNotContain ("sound:", log.ToString ());
	}

	[Fact]
	public void EscapeAsksToQuitAndNoGoesBack ()
	{
		// The short wait lets the quit screen and the StartApp ad appear. "No" returns to main,
		// and "Yes" ends with "quit".
		Do ("key Escape", "wait 0.02");
		Assert.True (GUIManager.Instance.QuitScreen.activeSelf);
		Assert.Equal (1, Logged ("ad: StartApp"));
		Do ("No");
		Assert.True (GUIManager.Instance.MainScreen.activeSelf);
		Assert.Equal ("quit", Do ("key Escape", "wait 0.02", "Yes"));
	}

	[Fact]
	public void ShareAndRateHandOnTheirAddresses ()
	{
		Do ("Share", "Rate");
		// The share line must end with shareUrl, and rate must open rateurl exactly once.
		Assert.Matches ("share: .+ " + GUIManager.Instance.shareUrl, log.ToString ());
		Assert.Equal (1, Logged ("open url: " + GUIManager.Instance.rateurl));
	}

	[Fact]
	public void MainMenuButtonReloadsTheMenu ()
	{
		GUIManager before = GUIManager.Instance;
		Do ("Play", "MainMenu");
		// MainMenu reloads the scene, so a new GUIManager instance opens on the main screen.
		Assert.NotSame (before, GUIManager.Instance);
		Assert.True (GUIManager.Instance.MainScreen.activeSelf);
	}
}
