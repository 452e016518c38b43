// The engine's part of the start: builds the scenes' objects, with their fields set, as Unity would
// load them. Only what the scripts look up or hold; art is a blank placeholder.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene builders handed to Engine: Engine.Load clears the previous scene's objects, calls the
/// builder for the index and then runs Begin, so every object made here joins Engine.objects
/// through its constructor and gets Awake and Start, once active, with these fields already set.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Index 1 is the menu and 2 to 7 are Level2 to Level7, all built by the same Level method;
	/// Typed.Status tells the menu from a level by loadedLevel being 1.
	/// </summary>
	public static void Register ()
	{
		Engine.AddScene (1, "MainManu", Menu);
		for (int index = 2; index <= 7; index++)
			Engine.AddScene (index, "Level" + index, Level);
	}

	/// <summary>
	/// An object made inactive, or placed under an inactive parent, is skipped by Begin and the
	/// frame loop until it is shown, and FindGameObjectWithTag passes over it.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject made = new GameObject (name) { tag = tag };
		made.SetActive (active);
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	/// <summary>
	/// A null click, as for the accelerator and brake, leaves the button doing nothing; several
	/// buttons share a name such as Back, and Typed.Find picks whichever of them is active.
	/// </summary>
	static Button MakeButton (string name, GameObject screen, Action click)
	{
		Button button = Make (name, screen).AddComponent<Button> ();
		button.image = button.gameObject.AddComponent<Image> ();
		button.onClick = click;
		return button;
	}

	/// <summary>
	/// Min and max are set before value because Slider's value setter clamps to the current range:
	/// with the default max of 1, setting the health value of 100 first would leave it at 1.
	/// </summary>
	static Slider MakeSlider (string name, GameObject parent, float min, float max, float value)
	{
		Slider slider = Make (name, parent).AddComponent<Slider> ();
		slider.minValue = min;
		slider.maxValue = max;
		slider.value = value;
		return slider;
	}

	/// <summary>
	/// The Collider is what Typed.Argument looks up when a typed line names this object for a
	/// method that takes a Collider.
	/// </summary>
	static GameObject MakeCollider (string name, string tag, Vector3 position)
	{
		GameObject made = Make (name, null, true, tag);
		made.AddComponent<Collider> ();
		made.transform.position = position;
		return made;
	}

	/// <summary>MusicManager and SoundManger, each with its AudioSource; the engine sound shares SoundManger's.</summary>
	static void Managers ()
	{
		GameObject music = Make ("MusicManager");
		music.AddComponent<AudioSource> ().clip = new AudioClip { name = "music" };
		music.AddComponent<MusicManager> ();
		GameObject sound = Make ("SoundManger");
		SoundManger manager = sound.AddComponent<SoundManger> ();
		manager.engine = sound.AddComponent<AudioSource> ();
		// The engine AudioSource and CarEnginSound hold the same clip object; every clip gets a
		// name because AudioSource prints the clip's name when a sound plays.
		manager.engine.clip = manager.CarEnginSound = new AudioClip { name = "engine" };
		manager.ButtonSound1 = new AudioClip { name = "button1" };
		manager.ButtonSound2 = new AudioClip { name = "button2" };
		manager.switchGearSound = new AudioClip { name = "gear" };
		manager.CarSkidSound = new AudioClip { name = "skid" };
		manager.CarCrashSound = new AudioClip { name = "crash" };
	}

	static void Menu ()
	{
		Managers ();
		GUIManager gui = Make ("GUIManager").AddComponent<GUIManager> ();
		GameObject main = gui.MainScreen = Make ("MainScreen");
		// Of the screens only MainScreen starts shown, so the buttons on the others ignore clicks
		// until a handler shows their screen.
		GameObject help = gui.HelpScreen = Make ("HelpScreen", null, false);
		GameObject settings = gui.SettingsScreen = Make ("SettingsScreen", null, false);
		GameObject quit = gui.QuitScreen = Make ("QuitScreen", null, false);
		GameObject levels = gui.LevelSelectionScreen = Make ("LevelSelectionScreen", null, false);
		gui.LodingScreen = Make ("LodingScreen", null, false);
		gui.loadingslider = MakeSlider ("LoadingSlider", gui.LodingScreen, 0f, 50f, 0f);
		gui.rateurl = "https://example.invalid/rate";
		gui.shareUrl = "https://example.invalid/share";

		MakeButton ("Play", main, gui.OnPlayClicked);
		MakeButton ("Help", main, gui.OnHelpClicked);
		MakeButton ("Settings", main, gui.OnSettingClicked);
		MakeButton ("Share", main, gui.OnSharedClicked);
		MakeButton ("Rate", main, gui.OnRateClicked);
		MakeButton ("Back", help, gui.OnBackClicked);
		MakeButton ("Back", settings, gui.OnBackClicked);
		MakeButton ("MusicOff", settings, gui.OnMusicOffClicked);
		MakeButton ("MusicOn", settings, gui.OnMusicOnClicked);
		MakeButton ("SoundOff", settings, gui.OnSoundOffClicked);
		MakeButton ("SoundOn", settings, gui.OnSoundOnClicked);
		gui.musicOn = Make ("MusicOnImage", settings);
		gui.musicOff = Make ("MusicOffImage", settings, false);
		gui.soundOn = Make ("SoundOnImage", settings);
		gui.soundOff = Make ("SoundOffImage", settings, false);
		MakeButton ("Yes", quit, gui.ONYesQuitClicked);
		MakeButton ("No", quit, gui.OnNoQuitClicked);
		MakeButton ("Back", levels, gui.OnBackClicked);
		MakeButton ("MainMenu", levels, gui.OnMainManuClicked);
		gui.levels = new Button[6];
		gui.lockImg = new GameObject[5];
		// Six buttons for scenes 2 to 7; scene is declared inside the loop so each lambda keeps
		// its own value, whereas capturing the shared i would make every button pass 8. lockImg
		// gets five entries, Level3 to Level7, so Level2 has no lock.
		for (int i = 0; i < 6; i++) {
			int scene = i + 2;
			gui.levels [i] = MakeButton ("Level" + scene, levels, () => gui.OnLevel1Clicked (scene));
			if (i > 0)
				gui.lockImg [i - 1] = Make ("Lock" + scene, levels);
		}
	}

	static void Level ()
	{
		Managers ();
		GameManger game = Make ("GameManger").AddComponent<GameManger> ();
		GameObject play = game.GamePlayScreen = Make ("GamePlayScreen");
		GameObject paused = game.PasueScreen = Make ("PausedScreen", null, false);
		GameObject failed = game.LevelFailed = Make ("FailedScreen", null, false);
		GameObject complete = game.LevelComplete = Make ("CompleteScreen", null, false);
		game.Timer = Make ("Timer", play).AddComponent<Text> ();
		game.UnpressedRacer = MakeButton ("Accelerator", play, null);
		game.UnPresspressed = MakeButton ("Brake", play, null);
		game.pressesRacerImg = new Sprite { name = "racer pressed" };
		game.UnpressesRacerImg = new Sprite { name = "racer" };
		game.pressedBreakImg = new Sprite { name = "brake pressed" };
		game.UnpressedBreakImg = new Sprite { name = "brake" };
		game.revesebtn = MakeButton ("Reverse", play, game.OnReverseClicked).gameObject;
		game.revesebtn.SetActive (false);
		game.farwardbtn = MakeButton ("Forward", play, game.OnFarwardClicked).gameObject;
		MakeButton ("Pause", play, game.OnPausedClick);
		MakeButton ("Resume", paused, game.OnResumeClick);
		// Restart and Home are made once on each of the paused, failed and complete screens; only
		// a click on a shown one reaches its handler.
		foreach (GameObject screen in new [] { paused, failed, complete }) {
			MakeButton ("Restart", screen, game.OnRestartClick);
			MakeButton ("Home", screen, game.OnHomeClick);
		}
		MakeButton ("Next", complete, game.OnNextLevelClicked);
		Slider health = MakeSlider ("Health", play, 0f, 100f, 100f);
		GameObject wheel = Make ("SteeringWheel", play);
		// This point is the centre SteeringWheel measures pointer angles from: a press at (250,
		// 150) is at 0 degrees and a drag to (150, 50) at -90, which turns the wheel 90 degrees
		// right, a clamped value of 0.45.
		wheel.transform.position = new Vector3 (150f, 150f, 0f);
		wheel.AddComponent<SteeringWheel> ();

		GameObject player = Make ("Player", null, true, "Player");
		player.AddComponent<Controlplayer> ().Speed = 0.05f;
		player.AddComponent<Rigidbody> ();
		player.AddComponent<Collider> ();
		// A second Slider on the player, ranging from -1 to the default maximum of 1.
		player.AddComponent<Slider> ().minValue = -1f;
		player.AddComponent<ReducePlayerHealthOnBarrierCollied> ().HealthBar = health;
		player.AddComponent<IdleCarScript> ();
		ParkingClliederScript parking = player.AddComponent<ParkingClliederScript> ();
		const int cars = 3;
		parking.PlayersCar = new GameObject[cars];
		parking.WheelFL = new GameObject[cars];
		parking.WheelFR = new GameObject[cars];
		parking.Idleplayer = new GameObject[cars];
		// Each of the three cars is an inactive child of the player, with its front wheels as its
		// children, so the wheels' WheelRotation scripts wait until the car is shown; idle cars
		// are tagged Idle and placed at a height of -100.
		for (int i = 0; i < cars; i++) {
			GameObject car = parking.PlayersCar [i] = Make ("Car" + i, player, false);
			parking.WheelFL [i] = Make ("WheelFL" + i, car);
			parking.WheelFR [i] = Make ("WheelFR" + i, car);
			parking.WheelFL [i].AddComponent<WheelRotation> ();
			parking.WheelFR [i].AddComponent<WheelRotation> ();
			parking.Idleplayer [i] = MakeCollider ("IdleCar" + i, "Idle", new Vector3 (0f, -100f, 0f));
		}
		// Bays in a row, 0 the start and the last the exit.
		parking.newTarget = new GameObject[21];
		// Bay i sits at x = 4 × (i − 10), z = 10: bay 0 at -40 and bay 20 at 40, which puts the
		// Exit collider on bay 20 and ParkedCar on bay 11.
		for (int i = 0; i < 21; i++) {
			parking.newTarget [i] = Make ("Bay" + i, null, false);
			parking.newTarget [i].transform.position = new Vector3 (4f * (i - 10), 0f, 10f);
		}
		player.transform.position = parking.newTarget [0].transform.position;
		parking.CarColorGreen = new GameObject[6];
		// Icons 0, 2 and 4 start shown and 1, 3 and 5 hidden.
		for (int i = 0; i < 6; i++)
			parking.CarColorGreen [i] = Make ("Icon" + i, play, i % 2 == 0);
		parking.parkText = Make ("ParkText", play, false);

		// Each marker is tagged with its own name and placed at (0, 0, 1).
		foreach (string marker in new [] { "Bottom", "Left", "Right", "Top" })
			MakeCollider (marker, marker, Vector3.forward);
		MakeCollider ("ParkedCar", "Idle", new Vector3 (4f, 0f, 10f));
		MakeCollider ("Exit", "Untagged", new Vector3 (40f, 0f, 10f)).AddComponent<CheckExit> ();
		Make ("ExitArrow").AddComponent<RotateupDownScript> ();
		Make ("Arrow").AddComponent<DirectionalArrowScript> ();
		SmoothFollowCS follow = Make ("Camera").AddComponent<SmoothFollowCS> ();
		follow.target = player.transform;
		Make ("StartAppBackPlugin").AddComponent<StartAppBackPlugin> ();
	}
}
