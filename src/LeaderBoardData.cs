using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;
using GooglePlayGames;


public class UserData
{
	public string name;
	public int score;
	public int rank;
	//Userdata which holds all leaderboard data.
	public string id;
	// google playservice profile id
}

public class LeaderBoardData : MonoBehaviour
{

	public RankData[] dataRows;
	//Row where the ranks are disyplayed containing the text and corresponding texts
	public Text LoadingLB;
	//The loader which is displayed when No network or still there is no leaderboard data.
	public GameObject LeaderBoardBody;
	//Instance of leaderboard where the loader as the childern.

	bool isWaiting = false;
	//Check for Coroutine status

	/// <summary>
	/// Sets the userdata for main rows of leaderboard.
	/// </summary>
	/// <param name="rank">Rank.</param>
	/// <param name="name">Name.</param>
	/// <param name="score">Score.</param>
	public void setUserData (int rank, string name, int score)
	{
		// rank is 1-based and must be at least 1. Ranks beyond the row count are dropped.
		if (rank <= dataRows.Length) {
			dataRows [rank - 1].SetRankData (rank, name, score, false);
		}
	}
	/// <summary>
	/// Sets the player data in row in appropriate rank position .
	/// </summary>
	/// <param name="rank">Rank.</param>
	/// <param name="name">Name.</param>
	/// <param name="score">Score.</param>

	public void setPlayerDataInRow (int rank, string name, int score)
	{
		// Ranks of 0 or less leave every row untouched.
		if (rank > 0) {
			// A player ranked at or past the last row takes it over, so rank 12 with 5 rows shows
			// "12." in row 5.
			if (rank >= dataRows.Length) {
				dataRows [dataRows.Length - 1].SetRankData (rank, name, score, true);
			} else {
				dataRows [rank - 1].SetRankData (rank, name, score, true);
			}
		}
	}


	/// <summary>
	/// Sets the user data from data held in leaderboard manager.
	/// </summary>
	public void setDataFromLeaderBoardManager ()
	{

		List<UserData> users = SingeltonBase<LeaderBoardManager>.Instance.getUsersData ();
		
		
		UserData player = SingeltonBase<LeaderBoardManager>.Instance.getPlayerData ();
		
		//Setting all the rows with fetched data
		for (int i = 0; i < users.Count; i++) {
			
			setUserData (users [i].rank, users [i].name, users [i].score);
		}
		
		// The player is written after the top rows, so the highlighted entry overwrites whatever
		// that row held.
		if (player != null) {
			setPlayerDataInRow (player.rank, player.name, player.score);
		}
		
		
	}
	/// <summary>
	/// Waits for leader board load.
	/// Intermediate function to check the status of coroutine
	/// </summary>
	public void WaitForLeaderBoardLoad ()
	{
		// isWaiting stops a second call from starting a parallel wait loop.
		if (!isWaiting)
			StartCoroutine (WaitingLeaderboard ());

	}

	/// <summary>
	/// Waits for leaderboard data load.
	/// Handles display of all states in leaderbaord i.e, 
	/// if the leaderboard data is ready display it if not
	/// display loader.
	/// </summary>
	/// <returns>The leaderboard.</returns>
	IEnumerator WaitingLeaderboard ()
	{
		isWaiting = true;
		LoadingLB.text = string.Empty;
		// The body is hidden only while data isn't ready, and it is shown again once it is.
		if (!(SingeltonBase<LeaderBoardManager>.Instance.isLeaderBoardReady))
			LeaderBoardBody.SetActive (false);

		int count = 0;
		// Always waits at least 1 s, even when data is already ready.
		yield return new WaitForSeconds (1);//fixed Loading time
		while (!(SingeltonBase<LeaderBoardManager>.Instance.isLeaderBoardReady)) {

			if (count == 0)
				LoadingLB.text = "Loading.";
			else if (count == 1)
				LoadingLB.text = "Loading..";
			else
				LoadingLB.text = "Loading...";

			count++;
			// count cycles 0, 1, 2 for one, two and three dots, one step per second.
			count %= 3;
			yield return new WaitForSeconds (1);
		}
		LoadingLB.text = string.Empty;//For disappering text on data ready 
		LeaderBoardBody.SetActive (true);


		setDataFromLeaderBoardManager ();
		yield return new WaitForSeconds (0.1f);
		// Cleared 0.1 s after the rows are filled, so calls in that window are ignored.
		isWaiting = false;


	}
}
