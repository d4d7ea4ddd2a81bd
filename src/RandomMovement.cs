/*
 * Moves the object through the children of source in one of two modes. With useSourceAsPath, it
 * builds a Transform path from the children, closed back to the first child when looping, and
 * Update slides along it with iTween.PutOnPath over time seconds. Otherwise, each Move starts a
 * coroutine that tweens to child i with iTween.MoveTo, whose oncomplete calls Move again. That
 * chain restarts at child 0 when loop is set, or ends by calling copter.OnStartingFire.
 */
using System.Collections;
using UnityEngine;

public class RandomMovement : MonoBehaviour
{
	public GameObject source;

	public bool loop;

	public int i;

	public float time = 3f;

	public float delay = 1f;

	public bool isFirstTime = true;

	public bool started = true;

	public iTween.EaseType EaseType = iTween.EaseType.linear;

	public bool startFromFirstPoint = true;

	public bool useSourceAsPath;

	public bool rotateWithPath;

	public float rotationOffset;

	public float rotationTolerance = 180f;

	private bool isOnPath;

	private float currentPathPercentage;

	private Transform[] path;

	private int pathSize;

	private tk2dSpriteAnimator anim;

	public EnemyCopterScript copter;

	private float lastAngle;

	private void Start()
	{
		if (startFromFirstPoint)
		{
			anim = GetComponent<tk2dSpriteAnimator>();
			if (anim != null)
			{
				anim.Play("walkAnim");
			}
			// With the default i of 0, the first tween heads for child 1, and since i is no longer
			// 0 it waits delay first.
			i++;
		}
		Move();
	}

	private void Update()
	{
		if (isOnPath)
		{
			if (currentPathPercentage <= 1f)
			{
				// Advances by 1/time per second, so time 3 covers the whole path in about 3 s.
				currentPathPercentage += 1f / time * Time.deltaTime;
				iTween.PutOnPath(base.gameObject, path, currentPathPercentage);
				// The x scale is -1 for the first half of the path and 1 for the second, which
				// replaces any other scale.
				if (currentPathPercentage <= 0.5)
				{
					base.gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
				}
				else if (currentPathPercentage <= 1f && currentPathPercentage >= 0.5)
				{
					base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
				}
			}
			else if (loop)
			{
				currentPathPercentage = 0f;
			}
			else
			{
				// At the end of a non-looping path, it notifies this object's components once and
				// stops the Update branch.
				base.gameObject.SendMessage("AnimationEnded");
				isOnPath = false;
			}
		}
	}

	private void calculateStartingRotation()
	{
	}

	public void Move()
	{
		StartCoroutine(MoveToNextPoint());
	}

	private IEnumerator MoveToNextPoint()
	{
		if (useSourceAsPath)
		{
			if (loop)
			{
				pathSize = source.transform.childCount + 1;
				path = new Transform[pathSize];
			}
			else
			{
				pathSize = source.transform.childCount;
				path = new Transform[pathSize];
			}
			// This local i shadows the field, so this.i is untouched in the path branch.
			int i = 0;
			while (i < source.transform.childCount)
			{
				path[i] = source.transform.GetChild(i);
				i++;
			}
			if (loop)
			{
				path[source.transform.childCount] = source.transform.GetChild(0);
			}
			calculateStartingRotation();
			isOnPath = true;
		}
		else if (this.i < source.transform.childCount)
		{
			if (this.i != 0)
			{
				yield return new WaitForSeconds(delay);
			}
			else
			{
				yield return new WaitForFixedUpdate();
			}
			Hashtable args = new Hashtable();
			args.Add("position", source.transform.GetChild(this.i).position);
			args.Add("time", time);
			args.Add("easetype", EaseType);
			args.Add("oncomplete", "Move");
			args.Add("islocal", false);
			iTween.MoveTo(base.gameObject, args);
			this.i++;
		}
		else if (loop)
		{
			yield return new WaitForSeconds(delay);
			this.i = 0;
			Move();
		}
		else if (copter != null)
		{
			copter.OnStartingFire();
		}
	}
}
