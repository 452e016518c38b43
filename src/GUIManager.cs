/*
 * Runs the main menu as a small state machine. Button handlers set CurrentStates, some of them
 * first saving the old value in LastState so Back or No can return to it. Update shows the screen
 * for the current state and hides the others, doing so only while that screen is inactive. Awake
 * unlocks level buttons from the Level_N keys in PlayerPrefs. Picking a level switches to the
 * loading state, starts an async scene load and marks that level unlocked. The music and sound
 * toggles write the Music and OnSound keys that GameManger reads in its Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour {
	

	private static GUIManager instance;
	
	public enum MainState{Main,Settings,Quit,help,LevelSelection,Loding}
	public MainState CurrentStates;
	public MainState LastState;
	private int level=1;
	public GameObject MainScreen, SettingsScreen,HelpScreen,QuitScreen,LevelSelectionScreen,LodingScreen;
	public Button[] levels;
	public GameObject[] lockImg;
	public GameObject musicOn, musicOff, soundOn, soundOff;
	public Slider loadingslider;
	public string rateurl;
	public string shareUrl;
	bool loaded;
	
	public static GUIManager Instance
	{
		get
		{
			
			return instance;
		}
	}
	
	void Awake ()
	{
		instance = this;
		// Caps rendering at 60 frames per second and keeps the screen from dimming.
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Each time the menu wakes, Level_2 is forced to 1 and Music and OnSound are reset to 1,
		// so an earlier off setting is replaced on return to the menu.
		PlayerPrefs.SetInt("Level_2",1);
		PlayerPrefs.Save ();
		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.Save ();
		PlayerPrefs.SetInt ("OnSound", 1);
		PlayerPrefs.Save ();
		Debug.Log ("Level_" + Application.loadedLevel + 1);
		Debug.Log ("---Lvel3:"+PlayerPrefs.GetInt ("Level_3"));
		Debug.Log (PlayerPrefs.GetInt ("Level_4"));
		Debug.Log (PlayerPrefs.GetInt ("Level_5"));
		Debug.Log (PlayerPrefs.GetInt ("Level_6"));
		Debug.Log (PlayerPrefs.GetInt ("Level_7"));

		// Each Level_N key, for N from 3 to 7, enables button levels[N-2] and hides lock image
		// lockImg[N-3], so the arrays need at least six buttons and five images. A missing key
		// reads as 0, which leaves the level locked.
		if (PlayerPrefs.GetInt ("Level_3", 0) == 1) {
			levels [1].enabled = true;
			lockImg [0].SetActive (false);
		}else{
			levels[1].enabled = false;
			lockImg[0].SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Level_4", 0) == 1) {
			levels [2].enabled = true;
			lockImg [1].SetActive (false);
		}else{
			levels[2].enabled = false;
			lockImg[1].SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Level_5", 0) == 1) {
			levels [3].enabled = true;
			lockImg [2].SetActive (false);
		}else{
			levels[3].enabled = false;
			lockImg[2].SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Level_6", 0) == 1) {
			levels [4].enabled = true;
			lockImg [3].SetActive (false);
		}else{
			levels[4].enabled = false;
			lockImg[3].SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Level_7", 0) == 1) {
			levels [5].enabled = true;
			lockImg [4].SetActive (false);
		}else{
			levels[5].enabled = false;
			lockImg[4].SetActive(true);
		}
		Debug.Log ("My name is level -------"+Application.loadedLevel);
	}
	
	// Use this for initialization
	void Start () 
	{
		loadingslider.value = 0;
		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.Save ();
		Debug.Log ("My My Name:"+gameObject.name);
		loaded = false;
		// Music was set to 1 just above, so this test is false and the music source is enabled
		// here.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			MusicManager.Instance.music.enabled = false;
		} else {
			MusicManager.Instance.music.enabled = true;

		}

		if (PlayerPrefs.GetInt ("OnSound") == 1) {
			SoundManger.Instance.soundSource.enabled = true;

		} else {
			SoundManger.Instance.soundSource.enabled = false;
		}
	}

	// Update is called once per frame
	void Update () 
	{

		// Another IncreaseSliderValue coroutine starts on every frame spent loading. Each one adds
		// 0.15 after its short wait, as long as the slider is below 50.
		if (CurrentStates == MainState.Loding) {
			StartCoroutine ("IncreaseSliderValue");
				}
		switch (CurrentStates) {
			
		case MainState.Main:
			// Escape is read only in the main state. It goes to the quit confirmation and shows an
			// ad.
			if(Input.GetKeyUp(KeyCode.Escape)){
				CurrentStates = MainState.Quit ;
				ShowAds.ShowStartApp ();
			}
			// The activeSelf check limits the SetActive calls to the first frame after a change of
			// state, instead of repeating them every frame.
			if (!MainScreen.activeSelf) {
				MainScreen.SetActive(true);
				QuitScreen.SetActive (false);
				SettingsScreen.SetActive (false);
				LevelSelectionScreen.SetActive (false);
				HelpScreen.SetActive (false);
			}
			break;

		case MainState.Settings:
			if (!SettingsScreen.activeSelf) {
				SettingsScreen.SetActive(true);
				MainScreen.SetActive (false);
				QuitScreen.SetActive (false);
				LodingScreen.SetActive (false);
				LevelSelectionScreen.SetActive (false);
				HelpScreen.SetActive (false);
			}
			break;
		case MainState.LevelSelection:
			if (!LevelSelectionScreen.activeSelf) {
				LevelSelectionScreen.SetActive(true);
				MainScreen.SetActive (false);
				QuitScreen.SetActive (false);
				SettingsScreen.SetActive (false);
				LodingScreen.SetActive (false);
				HelpScreen.SetActive (false);
				
			}
			break;
		case MainState.Quit:
			if (!QuitScreen.activeSelf) {
				QuitScreen.SetActive (true);
				SettingsScreen.SetActive(false);
				MainScreen.SetActive(false);
				LevelSelectionScreen.SetActive (false);
				LodingScreen.SetActive (false);
				HelpScreen.SetActive (false);
			}
			break;
		case MainState.help:
			if (!HelpScreen.activeSelf) {
				MainScreen.SetActive(false);
				QuitScreen.SetActive (false);
				SettingsScreen.SetActive (false);
				LevelSelectionScreen.SetActive(false);
				LodingScreen.SetActive(false);
				HelpScreen.SetActive (true);
			}
			break;
		case MainState.Loding:
			if (!LodingScreen.activeSelf) {
				LodingScreen.SetActive(true);
				MainScreen.SetActive (false);
				QuitScreen.SetActive (false);
				SettingsScreen.SetActive(false);
				LevelSelectionScreen.SetActive(false);
				HelpScreen.SetActive (false);
			}
			break;
			
		}
	}
	
	public void OnPlayClicked()
	{
		SoundManger.Instance.playButtonSound2 ();
		CurrentStates = MainState.LevelSelection;
	}
	public void OnMainManuClicked ()
	{
		SoundManger.Instance.playButtonSound2 ();
		Application.LoadLevel ("MainManu");
		Time.timeScale = 0f;
		
	}
	public void OnHelpClicked ()
	{
		SoundManger.Instance.playButtonSound2 ();
		// Help and Settings save the state they were opened from, so OnBackClicked can return to
		// it, and they set timeScale to 0.
		LastState = CurrentStates;
		CurrentStates = MainState.help;
		Time.timeScale = 0f;
		
	}
	public void OnSettingClicked ()
	{
		SoundManger.Instance.playButtonSound2 ();
		LastState = CurrentStates;
		CurrentStates = MainState.Settings;
		Time.timeScale = 0f;
		
	}
	
	public void EscapKeyCode ()
	{
		LastState = CurrentStates;
		CurrentStates = MainState.Quit;
	}
	public void ONYesQuitClicked ()
	{
		Application.Quit ();
	}
	
	public void OnNoQuitClicked ()
	{
		// Goes back to whatever state LastState holds.
		CurrentStates = LastState;
	}
	public void OnBackClicked ()
	{
		SoundManger.Instance.playButtonSound2 ();
		CurrentStates = LastState;
		Time.timeScale = 0f;
	}
	/// <summary>
	/// levelNum is the scene build index sent by the button. It is stored in level before the
	/// loadingScreen coroutine reads it.
	/// </summary>
	public void OnLevel1Clicked (int levelNum)
	{
		SoundManger.Instance.playButtonSound2 ();
		level = levelNum;
		CurrentStates = MainState.Loding;
		StartCoroutine ("loadingScreen");
		Debug.Log ("level Being load");
		Time.timeScale = 1f;
		
	}
	IEnumerator loadingScreen()
	{
		StartCoroutine ("IncreaseSliderValue");
		yield return new WaitForSeconds (0.00001f);
		// Starts the load by build index without waiting for it to finish, then marks that index
		// unlocked: picking scene 3 stores Level_3 = 1.
		Application.LoadLevelAsync (level);
		PlayerPrefs.SetInt ("Level_" + level, 1);
		PlayerPrefs.Save ();
		instance.CurrentStates = MainState.Loding;
		Time.timeScale = 1f;
	}
	public void OnSharedClicked ()
	{
		SocialNetworks.ShareURL ("Play Car Parking Simulator on Android!",shareUrl);
	}
	public void OnRateClicked ()
	{
		Application.OpenURL (rateurl);
	}
	public void OnMusicOffClicked ()
	{
		SoundManger.Instance.playButtonSound2 ();
		musicOff.SetActive (true);
		musicOn.SetActive (false);
		MusicManager.Instance.music.enabled = false;
		// Read by the level's Start; Awake resets it to 1 each time the menu loads.
		PlayerPrefs.SetInt ("Music", 0);
		PlayerPrefs.Save ();
	}
	public void OnMusicOnClicked ()
	{
		Debug.Log ("Music going to be on and ON Image is going to off");
		SoundManger.Instance.playButtonSound1 ();
		musicOff.SetActive (false);
		musicOn.SetActive (true);
		MusicManager.Instance.music.enabled = true;
		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.Save ();
	}
	public void OnSoundOnClicked ()
	{
		SoundManger.Instance.playButtonSound1 ();
		soundOn.SetActive (true);
		soundOff.SetActive (false);
		SoundManger.Instance.soundSource.enabled = true;
		PlayerPrefs.SetInt ("OnSound",1);
		PlayerPrefs.Save ();
	}
	public void OnSoundOffClicked ()
	{
		SoundManger.Instance.playButtonSound2 ();
		soundOn.SetActive (false);
		soundOff.SetActive (true);
		SoundManger.Instance.soundSource.enabled = false;
		PlayerPrefs.SetInt ("OnSound", 0);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Each run adds 0.15 only once. The slider keeps moving only because Update starts a new copy
	/// on every loading frame.
	/// </summary>
	IEnumerator IncreaseSliderValue()
	{
		yield return new WaitForSeconds (0.00001f);
		if (loadingslider.value < 50) {
			loadingslider.value += 0.15f;
		}
	}
	
	
}
