using UnityEngine;

public class DirectionalArrowScript : MonoBehaviour {

	public ParkingClliederScript pc;
	public static bool exitP;
	// Use this for initialization
	void Start () {
		pc = GameObject.FindGameObjectWithTag ("Player").GetComponent<ParkingClliederScript> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// Points the arrow at whichever target endPoint indexes, so endPoint must stay within
		// newTarget's bounds.
		transform.LookAt (pc.newTarget [pc.endPoint].transform);
		
	}
}
