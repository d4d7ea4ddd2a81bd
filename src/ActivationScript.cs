using UnityEngine;

/// <summary>
/// A dormant enemy placed along a ride: activateObject wakes it when the player's vehicle passes,
/// and it starts its behaviour (shooting or running) at once.
/// </summary>
public class ActivationScript : MonoBehaviour
{
	private bool activated;

	public void activateObject()
	{
		if (activated)
		{
			return;
		}
		activated = true;
		gameObject.SetActive(true);
		PrisonerBehaviour behaviour = GetComponent<PrisonerBehaviour>();
		if (behaviour)
		{
			behaviour.enabled = true;
			behaviour.Panic();
		}
	}
}
