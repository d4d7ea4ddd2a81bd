/*
 * Keeps the object alive across scene loads, checks each newly loaded scene for a tagged position
 * locator, and switches between two environment roots so that only one is active.
 */
using UnityEngine;

public class EnvironmentManager : MonoBehaviour 
{
	public GameObject Env1;
	public GameObject Env2;

	void Start () 
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void OnLevelWasLoaded (int level)
	{
		OnEnvironmentActivated();
	}
	
	public void OnEnvironmentActivated()
	{
		// Returns early when the loaded scene has no object with this tag.
		GameObject positionLocator = GameObject.FindGameObjectWithTag("EnvironmentPositionLocator");
		if (positionLocator == null)
			return;
		
		Sniper3DDayNightCycle DaycycleScript = positionLocator.GetComponent<Sniper3DDayNightCycle>();
		if(DaycycleScript != null)
		{
			
		}
	}
	
	public void TurnOnEnvironment1()
	{
		Env2.SetActive(false);
		Env1.SetActive(true);
	}
	
	public void TurnOnEnvironment2()
	{
		Env1.SetActive(false);
		Env2.SetActive(true);
	}
}
