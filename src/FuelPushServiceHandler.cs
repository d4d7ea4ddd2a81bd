using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour
{
	public static AndroidJavaObject fuelPushServiceApi;

	/// <summary>
	/// Keeps this object across scene loads, and at launch stops any pending notification service
	/// through the object tagged FuelServiceManager.
	/// </summary>
	private void Start()
	{
		Object.DontDestroyOnLoad(base.gameObject);
		AndroidJNI.AttachCurrentThread();
		GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppResume();
	}

	private void Update()
	{
	}

	public void AppExit(int timeToNotify)
	{
		// A delay of zero or less is replaced by the marker -2000.
		if (timeToNotify <= 0)
		{
			timeToNotify = -2000;
		}
		int num = (int)HealthManager.RemainingSeconds;
		if (num <= 0)
		{
			num = -2;
		}
		int num2 = (int)Constants.DailyTimer;
		if (num2 <= 0)
		{
			num2 = -2;
		}
		int num3 = (int)Constants.WeeklyTimer;
		if (num3 <= 0)
		{
			num3 = -2;
		}
		int num4 = (int)Constants.MonthlyTimer;
		if (num4 <= 0)
		{
			num4 = -2;
		}
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject @static = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				AndroidJavaClass androidJavaClass2 = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				androidJavaClass2.CallStatic("appExit", timeToNotify, 86400, -100, -100, -100, -100);
				androidJavaClass2.Dispose();
				Debug.Log("Timetonotify is " + timeToNotify);
			}
		}
	}

	public void AppResume()
	{
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject @static = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				AndroidJavaClass androidJavaClass2 = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				androidJavaClass2.CallStatic("StopService");
				androidJavaClass2.Dispose();
			}
		}
	}

	/// <summary>
	/// On pause, and only if notifications are on and EnergyManager is initialised, schedules a
	/// notice after the remaining energy time in milliseconds (12.5 s becomes 12500). On resume,
	/// stops the service.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			if (PreferenceManager.getNotificationStatus() && EnergyManager.isInitalized())
			{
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
