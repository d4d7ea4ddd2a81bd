using UnityEngine;

/// <summary>
/// Drives the in-mission tutorials: each forced step shows its prompt alone. The first mission
/// teaches drag, zoom and fire, the third zoom-scope, the fourth slow motion; the movement
/// tutorial has strafe, rotate and move-forward steps.
/// </summary>
public class Sniper3DGameplayTutorialManager : MonoBehaviour
{
	public static int ZoomShootTutorialNum = 1;
	public static int ZoomInShootTutorialNum = 3;
	public static int SlowMoTutorialNum = 4;
	public static int numMoveForward = 0;

	public GameObject Drag;
	public GameObject ZoomButton;
	public GameObject ZoomScope;
	public GameObject FireButton;
	public GameObject Elimination;
	public GameObject SlowMO;
	public GameObject EnemyEscaped;
	public GameObject SquadMemberChange;
	public GameObject Strafe;
	public GameObject Rotate;
	public GameObject MoveForward;

	void Start()
	{
		DisableAll();
	}

	public void DisableAll()
	{
		Drag.SetActive(false);
		ZoomButton.SetActive(false);
		ZoomScope.SetActive(false);
		FireButton.SetActive(false);
		Elimination.SetActive(false);
		SlowMO.SetActive(false);
		EnemyEscaped.SetActive(false);
		SquadMemberChange.SetActive(false);
		OverrideAllJoysticks();
	}

	void force(GameObject step)
	{
		DisableAll();
		step.SetActive(true);
	}

	public void ForceDrag()
	{
		force(Drag);
	}

	public void ForceZoomButton()
	{
		force(ZoomButton);
	}

	public void ForceZoomScope()
	{
		force(ZoomScope);
	}

	public void ForceFireButton()
	{
		force(FireButton);
	}

	public void ForceElimination()
	{
		force(Elimination);
	}

	public void ForceSquadMemberChangeButton()
	{
		force(SquadMemberChange);
	}

	public void ReInforceZoom()
	{
		force(ZoomScope);
	}

	/// <summary>
	/// After the squad change the camera turns to the nearest live enemy (civilians aside); the squad-change step is done.
	/// </summary>
	public void followEnemy(bool follow)
	{
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughSquadChangeTutorial(true);
		if (!follow)
		{
			return;
		}
		MouseLook look = FindObjectOfType<MouseLook>();
		GameObject nearest = null;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
		{
			EnemyScript es = enemy.GetComponent<EnemyScript>();
			if (es && es.IsAlive && !es.isCivilian && (nearest == null || Vector3.Distance(enemy.transform.position, look.transform.position) < Vector3.Distance(nearest.transform.position, look.transform.position)))
			{
				nearest = enemy;
			}
		}
		if (nearest)
		{
			look.LookAtEnemy(nearest);
		}
	}

	public void enforceStrafe()
	{
		OverrideAllJoysticks();
		Strafe.SetActive(true);
	}

	public void enforceRotate(float angle)
	{
		OverrideAllJoysticks();
		Rotate.SetActive(true);
	}

	public void enforceMoveForward()
	{
		OverrideAllJoysticks();
		MoveForward.SetActive(true);
	}

	public void OverrideAllJoysticks()
	{
		Strafe.SetActive(false);
		Rotate.SetActive(false);
		MoveForward.SetActive(false);
	}
}
