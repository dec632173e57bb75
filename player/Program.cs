// The engine's part that a Unity player does: it registers the scenes, starts the boot scene (or the scene
// named as the argument, like pressing Play with that scene open), runs frames in simulated time and takes
// commands from standard input: tap NAME, swipe X1 Y1 X2 Y2 [SECONDS], key NAME, wait SECONDS, show, quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		UnityEngine.Random.InitState(int.Parse(Environment.GetEnvironmentVariable("PLAYER_SEED") ?? "1"));
		Application.Offline = Environment.GetEnvironmentVariable("PLAYER_OFFLINE") == "1";
		Scenes.Register();
		Engine.Start(args.Length > 0 ? args[0] : Scenes.Boot);
		Engine.Step();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			switch (w[0])
			{
				case "tap": Tap(line.Trim().Substring(4).Trim()); break;
				case "swipe":
					Swipe(new Vector2(F(w[1]), F(w[2])), new Vector2(F(w[3]), F(w[4])), w.Length > 5 ? F(w[5]) : 0.2f);
					break;
				case "key":
					Input.SimulateKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
					Engine.Step();
					Engine.Step();
					break;
				case "wait": Engine.Run(F(w[1])); break;
				case "show": Show(); break;
				case "quit": Engine.QuitRequested = true; break;
				default: Console.WriteLine("[player] unknown command: " + line); break;
			}
		}
		Engine.Quit();
		return 0;
	}

	private static float F(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	private static void Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		Vector2 p;
		if (go == null || !ScreenPoint(go, out p))
		{
			Console.WriteLine("[player] nothing to tap: " + name);
			return;
		}
		Input.SimulatePointer(TouchPhase.Began, p);
		Engine.Step();
		Input.SimulatePointer(TouchPhase.Ended, p);
		Engine.Step();
	}

	private static void Swipe(Vector2 from, Vector2 to, float seconds)
	{
		int frames = Math.Max(2, (int)Math.Round(seconds / Engine.FrameTime));
		Input.SimulatePointer(TouchPhase.Began, from);
		Engine.Step();
		for (int i = 1; i < frames; i++)
		{
			Input.SimulatePointer(TouchPhase.Moved, from + (to - from) * ((float)i / frames));
			Engine.Step();
		}
		Input.SimulatePointer(TouchPhase.Ended, to);
		Engine.Step();
	}

	// The screen point of an object: projected by the nearest-drawn camera that shows its layer.
	private static bool ScreenPoint(GameObject go, out Vector2 point)
	{
		point = Vector2.zero;
		Camera best = null;
		foreach (Camera cam in Camera.allCameras)
			if ((cam.cullingMask & (1 << go.layer)) != 0 && (best == null || cam.depth > best.depth)) best = cam;
		if (best == null) return false;
		Collider col = go.GetComponent<Collider>();
		Vector3 s = best.WorldToScreenPoint(col != null ? col.bounds.center : go.transform.position);
		point = new Vector2(s.x, s.y);
		return s.z > 0f;
	}

	private static void Show()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>())
		{
			Renderer r = t.GetComponent<Renderer>();
			if (r == null || r.enabled) Console.WriteLine(t.name + ": " + t.text);
		}
		foreach (UnityEngine.UI.Text t in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>())
			if (t.enabled) Console.WriteLine(t.name + ": " + t.text);
	}
}
