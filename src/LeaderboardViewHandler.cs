/*
 * Shows a daily, weekly or monthly leaderboard. LoadBoard asks the server for one board type and
 * passes the result to SetupLeaderboard, which fills the clock and participant count, puts the
 * player in one of five bands, lays out the bars, shows that type's reward screen and queues news
 * popups. Update counts the period down every frame, along with three shared timers in Constants.
 * When the period reaches zero, Update calls timerEnded once, which reloads the current type.
 */
using Newtonsoft.Json;
using ServerConstants;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeaderboardViewHandler : MonoBehaviour
{
	[SerializeField] private Transform[] positionBars;
	[SerializeField] private TextMesh timer;
	[SerializeField] private TextMesh participants;
	[SerializeField] private string defaultSprite;
	[SerializeField] private string selectedSprite;
	[SerializeField] private tk2dSprite[] buttons;
	[SerializeField] private MainMenu mainMenu;
	[SerializeField] private ErrorScreenHandler errorScreen;
	[SerializeField] private GameObject[] rewardScreens;
	[SerializeField] private RewardPopupHandler rewardPopUp;

	/// <summary>
	/// Band thresholds, overwritten by SetupLeaderboard; entry i-1 is printed on bar i.
	/// </summary>
	private long[] killValues = new long[] { 4000, 3000, 2000, 1000, 0 };
	private long userPoints = 9999;
	private double remaningSecs = 9999;
	private Action timerEnded = new System.Action(() => { });
	/// <summary>
	/// Keeps timerEnded to one call per expiry; it becomes true again only once a new load sets a
	/// positive remaining time.
	/// </summary>
	private bool waitingForTimerEnd = true;

	private void Start()
	{
		StartCoroutine(timerUpdate());

		timerEnded = OnDailyPressed;
	}

	private void Update()
	{
		remaningSecs -= Time.deltaTime;
		Constants.DailyTimer -= Time.deltaTime;
		Constants.WeeklyTimer -= Time.deltaTime;
		Constants.MonthlyTimer -= Time.deltaTime;

		if (remaningSecs <= 0)
		{
			remaningSecs = 0;
			if (waitingForTimerEnd)
			{
				waitingForTimerEnd = false;
				timerEnded();
			}

			return;
		}

		waitingForTimerEnd = true;
	}

	private IEnumerator timerUpdate()
	{
		while (true)
		{
			SetupClock();
			// The text shows whole minutes only, so redrawing once a minute is enough.
			yield return new WaitForSeconds(60.0f);
		}
	}

	private void SetupClock()
	{
		if (remaningSecs < 0)
			remaningSecs = 0;

		TimeSpan ts = TimeSpan.FromSeconds(remaningSecs);

		string timerText = string.Empty;

		// Days and hours are left out when zero, but minutes are always shown: 90061 seconds gives
		// "1 DAYS, 1 HOURS, 1 MINUTES REMAINING.", and 30 seconds gives "0 MINUTES REMAINING."
		if (ts.Days > 0)
			timerText += ts.Days.ToString() + " DAYS, ";
		if (ts.Hours > 0)
			timerText += ts.Hours.ToString() + " HOURS, ";

		timerText += ts.Minutes.ToString() + " MINUTES";
		timer.text = timerText + " REMAINING.";
	}

	/// <summary>
	/// Middle bars are reset to the first bar's position and then moved down by a growing offset,
	/// so repeated loads don't add up. The step is spacing = dis / 4 * 0.7, and the player's bar
	/// gets an extra dis * 0.3 - spacing. With dis = 10, spacing is 1.75; for pos = 2, bar 1 drops
	/// 1.75, bar 2 drops 4.75 and bar 3 drops 6.5. The first and last bars are not moved.
	/// </summary>
	private void SetUpbars(int pos)
	{
		float dis = positionBars[0].localPosition.y - positionBars[positionBars.Length - 1].localPosition.y;

		float spacing = dis / 4;
		spacing *= 0.7f;

		float self = dis * 0.3f;

		float currentMove = spacing;

		int index = 1;
		for (index = 1; index < positionBars.Length - 1; index++)
		{
			positionBars[index].FindChild("Self").gameObject.SetActive(false);
			positionBars[index].FindChild("Other").gameObject.SetActive(false);
			positionBars[index].transform.localPosition = positionBars[0].transform.localPosition;
		}
		// After the loop, index points at the last bar, which gets the same Self or Other choice
		// here without being translated.
		positionBars[index].FindChild("Self").gameObject.SetActive(false);
		positionBars[index].FindChild("Other").gameObject.SetActive(false);

		for (index = 1; index < positionBars.Length - 1; index++)
		{
			if (index == pos)
			{
				currentMove = currentMove + self - spacing;

				Transform t = positionBars[index].FindChild("Self");
				t.gameObject.SetActive(true);
				t.FindChild("KillVal").GetComponent<TextMesh>().text = userPoints.ToString("N0");
			}
			else
			{
				Transform _t = positionBars[index].FindChild("Other");
				_t.gameObject.SetActive(true);
				_t.FindChild("KillVal").GetComponent<TextMesh>().text = killValues[index - 1].ToString("N0");
			}


			positionBars[index].Translate(0, -currentMove, 0);
			currentMove += spacing;
		}

		if (index == pos)
		{
			Transform _t = positionBars[index].FindChild("Self");
			_t.gameObject.SetActive(true);
			_t.FindChild("KillVal").GetComponent<TextMesh>().text = userPoints.ToString("N0");
		}
		else
		{
			Transform _t = positionBars[index].FindChild("Other");
			_t.gameObject.SetActive(true);
			_t.FindChild("KillVal").GetComponent<TextMesh>().text = killValues[index - 1].ToString("N0");
		}
	}

	public void SetupLeaderboard(LeaderBoard board, double secs, List<LeaderboarRewardBO> rewards, int type, List<LeaderBoardNewsBo> news)
	{
		Constants.DailyTimer = (float)board.dailyRemainingSeconds;
		Constants.WeeklyTimer = (float)board.WeeklyRemainingSeconds;
		Constants.MonthlyTimer = (float)board.MonthlyRemainingSeconds;
		userPoints = board.count;
		remaningSecs = secs;
		SetupClock();

		participants.text = board.TotalUserCount.ToString("N0") + " PARTICIPANTS";
		killValues[0] = board.Top1Percent;
		killValues[1] = board.Top5Percent;
		killValues[2] = board.Top20Percent;
		killValues[3] = board.Top50Percent;
		killValues[4] = 0;
		int resultantPosition = 1;

		// The highest threshold reached picks the band. With Top1Percent 5000, Top5Percent 3000
		// and 3200 points, the player is in band 2; anyone below Top50Percent is in band 5.
		if (userPoints >= board.Top1Percent)
			resultantPosition = 1;
		else if (userPoints >= board.Top5Percent)
			resultantPosition = 2;
		else if (userPoints >= board.Top20Percent)
			resultantPosition = 3;
		else if (userPoints >= board.Top50Percent)
			resultantPosition = 4;
		else
			resultantPosition = 5;

		SetUpbars(resultantPosition);
		SetupRewards(rewards, type);

		if (type == 3)
			timerEnded = OnMonthlyPressed;
		else if (type == 2)
			timerEnded = OnWeeklyPressed;
		else
			timerEnded = OnDailyPressed;

		if (news.Count > 0)
			ShowRewardNews(news);
	}

	private void ShowRewardNews(List<LeaderBoardNewsBo> news)
	{
		// Shows one popup at a time: the head item is removed, and the popup's close callback
		// recurses on the rest until the caller's list is empty.
		if (news.Count > 0)
		{
			LeaderBoardNewsBo first = news[0];
			news.RemoveAt(0);

			rewardPopUp.SetUp(first, () => { ShowRewardNews(news); });
		}
	}

	private void SetupRewards(List<LeaderboarRewardBO> rewards, int type)
	{
		for (int i = 0; i < rewardScreens.Length; i++)
			rewardScreens[i].SetActive(false);

		// type must be 1 to 3, matching the order of rewardScreens.
		rewardScreens[type - 1].SetActive(true);
	}

	private void ResetSprites()
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].SetSprite(defaultSprite);
			// Re-enables every button; LoadBoard then disables the selected one so the board on
			// screen can't be requested again by its own button.
			buttons[i].GetComponent<Collider>().enabled = true;
		}
	}

	public void OnDailyPressed()
	{
		LoadBoard(1);
	}

	public void OnWeeklyPressed()
	{
		LoadBoard(2);
	}

	public void OnMonthlyPressed()
	{
		LoadBoard(3);
	}

	// Marks the type's button (1 daily, 2 weekly, 3 monthly) and shows the server's board for it; a failure shows the error screen, whose retry loads again.
	private void LoadBoard(int type)
	{
		ResetSprites();
		buttons[type - 1].SetSprite(selectedSprite);
		buttons[type - 1].GetComponent<Collider>().enabled = false;
		ServerCallHandler.LoadLeaderboard(this, type, (code, msg, board, news) => {
			if (code != ResponceStatusCodes.Success)
			{
				errorScreen.ShowErrorScreen(msg, () => LoadBoard(type));
				return;
			}
			if (type == 3)
				SetupLeaderboard(board, board.MonthlyRemainingSeconds, board.MonthlyRewardLeaderBoard, type, news);
			else if (type == 2)
				SetupLeaderboard(board, board.WeeklyRemainingSeconds, board.WeeklyRewardLeaderBoard, type, news);
			else
				SetupLeaderboard(board, board.dailyRemainingSeconds, board.dilyRewardLeaderBoard, type, news);
			mainMenu.reloadCash();
		});
	}

	private void OnGWPlacementPressed()
	{
	}
}
