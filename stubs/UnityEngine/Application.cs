// Stand-in for the Unity engine: Application, the device and the platform (Android). Opening a URL,
// quitting, vibrating and calling an Android plug-in are printed, as the player shows them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>
		/// Not a Unity member: internetReachability below comes only from this flag, never from the
		/// device.
		/// </summary>
		public static bool Offline;

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always Android here, while Unity reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate { get; set; }

		public static NetworkReachability internetReachability
		{
			get { return Offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.RequestLoad(Engine.SceneName(index));
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.RequestLoad(name);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[url] " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("[quit]");
			Engine.QuitRequested = true;
		}
	}

	public static class SystemInfo
	{
		public static bool supportsShadows { get { return true; } }
		public static string deviceModel { get { return "Android stand-in"; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("[vibrate]");
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("[android] " + className + "." + methodName + "(" + Format(args) + ")");
		}

		/// <summary>
		/// Prints the call and returns default(T); Unity returns what the Java method gave.
		/// </summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			CallStatic(methodName, args);
			return default(T);
		}

		private static string Format(object[] args)
		{
			List<string> parts = new List<string>();
			foreach (object a in args)
				parts.Add(a is string ? "\"" + a + "\"" : Convert.ToString(a, CultureInfo.InvariantCulture));
			return string.Join(", ", parts);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
