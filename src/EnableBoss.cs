/*
 * Waits for Constants.BeginPressed, then activates Boss SpawnAfterTime seconds later; while
 * enabled, each PlayerFire event sets the boss's panic flag directly.
 */
using UnityEngine;
using System.Collections;

public class EnableBoss : MonoBehaviour
{

    public GameObject Boss;
    public float SpawnAfterTime = 8.0f;
    // Use this for initialization
    IEnumerator Start()
    {
        while (!Constants.BeginPressed)
        {
            yield return new WaitForSeconds(0.1f);
        }
        this.StartCoroutine("SpawnBoss");
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator SpawnBoss()
    {
        yield return new WaitForSeconds(SpawnAfterTime);       
        Boss.SetActive(true);
    }
    void OnEnable()
    {
        MouseLook.PlayerFire += EnableGO;
    }
    void OnDisable()
    {
        MouseLook.PlayerFire -= EnableGO;
    }
    void EnableGO()
    {
        // Sets only the flag; BossBehaviour's Panic setup for the timer, DestSet and ExecutedOnce
        // does not run here.
        Boss.GetComponent<BossBehaviour>().panic = true;

    }
    
}
