/*
 * Weapon record whose Clone and ShallowCopy both return a memberwise copy; ShallowCopy differs
 * only by returning the typed WeaponInfo.
 */
using System;

public class WeaponInfo : ICloneable
{
	public long id;

	public string name;

	public double count;

	public int type;

	public int cash_god;

	public double buyingAmount;

	public int discount;

	public double discountedbuyingAmount;

	public object Clone()
	{
		return MemberwiseClone();
	}

	public WeaponInfo ShallowCopy()
	{
		return (WeaponInfo)MemberwiseClone();
	}
}
