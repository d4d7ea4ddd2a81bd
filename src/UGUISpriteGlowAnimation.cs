/*
 * Pulses an Image's alpha along a sine of accumulated, time-scaled time, so a time scale of 0
 * freezes the glow. At Animationtime 2, one full cycle takes about 3.14 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUISpriteGlowAnimation : MonoBehaviour {
	private Image _image;
	public float Animationtime = 2f;
	public bool is_initialized = false;
	private float  summation;
	// Use this for initialization
	void Start () {
		_image = GetComponent<Image>();
		is_initialized = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (!is_initialized)
			return;

		float alpha = Mathf.Sin (summation);
		summation += Time.deltaTime * Animationtime*Time.timeScale;
		_image.color = new Color (1, 1, 1, alpha);;
			
	}
}
