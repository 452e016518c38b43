using UnityEngine;

/// <summary>
/// Holds the background-music source; other managers turn it on or off through Instance.
/// </summary>
public class MusicManager : MonoBehaviour {
	public AudioSource music;

	private static MusicManager instance;
	public static MusicManager Instance
	{   
		get{return instance;}
	}
	// Use this for initialization
	void Awake () {
		// Awake sets Instance before any Start, so scripts using it from their own Start see it
		// set.
		instance = this;
		music = GetComponent<AudioSource> ();
	}
	void Start()
	{
		if (PlayerPrefs.GetInt ("Music") == 1) {
			music.enabled = true;
				} else {
			music.enabled = false;
				}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
