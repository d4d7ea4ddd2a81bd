using UnityEngine;
using System.Collections.Generic;

public class LoadGunData : SingeltonBase<LoadGunData> {

	/// <summary>
	/// Per-gun stat entries, serialized on this object and reached through LoadGunData.Instance.
	/// </summary>
	public List<GunData> GunDataList;
	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
