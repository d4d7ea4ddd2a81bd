/*
 * Fires an enemy's gun at the player. Helicopters loop machine-gun damage or rockets until the
 * player dies, while planes fire a limited machine-gun burst or a single rocket. Each shot shows
 * the muzzle flash and plays the sound. Machine-gun shots apply damage directly, while rockets
 * come from PoolHandler and are aimed at the player. Coroutines are started and stopped by string
 * name, so stopFire must use the same names.
 */
using UnityEngine;
using System.Collections;

public class GenericCannonScript : MonoBehaviour
{
    public enum GunType { MachineGun, Rocket }
    public enum PlaneType { Helicopter, JetPlane }

    public PlaneType EnemyType;
    public GunType Gun;
    public Transform fireTransform;
    public GameObject Muzzle;
    [Range(1,20)]
    public int damage;
    [Range(0.1f, 2f)]
    public float fireRate;
    /// <summary>
    /// Remaining shots in a plane machine-gun burst. planeMgRoutine counts it down and resetCannon
    /// restores it from startShots.
    /// </summary>
    public int planeMgShots;
    public AudioSource fireSound;
    PlayerScript player;
    int gunId;

    Vector3 MuzzleScale;

    int startShots;
	// Use this for initialization
	void Awake () {
        player = Methods.getPlayer().GetComponent<PlayerScript>();
        MuzzleScale = Muzzle.transform.localScale;
	}

    public void resetCannon()
    {
        planeMgShots = startShots;
    }

    void OnEnable()
    {
        // Captures the configured burst size on each enable, so resetCannon restores this value
        // rather than the one left after firing.
        startShots = planeMgShots;
        // The subscription is paired with its removal in OnDisable, so a disabled cannon leaves no
        // handler on the static event.
        GenericMovementScript.OnStartFiring += HandleOnStartFiring;
    }

    void OnDisable()
    {
        GenericMovementScript.OnStartFiring -= HandleOnStartFiring;
    }

    void HandleOnStartFiring(GenericMovementScript.MovementType movementType)
    {
    }

    void animateMuzzle()
    {
        Muzzle.SetActive(true);
        // Restores the size saved in Awake, since the previous tween left the muzzle at zero
        // scale.
        Muzzle.transform.localScale = MuzzleScale;
        LeanTween.scale(Muzzle, Vector3.zero, 0.1f).setOnComplete(onMuzzleComplete);
    }

    void onMuzzleComplete()
    {
        Muzzle.SetActive(false);
    }

    IEnumerator hcMgRoutine()
    {
        while(!player.isPlayerDead())
        {
            animateMuzzle();
            Methods.playSound(fireSound);
            player.setDamage(damage);
            // fireRate is the number of seconds between shots, from 0.1 to 2. Player death is
            // checked before each shot.
            yield return new WaitForSeconds(fireRate);
        }
    }

    IEnumerator hcRocketRoutine()
    {
        while(!player.isPlayerDead())
        {
            animateMuzzle();
            Methods.playSound(fireSound);
            RocketScript rocket = PoolHandler.Instance.getRocket(transform.position);
            // This rocket spawns at the cannon's own position, whereas the plane version uses
            // fireTransform.
            rocket.transform.LookAt(player.transform.position);
            rocket.fire(damage);
            yield return new WaitForSeconds(fireRate);
        }
    }

    void planeRocketRoutine()
    {
        animateMuzzle();
        RocketScript rocket = PoolHandler.Instance.getRocket(fireTransform.position);
        rocket.transform.LookAt(player.transform.position);
        rocket.fire(damage);
        Methods.playSound(fireSound);
    }

    IEnumerator planeMgRoutine()
    {
        // With planeMgShots = 3 the loop fires three shots fireRate seconds apart. The count then
        // stays at 0 until resetCannon runs.
        while (planeMgShots!=0)
        {
            planeMgShots--;

            animateMuzzle();
            Methods.playSound(fireSound);
            player.setDamage(damage);
            yield return new WaitForSeconds(fireRate);
        }
    }


    public void hcFire()
    {
        switch(Gun)
        {
            case GunType.MachineGun:
                StartCoroutine("hcMgRoutine");
                break;
            case GunType.Rocket:
                StartCoroutine("hcRocketRoutine");
                break;
        }
    }

    public void planeFire(GenericMovementScript.MovementType mType)
    {
        // The PlaneRotate movement uses the endless helicopter machine-gun loop whatever Gun is
        // set to.
        if(mType ==  GenericMovementScript.MovementType.PlaneRotate)
        {
            StartCoroutine("hcMgRoutine");
            return;
        }
            
        switch(Gun)
        {
            case GunType.MachineGun:
                StartCoroutine("planeMgRoutine");
                break;
            case GunType.Rocket:
                // A plane rocket is a single shot with no coroutine, so stopFire has nothing to
                // stop for it.
                planeRocketRoutine();
                break;
        }  
    }

    public void stopFire()
    {
        if(EnemyType == PlaneType.Helicopter)
        {
            StopCoroutine("hcMgRoutine");
            StopCoroutine("hcRocketRoutine");
        }
        else
        {
            // Planes also stop hcMgRoutine because planeFire starts that routine for PlaneRotate.
            StopCoroutine("planeMgRoutine"); 
            StopCoroutine("hcMgRoutine"); 
        }
    }
}
