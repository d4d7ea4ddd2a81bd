using UnityEngine;
using System.Collections;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using System.Collections.Generic;


public class LeaderBoardManager : SingeltonBase<LeaderBoardManager>
{
	/// <summary>
	/// The google leaderboard api from leaderboard.
	/// </summary>
	public  string leaderboard = "YOUR_LEADERBOARD_ID";
	public int top_numbers = 5;
	
	public bool isLeaderBoardReady;

	List<UserData> users;



	UserData player;

	string[] userIds;

	bool isPlayerLoaded;


	void Start ()
	{

		users = new List<UserData>();
		player = new UserData ();

		Debug.Log ("LB Call for Login");
		//Platform specific code to only execute on that android grp platform
		#if UNITY_ANDROID
		Debug.Log ("LB Into android group");
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate ();
		DontDestroyOnLoad (gameObject);
		Invoke ("LoginLeaderBoard", 1f);
		#endif
	}

	/// <summary>
	/// Ons the add score to leader borad.
	/// </summary>
	/// <param name="val">Value.</param>
	public void OnAddScoreToLeaderBorad (long val)
	{
		if (Social.localUser.authenticated) {
			Debug.Log ("LB Add score local user id:" + Social.localUser.id);
			Social.ReportScore (val, leaderboard, (bool success) => {
				if (success) {
					Debug.Log ("LB Update Score Success: " + val);
				} else {
					Debug.Log ("LB Update Score Fail");
				}
			});
		}
	}
	/// <summary>
	/// Ons the show leader board.
	/// </summary>
	public void OnShowLeaderBoard ()
	{
		Debug.Log ("LB Call to leaderboard");
		//Platform specific code to only execute on that android grp platform
		#if UNITY_ANDROID
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (leaderboard);
		#endif
	}
	/// <summary>
	/// Gets the user Names from Id.
	/// </summary>
	void getUserNames ()
	{
		Debug.Log("LB getuserNamesFuntion");
		userIds= new string[users.Count + 1];
		for (int i =0; i < userIds.Length-1; i++) {
			userIds[i] = users [i].id;
		}
		userIds [userIds.Length - 1] = player.id;


		PlayGamesPlatform.Instance.LoadUsers (userIds,(IUserProfile[] uProfiles) =>{
			if (uProfiles.Length > 0 ) {
				Debug.Log ("LB user profiles found");
				for (int i = 0; i < uProfiles.Length; i++) {

						if(uProfiles[i].id==player.id)
						{
							player.name = uProfiles[i].userName;
						}
						else
						{
							for (int j =0; j < users.Count; j++) {
								if(users[j].id==uProfiles[i].id)
								{

								users[j].name = uProfiles[i].userName;

							}

							}
						}
					

			}
			isLeaderBoardReady = true;

		}
		else{
			Debug.Log ("LB no user profiles found");
		}


	});

	}
	/// <summary>
	/// Tops the scores. Intermediate function to start the coroutine
	/// </summary>
	public void TopScores ()
	{
		StartCoroutine(TopScores_fn());
	}
	/// <summary>
	/// Top Score in Leader Board
	/// </summary>
	/// <returns>The scores .</returns>
	IEnumerator TopScores_fn()
	{
		yield return new WaitForSeconds(1);
		users.Clear ();
		if (Social.localUser.authenticated) {
			PlayGamesPlatform.Instance.LoadScores (leaderboard,
			                                      LeaderboardStart.TopScores,
			                                      top_numbers,
			                                      LeaderboardCollection.Public,
			                                      LeaderboardTimeSpan.AllTime,

			                                      (LeaderboardScoreData data) => {
				if (data.Valid)
				{
					Debug.Log("LB data count : " + data.Scores.Length);
					for(int i =0 ; i < data.Scores.Length;i++)
					{
						int score = (int)data.Scores[i].value;
						int rank = data.Scores[i].rank;
						string id = data.Scores[i].userID;
						UserData user = new UserData();
						user.name = string.Empty;
						user.rank = rank;
						user.score = score;
						user.id = id;

						users.Add(user);
					}
					player.score = (int)data.PlayerScore.value;
					player.rank = data.PlayerScore.rank;
					player.id = data.PlayerScore.userID;
					getUserNames();

				}
				else
				{
					Debug.Log("data invalid in leaderboard");
				}
			});
		}
	}
	/// <summary>
	/// Gets the users data.
	/// </summary>
	/// <returns>The users data.</returns>
	public List<UserData> getUsersData()
	{
		return users;
	}
	/// <summary>
	/// Gets the player data.
	/// </summary>
	/// <returns>The player data.</returns>
	public UserData getPlayerData()
	{
		return player;
	}
	/// <summary>
	/// To get Player Score form leaderboard
	/// </summary>
	public void GetPlayerScore ()
	{
		isLeaderBoardReady = false;
		isPlayerLoaded = false;

		player.id = "1245585";
		Debug.Log ("LB GetPlayerScore");
		LeaderBoardData leaderBoardData = FindObjectOfType<LeaderBoardData>();
		
		leaderBoardData.WaitForLeaderBoardLoad();
		//Wait until all data is fetched
		
		Debug.Log("LB Calling Top Score");
		TopScores();


	}

	/// <summary>
	/// Logins the in google play leaderboard.
	/// </summary>
	void LoginLeaderBoard ()
	{
		
		Debug.Log("LB Login Call");
		Social.localUser.Authenticate ((bool success) => {
			if (success)
			{
				Debug.Log("LB Login Sucess");
			}
			else {
				Debug.Log("LB Login failed");
			}
		});//Authenticatng the player
	}

	void Update ()
	{
	
	}
}
