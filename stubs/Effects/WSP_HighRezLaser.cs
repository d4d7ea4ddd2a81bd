// Stands in for the WSP laser effect asset (WSP_HighRezLaser): it holds the target and firing state, nothing is drawn.
using UnityEngine;

public class WSP_HighRezLaser : MonoBehaviour
{
	public Transform CurrentTarget;
	public bool IsFiring;
	public Vector3 BeamEnd;

	public void FireLaser()
	{
		IsFiring = true;
	}

	// The beam runs from this object to the current target.
	public void UpdateLaserBeam()
	{
		if (IsFiring && CurrentTarget != null)
			BeamEnd = CurrentTarget.position;
	}

	public void StopLaserFire()
	{
		IsFiring = false;
	}
}
