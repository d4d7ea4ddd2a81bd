using System;
using UnityEngine;

/// <summary>
/// What the squad screen shows of one member: the model, name, speciality and bio, and whether the
/// member is bought with gold (else with cash).
/// </summary>
[Serializable]
public class SquadMemberMenuData
{
	public GameObject SquadMember;
	public string Name;
	public string Speciality;
	public string BIO;
	public bool isCostGold;
}
