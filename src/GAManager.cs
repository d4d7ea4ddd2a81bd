using GameAnalyticsSDK;
using GameAnalyticsSDK.Events;

/// <summary>
/// Analytics facade: design and progression events go to GameAnalytics.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
	public void LogDesignEvent(string eventName)
	{
		GA_Design.NewEvent(eventName);
	}

	public void LogProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
	{
		GA_Progression.NewEvent(status, progression01, progression02, progression03, score);
	}
}
