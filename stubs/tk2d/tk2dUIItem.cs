// Stands in for 2D Toolkit's UI item: a tap on its collider fires its events and sends the messages the scene wires.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnDownMethodName = "";
	public string SendMessageOnUpMethodName = "";
	public string SendMessageOnClickMethodName = "";

	public event Action OnDown;
	public event Action OnUp;
	public event Action OnClick;

	// A finger on the item: pressed (down), then lifted (up, then click), each raising its event and sending its
	// message. Only an active item whose collider (if it has one) is on can be touched; the host's click holds it a frame.
	public void SimulatePress(bool down)
	{
		if (!tk2dTap.Reaches(this)) return;
		if (down)
			Fire(OnDown, SendMessageOnDownMethodName);
		else
		{
			Fire(OnUp, SendMessageOnUpMethodName);
			Fire(OnClick, SendMessageOnClickMethodName);
		}
	}

	void Fire(Action handler, string message)
	{
		if (handler != null) handler();
		if (sendMessageTarget != null && !string.IsNullOrEmpty(message)) sendMessageTarget.SendMessage(message);
	}
}

static class tk2dTap
{
	internal static bool Reaches(Component item)
	{
		Collider collider = item.GetComponent<Collider>();
		return item.gameObject.activeInHierarchy && (collider == null || collider.enabled);
	}
}
