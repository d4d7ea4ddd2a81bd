// Stand-in for UnityEngine.Rigidbody: a plain body that Physics.Step moves by its velocity (and gravity) each fixed step.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public float maxAngularVelocity = 7f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		public Rigidbody() { Physics.Register(this); }

		public bool freezeRotation
		{
			get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
			set { constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation; }
		}

		static Vector3 Change(Vector3 amount, ForceMode mode, float mass)
		{
			float m = mass > 0f ? mass : 1f;
			switch (mode)
			{
				case ForceMode.Impulse: return amount / m;
				case ForceMode.VelocityChange: return amount;
				case ForceMode.Acceleration: return amount * Time.fixedDeltaTime;
				default: return amount * Time.fixedDeltaTime / m;
			}
		}

		/// <summary>
		/// The velocity changes at once here, whereas Unity applies added forces during the next
		/// physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += Change(force, mode, mass); }
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * force, mode); }
		/// <summary>
		/// Torque is divided by mass here as a force would be, whereas Unity divides it by the
		/// body's inertia tensor.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += Change(torque, mode, mass); }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { AddTorque(transform.rotation * torque, mode); }

		static Vector3 Free(Vector3 v, RigidbodyConstraints c, RigidbodyConstraints fx, RigidbodyConstraints fy, RigidbodyConstraints fz)
		{
			if ((c & fx) != 0) v.x = 0f;
			if ((c & fy) != 0) v.y = 0f;
			if ((c & fz) != 0) v.z = 0f;
			return v;
		}

		// One fixed step: gravity, drag, constraints, then move and turn the transform.
		internal void Step(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			velocity *= Mathf.Clamp01(1f - drag * dt);
			angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
			angularVelocity = Vector3.ClampMagnitude(angularVelocity, maxAngularVelocity);
			velocity = Free(velocity, constraints, RigidbodyConstraints.FreezePositionX, RigidbodyConstraints.FreezePositionY, RigidbodyConstraints.FreezePositionZ);
			angularVelocity = Free(angularVelocity, constraints, RigidbodyConstraints.FreezeRotationX, RigidbodyConstraints.FreezeRotationY, RigidbodyConstraints.FreezeRotationZ);
			if (velocity != Vector3.zero) transform.position += velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 1E-06f) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}
}
