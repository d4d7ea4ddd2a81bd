using UnityEngine;

/// <summary>
/// A door that swings open about its hinge (its own pivot) once, when DoorManager's trigger is
/// entered.
/// </summary>
public class Door : MonoBehaviour
{
	public float openAngle = 90f;
	public float openTime = 1f;
	public AudioSource openSound;

	private bool isOpen;

	public void OpenDoor()
	{
		if (isOpen)
		{
			return;
		}
		isOpen = true;
		Methods.playSound(openSound);
		LeanTween.rotateLocal(gameObject, transform.localEulerAngles + new Vector3(0f, openAngle, 0f), openTime);
	}
}
