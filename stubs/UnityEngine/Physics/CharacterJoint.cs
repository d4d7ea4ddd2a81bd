// Stand-in for UnityEngine.CharacterJoint: a ragdoll joint; it holds state only.
namespace UnityEngine
{
	public class CharacterJoint : Component
	{
		public Rigidbody connectedBody;
	}
}
