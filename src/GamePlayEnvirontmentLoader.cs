/*
 * Loads a named scene additively, then after one fixed-update step finds the object called
 * "Environment" and copies this object's position, scale and rotation onto it.
 */
using System.Collections;
using UnityEngine;

public class GamePlayEnvirontmentLoader : MonoBehaviour
{
	private void Start()
	{
		Application.LoadLevelAdditive("Dragon_simulator_New_Day");
		StartCoroutine(setEnvirontment());
	}

	private IEnumerator setEnvirontment()
	{
		// The additively loaded objects are not available in the same frame as the load call, so
		// the lookup waits.
		yield return new WaitForFixedUpdate();
		Transform newEnv = GameObject.Find("Environment").transform;
		newEnv.transform.position = gameObject.transform.position;
		newEnv.transform.localScale = gameObject.transform.localScale;
		newEnv.transform.rotation = gameObject.transform.rotation;
	}

	private void Update()
	{
	}
}
