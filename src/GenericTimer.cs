/*
 * Per-instance linear timer: Update advances secondsPlayed and derives a 0 to 1 fraction over
 * maxSecToCompleteTimer, and the fraction is saved under the id key on pause, quit and fill. On
 * Android, Awake reloads the value for id and adds the time since the game close time in
 * PreferenceManager, which this class reads but never writes.
 */
using UnityEngine;

public class GenericTimer : MonoBehaviour {
	
	private float timerValue;
	private float timerValuePreviousSession;

	
	public float maxSecToCompleteTimer = 600f;
	public float maxTimerValue = 100;

	private float secondsPlayed;

	/// <summary>
	/// Storage key; the Android restore in Awake already reads it, so it must be set in the
	/// serialized field, not later through ID.
	/// </summary>
	public string id = "null";

	public string ID{
		get{
			return id;
		}

		set{
			id = value;
		}
	}
	
	public float TimerValue {
        get {
            return (timerValue * maxTimerValue);
        }
    }

    public float TimerValueMax {
        get {
            return maxTimerValue;
        }
    }

    public float TimerPercentage {
        get {
            return timerValue;
        }
    }

    public float RemainingSeconds {
        get {
            return ((1 - timerValue) * maxSecToCompleteTimer);
        }
    }
	
	void Awake () {
        if(Application.platform == RuntimePlatform.Android){
            print("Hook for android");
			OnApplicationPause(false);
        }
	}
	
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
		secondsPlayed += Time.deltaTime;
		if(secondsPlayed > maxSecToCompleteTimer){
			secondsPlayed = maxSecToCompleteTimer;
		}
    	timerValue = (secondsPlayed/maxSecToCompleteTimer);
	}
	
	void OnApplicationPause (bool pauseStatus) {
		if(pauseStatus){
			PreferenceManager.setGenericTimerValue(id, timerValue);
		}else{
			print("OnApplicationResume");
			timerValuePreviousSession = PreferenceManager.getGenericTimerValue(id);
			secondsPlayed = maxSecToCompleteTimer*(timerValuePreviousSession);
			System.DateTime lastCloseTime = PreferenceManager.getGameCloseTime();
			if(lastCloseTime != System.DateTime.MinValue){
				// Example: saved 0.25 of 600 s is 150 s; 60 s closed gives 210 s, fraction 0.35.
				secondsPlayed += ((float)(System.DateTime.Now - lastCloseTime).TotalSeconds);
			}
			if(secondsPlayed > maxSecToCompleteTimer){
				secondsPlayed = maxSecToCompleteTimer;
			}
			timerValue = (secondsPlayed/maxSecToCompleteTimer);
		}
	}
	
	void FillTimerLocal () {
		secondsPlayed = maxSecToCompleteTimer;
        timerValue = (secondsPlayed / maxSecToCompleteTimer);
		
		PreferenceManager.setGenericTimerValue(id, timerValue);
	}
	
    public void FillTimer () {
		FillTimerLocal();
	}
	void OnApplicationQuit () {
		PreferenceManager.setGenericTimerValue(id, timerValue);
	}
}
