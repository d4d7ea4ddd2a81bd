/*
 * Grows the object from zero to MaxSize, eases it toward half that size, and then fades it out and
 * destroys it. An attached Light's intensity follows at a tenth of the scale.
 */
using UnityEngine;

public class Flash : MonoBehaviour {


	private float NowAnm = 0;
	public float MaxSize = 1;
	public float AnimationSpd = 0.1f;
	private float t = 0f;
	private Light pl;
	// Use this for initialization
	void Start () {
		Vector3  tmpscale = new Vector3(0f,0f,0f);
		transform.localScale = tmpscale;
		pl = gameObject.GetComponent<Light>();
		
	}
	
	// Update is called once per frame
	void Update () {
		float scale;
		scale = Mathf.Lerp(0,MaxSize,Mathf.Min(t,1f));
		// While t < 1, t-1 is negative and Lerp clamps it to zero, so this stage only acts from
		// the fifth frame on.
		scale = Mathf.Lerp(scale,MaxSize/2,Mathf.Min(t-1f,1f));
		scale = Mathf.Lerp(scale,0,NowAnm);

		t += 0.25f;
		
		Vector3 tmpscale = new Vector3(scale,scale,scale);
		transform.localScale = tmpscale;
		if(pl != null) pl.intensity = scale * 0.1f;
		
		NowAnm += AnimationSpd;
		if(NowAnm > 1)
		{
			Destroy(gameObject);
		}
	}
}
