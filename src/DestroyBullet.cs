using UnityEngine;
using System.Collections;

/// <summary>
/// Pooled shell casing thrown out by each shot; it falls away and goes back to the pool.
/// </summary>
public class DestroyBullet : MonoBehaviour
{
	public float lifeTime = 1f;
	public Vector3 ejectSpeed = new Vector3(1f, 1f, 0f);

	public void playAnim()
	{
		StartCoroutine(eject());
	}

	IEnumerator eject()
	{
		Vector3 velocity = ejectSpeed;
		float t = 0;
		while (t < lifeTime)
		{
			velocity += Vector3.down * 9.81f * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
			t += Time.deltaTime;
			yield return null;
		}
		this.Recycle();
	}
}
