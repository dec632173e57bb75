// Stand-in for the Unity engine: Time, driven by the player's simulated frames.
namespace UnityEngine
{
	public static class Time
	{
		internal static float frameDelta;

		public static float time { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		/// <summary>
		/// Set from outside, not read from a real clock as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float deltaTime
		{
			get { return Engine.inFixedStep ? fixedDeltaTime : frameDelta; }
		}
	}
}
