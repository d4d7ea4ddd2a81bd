/*
 * Once Constants.BeginPressed turns true and a start delay passes, widens the camera's field of
 * view by a fixed step each frame until it reaches the target. Each new value is copied into
 * MouseLook's default FOV so the two stay in sync.
 */
using UnityEngine;
using System.Collections;

public class ChangeCameraFieldOfView : MonoBehaviour
{
	public float ActualFieldOfView = 70f;
	public float D_Time = 0.1f;
	public float startingDelay = 1f;
	
	private Camera _camera;
	private MouseLook _mouseLook;		
		
	// Use this for initialization
	void Start ()
	{			
		_camera = this.GetComponent<Camera>();
		_mouseLook = this.GetComponent<MouseLook>();
		StartCoroutine(ChangeFieldOfView(startingDelay));
	}

	// Update is called once per frame
	void Update ()
	{					
		
	}
	
	IEnumerator ChangeFieldOfView(float startingDelay)
	{
		
		// Polls once per second, so the widening can start up to a second after the flag flips.
		while(!Constants.BeginPressed)
			yield return new WaitForSeconds(1f);
		
		yield return new WaitForSeconds(startingDelay);
		
		// D_Time must be positive for the loop to end. The last step may overshoot by less than
		// D_Time; going from 60 to 70 at 0.1 takes 100 frames.
		while (_camera.fieldOfView < ActualFieldOfView) {
					
						_camera.fieldOfView += D_Time;
						_mouseLook.defaultFOV = _camera.fieldOfView;
						yield return new WaitForEndOfFrame();
						
		}
		
		yield return  new WaitForSeconds( 0.1f );
		
	}
	
}
