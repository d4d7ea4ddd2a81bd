/// <summary>
/// Holds the Animator "State" numbers of the scripted bully scene (the same numbers as
/// ANIMATIONSTATES.Infantry).
/// </summary>
public class ThirdPersonController
{
	public enum STATES
	{
		Bully = 17,		// HITPUNCHKICK
		B_KILLED = 41,	// DEATH
		LookRound = 54	// LOOKAROUND
	}
}
