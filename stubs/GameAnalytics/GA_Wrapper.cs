// Stands in for the GameAnalytics SDK's native wrapper (under src/GameAnalyticsSDK/Events): it prints each event.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

	public enum GAResourceFlowType { Undefined, Source, Sink }
}

namespace GameAnalyticsSDK.Wrapper
{
	/// <summary>
	/// Each method here only writes the event to the Unity log, while the SDK's wrapper passes it
	/// on to GameAnalytics.
	/// </summary>
	public static class GA_Wrapper
	{
		public static void AddDesignEvent(string eventName)
		{
			Debug.Log("[ga] design " + eventName);
		}

		public static void AddDesignEvent(string eventName, float eventValue)
		{
			Debug.Log("[ga] design " + eventName + " " + eventValue);
		}

		public static void AddProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03)
		{
			Debug.Log("[ga] progression " + status + " " + string.Join(":", progression01, progression02, progression03).TrimEnd(':'));
		}

		public static void AddProgressionEventWithScore(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
		{
			Debug.Log("[ga] progression " + status + " " + string.Join(":", progression01, progression02, progression03).TrimEnd(':') + " score " + score);
		}

		public static void AddResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			Debug.Log("[ga] resource " + flowType + " " + amount + " " + currency + " " + itemType + ":" + itemId);
		}
	}
}
