/*
 * Tracks a regenerating energy stat as a fraction from 0 to 1 that refills linearly over
 * maxSecToRefillEnergy seconds, held in static fields behind one persistent instance. Update
 * advances an elapsed-seconds counter and derives the fraction from it. Pause and quit save the
 * fraction and a close time through PreferenceManager, and resume adds the wall-clock time since
 * that close. The static wrappers forward to the instance, so it must have run Start first.
 */
using UnityEngine;

public class EnergyManager : MonoBehaviour {

	/// <summary>
	/// Fraction of full energy, 0 to 1; static so the static properties can read it and scale it by
	/// the instance's maxEnergy.
	/// </summary>
	private static float energyValue;
	private static float fuelValuePreviousSession;
	
	public float maxSecToRefillEnergy = 600f;
	public float maxEnergy = 100;
	public float energyPerLevel = 10;
	
	private float secondsPlayed;
	
	/// <summary>
	/// Energy in points, e.g. 0.45 * 100 = 45; returns 0 before an instance exists.
	/// </summary>
	public static float EnergyValue {
        get {
			if(instance)
            	return (energyValue*instance.maxEnergy);
			else
				return 0f;
        }
    }

	public static float TimeTillNextEnergy {
        get {
			float x = (energyValue*10);
			x = x - (int)x;
			return 1000;
        }
    }

    public static float EnergyValueMax {
        get {
            return instance.maxEnergy;
        }
    }

    public static float EnergyPercentage {
        get {
            return energyValue;
        }
    }

    /// <summary>
    /// Seconds until full, e.g. fraction 0.25 with a 600 s refill gives 450 s.
    /// </summary>
    public static float RemainingSeconds {
        get {
            return ((1 - energyValue) * instance.maxSecToRefillEnergy);
        }
    }
	
	private static EnergyManager instance = null;
	public static System.Action<float> onEnergyUpdate;

	/// <summary>
	/// Runs the resume path on wake to restore saved energy, before Start registers the instance.
	/// </summary>
	void Awake () {
		print("Hook for android");
			OnApplicationPause(false);
	}
	
	public static bool IsEnergyFull () {
		// Times 10 compared with 10 is the same as fraction >= 1, which Update reaches by clamping
		// secondsPlayed.
		if((energyValue*10) >= 10){
			return true;
		}else{
			return false;
		}
	}
	
	void Start () {
		// The first manager to reach Start is kept; any later copy destroys its whole GameObject.
		if(instance != null){
			Destroy(this.gameObject);
			return;
		}
			instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
		secondsPlayed += Time.deltaTime;
		if(secondsPlayed > maxSecToRefillEnergy){
			secondsPlayed = maxSecToRefillEnergy;
		}
    	// The fraction is rebuilt from secondsPlayed every frame, so any change to energy must
    	// also set secondsPlayed or it is overwritten.
    	energyValue = (secondsPlayed/maxSecToRefillEnergy);
	}
	
	void OnApplicationPause (bool pauseStatus) {
		if(pauseStatus){
			PreferenceManager.setGameCloseTime();
			PreferenceManager.setEnergyValue(energyValue);			
		}else{
			print("OnApplicationResume");
			fuelValuePreviousSession = PreferenceManager.getEnergyValue();
			secondsPlayed = maxSecToRefillEnergy*(fuelValuePreviousSession);
			
			System.DateTime lastCloseTime = PreferenceManager.getGameCloseTime();
			if(lastCloseTime != System.DateTime.MinValue){
				// MinValue means no stored close time. Example: saved 0.5 of 600 s is 300 s; 120 s
				// away gives 420 s, fraction 0.7.
				secondsPlayed += ((float)(System.DateTime.Now - lastCloseTime).TotalSeconds);
			}
			if(secondsPlayed > maxSecToRefillEnergy){
				secondsPlayed = maxSecToRefillEnergy;
			}
			energyValue = (secondsPlayed/maxSecToRefillEnergy);						
		}
	}
	
	void FillEnergyLocal () {
		secondsPlayed = maxSecToRefillEnergy;
        energyValue = (secondsPlayed/maxSecToRefillEnergy);
		PreferenceManager.setEnergyValue(energyValue);
	}
	
    public static void FillEnergy () {
		instance.FillEnergyLocal();
	}

    public static void SetEnergyValues(float curE, float maxE, float timeToFillOne) {
        instance.SetEnergyLocal(curE, maxE, timeToFillOne);
    }

    public static void SetEnergyValues(float curE) {
        instance.SetEnergyLocal(curE);
    }

    void UseEnergyLocal () {
		// One level's cost as a fraction, e.g. 10 / 100 = 0.1, clamped at zero, then turned back
		// into seconds for Update.
		energyValue-=(energyPerLevel/maxEnergy);
		if(energyValue<0){
			energyValue=0;
		}
		secondsPlayed = maxSecToRefillEnergy*energyValue;
		PreferenceManager.setEnergyValue(energyValue);
	}

    void SetEnergyLocal(float curE, float maxE, float timeToFillOne){
        secondsPlayed = curE * timeToFillOne;
        maxEnergy = maxE;
        // Each point takes timeToFillOne seconds: curE 3, maxE 5, 60 s gives 180 of 300 s,
        // fraction 0.6.
        maxSecToRefillEnergy = maxE * timeToFillOne;

        energyValue = (secondsPlayed / maxSecToRefillEnergy);
        PreferenceManager.setEnergyValue(energyValue);        
	}

    void SetEnergyLocal(float curE){
        secondsPlayed = curE * (maxSecToRefillEnergy / maxEnergy);
        energyValue = (secondsPlayed / maxSecToRefillEnergy);
        PreferenceManager.setEnergyValue(energyValue);
    }

    public static void UseEnergy () {
		instance.UseEnergyLocal();
		if(onEnergyUpdate != null){
			onEnergyUpdate(EnergyPercentage);
		}
	}
	
	public static bool HasEnoughEnergyToPlay () {
		// Strictly greater, so holding exactly energyPerLevel points returns false.
		if(EnergyValue > instance.energyPerLevel){
			return true;
		}else{
			return false;
		}
	}

    public static bool isInitalized (){
        if (instance == null) {
            return false;
        } else {
            return true;
        }
    }

    void OnApplicationQuit () {
        PreferenceManager.setGameCloseTime();
        PreferenceManager.setEnergyValue(energyValue);

        if (PreferenceManager.getNotificationStatus()) {
            // Sends remaining refill time in milliseconds, only when the stored notification
            // status is on.
            GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppExit((int)(RemainingSeconds*1000));
        }
    }
}
