/*
 * While enabled, listens for MouseLook.PlayerFire. Three seconds after each shot, if the boss is
 * still alive, it sets this object's Animator State to 18 and deals 5000 damage to the civilian.
 */
using UnityEngine;

public class ForceKillCivilian : MonoBehaviour
{
    public Animator animator;

    public EnemySoldierScript Civilian;
    public EnemySoldierScript boss;


    // Use this for initialization
    void Start()
    {
        animator = GetComponentInChildren<Animator>();
        Civilian.GetComponentInChildren<Animator>().SetInteger("State", (int)ANIMATIONSTATES.Infantry.SNEAK);
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Unsubscribing in OnDisable keeps the static event from calling a disabled or destroyed
    /// object.
    /// </summary>
    void OnEnable()
    {
        MouseLook.PlayerFire += Shoot;
    }
    void OnDisable()
    {
        MouseLook.PlayerFire -= Shoot;
    }
    void Shoot()
    {
        Invoke("KillAfterDelay", 3f);
    }
    void KillAfterDelay()
    {
        if (boss.IsAlive)
        {
            animator.SetInteger("State", 18);
            Civilian.setDamage(5000f, transform.position);
        }
    }


}
