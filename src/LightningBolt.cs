/*
 * Sets a random _StartSeed between 0 and 1000 on this renderer's own material instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LightningBolt : MonoBehaviour {

	
	// Update is called once per frame
	
	void Start () {

		Material material = GetComponent<Renderer> ().material;
		material.SetFloat("_StartSeed", UnityEngine.Random.value * 1000);
		GetComponent<Renderer> ().material= material;
	}
	void Update () {
		
	}
}
