// Stands in for Standard Assets' auto camera: moves toward its target and turns to face its heading.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
	public class AutoCam : AbstractTargetFollower
	{
		[SerializeField] private float m_MoveSpeed = 3f;

		protected override void FollowTarget(float deltaTime)
		{
			transform.position = Vector3.Lerp(transform.position, m_Target.position, deltaTime * m_MoveSpeed);
			transform.rotation = Quaternion.Lerp(transform.rotation, m_Target.rotation, deltaTime * m_MoveSpeed);
		}
	}
}
