using UnityEngine;

/// <summary>
/// The follow camera. While ready it eases after its target, distance behind it along its heading
/// and height above it; while not ready it holds that view of the target with no easing.
/// </summary>
public class SmoothFollowCS : MonoBehaviour
{
	public Transform target;
	public bool ready = true;
	public float distance = 10f;
	public float height = 5f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;

	private static SmoothFollowCS instance;
	public static SmoothFollowCS Instance
	{
		get { return instance; }
	}

	void Awake ()
	{
		instance = this;
	}

	void LateUpdate ()
	{
		if (target == null)
			return;
		float heading = target.eulerAngles.y;
		float cameraHeight = target.position.y + height;
		if (ready) {
			heading = Mathf.LerpAngle (transform.eulerAngles.y, heading, rotationDamping * Time.deltaTime);
			cameraHeight = Mathf.Lerp (transform.position.y, cameraHeight, heightDamping * Time.deltaTime);
		}
		Vector3 behind = target.position - Quaternion.Euler (0f, heading, 0f) * Vector3.forward * distance;
		transform.position = new Vector3 (behind.x, cameraHeight, behind.z);
		transform.LookAt (target);
	}
}
