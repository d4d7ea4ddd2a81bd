/*
 * Fills the reward popup for one leaderboard news item and runs the caller's callback once it is
 * dismissed. SetUp hides all four reward panels, sets the title and wrapped message, then shows at
 * most one panel based on category and amounts. OnOKPressed animates the popup away before calling
 * the callback.
 */
using UnityEngine;

public class RewardPopupHandler : MonoBehaviour
{
	[SerializeField] private Transform CashGoldGun;
	[SerializeField] private Transform CashGold;
	[SerializeField] private Transform Cash;
	[SerializeField] private Transform RP;

	[SerializeField] private TextMesh Title;
	[SerializeField] private TextMesh Message;

	private System.Action popUpClosed;

	public void SetUp(LeaderBoardNewsBo news, System.Action onClose)
	{
		this.popUpClosed = onClose;
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);

		CashGoldGun.gameObject.SetActive(false);
		CashGold.gameObject.SetActive(false);
		Cash.gameObject.SetActive(false);
		RP.gameObject.SetActive(false);

		Title.text = news.newsTitle;
		Message.text = Constants.ResolveTextSize(news.news, 50);

		if (news.newscategory == 0)
			return;

		// Checked in this order: category 3 shows the RP panel with the gold value, then an item
		// id, then gold, then cash. Category 0 shows text only.
		if (news.newscategory == 3)
		{
			RP.gameObject.SetActive(true);
			RP.FindChild("RP").GetComponent<TextMesh>().text = news.gold.ToString("N0");
		}
		else if (news.itemid > 0)
		{
			CashGoldGun.gameObject.SetActive(true);
			CashGoldGun.FindChild("Gold").GetComponent<TextMesh>().text = news.gold.ToString("N0");
			CashGoldGun.FindChild("Cash").GetComponent<TextMesh>().text = news.cash.ToString("N0");
			// itemid is 1-based, so itemid - 1 indexes both the gun list and the unlock flag in
			// Constants.
			LoadGunData.Instance.GunDataList[news.itemid - 1].isUnlocked = true;
			Constants.setIsGunUnLocked(news.itemid - 1, true);
		}
		else if (news.gold > 0)
		{
			CashGold.gameObject.SetActive(true);
			CashGold.FindChild("Gold").GetComponent<TextMesh>().text = news.gold.ToString("N0");
			CashGold.FindChild("Cash").GetComponent<TextMesh>().text = news.cash.ToString("N0");
		}
		else if (news.cash > 0)
		{
			Cash.gameObject.SetActive(true);
			Cash.FindChild("Cash").GetComponent<TextMesh>().text = news.cash.ToString("N0");
		}
	}

	private void OnOKPressed()
	{
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0, () => this.popUpClosed());
	}
}
