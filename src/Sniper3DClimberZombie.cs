using UnityEngine;

/// <summary>
/// Marks an enemy that climbs.
/// </summary>
public class Sniper3DClimberZombie : MonoBehaviour
{
}
