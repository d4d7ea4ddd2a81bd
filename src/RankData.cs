using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// This Module is Designed to handle the RankData.
/// </summary>
public class RankData : MonoBehaviour
{
	public Text RankNumber;
	//Reference to Rank text
	public Text Name;
	//Refrence to name in the row
	public Text Score;
	//Reference to score in the row
	public Color playerColor;
	//Color to differentiate where to stay differently.


	/// <summary>
	/// Sets the rank data.
	/// </summary>
	/// <param name="rank">Rank.</param>
	/// <param name="name">Name.</param>
	/// <param name="score">Score.</param>
	/// <param name="is_player">if set to <c>true</c> is player.</param>
	public void SetRankData (int rank, string name, int score,bool is_player)
	{
		// A rank of -1 blanks the rank and score but still shows the name.
		if (rank != -1) {
			RankNumber.text = rank.ToString () + ".";//Rank Number
		} else {
			RankNumber.text = string.Empty;
		}
		Name.text = name;//User name
		if (rank != -1) {
			Score.text = score.ToString ();//user score
		} else {
			Score.text = string.Empty;
		}

		// Colour is only set here, never reset, so a row once highlighted stays in playerColor on
		// later calls.
		if (is_player) {
			Name.color = playerColor;
			Score.color = playerColor;
		}
	}
}
