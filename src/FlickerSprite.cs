/*
 * Blinks FlickerObject forever. It shows the object for 0.05 s, then gives 1 to 3 extra 0.05 s
 * on/off blinks, because Random.Range(1, 4) excludes 4.
 */
using UnityEngine;
using System.Collections;

public class FlickerSprite : MonoBehaviour {

	public GameObject FlickerObject;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine (flicker ());
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	int temp;
	IEnumerator flicker()
	{
		while (true) 
		{
			
			FlickerObject.SetActive (true);
			yield return new WaitForSeconds (0.05f);
			FlickerObject.SetActive (false);
			temp = UnityEngine.Random.Range (1, 4);
			for (int i = 0; i < temp; i++) {
				FlickerObject.SetActive (true);
				yield return new WaitForSeconds (0.05f);
				FlickerObject.SetActive (false);
				yield return new WaitForSeconds (0.05f);
			}

			// Waits a whole 2 to 4 seconds between bursts.
			yield return new WaitForSeconds (UnityEngine.Random.Range (2, 5));
		} 
	}
}
