using UnityEngine;

/// <summary>
/// Muzzle point of a gun model: when the kill shot starts, the kill-shot bullet leaves from here.
/// </summary>
public class Sniper3DCannonEmitPoint : MonoBehaviour
{
	public void SetCannonEmitPoint()
	{
		MouseLook look = FindObjectOfType<MouseLook>();
		look.killShotBullet.transform.position = transform.position;
		look.killShotBullet.transform.rotation = transform.rotation;
	}
}
