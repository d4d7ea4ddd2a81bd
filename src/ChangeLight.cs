/*
 * After a 2-second wait, makes a volumetric line's width pulse sinusoidally on each physics step.
 */
using UnityEngine;
using System.Collections;
using VolumetricLines;




public class ChangeLight : MonoBehaviour {

	
	public float _freq = 0.01f;

	VolumetricLineBehavior _lightLine;
	float _lineWidth;
	/// <summary>
	/// Keeps FixedUpdate idle until the component and its base width are cached.
	/// </summary>
	bool is_initialized;
	float counter;

	// Use this for initialization
	 IEnumerator Start () {

		yield return new WaitForSeconds(2);
		_lightLine = GetComponent<VolumetricLineBehavior> ();
		_lineWidth = _lightLine.LineWidth;

		is_initialized = true;



	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (is_initialized) {
			// The width swings between plus and minus the base width. At the default _freq, one
			// full cycle takes about 628 fixed steps.
			_lightLine.LineWidth = _lineWidth * Mathf.Sin(counter);
			counter+=_freq;


		}



	
	}
}
