/*
 * Initializes every child mission button with the player's current XP. When a mission is picked,
 * it copies that mission's settings into Constants, logs an analytics event and asks MainMenu to
 * start play.
 */
using UnityEngine;

public class LevelButtonsInitializer : MonoBehaviour
{	
	public TextMesh message,reward;
	private int selectedLevel;
	public tk2dUIScrollableArea scroll;
	public Transform content;
	private ScaleAnimation anim;

	// Use this for initialization
	void Start ()
	{
		selectedLevel=PreferenceManager.getLevelNumber();
		
		int currentXP= Constants.getPlayerXp();
		int n=this.transform.childCount;
		
		// Every direct child must carry a LevelButtonController, or GetComponent returns null and
		// the init call fails.
		for (int i=0;i<n;i++)
		{
			this.transform.GetChild(i).GetComponent<LevelButtonController>().init(currentXP,this);
		}	
	}
	
	public void LevelSelected(LevelButtonController info)
	{
		// The level number comes from the button's GameObject name, so names must be numeric.
		selectedLevel=int.Parse(info.gameObject.name);
		message.text= info.message;
		reward.text = info.reward.ToString();
		Constants.CashReward= info.reward;
		Constants.Level_Message = info.message;
		Constants.Level_XP= info.xp;
		Constants.Selected_Level=selectedLevel;
		Constants.CurrentLevelRequiresSniper=info.isSniperLevel;
		LevelData levelData = LevelDataLoader.Instance.getLevelData (Constants.CURRENT_EPISODE, selectedLevel - 1);
		
		//Analytics
		Constants.EventFlowString2+=":Mission"+selectedLevel;
		// EventFlowString2 keeps growing, and each selected mission appends its own segment before
		// the string is logged.
		GAManager.Instance.LogDesignEvent(Constants.EventFlowString2);
		
		MainMenu menu = FindObjectOfType<MainMenu> ();
		menu.SendMessage ("OnPlayButtonPressed");
	}
	public void setScrollPos(LevelButtonController info){
		Vector3 contentPos = content.position;
		Vector3 buttonPos = info.transform.position;
		// Only the x axis counts. With a distance of 300 and a ContentLength of 1200, the scroll
		// value becomes 0.25. Vector3.Distance is never negative, so a button on either side of
		// the content gives the same value.
		contentPos.y = 0;
		contentPos.z = 0;
		buttonPos.y = 0;
		buttonPos.z = 0;
		float dist = Vector3.Distance(contentPos,buttonPos);
		scroll.Value = dist/scroll.ContentLength;
	

	}
	
}
