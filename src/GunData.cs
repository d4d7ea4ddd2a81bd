/*
 * Serializable stat block for one gun, edited in the Inspector; each Range attribute bounds its
 * slider, and the max fields hold the same upper bounds.
 */
using UnityEngine;

[System.Serializable]
public class GunData{
	[Range(1,12)]
	public int		id;
	public string	name;
	[Range(1,2)]
	public int		currency;//1-cash 2-gold
	public int		price;
	public bool		isUnlocked;
	[Range(1,350)]
	public int		GunDamage;
	[Range(1,75)]
	public int		GunStability;
	[Range(1,8)]
	public int		GunClipSize;
	[Range(1,15)]
	public float	GunZoom;
	[Range(1,2)]
	public float	GunRateOfFire;

	public int maxGunDamage = 350;
	public int maxGunStability = 75;
	public int maxGunClipSize = 8;
	public int maxGunZoom = 15;
	public int maxGunRateOfFire = 2;
}
