/*
 * Runs one level: a countdown timer, the gameplay, pause, failed and completed screens, and the
 * pedal, brake and gear buttons that drive the car through Controlplayer.Instance. Awake picks the
 * time limit from the scene build index. reduceTime and the waitforreduceTime coroutine then take
 * off one per second, and at 0 the state switches to LvlFailed. Update shows the screen that
 * matches CurrentStates. The shared adkey flag lets the failed and completed states show at most
 * one ad per level load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class GameManger : MonoBehaviour 
{
	private static GameManger instance;
	
	public enum MainState{GamePlay,LvlFailed,Paused,Main,Completed}
	public MainState CurrentStates ;
	public MainState LastState ;
	public GameObject LevelFailed,PasueScreen,LevelComplete,GamePlayScreen;
	public float  time;
	int show = 0;
	int click = 0;
	public Text Timer;

	bool adkey;
	public Button UnpressedRacer;
	public Button UnPresspressed;
	
	public Sprite pressesRacerImg;
	public Sprite pressedBreakImg;
	public Sprite UnpressesRacerImg;
	public Sprite UnpressedBreakImg;
	public AudioSource ojbsource;
	public GameObject revesebtn;
	public GameObject farwardbtn;
	
	public static GameManger Instance
	{
		get
		{
			return instance;
		}
	}
	
	
	void Awake ()
	{
		Debug.Log ("LOaded" + Application.loadedLevelName);
		instance = this;
		// The limit drops by five per scene, from 50 in scene 2 to 25 in scene 7. Scenes outside
		// 2..7 keep the time value set in the inspector.
		if (Application.loadedLevel == 2) {
						time = 50;
				} else if (Application.loadedLevel == 3) {
						time = 45;
				} else if (Application.loadedLevel == 4) {
						time = 40;
				} else if (Application.loadedLevel == 5) {
						time = 35;
				} else if (Application.loadedLevel == 6) {
						time = 30;
				} else if (Application.loadedLevel == 7) {
						time = 25;
				}
		ojbsource = GetComponent<AudioSource>();

	}


	void Start () 
	{
		adkey = true;
		Timer.text =string.Empty;
		// Counts the clock down once at start; this first call takes the level's time down by one
		// (50 to 49 in scene 2), and waitforreduceTime then repeats it every second.
		reduceTime ();

		if (PlayerPrefs.GetInt ("Music") == 0) {
			MusicManager.Instance.music.enabled = false;
		} else {
			MusicManager.Instance.music.enabled = true;
			
		}
		SoundManger.Instance.soundSource.enabled = PlayerPrefs.GetInt ("OnSound") == 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch (CurrentStates) 
		{
		case MainState.GamePlay:

			if(!GamePlayScreen.activeSelf)
			{
				PasueScreen.SetActive(false);
				LevelComplete.SetActive(false);
				LevelFailed.SetActive(false);
				GamePlayScreen.SetActive(true);
				Time.timeScale = 1f;
			}
			break;
		case MainState.Paused:

			if(!PasueScreen.activeSelf)
			{
				PasueScreen.SetActive(true);
				GamePlayScreen.SetActive(false);
				LevelComplete.SetActive(false);
				LevelFailed.SetActive(false);
			}
			break;
		case MainState.LvlFailed:
			// adkey is set true in Start and cleared after the first ad, so staying in this state
			// shows the ad only once.
			if(adkey)
			{
				ShowAds.ShowInterstitial ();
				adkey = false;
			}
			if(!LevelFailed.activeSelf)
			{
				PasueScreen.SetActive(false);
				GamePlayScreen.SetActive(false);
				LevelComplete.SetActive(false);
				LevelFailed.SetActive(true);
			}
			break;
		case MainState.Completed:
			if(adkey)
			{
				ShowAds.ShowUnityadd ();
				adkey = false;
			}
			if(!LevelComplete.activeSelf)
			{
				PasueScreen.SetActive(false);
				GamePlayScreen.SetActive(false);
				LevelFailed.SetActive(false);
				LevelComplete.SetActive(true);
			}
			break;
		}

	}
	
	
	public void OnPlayClicked()
	{
		SoundManger.Instance.playButtonSound2 ();
		CurrentStates = MainState.GamePlay;
		Time.timeScale = 1f;
	}
	
	public void OnPausedClick()
	{
		ShowAds.ShowHeyzapp ();
		SoundManger.Instance.playButtonSound2 ();
		CurrentStates = MainState.Paused;
		Time.timeScale = 0f;
		
	}

	public void OnRestartClick()
	{
		SoundManger.Instance.playButtonSound2 ();
		Time.timeScale = 1f;
		Timer.text = string.Empty + time;
		Application.LoadLevel(Application.loadedLevel);
		
	}
	
	public void OnResumeClick()
	{
		SoundManger.Instance.playButtonSound2 ();
		CurrentStates = MainState.GamePlay;
		Time.timeScale = 1f;
	}
	
	public void OnHomeClick()
	{
		SoundManger.Instance.playButtonSound2 ();
		Application.LoadLevel ("MainManu");
		Time.timeScale = 0f;
		
	}

	/// <summary>
	/// Fails the level when time is exactly 0. Otherwise it runs one more reduceTime, which starts
	/// its own one-second chain alongside any chain already running.
	/// </summary>
	public void TimerCkeck()
	{
		Debug.Log ("Timer Value is slowlly decrese ");
		LastState = CurrentStates;
				if (LastState != MainState.Completed) {
					if (time == 0) {
						CurrentStates = MainState.LvlFailed;
						Time.timeScale = 0f;
					} else {
						reduceTime ();
						
					}
						
				}
		
	}

	public void reduceTime()
	{

		LastState = CurrentStates;
		// Completed stops the countdown, because no new waitforreduceTime is started.
		if (LastState != MainState.Completed) {
			if (time > 0) {
				// For example, at time 1 this shows 0 and schedules one more call, which finds 0 a
				// second later and fails the level.
				time = time - 1f;
				Timer.text = string.Empty + time;
				StartCoroutine ("waitforreduceTime");
			} else {
				CurrentStates = MainState.LvlFailed;
				Time.timeScale = 0f;
			}
			
		}
	}
	public void OnNextLevelClicked()
	{
		SoundManger.Instance.playButtonSound1 ();

		Debug.Log ("Calling Next Level");
		// Unlocks the next scene's Level_N key, the same keys GUIManager reads. After scene 7,
		// play wraps back to scene 2.
		PlayerPrefs.SetInt ("Level_" + (Application.loadedLevel+1), 1);
		PlayerPrefs.Save ();
		Debug.Log ("Level_" + Application.loadedLevel+1);
		if (Application.loadedLevel != 7) {
						Application.LoadLevelAsync (Application.loadedLevel + 1);
				} else {
						Application.LoadLevelAsync (2);
				}
		Time.timeScale = 1f;
	}
	IEnumerator waitforreduceTime()
	{
		// WaitForSeconds runs on scaled time, so the countdown holds while pausing sets timeScale
		// to 0.
		yield return new WaitForSeconds(1.0f);
		reduceTime ();
	}
	public void SwitchCamers()
	{
		if (click == 0) {
			
			click = 1;
				} else {
			
			click = 0;
				}
	}
	IEnumerator HideMessageForUser()
	{
		yield return new WaitForSeconds (4.0f);
	}

	public void OnPressd ()
	{
		SoundManger.Instance.CarEnginVSound ();
		UnpressedRacer.image.sprite = pressesRacerImg;
		
		// While the pedal is held, applyForce stays set and Controlplayer adds Speed to
		// translation on every frame until release.
		Controlplayer.Instance.applyForce = true;
	}
	public void OnRleased ()
	{
		SoundManger.Instance.CarEnginVSoundStop ();
		UnpressedRacer.image.sprite = UnpressesRacerImg;
		Controlplayer.Instance.applyForce = false;
	}
	public void BreakPress ()
	{
		SoundManger.Instance.CarSkidedSound ();
		UnPresspressed.image.sprite = pressedBreakImg;
		// breaked stays true until release, and Controlplayer starts a Brake coroutine on every
		// frame it is true.
		Controlplayer.Instance.breaked = true;
	}
	public void BreakRleased ()
	{
		UnPresspressed.image.sprite = UnpressedBreakImg;
		Controlplayer.Instance.breaked = false;
	}
	/// <summary>
	/// The forward and reverse buttons each show the other; each names the gear the car is in, and a
	/// click switches to the other.
	/// </summary>
	public void OnReverseClicked()
	{
		SoundManger.Instance.GearSwitch ();
		revesebtn.SetActive (false);
		farwardbtn.SetActive (true);
		Controlplayer.Instance.revrsDirction = false;
		
	}
	public void OnFarwardClicked()
	{
		SoundManger.Instance.GearSwitch ();
		revesebtn.SetActive (true);
		farwardbtn.SetActive (false);
		Controlplayer.Instance.revrsDirction = true;
		
	}

}
