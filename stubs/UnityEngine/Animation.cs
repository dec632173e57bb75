// Stand-in for the Unity engine: Animation (clip states by name, made when first asked for) and Animator
// (parameters). Nothing moves; they keep what scripts set.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		// Readonly, so an Instantiate copy starts with fresh states, as in Unity.
		private readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.name == name) return s;
				AnimationState state = new AnimationState(name);
				states.Add(state);
				return state;
			}
		}

		public bool isPlaying
		{
			get { return states.Exists(s => s.enabled); }
		}

		// The default clip: the first state.
		public bool Play()
		{
			return states.Count > 0 && Play(states[0].name);
		}

		public bool Play(string animation)
		{
			foreach (AnimationState s in states) s.enabled = false;
			this[animation].enabled = true;
			return true;
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new List<AnimationState>(states).GetEnumerator();
		}
	}

	public class AnimationState
	{
		internal AnimationState(string name)
		{
			this.name = name;
		}

		public string name { get; private set; }
		public bool enabled { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
	}

	public class Animator : Behaviour
	{
		// Readonly, so an Instantiate copy starts with its own parameters.
		private readonly Dictionary<int, object> parameters = new Dictionary<int, object>();

		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char c in name) hash = unchecked(hash * 31 + c);
			return hash;
		}

		private T Get<T>(int id)
		{
			object v;
			return parameters.TryGetValue(id, out v) ? (T)v : default(T);
		}

		public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { parameters[id] = value; }
		public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
		public bool GetBool(int id) { return Get<bool>(id); }
		public void SetInteger(string name, int value) { parameters[StringToHash(name)] = value; }
		public void SetInteger(int id, int value) { parameters[id] = value; }
		public int GetInteger(string name) { return Get<int>(StringToHash(name)); }
		public int GetInteger(int id) { return Get<int>(id); }
		public void SetFloat(string name, float value) { parameters[StringToHash(name)] = value; }
		public float GetFloat(string name) { return Get<float>(StringToHash(name)); }
	}
}
