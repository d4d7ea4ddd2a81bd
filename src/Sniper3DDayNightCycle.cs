using UnityEngine;

/// <summary>
/// Marks the environment position locator of a level that has a day and a night look;
/// EnvironmentManager looks it up when a level loads.
/// </summary>
public class Sniper3DDayNightCycle : MonoBehaviour
{
}
