/*
 * Runs a firing-range target. If IsMoving is set, a coroutine tweens it between the local X values
 * Left and Right until it dies. OnHit ignores hits after death, and on head-only dummies it also
 * ignores hits whose tag is not the head tag. Any other hit tips the dummy over, updates the
 * shared enemy and kill counters, logs an analytics event and then raises OnDummyHit.
 */
using UnityEngine;
using System.Collections;

public class FiringRangeDummy : MonoBehaviour {

	/// <summary>
	/// This is shared by every dummy and is invoked directly, so it needs a subscriber before any
	/// hit counts.
	/// </summary>
	public static System.Action OnDummyHit;

	public float Left;
	public float Right;

	public float Speed = 10.0f;

	public bool IsHeadOnly;
	public bool IsMoving;
	private bool IsDead = false;

	// Use this for initialization
	void Start () 
	{
		if (IsMoving) {
			StartCoroutine ("MovementRoutine");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator MovementRoutine()
	{
		while (!IsDead) {
			// Each leg takes distance divided by Speed. For example, 20 units at Speed 10 takes 2
			// s, followed by an extra 1 to 2 s pause before the dummy turns back.
			float distance = Vector3.Distance (transform.localPosition, new Vector3 (Left, transform.localPosition.y, transform.localPosition.z));
			MoveLeft (distance / Speed);
			yield return new WaitForSeconds (distance / Speed + Random.Range (1f, 2f));
			distance = Vector3.Distance (transform.localPosition, new Vector3 (Right, transform.localPosition.y, transform.localPosition.z));
			MoveRight (distance / Speed);
			yield return new WaitForSeconds (distance / Speed + Random.Range (1f, 2f));
		}
	}

	void Rise()
	{
		LeanTween.rotateLocal (gameObject, Vector3.zero, 0.2f);
	}

	void Fall()
	{
		LeanTween.rotateLocal (gameObject, Vector3.right * 90, 0.2f);
	}

	void Die()
	{
		LeanTween.rotateLocal (gameObject, Vector3.right * 90, 0.2f);

		LMC.g_enemyUnitsRemaining--;
		Constants.kill_count_soldier++;
		IsDead = true;

		// The event name is the level type, ":Mission", then the selected level minus one (left
		// empty in Survival), then ":EnemyKilled" and the kill count.
		Constants.LogGAEvent (Constants.LevelType + ":Mission" + (Constants.LevelType.Equals (Sniper3D.LevelWindow.Sniper3DLevelWindow.LevelType.Survival.ToString ()) ? string.Empty : 
			((Constants.Selected_Level - 1).ToString ())) + ":EnemyKilled" + Constants.kill_count_soldier);
			
	}

	void MoveLeft(float duration)
	{
		LeanTween.moveLocalX (gameObject, Left, duration);
	}

	void MoveRight(float duration)
	{
		LeanTween.moveLocalX (gameObject, Right, duration);
	}

	public void OnHit(string tag)
	{
		// Because && binds before ||, the hit is ignored when the dummy is already dead, or when
		// it is head-only and the tag is not the head tag.
		if (IsDead || IsHeadOnly && !tag.Equals (TagManager.DUMMY_TARGET_HEAD))
		{
			return;
		}
		Die ();

		OnDummyHit.Invoke ();
	}
}
