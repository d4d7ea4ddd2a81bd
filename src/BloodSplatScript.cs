using UnityEngine;
using System.Collections;

/// <summary>
/// Pooled blood splat: shows itself for a moment, then goes back to the pool.
/// </summary>
public class BloodSplatScript : MonoBehaviour
{
	public float showTime = 1f;

	public void playSplat()
	{
		gameObject.SetActive(true);
		StartCoroutine(hideAfterShow());
	}

	IEnumerator hideAfterShow()
	{
		yield return new WaitForSeconds(showTime);
		transform.parent = null;
		this.Recycle();
	}
}
