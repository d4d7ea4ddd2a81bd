using System;
using UnityEngine;

/// <summary>
/// Flies an enemy plane or helicopter at the player: a plane circles the player (PlaneRotate) or
/// passes over (PlaneFlyBy), a helicopter flies to its hover point (HeliHover). On reaching its
/// firing position it raises OnStartFiring and opens fire with its cannons.
/// </summary>
public class GenericMovementScript : MonoBehaviour
{
	public enum MovementType
	{
		PlaneRotate,
		PlaneFlyBy,
		HeliHover
	}

	public static event Action<MovementType> OnStartFiring;

	public MovementType movementType;
	public Transform hoverPoint;
	public float speed = 20f;
	public float fireDistance = 60f;
	public GenericCannonScript[] cannons;

	private Transform player;
	private bool firing;

	void Start()
	{
		player = Methods.getPlayer().transform;
	}

	void Update()
	{
		if (Methods.isPaused())
		{
			return;
		}
		switch (movementType)
		{
		case MovementType.PlaneRotate:
			transform.RotateAround(player.position, Vector3.up, speed * Time.deltaTime);
			startFiring();
			break;
		case MovementType.PlaneFlyBy:
			transform.position += transform.forward * speed * Time.deltaTime;
			if (Vector3.Distance(transform.position, player.position) <= fireDistance)
			{
				startFiring();
			}
			break;
		case MovementType.HeliHover:
			transform.position = Vector3.MoveTowards(transform.position, hoverPoint.position, speed * Time.deltaTime);
			if (transform.position == hoverPoint.position)
			{
				startFiring();
			}
			break;
		}
	}

	void startFiring()
	{
		if (firing)
		{
			return;
		}
		firing = true;
		if (OnStartFiring != null)
		{
			OnStartFiring(movementType);
		}
		foreach (GenericCannonScript cannon in cannons)
		{
			if (movementType == MovementType.HeliHover)
			{
				cannon.hcFire();
			}
			else
			{
				cannon.planeFire(movementType);
			}
		}
	}
}
