/*
 * Plays CarAnimation once, at 0.3 speed, on the first frame Constants.BeginPressed is true, and
 * the flag stops it from restarting. The other methods enable the policeman object and play the
 * skid sound.
 */
using UnityEngine;

public class PoliceManActivator : MonoBehaviour {

    public AudioSource _skidSound;
    public GameObject _policeManToActivateOnAnimationEnd;
    public float skidTime = 2f;
    private bool isAnimationPlayed;
	// Use this for initialization
    
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if (Constants.BeginPressed && !isAnimationPlayed)
        {
            isAnimationPlayed = true;
           GetComponent<Animation>()["CarAnimation"].speed = 0.3f;
            GetComponent<Animation>().Play();
        }
	}

    void ActivatePoliceMan()
    {
        _policeManToActivateOnAnimationEnd.SetActive(true);
    }

    void PolicCarBrakeSound()
    {
        _skidSound.Play();
        // The skid sound stops skidTime seconds later. The stop method is invoked by its string
        // name, so renaming StopSkidSound breaks this call.
        Invoke("StopSkidSound", skidTime);
    }

    void StopSkidSound()
    {
        _skidSound.Stop();
    }
}
