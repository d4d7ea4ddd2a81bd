// Stand-in for UnityEngine.Animator: parameters are kept in tables and the state last played and the triggers set are remembered; nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorUpdateMode
	{
		Normal = 0,
		AnimatePhysics = 1,
		UnscaledTime = 2
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> m_Ints = new Dictionary<string, int>();
		Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
		float m_Speed = 1f;
		AnimatorUpdateMode m_UpdateMode;
		bool m_ApplyRootMotion;

		// The state last named to Play.
		public string LastPlayed;
		// Every trigger set, in order.
		public List<string> Triggers = new List<string>();

		public float speed { get { return m_Speed; } set { m_Speed = value; } }
		public AnimatorUpdateMode updateMode { get { return m_UpdateMode; } set { m_UpdateMode = value; } }
		public bool applyRootMotion { get { return m_ApplyRootMotion; } set { m_ApplyRootMotion = value; } }

		public void SetInteger(string name, int value) { m_Ints[name] = value; }
		public int GetInteger(string name) { int v; return m_Ints.TryGetValue(name, out v) ? v : 0; }
		public void SetFloat(string name, float value) { m_Floats[name] = value; }
		public float GetFloat(string name) { float v; return m_Floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetBool(string name, bool value) { m_Bools[name] = value; }
		public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }

		// A trigger stays set until reset (no state machine here consumes it).
		public void SetTrigger(string name)
		{
			m_Bools[name] = true;
			Triggers.Add(name);
		}

		public void ResetTrigger(string name) { m_Bools[name] = false; }

		public void Play(string stateName) { LastPlayed = stateName; }
	}
}
