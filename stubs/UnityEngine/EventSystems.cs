// Stand-in for the Unity engine: UnityEngine.EventSystems (EventSystem, PointerEventData).
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }

	public class PointerEventData
	{
		public bool dragging { get; set; }
		public Vector2 position { get; set; }
	}
}
