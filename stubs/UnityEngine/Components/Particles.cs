// Stand-in for UnityEngine.ParticleSystem and the legacy ParticleEmitter: emission state and counts only; nothing is drawn.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool m_Playing;
		bool m_Paused;
		int m_ParticleCount;
		Color m_StartColor = Color.white;
		float m_StartSize = 1f;
		float m_StartSpeed = 5f;
		float m_StartLifetime = 5f;

		public Color startColor { get { return m_StartColor; } set { m_StartColor = value; } }
		public float startSize { get { return m_StartSize; } set { m_StartSize = value; } }
		public float startSpeed { get { return m_StartSpeed; } set { m_StartSpeed = value; } }
		public float startLifetime { get { return m_StartLifetime; } set { m_StartLifetime = value; } }

		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		// Particles emitted by Emit since the last Clear.
		public int particleCount { get { return m_ParticleCount; } }

		public void Play() { m_Playing = true; m_Paused = false; }
		public void Stop() { m_Playing = false; m_Paused = false; }
		public void Pause() { if (m_Playing) m_Paused = true; }
		public void Clear() { m_ParticleCount = 0; }
		public void Emit(int count) { m_ParticleCount += count; }
	}

	public class ParticleEmitter : Component
	{
		bool m_Enabled = true;
		bool m_Emit = true;
		int m_ParticleCount;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		// Whether it emits particles continuously.
		public bool emit { get { return m_Emit; } set { m_Emit = value; } }
		// Particles emitted by Emit.
		public int particleCount { get { return m_ParticleCount; } }

		public void Emit() { Emit(1); }
		public void Emit(int count) { m_ParticleCount += count; }
	}
}
