// Stand-in for the Unity engine: UnityEngine.UI (Text, Scrollbar, ScrollRect, Button), state holders that draw
// nothing; and UnityEngine.Events (UnityEvent), the calls that the Inspector wires to a button.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke()
		{
			foreach (UnityAction call in calls.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class Scrollbar : MonoBehaviour
	{
		public float size { get; set; } = 0.2f;
		public float value { get; set; }
	}

	// Clicked when a press and its release land on it: here on its collider, as the player has no canvas raycaster.
	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		private void OnMouseUpAsButton()
		{
			onClick.Invoke();
		}
	}

	public class ScrollRect : MonoBehaviour
	{
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}
}
