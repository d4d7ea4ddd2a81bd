// Stands in for the Tapdaq ads SDK's rewarded-video reward.
namespace Tapdaq
{
	public class TDVideoReward
	{
		public int RewardAmount;
	}
}
