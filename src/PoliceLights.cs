/*
 * Every 0.1 seconds, a coroutine shrinks the red light's range from 0.5 while the blue light's
 * range grows from 0, and both wrap.
 */
using UnityEngine;
using System.Collections;

public class PoliceLights : MonoBehaviour {
    
    public Light redLight, blueLight;
    private float light_counter;
    
	// Use this for initialization
	void Start () {
        StartCoroutine(LightIlluminator());
	}
	
	// Update is called once per frame
	void Update () {
	}

    IEnumerator LightIlluminator()
    {
        while (true)
        {
            light_counter += 0.1f;
            // At a counter of 0.3, red is 0.2 and blue is 0.3.
            redLight.range = 0.5f - light_counter % 0.5f;
            blueLight.range = light_counter % 0.5f;
            yield return new WaitForSeconds(0.1f);
        }
    }
}
