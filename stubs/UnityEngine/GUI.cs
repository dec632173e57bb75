// Stand-in for the Unity engine: the immediate-mode GUI (nothing is shown, no button is ever pressed) and
// Canvas.
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
		public static string TextField(Rect position, string text, int maxLength) { return text; }
		public static void Label(Rect position, string text) { }
	}

	public class Canvas : Behaviour
	{
		// Layout is not worked out: sizes stay as set.
		public static void ForceUpdateCanvases() { }
	}
}
