using UnityEngine;
public class SoundManger : MonoBehaviour
{
    // lot of Sound to help user to interact more proper way
    public AudioSource soundSource;
    public AudioClip ButtonSound1;    // Button sound when user click buttons
    public AudioClip ButtonSound2;    // second sound
    public AudioClip switchGearSound; // When user change the gear sound is turn on
    public AudioClip CarEnginSound;   // Car engin on sound
    public AudioClip CarSkidSound;    // Pressed break and start skid audio 
    public AudioClip CarCrashSound;   // Animation while player crashed on barrier
    public AudioSource engine;        //continuous playing or picth changing audio

    /// <summary>
    /// Set in Awake, with the last Awake winning; Instance is null before any Awake runs.
    /// </summary>
    static SoundManger instance;
    public static SoundManger Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
        // Replaces any AudioSource set in the Inspector with the one on this object.
        soundSource = GetComponent<AudioSource>();
    }
    // play button sound
    public void playButtonSound1()
    {
        // PlayOneShot lets clips overlap without cutting each other off.
        soundSource.PlayOneShot(ButtonSound1);
    }
    // play button sound
    public void playButtonSound2()
    {
        soundSource.PlayOneShot(ButtonSound2);
    }
    //player car start
    public void CarEnginVSound()
    {
        // engine is a separate source, so Play and Stop here never cut the one-shot clips.
        engine.Play();
    }
    //player car stop
    public void CarEnginVSoundStop()
    {
        engine.Stop();
    }
    // CAR crahed sound
    public void CarCrashedSound()
    {
        soundSource.PlayOneShot(CarCrashSound);
    }
    public void CarSkidedSound()
    {
        soundSource.PlayOneShot(CarSkidSound);
    }

    public void GearSwitch()
    {
        soundSource.PlayOneShot(switchGearSound);
    }


}
