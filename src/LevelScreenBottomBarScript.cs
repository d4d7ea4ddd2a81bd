using UnityEngine;

public class LevelScreenBottomBarScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Gives this bar's tween to the menu manager to animate.
		MainMenuManager.Instance.LevelScreenBottomBar = this.GetComponent<AnimateTweenUsingPositionArray>();
	}
	
	// Update is called once per frame
	void Update () {


	}

	public void OnStoreButton(){
		MainMenuManager.Instance.OnStoreButtonPressed ();
	}
}
