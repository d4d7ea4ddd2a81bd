/*
 * Pulses the object's scale to scaleUpValue and back on a one-second ping-pong loop; if an
 * AnimateTweenUsingPositionArray is present, its InAnimation plays first and the pulse starts 1.5
 * seconds later.
 */
using UnityEngine;

public class ScaleUpDown : MonoBehaviour {
    public float scaleUpValue = 1.3f;
    private AnimateTweenUsingPositionArray _tweener;
    // Use this for initialization
	void Start () {
        _tweener = GetComponent<AnimateTweenUsingPositionArray>();

        if (_tweener)
        {
            _tweener.InAnimation();
            Invoke("StartScale", 1.5f);
        }
        else
            LeanTween.scale(this.gameObject, new Vector3(scaleUpValue, scaleUpValue, scaleUpValue), 1.0F).setLoopPingPong();
    }
    void StartScale() {
        LeanTween.scale(this.gameObject, new Vector3(scaleUpValue, scaleUpValue, scaleUpValue), 1.0F).setLoopPingPong();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
