/*
 * Cash cost tables per upgrade level; level indexes each array directly, so level 0 is the first
 * entry and out-of-range levels throw.
 */
using UnityEngine;

public class UpgradePrices : MonoBehaviour {
	
	public int[] GunDamageCashCost;
	public int[] GunStabilityCashCost;
	public int[] GunZoomCashCost;
	public int[] GunClipSizeCashCost;
	
	void Start () {
	
	}

	void Update () {
	
	}
	
	public int GetDamageCost (int level) 
	{
		return GunDamageCashCost[level];
	}
	
	public int GetStabilityCost (int level) 
	{
		return GunStabilityCashCost[level];
	}
	
	public int GetZoomCost (int level) 
	{
		return GunZoomCashCost[level];
	}
	
	public int GetClipSizeCost (int level) 
	{
		return GunClipSizeCashCost[level];
	}
}
