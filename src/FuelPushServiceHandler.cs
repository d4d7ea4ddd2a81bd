/*
 * A bridge to an Android Java class for a push service, kept alive across scene loads. On start
 * and on every resume, it calls the static StopService. When the app pauses with notifications
 * enabled and the EnergyManager initialised, it passes the remaining energy time in milliseconds
 * to appExit.
 */
using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour
{
	public static AndroidJavaObject fuelPushServiceApi;

	private void Start()
	{
		Object.DontDestroyOnLoad(base.gameObject);
		AndroidJNI.AttachCurrentThread();
		// AppResume is called on the component found by tag, not necessarily on this instance.
		GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppResume();
	}

	private void Update()
	{
	}

	public void AppExit(int timeToNotify)
	{
		if (timeToNotify <= 0)
		{
			// A non-positive delay is replaced with -2000 before it is passed to Java.
			timeToNotify = -2000;
		}
		int healthSeconds = (int)HealthManager.RemainingSeconds;
		if (healthSeconds <= 0)
		{
			healthSeconds = -2;
		}
		int dailySeconds = (int)Constants.DailyTimer;
		if (dailySeconds <= 0)
		{
			dailySeconds = -2;
		}
		int weeklySeconds = (int)Constants.WeeklyTimer;
		if (weeklySeconds <= 0)
		{
			weeklySeconds = -2;
		}
		int monthlySeconds = (int)Constants.MonthlyTimer;
		if (monthlySeconds <= 0)
		{
			monthlySeconds = -2;
		}
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				AndroidJavaClass fuelPushActivity = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				// Only timeToNotify varies between calls; 86400 and the four -100 arguments are
				// fixed.
				fuelPushActivity.CallStatic("appExit", timeToNotify, 86400, -100, -100, -100, -100);
				fuelPushActivity.Dispose();
				Debug.Log("Timetonotify is " + timeToNotify);
			}
		}
	}

	public void AppResume()
	{
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				AndroidJavaClass fuelPushActivity = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				fuelPushActivity.CallStatic("StopService");
				fuelPushActivity.Dispose();
			}
		}
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			if (PreferenceManager.getNotificationStatus() && EnergyManager.isInitalized())
			{
				// Seconds are converted to milliseconds; for example, 90.5 s becomes 90500.
				AppExit((int)(EnergyManager.RemainingSeconds * 1000f));
			}
		}
		else
		{
			print("OnApplicationResume");
			AppResume();
		}
	}
}
