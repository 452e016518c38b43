/*
 * Drives the player car by moving its transform directly, not by applying physics forces. Each
 * frame Update reads steering from SteeringWheel, or from the Horizontal axis and arrow keys in
 * the Windows editor. It then points the two front wheels, yaws the body while translation is
 * nonzero, and moves along local z by translation per second, backward when revrsDirction is set.
 * Other scripts set the applyForce, breaked and revrsDirction flags through the static Instance,
 * which Awake assigns, so the last instance to wake owns it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Controlplayer : MonoBehaviour {

	public Transform wheelFL;
	public Transform wheelFR;

	public float Turning = 1f;

	public bool applyForce;
	public bool breaked;
	public  bool revrsDirction;
	public float Speed;
	Slider Racer;

	public float rotateValue;
	public float translation;
	public bool playerControl = true;

	public Rigidbody carrigidbody;
	private static Controlplayer instance;
	public static Controlplayer Instance
	{
		get
		{
			return instance;
		}
	}
	void Awake ()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () 
	{
		revrsDirction = false;
		applyForce = false;
		breaked = false;
		Racer = GetComponent<Slider>();
		carrigidbody = GetComponent<Rigidbody>();
	}

	// Update is called once per frame
	void Update () 
	{
		rotateValue = SteeringWheel.Instance.GetClampedValue();
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			rotateValue = Input.GetAxis ("Horizontal");
			
			if (Input.GetKey(KeyCode.UpArrow)){
				revrsDirction = false;
				applyForce = true;
					}
			else if (Input.GetKey (KeyCode.DownArrow)){
				revrsDirction = true;
				applyForce = true;
			}
			else{
				
			}
		}
		// The front wheels follow the body's heading plus up to 45 degrees: with steering at 0.5
		// they sit 22.5 degrees off it.
		wheelFL.eulerAngles = new Vector3 (wheelFL.eulerAngles.x, transform.eulerAngles.y + (rotateValue * 45), 0);
		wheelFR.eulerAngles = new Vector3 (wheelFR.eulerAngles.x, transform.eulerAngles.y + (rotateValue * 45), 0);
		if (translation != 0f) {
			if (revrsDirction)
			{
				// The sign of the yaw flips in reverse. At 75 degrees per second, full steering
				// held for 0.1 s turns the body 7.5 degrees.
				transform.eulerAngles = new Vector3(0.0f, transform.eulerAngles.y - rotateValue * 75f * Time.deltaTime, 0.0f);
			}
			else{
				transform.eulerAngles = new Vector3(0.0f, transform.eulerAngles.y + rotateValue * 75f * Time.deltaTime, 0.0f);
			}
		}
		if (applyForce) 
		{
			// Speed is added on every frame the pedal is held, and the sum is clamped to 1..3
			// units per second. For example, translation 0 with Speed 0.5 gives 0.5, which the
			// clamp raises to 1.
			translation = translation + Speed;
			translation = Mathf.Clamp (translation, 1f, 3f);
			if (revrsDirction)
			{
				transform.Translate (new Vector3 (0.0f, 0.0f, -translation * Time.deltaTime));
			}
			else{
			transform.Translate (new Vector3 (0.0f, 0.0f, translation * Time.deltaTime));
			}
			if (SteeringWheel.Instance.GetClampedValue() > 0) {
				
			}
			if (SteeringWheel.Instance.GetClampedValue() < 0) {
				
			}
			
			
		}
		else {}
		if (breaked){
			applyForce = false;
			// A new Brake coroutine starts on every frame the brake is held, so several can be
			// waiting at once, and each takes one off translation after its quarter-second wait.
			StartCoroutine (Brake ());
		}
		else {}
		// Runs while the pedal is up and translation is not negative, so the car keeps coasting
		// at its last speed until the brake brings it to 0.
		if (!applyForce && translation >=0){
			if(revrsDirction){
				transform.Translate (new Vector3 (0.0f, 0.0f, -translation * Time.deltaTime));
			}
			else{
			transform.Translate (new Vector3 (0.0f, 0.0f, translation * Time.deltaTime));
			}
		}
	}
	public void OnSliderValueChnaged ()
	{
	}
	public void LeverStopped ()
	{
		if (Racer.value > 0)
			StartCoroutine (ReduceRace (1f));
		else if (Racer.value < 0)
			StartCoroutine (ReduceRace (-1f));
	}

	IEnumerator ReduceRace(float val)
	{
		yield return new WaitForSeconds (0.0001f);
		// Multiplying by the sign val keeps this test true only while the slider is still on its
		// starting side of zero. Each pass moves it 0.05 toward zero, and once it reaches or
		// crosses zero it is set to exactly 0.
		if (Racer.value * val > 0) {
			Racer.value -= val*0.05f;
			StartCoroutine (ReduceRace (val));
		} else {
			Racer.value = 0;
		}
	}

	IEnumerator Brake()
	{
		// This waits and decrements only when translation is not negative. After that, translation
		// is floored at 0 and the rigidbody drag is set to 2.
		if(translation >= 0)
		{
			yield return new WaitForSeconds(0.25f);
			translation--;
		}
		if (translation < 0){
			translation = 0;
		}
		carrigidbody.drag = 2;
	
	}

}
