using UnityEngine;

/// <summary>
/// This is a small helper script so that everything gets
/// reactivated over and over, so that I can use new particle
/// systems and effects quickly.
/// </summary>
public class DemoReactivator : MonoBehaviour {

	/// <summary>
	/// The time delay to reactivate, in seconds.
	/// </summary>
	public float TimeDelayToReactivate = 3.0f;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		// The first call comes at once, then one every TimeDelayToReactivate seconds. The interval
		// is read only here.
		InvokeRepeating("Reactivate", 0.0f, TimeDelayToReactivate);
	}

	/// <summary>
	/// Reactivate this instance loops all the child objects and toggles the gameobject activeSelf state.
	/// </summary>
	void Reactivate()
	{
		// Includes this object's own transform. Inactive children are skipped, because
		// includeInactive is false.
		var children = GetComponentsInChildren<Transform>();
		foreach(var child in children)
		{
			child.gameObject.SetActive(false);
			child.gameObject.SetActive(true);
		}
	}
}
