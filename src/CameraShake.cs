/*
 * While shake is positive, the camera jitters around the local position captured on enable, and
 * shake counts down by elapsed time times decreaseFactor. When it runs out, that position is
 * restored.
 */
using UnityEngine;

	public class CameraShake : MonoBehaviour {

		public Transform camTransform;

		public float shake = 0;

		public float shakeAmount = 0.7f;
		public float decreaseFactor = 1f;

		Vector3 originalPos;

		void Awake()
		{
			if (camTransform == null){
				camTransform = (Transform)GetComponent(typeof(Transform));
			}
		}

		void OnEnable()
		{
			originalPos = camTransform.localPosition;
		}

		void FixedUpdate()
		{
			if (shake > 0){
				// The offset scales with timeScale: at half speed, the default radius of 0.7
				// becomes 0.35.
				camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount * Time.timeScale;
				shake -= Time.deltaTime * decreaseFactor;
			}
			else{
				shake = 0f;
				camTransform.localPosition = originalPos;
			}
		}
	}
