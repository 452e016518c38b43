// Stand-in for the Unity engine's UI and event system (UnityEngine.UI, UnityEngine.EventSystems),
// with only the members that this project calls. Nothing is drawn.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Button : MonoBehaviour
	{
		public Image image;
		public Action onClick;

		/// <summary>A click reaches onClick only while the button is enabled and shown.</summary>
		public void OnPointerClick (PointerEventData eventData)
		{
			if (enabled && gameObject.activeInHierarchy && onClick != null)
				onClick ();
		}
	}

	public class Slider : MonoBehaviour
	{
		public float minValue, maxValue = 1f;
		float current;

		public float value {
			get { return current; }
			set { current = Mathf.Clamp (value, minValue, maxValue); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>A pointer event; position is in screen units.</summary>
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}
