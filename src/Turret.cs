/*
 * Turns the turret toward where the mouse ray meets a horizontal plane at its height and spawns a
 * pooled bullet from the gun on click.
 */
using UnityEngine;

public class Turret : MonoBehaviour {
	public Bullet bulletPrefab;
	public Transform gun;
	// Use this for initialization
	void Start () {
		ObjectPoolExtensions.CreatePool(bulletPrefab);
		ObjectPoolExtensions.CreatePool(bulletPrefab.explosionPrefab);
	}
	
	// Update is called once per frame
	void Update () {
		Plane plane = new Plane(Vector3.up, transform.position);
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		float d;
		if(plane.Raycast(ray,out d)){
			Vector3 v = Vector3.Normalize(ray.GetPoint(d)-transform.position);
			Quaternion q = Quaternion.LookRotation(v);
			// A factor of 10 * deltaTime closes about a sixth of the gap per frame at 60 fps.
			transform.rotation = Quaternion.Lerp(transform.rotation,q,10*Time.deltaTime);
			if(Input.GetMouseButtonDown(0)){
				bulletPrefab.Spawn(gun.position,gun.rotation);
			}
		}
	}
}
