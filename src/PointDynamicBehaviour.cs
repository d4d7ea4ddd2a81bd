/*
 * Cycles a Point component through staticAnimations every timeToChangeAnimation seconds, using a
 * repeating invoke started in Start.
 */
using UnityEngine;

public class PointDynamicBehaviour : MonoBehaviour {
    private Point _point;
    private int _animCounter = 0;
    private int _noOfAnimations;
    public Point.Anim[] staticAnimations;
    public float timeToChangeAnimation = 1f;
    
	// Use this for initialization
	void Start () {
        _noOfAnimations = staticAnimations.Length;
        _point = GetComponent<Point>();
        InvokeRepeating("changeAnimState", timeToChangeAnimation, timeToChangeAnimation);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void changeAnimState()
    {
        // The counter is pre-incremented, so the first change picks index 1. With 3 animations the
        // order is 1, 2, 0, 1. The array needs at least one entry.
        _point.PlayAnimation = staticAnimations[++_animCounter % _noOfAnimations];
    }
}
