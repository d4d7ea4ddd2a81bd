/*
 * Sweeps a radial progress bar back and forth between 0 and 1, moving 0.01 each frame and
 * reversing direction at each end.
 */
using UnityEngine;

public class testScripts : MonoBehaviour {

	public tk2dUIProgressBar pgb_Radial;

	bool isRight;

	void Update(){
		if( isRight ){
			pgb_Radial.Value += 0.01f;

			if( pgb_Radial.Value >= 1f ){
				isRight = false;
			}
		}
		else{
			pgb_Radial.Value -= 0.01f;

			if( pgb_Radial.Value <= 0f ){
				isRight = true;
			}
		}
	}
}
