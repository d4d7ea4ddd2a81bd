// Stand-in for the legacy UnityEngine.Animation and AnimationState: which clip plays, at what speed and for how long; nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		// Seconds; 0 when unknown, and then the clip plays until stopped.
		public float length;
		public float speed = 1f;
		internal bool playing;
		internal float startTime;

		// Seconds into the clip, from game time since it was started.
		public float time { get { return playing ? (Time.time - startTime) * speed : 0f; } }

		internal bool IsPlaying()
		{
			return playing && (length <= 0f || speed == 0f || time < length);
		}
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		// The clip last started.
		public string LastPlayed;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!m_States.TryGetValue(name, out s))
				{
					s = new AnimationState { name = name };
					m_States[name] = s;
				}
				return s;
			}
		}

		public bool Play()
		{
			// The default clip: the first one this component knows, else an unnamed one.
			foreach (string name in m_States.Keys)
				return Play(name);
			return Play("");
		}

		public bool Play(string animation)
		{
			foreach (AnimationState other in m_States.Values)
				other.playing = false;
			AnimationState s = this[animation];
			s.playing = true;
			s.startTime = Time.time;
			LastPlayed = animation;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in m_States.Values)
				s.playing = false;
		}

		public void Stop(string name) { this[name].playing = false; }

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_States.Values)
					if (s.IsPlaying())
						return true;
				return false;
			}
		}

		public bool IsPlaying(string name) { return this[name].IsPlaying(); }
	}
}
