using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen steering wheel. Dragging around its centre turns it, clockwise to the right, up to
/// maximumAngle either way; released, it goes back to the centre.
/// </summary>
public class SteeringWheel : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
	public float maximumAngle = 200f;
	public float releasedSpeed = 300f;   // degrees per second back to the centre

	float angle;
	float pointerAngle;
	bool held;

	private static SteeringWheel instance;
	public static SteeringWheel Instance
	{
		get { return instance; }
	}

	void Awake ()
	{
		instance = this;
	}

	void Update ()
	{
		if (!held) {
			float back = releasedSpeed * Time.deltaTime;
			angle = Mathf.Abs (angle) <= back ? 0f : angle - Mathf.Clamp (angle, -back, back);
		}
		transform.eulerAngles = new Vector3 (0f, 0f, -angle);
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		held = true;
		pointerAngle = AngleOf (eventData.position);
	}

	public void OnDrag (PointerEventData eventData)
	{
		float newAngle = AngleOf (eventData.position);
		// A clockwise move lowers the pointer's angle, and turns the wheel to the right.
		angle = Mathf.Clamp (angle + Mathf.DeltaAngle (newAngle, pointerAngle), -maximumAngle, maximumAngle);
		pointerAngle = newAngle;
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		OnDrag (eventData);
		held = false;
	}

	/// <summary>The wheel's angle over its maximum: -1 (left) to 1 (right).</summary>
	public float GetClampedValue ()
	{
		return angle / maximumAngle;
	}

	float AngleOf (Vector2 position)
	{
		return Mathf.Atan2 (position.y - transform.position.y, position.x - transform.position.x) * Mathf.Rad2Deg;
	}
}
