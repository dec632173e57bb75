// Stand-in for the Unity engine: Input (one pointer that is both touch 0 and mouse button 0, and keys), fed by
// the player through SimulatePointer and SimulateKey; the frame loop applies the feed and sends
// OnMouseDown / OnMouseDrag / OnMouseUp / OnMouseUpAsButton to the collider under the pointer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		internal Vector2 touchPosition;
		internal TouchPhase touchPhase;

		public Vector2 position { get { return touchPosition; } }
		public TouchPhase phase { get { return touchPhase; } }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276
	}

	public static class Input
	{
		private static readonly Queue<(TouchPhase, Vector2)> pointerFeed = new Queue<(TouchPhase, Vector2)>();
		private static readonly HashSet<KeyCode> keyFeed = new HashSet<KeyCode>();
		private static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		private static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		private static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		private static Vector3 pointer;
		private static Vector2 pointerDelta;
		private static bool pressed, pressedThisFrame, releasedThisFrame;
		private static bool touching;
		private static Touch touch;
		private static GameObject mouseTarget;

		public static bool multiTouchEnabled { get; set; } = true;

		public static Vector3 mousePosition { get { return pointer; } }
		public static bool GetMouseButton(int button) { return button == 0 && pressed; }
		public static int touchCount { get { return touching ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			if (index != 0 || !touching) throw new ArgumentException("Index out of bounds.");
			return touch;
		}

		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetKey(string name) { return GetKey(KeyNamed(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyNamed(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(KeyNamed(name)); }

		private static KeyCode KeyNamed(string name)
		{
			switch (name)
			{
				case "escape": return KeyCode.Escape;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
			}
			if (name.Length == 1 && name[0] >= 'a' && name[0] <= 'z') return KeyCode.A + (name[0] - 'a');
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		// "Mouse X" / "Mouse Y": the pointer's move this frame, in pixels, times 0.1.
		public static float GetAxis(string axisName)
		{
			if (axisName == "Mouse X") return pointerDelta.x * 0.1f;
			if (axisName == "Mouse Y") return pointerDelta.y * 0.1f;
			return 0f;
		}

		// The player's feed: one pointer event a frame, in the order given. Began presses, Moved and
		// Stationary hold, Ended (or Canceled) releases; between events a pressed pointer stays still.
		public static void SimulatePointer(TouchPhase phase, Vector2 screenPosition)
		{
			pointerFeed.Enqueue((phase, screenPosition));
		}

		// The key is down on the next frame and up on the one after.
		public static void SimulateKey(KeyCode key)
		{
			keyFeed.Add(key);
		}

		internal static void BeginFrame()
		{
			keysUp = new HashSet<KeyCode>(keysHeld.Except(keyFeed));
			keysHeld = new HashSet<KeyCode>(keyFeed);
			keysDown = new HashSet<KeyCode>(keyFeed);
			keyFeed.Clear();
			if (pointerFeed.Count == 0)
			{
				touching = pressed;
				touch.touchPhase = TouchPhase.Stationary;
				return;
			}
			(TouchPhase phase, Vector2 position) = pointerFeed.Dequeue();
			bool up = phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
			pointerDelta = phase == TouchPhase.Began ? Vector2.zero : position - (Vector2)pointer;
			pointer = position;
			pressedThisFrame = phase == TouchPhase.Began && !pressed;
			releasedThisFrame = up && pressed;
			pressed = !up;
			touching = true;
			touch.touchPosition = position;
			touch.touchPhase = phase;
		}

		// As Unity does it: on press the first hit under the pointer gets OnMouseDown; while held it gets
		// OnMouseDrag; on release OnMouseUpAsButton (if still under the pointer) and OnMouseUp.
		internal static void DispatchMouseEvents()
		{
			if (pressedThisFrame)
			{
				mouseTarget = ObjectUnderPointer();
				if (mouseTarget != null) mouseTarget.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			}
			else if (!pressed)
			{
				if (mouseTarget == null) return;
				GameObject target = mouseTarget;
				mouseTarget = null;
				if (ObjectUnderPointer() == target) target.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
				target.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
			}
			else if (mouseTarget != null)
			{
				mouseTarget.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
			}
		}

		// A ray from each enabled camera under the pointer, highest depth first, against its culling mask.
		private static GameObject ObjectUnderPointer()
		{
			foreach (Camera cam in Camera.allCameras.OrderByDescending(c => c.depth))
			{
				if (!cam.pixelRect.Contains(pointer)) continue;
				RaycastHit hit;
				if (Physics.Raycast(cam.ScreenPointToRay(pointer), out hit, cam.farClipPlane - cam.nearClipPlane,
					cam.cullingMask & Physics.DefaultRaycastLayers))
					return hit.collider.gameObject;
			}
			return null;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			keysUp.Clear();
			pressedThisFrame = releasedThisFrame = false;
			pointerDelta = Vector2.zero;
			if (!pressed) touching = false;
		}
	}
}
