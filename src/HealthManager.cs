/*
 * Holds a regenerating health fraction, 0 to 1, in static state behind one persistent instance,
 * refilling linearly over maxSecToRefillHealth seconds. Update advances elapsed seconds and
 * derives the fraction, SetHealthValues sets points and refill speed, and DeductHealth subtracts
 * damage. Nothing is saved here; isReady and waitingForSync are flags that clear once health is
 * full after values were set.
 */
using UnityEngine;

public class HealthManager : MonoBehaviour {
	
	private static float healthValue;
	private static float healthValuePreviousSession;
	
	public float maxSecToRefillHealth = 6000f;
	public float maxHealth = 100;
	
	private float secondsPlayed;
	private bool isReady;	
	/// <summary>
	/// Cleared only when health is full after a SetHealthValues call; set again on each frame below
	/// full.
	/// </summary>
	private bool waitingForSync = true;
	private static HealthManager instance = null;
	
	public static float HealthValue {
        get {
            if(instance)
            	return (healthValue*instance.maxHealth);
			else
				return 0f;
        }
    }

    public static float HealthValueMax {
        get {
            return instance.maxHealth;
        }
    }

    public static float HealthPercentage {
        get {
            return healthValue;
        }
    }

    public static float RemainingSeconds {
        get {
            return ((1-healthValue) * instance.maxSecToRefillHealth);
        }
    }

	
	void Awake () {
        if(Application.platform == RuntimePlatform.Android){
			print("Hook for android");
        }

	}
	
	void Start () {
		if(instance != null){
			Destroy(this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
		secondsPlayed += Time.deltaTime;
		if(secondsPlayed >= maxSecToRefillHealth){
			secondsPlayed = maxSecToRefillHealth;
			if(waitingForSync && isReady)
				waitingForSync = false;
		}else{
			waitingForSync = true;
		}
    	healthValue = (secondsPlayed/maxSecToRefillHealth);
	}

	void FillHealthLocal () {
		secondsPlayed = maxSecToRefillHealth;
        healthValue = (secondsPlayed / maxSecToRefillHealth);
	}

    void SetHealthLocal(float curH, float maxH, float timeToFillOne) {
        secondsPlayed = curH * timeToFillOne;
        maxHealth = maxH;
        // Each point refills in timeToFillOne seconds, e.g. 4 of 5 points at 30 s gives 120 of 150
        // s, fraction 0.8.
        maxSecToRefillHealth = maxH * timeToFillOne;

        healthValue = (secondsPlayed / maxSecToRefillHealth);
        isReady = true;
        // The 0.99 threshold lets values just under full, e.g. 99 of 100 points, clear the flag.
        if(healthValue >= 0.99f) {
			waitingForSync = false;
        }
	}

    void SetHealthLocal(float curH) {
        secondsPlayed = curH * (maxSecToRefillHealth / maxHealth);
        healthValue = (secondsPlayed / maxSecToRefillHealth);
        isReady = true;
        if(healthValue >= 0.99f) {
			waitingForSync = false;
        }
    }

    public static void FillHealth () {
		instance.FillHealthLocal();
	}

    public static void SetHealthValues(float curH, float maxH, float timeToFillOne) {
        instance.SetHealthLocal(curH, maxH, timeToFillOne);
    }

    public static void SetHealthValues(float curH) {
        instance.SetHealthLocal(curH);
    }

    bool DeductHealthLocal (float val) {
		// Damage becomes a fraction of maxHealth, e.g. 25 / 100 = 0.25; returns true only below
		// zero, so landing exactly on zero returns false.
		healthValue -= (val/maxHealth);
		if(healthValue < 0){
			healthValue = 0;
			secondsPlayed = 0;
			return true;
		}
		secondsPlayed = maxSecToRefillHealth*healthValue;
		return false;
	}

    public static bool DeductHealth (float val) {
		return instance.DeductHealthLocal(val);
	}
}
