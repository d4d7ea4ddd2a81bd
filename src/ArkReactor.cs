/*
 * Polls every 0.1 s until the begin flag is set and the enemy is gone or at zero health, then
 * after a delay shows the burn effect and hides the laser.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArkReactor : MonoBehaviour
{
    public EnemyScript _enemyDriver;
    public GameObject _burnEffect;
    public LineRenderer _Laser;
    void Start()
    {
        StartCoroutine("HealthChecker");
    }
    void Update()
    {

    }

    IEnumerator HealthChecker()
    {
        while (!Constants.BeginPressed)
            yield return new WaitForSeconds(0.1f);
        while (_enemyDriver && _enemyDriver.currentHealth > 0)
            yield return new WaitForSeconds(0.1f);
        // Counted from death, burn fires after 0.5 + 3.5 = 4 s on a kill shot, otherwise after 0.5
        // + 1.5 = 2 s.
        yield return new WaitForSeconds(0.5f);
        if (Constants.KillShotActive)
            Invoke("burn", 3.5f);
        else
            Invoke("burn", 1.5f);
    }
    void burn()
    {
        _burnEffect.SetActive(true);

        if (_Laser)
        {
            _Laser.enabled = false;
            _Laser.gameObject.SetActive(false);
        }
    }

}
