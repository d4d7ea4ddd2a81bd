// Stand-in for UnityEngine.AudioSource and AudioClip: play state and settings only; nothing is heard and nothing is printed.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		// Seconds; 0 when unknown, and then a source plays it until stopped.
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		AudioClip m_Clip;
		float m_Volume = 1f;
		float m_Pitch = 1f;
		bool m_Loop;
		bool m_Mute;
		bool m_Playing;
		bool m_Paused;
		// Unscaled time at which the current play started.
		float m_StartTime;

		// The clip last given to PlayOneShot.
		public AudioClip LastOneShot;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public bool mute { get { return m_Mute; } set { m_Mute = value; } }

		// Sound runs in real time, whatever the time scale.
		float Elapsed { get { return (Time.realtimeSinceStartup - m_StartTime) * Mathf.Abs(m_Pitch); } }

		// True from Play until Stop or Pause, or until a clip of known length has played through once (unless looping).
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused)
					return false;
				if (m_Loop || m_Clip == null || m_Clip.length <= 0f)
					return true;
				return Elapsed < m_Clip.length;
			}
		}

		public void Play()
		{
			m_Playing = true;
			m_Paused = false;
			m_StartTime = Time.realtimeSinceStartup;
		}

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
		}

		public void Pause()
		{
			if (m_Playing)
				m_Paused = true;
		}

		public void PlayOneShot(AudioClip clip) { LastOneShot = clip; }

		// Unity plays the clip from a temporary object at the point; with no sound there is nothing to make.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
		}
	}
}
