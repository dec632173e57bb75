// Stand-in for the Unity engine: UnityEngine.UI (Text, Scrollbar, ScrollRect), state holders that draw
// nothing.
using UnityEngine.EventSystems;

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

	public class ScrollRect : MonoBehaviour
	{
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}
}
