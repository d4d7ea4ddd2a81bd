using UnityEngine;

/// <summary>
/// Plays anim states on a humanoid's Animator: soldier states (ANIMSTATES) go to the int parameter
/// "Anim", scripted-person states (ANIMATIONSTATES) to the int parameter "State".
/// </summary>
public class ModelAnimatorScript : MonoBehaviour
{
	public Animator animator;

	public Animator getAnimator
	{
		get
		{
			if (animator == null)
			{
				animator = GetComponentInChildren<Animator>();
			}
			return animator;
		}
	}

	public void playAnim(ANIMSTATES.Infantry state)
	{
		getAnimator.SetInteger("Anim", (int)state);
	}

	public void playAnim(ANIMATIONSTATES.Infantry state)
	{
		getAnimator.SetInteger("State", (int)state);
	}
}
