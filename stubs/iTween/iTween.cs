// Stand-in for the iTween plug-in, written from this project's calls to it: a component that tweens its
// GameObject for real over time (position and paths, scale, rotation, alpha and colour) and sends the
// "oncomplete" / "onupdate" messages its callers name. Every ease type runs as linear.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear, easeInSine, easeInOutSine, easeInCubic, easeInOutCubic, easeInOutQuad, easeOutQuad,
		easeInBack, easeOutBack, easeInOutBack, easeOutBounce, easeOutCirc
	}

	public enum LoopType { none, loop, pingPong }

	private enum Method { MoveTo, MoveBy, ScaleTo, ScaleBy, ScaleAdd, ScaleFrom, RotateTo, RotateBy, RotateAdd, FadeTo, ColorTo, ShakeScale }

	private Method method;
	private Hashtable args;
	private float time, delay, waited, elapsed, lastRealTime;
	private bool isLocal, ignoreTimeScale, running, stopped, reverse, shakeSign;
	private LoopType loopType;
	private Vector3 from, to;
	private Vector3[] path;
	private Renderer[] renderers;
	private Color[] rendererColors;
	private TextMesh[] texts;
	private Color[] textColors;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Method.MoveTo); }

	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Method.MoveBy); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Method.ScaleTo); }

	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, args, Method.ScaleBy); }

	public static void ScaleAdd(GameObject target, Hashtable args) { Launch(target, args, Method.ScaleAdd); }

	// The object takes the given scale at once and grows back to the scale it had.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, Method.ScaleFrom);
		tween.to = target.transform.localScale;
		target.transform.localScale = tween.Goal("scale", tween.to);
	}

	public static void ScaleFrom(GameObject target, Vector3 scale, float time)
	{
		ScaleFrom(target, Hash("scale", scale, "time", time));
	}

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Method.RotateTo); }

	// "amount" counts whole turns: 1 is 360 degrees.
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Method.RotateBy); }

	// "amount" is in degrees.
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Method.RotateAdd); }

	// Fades the alpha ("alpha", or "amount") of the object's and its children's materials and text.
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Method.FadeTo); }

	public static void FadeTo(GameObject target, float alpha, float time)
	{
		FadeTo(target, Hash("alpha", alpha, "time", time));
	}

	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Method.ColorTo); }

	// Shakes the scale by up to "amount" either way, less and less, and ends at the scale it had.
	public static void ShakeScale(GameObject target, Vector3 amount, float time)
	{
		Launch(target, Hash("amount", amount, "time", time), Method.ShakeScale);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.Kill();
		}
	}

	// Keys are taken in lower case and whole or double numbers as float. A tween runs in its own
	// component and starts after its delay.
	private static iTween Launch(GameObject target, Hashtable args, Method method)
	{
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry entry in args)
		{
			object value = entry.Value;
			if (value is int)
			{
				value = (float)(int)value;
			}
			else if (value is double)
			{
				value = (float)(double)value;
			}
			clean[((string)entry.Key).ToLowerInvariant()] = value;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.method = method;
		tween.args = clean;
		tween.time = clean.Contains("time") ? (float)clean["time"] : 1f;
		tween.delay = clean.Contains("delay") ? (float)clean["delay"] : 0f;
		tween.isLocal = clean["islocal"] is bool && (bool)clean["islocal"];
		tween.ignoreTimeScale = clean["ignoretimescale"] is bool && (bool)clean["ignoretimescale"];
		tween.loopType = clean["looptype"] is LoopType ? (LoopType)clean["looptype"] : LoopType.none;
		tween.lastRealTime = Time.realtimeSinceStartup;
		return tween;
	}

	private void Update()
	{
		if (stopped)
		{
			return;
		}
		float dt = Time.deltaTime;
		if (ignoreTimeScale)
		{
			float now = Time.realtimeSinceStartup;
			dt = now - lastRealTime;
			lastRealTime = now;
		}
		if (!running)
		{
			waited += dt;
			if (waited < delay)
			{
				return;
			}
			dt = waited - delay;
			Begin();
		}
		elapsed += dt;
		// Progress goes straight into Apply, so every ease type, the default included, moves
		// linearly; real iTween reshapes t by the ease curve.
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(reverse ? 1f - t : t);
		Callback("onupdate");
		if (t < 1f)
		{
			return;
		}
		if (loopType == LoopType.none)
		{
			Kill();
			Callback("oncomplete");
			return;
		}
		elapsed = 0f;
		if (loopType == LoopType.pingPong)
		{
			reverse = !reverse;
		}
	}

	private void Kill()
	{
		stopped = true;
		Destroy(this);
	}

	private static int Kind(Method m)
	{
		switch (m)
		{
			case Method.MoveTo: case Method.MoveBy: return 0;
			case Method.ScaleTo: case Method.ScaleBy: case Method.ScaleAdd: case Method.ScaleFrom: return 1;
			case Method.RotateTo: case Method.RotateBy: case Method.RotateAdd: return 2;
			case Method.FadeTo: case Method.ColorTo: return 3;
			default: return 4;
		}
	}

	// Takes the start values; a running tween of the same kind on this object ends here.
	private void Begin()
	{
		foreach (iTween other in gameObject.GetComponents<iTween>())
		{
			if (other != this && other.running && !other.stopped && Kind(other.method) == Kind(method))
			{
				other.Kill();
			}
		}
		running = true;
		Transform tr = transform;
		switch (method)
		{
			case Method.MoveTo:
			case Method.MoveBy:
				from = isLocal ? tr.localPosition : tr.position;
				if (args["path"] != null)
				{
					path = Path();
				}
				else if (method == Method.MoveTo)
				{
					to = Goal("position", from);
				}
				else
				{
					to = from + Goal("amount", Vector3.zero);
				}
				if (args.Contains("speed"))
				{
					time = Length() / (float)args["speed"];
				}
				break;
			case Method.ScaleTo:
				from = tr.localScale;
				to = Goal("scale", from);
				break;
			case Method.ScaleBy:
				from = tr.localScale;
				Vector3 factor = Goal("amount", new Vector3(1f, 1f, 1f));
				to = new Vector3(from.x * factor.x, from.y * factor.y, from.z * factor.z);
				break;
			case Method.ScaleAdd:
				from = tr.localScale;
				to = from + Goal("amount", Vector3.zero);
				break;
			case Method.ScaleFrom:
				from = Goal("scale", to);
				break;
			case Method.RotateTo:
				from = Euler();
				Vector3 goal = Goal("rotation", from);
				to = from + new Vector3(Turn(from.x, goal.x), Turn(from.y, goal.y), Turn(from.z, goal.z));
				break;
			case Method.RotateBy:
				from = Euler();
				to = from + Goal("amount", Vector3.zero) * 360f;
				break;
			case Method.RotateAdd:
				from = Euler();
				to = from + Goal("amount", Vector3.zero);
				break;
			case Method.FadeTo:
			case Method.ColorTo:
				renderers = GetComponentsInChildren<Renderer>();
				rendererColors = new Color[renderers.Length];
				for (int i = 0; i < renderers.Length; i++)
				{
					Material material = renderers[i].material;
					rendererColors[i] = material != null ? material.color : new Color(1f, 1f, 1f, 1f);
				}
				texts = GetComponentsInChildren<TextMesh>();
				textColors = new Color[texts.Length];
				for (int i = 0; i < texts.Length; i++)
				{
					textColors[i] = texts[i].color;
				}
				break;
			case Method.ShakeScale:
				from = tr.localScale;
				to = Goal("amount", Vector3.zero);
				break;
		}
	}

	private void Apply(float t)
	{
		Transform tr = transform;
		switch (Kind(method))
		{
			case 0:
				Vector3 position = path != null ? PathPoint(t) : Vector3.Lerp(from, to, t);
				if (isLocal)
				{
					tr.localPosition = position;
				}
				else
				{
					tr.position = position;
				}
				break;
			case 1:
				tr.localScale = Vector3.Lerp(from, to, t);
				break;
			case 2:
				Vector3 angles = Vector3.Lerp(from, to, t);
				if (isLocal)
				{
					tr.localEulerAngles = angles;
				}
				else
				{
					tr.eulerAngles = angles;
				}
				break;
			case 3:
				for (int i = 0; i < renderers.Length; i++)
				{
					if (renderers[i] != null && renderers[i].material != null)
					{
						renderers[i].material.color = Color.Lerp(rendererColors[i], Tint(rendererColors[i]), t);
					}
				}
				for (int i = 0; i < texts.Length; i++)
				{
					if (texts[i] != null)
					{
						texts[i].color = Color.Lerp(textColors[i], Tint(textColors[i]), t);
					}
				}
				break;
			default:
				// The sign flips each frame and the offset shrinks with 1 - t, where real iTween
				// picks random offsets; with amount (0.2, 0.2, 0) at t = 0.5 the scale is from
				// plus or minus (0.1, 0.1, 0).
				shakeSign = !shakeSign;
				tr.localScale = t < 1f ? from + to * ((1f - t) * (shakeSign ? 1f : -1f)) : from;
				break;
		}
	}

	/// <summary>
	/// Only string messages under "onupdate" and "oncomplete" are sent here; real iTween also sends
	/// "onstart".
	/// </summary>
	private void Callback(string name)
	{
		string message = args[name] as string;
		if (message == null)
		{
			return;
		}
		GameObject receiver = args.Contains(name + "target") ? (GameObject)args[name + "target"] : gameObject;
		if (receiver != null)
		{
			receiver.SendMessage(message, args[name + "params"], SendMessageOptions.DontRequireReceiver);
		}
	}

	// The value under key (a Vector3, or a Transform's position), else start with the "x", "y", "z" keys set.
	private Vector3 Goal(string key, Vector3 start)
	{
		if (args[key] is Vector3)
		{
			return (Vector3)args[key];
		}
		Transform target = args[key] as Transform;
		if (target != null)
		{
			return isLocal ? target.localPosition : target.position;
		}
		if (args.Contains("x")) start.x = (float)args["x"];
		if (args.Contains("y")) start.y = (float)args["y"];
		if (args.Contains("z")) start.z = (float)args["z"];
		return start;
	}

	private Color Tint(Color start)
	{
		if (method == Method.ColorTo)
		{
			return (Color)args["color"];
		}
		object alpha = args.Contains("alpha") ? args["alpha"] : args["amount"];
		start.a = alpha is float ? (float)alpha : 0f;
		return start;
	}

	private Vector3 Euler()
	{
		return isLocal ? transform.localEulerAngles : transform.eulerAngles;
	}

	// The shorter way from one angle to another, in degrees.
	private static float Turn(float from, float to)
	{
		float turn = (to - from) % 360f;
		if (turn > 180f) turn -= 360f;
		if (turn < -180f) turn += 360f;
		return turn;
	}

	// The path's points, after the current position unless "movetopath" is false.
	private Vector3[] Path()
	{
		List<Vector3> points = new List<Vector3>();
		if (!(args["movetopath"] is bool) || (bool)args["movetopath"])
		{
			points.Add(from);
		}
		Transform[] transforms = args["path"] as Transform[];
		if (transforms != null)
		{
			foreach (Transform point in transforms)
			{
				points.Add(isLocal ? point.localPosition : point.position);
			}
		}
		else
		{
			points.AddRange((Vector3[])args["path"]);
		}
		return points.ToArray();
	}

	private float Length()
	{
		if (path == null)
		{
			return Vector3.Distance(from, to);
		}
		float length = 0f;
		for (int i = 1; i < path.Length; i++)
		{
			length += Vector3.Distance(path[i - 1], path[i]);
		}
		return length;
	}

	// The point at fraction t of the path's length, along straight pieces between its points.
	private Vector3 PathPoint(float t)
	{
		// Real iTween moves along a curve through the points instead; here points (0,0,0),
		// (3,0,0), (3,4,0) give length 7, so t = 0.5 leaves 3.5, the first piece uses up 3, and
		// the point lies 0.5 along the second, at (3, 0.5, 0).
		float left = t * Length();
		for (int i = 1; i < path.Length; i++)
		{
			float piece = Vector3.Distance(path[i - 1], path[i]);
			if (piece > 0f && left <= piece)
			{
				return Vector3.Lerp(path[i - 1], path[i], left / piece);
			}
			left -= piece;
		}
		return path[path.Length - 1];
	}
}
