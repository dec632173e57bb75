// Stand-in for the Unity engine: the runtime that a Unity player runs. It keeps the scene's objects, calls the
// scripts' messages (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnGUI, OnDestroy...) by name,
// runs Invoke and coroutines on simulated time, loads the scenes that the player registered and copies
// hierarchies for Instantiate. The player drives it frame by frame through the public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float FrameTime = 0.02f;
		public static bool QuitRequested;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		private static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static bool building;
		private static string pendingScene;
		private static AsyncOperation pendingOperation;
		internal static bool inFixedStep;
		internal static int frame;
		private static float fixedAccumulator;

		private class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float time;
			public float repeat;
		}

		// ---- the player's surface ----

		public static void RegisterScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static void RegisterPrefab(string resourcesPath, Object asset)
		{
			assets[resourcesPath] = asset;
		}

		internal static Object FindAsset(string path)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}

		public static GameObject NewPrefab(string name, bool rectTransform = false)
		{
			GameObject go = rectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
			go.isAssetRoot = true;
			return go;
		}

		public static void Start(string sceneName)
		{
			LoadNow(sceneName);
		}

		/// <summary>
		/// Time passes only in whole frames of FrameTime, not in Unity's real, varying frames. The
		/// 0.001 keeps float error from adding a frame: 1 s at 0.02 gives 50 frames, and 0.05 s
		/// rounds up to 3 frames, 0.06 s.
		/// </summary>
		public static void Run(float seconds)
		{
			int frames = Mathf.CeilToInt(seconds / FrameTime - 0.001f);
			for (int i = 0; i < frames && !QuitRequested; i++) Step();
		}

		public static void Step()
		{
			frame++;
			float dt = FrameTime * Time.timeScale;
			Time.unscaledDeltaTime = FrameTime;
			// Real time advances by FrameTime as well, ignoring timeScale, rather than following
			// the wall clock as in Unity.
			Time.realtimeSinceStartup += FrameTime;
			Time.frameDelta = dt;
			Time.time += dt;
			Time.frameCount = frame;
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Running())
			{
				if (mb.started || mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				mb.started = true;
				object r = CallMessage(mb, "Start");
				if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r, null);
			}

			fixedAccumulator += dt;
			while (Time.fixedDeltaTime > 0f && fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				inFixedStep = true;
				Time.fixedTime += Time.fixedDeltaTime;
				CallRunning("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
				inFixedStep = false;
				RunCoroutines(true);
			}

			Input.DispatchMouseEvents();
			CallRunning("Update");
			RunInvokes();
			RunCoroutines(false);
			CallRunning("LateUpdate");
			// Called once per frame with no GUI event of its own; Unity calls OnGUI at least twice
			// a frame, for layout and repaint, and again for each input event.
			CallRunning("OnGUI");
			RunDestroyQueue();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadNow(name);
			}
			Input.EndFrame();
		}

		public static void Quit()
		{
			foreach (MonoBehaviour mb in AllScripts()) CallMessage(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// ---- scenes ----

		internal static int SceneIndex(string name)
		{
			for (int i = 0; i < scenes.Count; i++)
				if (scenes[i].Key == name) return i;
			return -1;
		}

		internal static string SceneName(int index)
		{
			return index >= 0 && index < scenes.Count ? scenes[index].Key : null;
		}

		internal static AsyncOperation RequestLoad(string name)
		{
			if (SceneIndex(name) < 0)
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return new AsyncOperation { done = true };
			}
			pendingScene = name;
			pendingOperation = new AsyncOperation();
			return pendingOperation;
		}

		private static void LoadNow(string name)
		{
			int index = SceneIndex(name);
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad && !go.IsAsset && !go.destroyed) DestroyNow(go);
			destroyQueue.RemoveAll(d => d.Key.destroyed);
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0f;
			Console.WriteLine("[scene] " + name);
			int firstNew = objects.Count;
			building = true;
			// A scene is whatever the registered build action creates, not a loaded file.
			try { scenes[index].Value(); }
			finally { building = false; }
			List<GameObject> created = objects.GetRange(firstNew, objects.Count - firstNew);
			foreach (GameObject go in created) WakeObject(go);
			foreach (MonoBehaviour mb in AllScripts()) Send(mb, "OnLevelWasLoaded", index);
			if (pendingOperation != null)
			{
				pendingOperation.done = true;
				pendingOperation = null;
			}
		}

		// ---- object life ----

		internal static List<T> Live<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in components.ToArray())
				if (c is T && !c.destroyed && c.gameObject.activeInHierarchy) list.Add((T)c);
			return list;
		}

		private static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && IsRunning(mb)) list.Add(mb);
			}
			return list;
		}

		private static bool IsRunning(MonoBehaviour mb)
		{
			return mb.awoken && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy;
		}

		// Checked at each call: a behaviour disabled, deactivated or destroyed earlier in the frame is passed over.
		private static void CallRunning(string message)
		{
			foreach (MonoBehaviour mb in Running()) if (mb.started && IsRunning(mb)) CallMessage(mb, message);
		}

		private static List<MonoBehaviour> AllScripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && !mb.destroyed) list.Add(mb);
			}
			return list;
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || building || !c.gameObject.activeInHierarchy) return;
			Wake(mb);
		}

		private static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				CallMessage(mb, "Awake");
			}
			if (mb.enabled && !mb.onEnableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.onEnableCalled = true;
				CallMessage(mb, "OnEnable");
			}
		}

		private static void WakeObject(GameObject go)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) Wake((MonoBehaviour)c);
		}

		private static void WakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			WakeObject(go);
			foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		private static void SleepTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				StopCoroutines(mb, co => true);
				if (mb.onEnableCalled)
				{
					mb.onEnableCalled = false;
					CallMessage(mb, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.selfActive) SleepTree(child.gameObject);
		}

		internal static void ActiveChanged(GameObject go, bool before)
		{
			bool after = go.activeInHierarchy;
			if (building || before == after) return;
			if (after) WakeTree(go);
			else SleepTree(go);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || building || !mb.awoken || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabled && !mb.onEnableCalled)
			{
				mb.onEnableCalled = true;
				CallMessage(mb, "OnEnable");
			}
			else if (!mb.enabled && mb.onEnableCalled)
			{
				mb.onEnableCalled = false;
				CallMessage(mb, "OnDisable");
			}
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		private static void RunDestroyQueue()
		{
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
			{
				if (d.Value > Time.time + 1e-5f) continue;
				destroyQueue.Remove(d);
				if (!d.Key.destroyed) DestroyNow(d.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) SleepTree(go);
				DestroyTree(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					StopCoroutines(mb, co => true);
					if (mb.onEnableCalled) CallMessage(mb, "OnDisable");
					if (mb.awoken) CallMessage(mb, "OnDestroy");
					invokes.RemoveAll(i => i.target == mb);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				components.Remove(c);
				return;
			}
			obj.destroyed = true;
		}

		private static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					StopCoroutines(mb, co => true);
					invokes.RemoveAll(i => i.target == mb);
					if (mb.awoken) CallMessage(mb, "OnDestroy");
				}
				c.destroyed = true;
				components.Remove(c);
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		// ---- messages ----

		private static MethodInfo FindMethod(Type type, string name, int maxParams)
		{
			string key = type.FullName + ":" + name + ":" + maxParams;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= maxParams && !m.IsGenericMethodDefinition)
					{
						if (found == null || m.GetParameters().Length > found.GetParameters().Length) found = m;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		internal static object CallMessage(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			return m == null ? null : Run(mb, m, null);
		}

		private static object Run(Component target, MethodInfo m, object value)
		{
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && value == null && ps[0].ParameterType.IsValueType) value = Activator.CreateInstance(ps[0].ParameterType);
				object[] args = ps.Length == 1 ? new object[] { value } : null;
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				Console.Error.WriteLine("[exception] " + inner.GetType().Name + ": " + inner.Message + " (" + target.GetType().Name + "." + m.Name + ")");
				Console.Error.WriteLine(inner.StackTrace);
				return null;
			}
			catch (ArgumentException e)
			{
				Console.Error.WriteLine("[exception] " + e.Message + " (" + target.GetType().Name + "." + m.Name + ")");
				return null;
			}
		}

		internal static object Call(Component target, string name, object value, bool allowArgument)
		{
			MethodInfo m = FindMethod(target.GetType(), name, allowArgument ? 1 : 0);
			return m == null ? null : Run(target, m, value);
		}

		internal static bool Send(Component target, string name, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), name, 1);
			if (m == null) return false;
			Run(target, m, value);
			return true;
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && Send(c, name, value)) any = true;
			return any;
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { target = mb, method = method, time = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.target == mb && (method == null || i.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour mb, string method)
		{
			return invokes.Exists(i => i.target == mb && (method == null || i.method == method));
		}

		private static void RunInvokes()
		{
			foreach (InvokeEntry entry in invokes.ToArray())
			{
				if (entry.time > Time.time + 1e-5f || !invokes.Contains(entry)) continue;
				if (entry.target.destroyed)
				{
					invokes.Remove(entry);
					continue;
				}
				if (entry.repeat > 0f) entry.time += entry.repeat;
				else invokes.Remove(entry);
				if (FindMethod(entry.target.GetType(), entry.method, 0) == null)
					Debug.LogError("Trying to Invoke method: " + entry.target.GetType().Name + "." + entry.method + " couldn't be called.");
				else
					CallMessage(entry.target, entry.method);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb, routine = routine, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner == mb && which(co))
				{
					co.done = true;
					coroutines.Remove(co);
				}
			}
		}

		private static bool Ready(Coroutine co, bool fixedStep)
		{
			object w = co.waitFor;
			if (w is WaitForFixedUpdate) return fixedStep;
			if (fixedStep) return false;
			if (co.lastFrame == frame) return false;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt - 1e-5f;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		private static void RunCoroutines(bool fixedStep)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || !Ready(co, fixedStep)) continue;
				Advance(co);
			}
		}

		private static void Advance(Coroutine co)
		{
			co.lastFrame = frame;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + " (coroutine of " + co.owner.GetType().Name + ")");
					Console.Error.WriteLine(e.StackTrace);
					more = false;
					co.stack.Clear();
				}
				if (!more)
				{
					if (co.stack.Count > 0) co.stack.Pop();
					if (co.stack.Count == 0)
					{
						co.done = true;
						coroutines.Remove(co);
						return;
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					co.stack.Push((IEnumerator)current);
					continue;
				}
				co.waitFor = current;
				if (current is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
				return;
			}
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return CloneAsset(original);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			if (!building) WakeTree(copy);
			Object result;
			return map.TryGetValue(original, out result) ? result : copy;
		}

		private static Object CloneAsset(Object original)
		{
			// Copies every field, private ones too, by reference; Unity's Instantiate copies only
			// serialized data.
			Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
			foreach (FieldInfo f in AllFields(original.GetType()))
				f.SetValue(copy, f.GetValue(original));
			copy.name = original.name + "(Clone)";
			return copy;
		}

		private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			bool rect = source.transform is RectTransform;
			GameObject copy = rect ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.selfActive = source.selfActive;
			map[source] = copy;
			map[source.transform] = copy.transform;
			Transform t = copy.transform;
			if (parent != null)
			{
				t.parentTransform = parent;
				parent.children.Add(t);
			}
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			if (rect) ((RectTransform)t).sizeDelta = ((RectTransform)source.transform).sizeDelta;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				map[c] = copy.AddComponentRaw(c.GetType());
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, t, map);
			return copy;
		}

		private static IEnumerable<FieldInfo> AllFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
			foreach (FieldInfo f in AllFields(from.GetType()))
			{
				if (f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(MonoBehaviour) || f.IsInitOnly) continue;
				if (f.DeclaringType == typeof(Behaviour))
				{
					f.SetValue(to, f.GetValue(from));
					continue;
				}
				bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
				if (!engineType && (!serialized || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType))) continue;
				f.SetValue(to, CopyValue(f.GetValue(from), map, engineType));
			}
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map, bool shallow)
		{
			if (value == null) return null;
			Object obj = value as Object;
			if (obj != null)
			{
				Object mapped;
				return map.TryGetValue(obj, out mapped) ? mapped : obj;
			}
			if (shallow || value is string || value.GetType().IsValueType) return value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, false), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map, false));
				return copy;
			}
			if (value.GetType().IsSerializable && !(value is IDictionary))
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(copy, CopyValue(f.GetValue(value), map, false));
				return copy;
			}
			// Dictionaries and unserializable objects keep the same reference, so the copy shares
			// them with the original; Unity leaves such fields out of a clone.
			return value;
		}
	}
}
