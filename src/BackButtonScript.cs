using UnityEngine;

public class BackButtonScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Gives this button's tween to the menu manager to animate.
		MainMenuManager.Instance.BackButton = this.GetComponent<AnimateTweenUsingPositionArray>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnBack()
	{
		MainMenuManager.Instance.OnBackButtonPressed ();
	
	}

}
