/*
 * Sets the static outside flag while anything whose root object's tag contains "Player" is inside
 * this trigger. While it stays inside, RotateupDownScript.updown turns 90 degrees about z.
 */
using UnityEngine;

public class CheckExit : MonoBehaviour
{
    public static bool outside;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider collider)
	{
		Debug.Log("------------"+ParkingClliederScript.count);
		if (collider.transform.root.tag.Contains("Player")) {
			outside = true;
			RotateupDownScript.updown.transform.Rotate(Vector3.zero);
		}
	}
	void OnTriggerStay(Collider collider)
	{
		if (collider.transform.root.tag.Contains("Player"))
		{
			// This runs on every physics step of contact, so the turns add up: four steps make a
			// full circle.
			RotateupDownScript.updown.transform.Rotate(new Vector3(0f, 0f, 90f));
		}
	}
	void OnTriggerExit(Collider collider)
	{
		if (collider.transform.root.tag.Contains("Player")) {
			outside = false;
			RotateupDownScript.updown.transform.Rotate (Vector3.zero);
		}
	}


}
