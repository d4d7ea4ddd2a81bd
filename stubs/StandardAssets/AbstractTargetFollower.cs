// Stands in for Standard Assets' camera target follower: each frame the rig follows its target.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
	public abstract class AbstractTargetFollower : MonoBehaviour
	{
		[SerializeField] protected Transform m_Target;

		protected abstract void FollowTarget(float deltaTime);

		protected virtual void LateUpdate()
		{
			if (m_Target != null) FollowTarget(Time.deltaTime);
		}

		public virtual void SetTarget(Transform newTransform)
		{
			m_Target = newTransform;
		}

		public Transform Target
		{
			get { return m_Target; }
		}
	}
}
