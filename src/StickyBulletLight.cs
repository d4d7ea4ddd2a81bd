using UnityEngine;

/// <summary>
/// The blinking light of a sticky bullet; explode() sets off the blast where it sticks.
/// </summary>
public class StickyBulletLight : MonoBehaviour
{
	public GameObject explosionPrefab;
	public AudioSource explosionSound;

	public void explode()
	{
		if (explosionPrefab)
		{
			Instantiate(explosionPrefab, transform.position, Quaternion.identity);
		}
		Methods.playSound(explosionSound);
		Light light = GetComponent<Light>();
		if (light)
		{
			light.enabled = false;
		}
	}
}
