using UnityEngine;

public class IdleCarScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnCollisionEnter (Collision coll) 
	{
		// Plays the crash sound only when the car hits an object tagged with "Idle" in its tag.
		if (coll.gameObject.tag.Contains ("Idle"))
		{
			SoundManger.Instance.CarCrashedSound();
		}
	} 
}
