/*
 * Keeps a shadow object at a fixed distance from its starting local position, swinging that offset
 * around in x and z as the object's yaw differs from the yaw of a reference object tagged
 * "AbsoluteShadowDirection".
 */
using UnityEngine;

public class CarShadow : MonoBehaviour
{
		Transform FollowShadowRotation;
		
		Vector3 initialPosition;
		bool is_initialized;
		float xx, zz;
		public float _shadowLenght=5;
		
		void Start ()
		{
				// If no object carries the tag, this line throws before the flag below is set, so
				// Update stays idle.
				FollowShadowRotation = GameObject.FindGameObjectWithTag ("AbsoluteShadowDirection").transform;
				initialPosition = new Vector3(0,0,0) + transform.localPosition;
				is_initialized = true;
		}
		
		void Update () {
				if (is_initialized) {
						// The yaw difference is converted from degrees to radians. With the
						// default length 5, a 0° difference gives an x,z offset of (0, +5), and a
						// 90° difference gives (-5, 0).
						xx = initialPosition.x - _shadowLenght * Mathf.Sin ((transform.eulerAngles.y - FollowShadowRotation.transform.eulerAngles.y) / 180f * Mathf.PI);
						zz = initialPosition.z + _shadowLenght * Mathf.Cos ((transform.eulerAngles.y - FollowShadowRotation.transform.eulerAngles.y) / 180f * Mathf.PI);
						transform.localPosition = new Vector3 (xx, transform.localPosition.y, zz);
				}			
		}
}
