/*
 * Sets up one mission button on the level map. It chooses the unlocked or locked look by comparing
 * the player's XP with unlockXP, shows mastery progress, and reports taps to its
 * LevelButtonsInitializer.
 */
using UnityEngine;

public class LevelButtonController : MonoBehaviour {
	
	//Button State
	public GameObject currentState;
	public GameObject lockedState;
	public enum MissionType { StandAndDeliever, AtoB};   

	//Button Values
	public int episode = 1;
	public int unlockXP = 1;
	public int kp = 2;
	public int xp = 0;
	public string message = "Kill 2 Dragons.";
	public int reward = 10;
	public bool isSniperLevel=true;
	public MissionType type;

	private LevelButtonsInitializer initHandler;
	
	//UI Text
	public TextMesh[] missionNoTxt;
	public TextMesh[] KPCount;
	
	public Transform bar;
	
	public void init(int currentXP, LevelButtonsInitializer initalizer){
		this.initHandler = initalizer;
		// The kill-point count is always shown as 0, because it is reset here before the text is
		// written.
		kp=0;
		// Sets which state will be shown
		if(unlockXP<=currentXP){
			currentState.SetActive(true);
			lockedState.SetActive(false);

			if (type == MissionType.StandAndDeliever) {
				currentState.GetComponent<tk2dSprite>().SetSprite("level-type_01");
			}
			else{
				currentState.GetComponent<tk2dSprite>().SetSprite("level-type_02");
			}

			// Worked example: unlockXP 100 and xp 20 give a target of 160. With currentXP 130,
			// mastery is 30/60 = 0.5, shown as "50% Mastered" with the bar at half width. When xp
			// is 0, the target equals unlockXP and this branch is skipped, which avoids a division
			// by zero.
			int targetXp=unlockXP+(xp*3);
			if(currentXP<targetXp){
				float mastery = (currentXP - unlockXP) / (float)(targetXp-unlockXP);
				currentState.transform.FindChild("MasteryPercecntage").GetComponent<TextMesh>().text=(int)(mastery*100)+"% Mastered" ;
				bar.localScale = new Vector3(mastery,1,1);
			}
		}else{
			currentState.SetActive(false);
			lockedState.SetActive(true);
			// The GameObject name must parse as an integer, or int.Parse throws. Mission N shows
			// "Master Mission N-1".
			lockedState.transform.FindChild("UnlockConditionText").GetComponent<TextMesh>().text = "Master Mission "+(int.Parse(this.gameObject.name)-1)+"\n     To Unlock";
		}
		
		for(int i=0; i<missionNoTxt.Length; i++)
		{
			
			missionNoTxt[i].text = "Mission "+this.gameObject.name;
			// KPCount is indexed in step with missionNoTxt, so it needs at least as many entries.
			KPCount[i].text = kp.ToString();
			
		}		
	}
	private void OnSerialHuntPressed(){
		initHandler.LevelSelected(this);
	}
}
