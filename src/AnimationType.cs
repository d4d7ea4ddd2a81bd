/*
 * Marks a waypoint with the action to perform there and how long to stay; BossBehaviour reads
 * animType and stayTime from these components.
 */
using UnityEngine;

public class AnimationType : MonoBehaviour {

    public enum Type { 
        IDLE = 0,
        DRINK = 1,
        PHONE = 2,
        WALK = 3,
        SIT = 4,
        TALK = 5,
        LOOKAROUND = 6
    };
    public enum transition { 
       IDLE = 0,
        WALK = 1,
        RUN = 2
    };
    public AnimationType.Type animType;
    public AnimationType.transition tranType;
    public float stayTime = 3.0f;
    
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
