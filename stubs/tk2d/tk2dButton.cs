// Stands in for 2D Toolkit's button: a tap sends messageName to targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	// What a tap does on an active button whose collider (if it has one) is on.
	public void SimulateClick()
	{
		if (!tk2dTap.Reaches(this)) return;
		if (targetObject != null && !string.IsNullOrEmpty(messageName)) targetObject.SendMessage(messageName);
	}
}
