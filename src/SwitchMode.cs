/*
 * Handles the switch from hovering to shooting: Start sets colliders and cameras to match the
 * drone's current mode, and a Player entering a SHOOT trigger, or enableShootModePublic, runs the
 * switch. EnableShootMode starts the camera transition in parallel, and after 0.7 seconds swaps
 * the item sets and colliders, freezes the drone's rigidbody and turns on the enemies'
 * PrisonerBehaviour. LerpCamera meanwhile blocks input, fades out, repositions the drone and shoot
 * camera, swaps cameras and fades back in.
 */
using UnityEngine;
using System.Collections;

public class SwitchMode : MonoBehaviour {

  public GameObject targetPosition;
  public GameObject targetCameraPos;

  public enum ModeTypes
  {
    HOVER = 1,
    SHOOT = 2
  };

  /// <summary>
  /// Only SHOOT makes the trigger act; with HOVER, entering is ignored.
  /// </summary>
  public ModeTypes mode;
  public DroneMovementScript droneMovement;
  public GameObject[] ShootModeItems;
  public GameObject[] HoverModeItems;
  public Collider ShootModeCollider;
  public Collider HoverModeCollider;
  public GameObject HoverModeCamera;
  public GameObject ShootModeCamera;
  private MouseLook _mouselook;
  public bool setPosition = true;
  private float CamRotThreshold = 0.1f;
  private float CamPosThreshold = 0.01f;


  // Use this for initialization
  void Start () {
    droneMovement = FindObjectOfType <DroneMovementScript>();
    _mouselook = FindObjectOfType<MouseLook>();

    if (droneMovement.HoverMode)
    {
      HoverModeCollider.enabled = true;
      ShootModeCollider.enabled = false;
      HoverModeCamera.GetComponent<Camera>().enabled = true;
      ShootModeCamera.GetComponent<Camera>().enabled = false;
    }
    else
    {
      HoverModeCollider.enabled = false;
      ShootModeCollider.enabled = true;
      HoverModeCamera.GetComponent<Camera>().enabled = false;
      ShootModeCamera.GetComponent<Camera>().enabled = true;
      // Starting directly in shoot mode also activates the enemies, as the switch itself would.
      enableEnemyBehavior();
    }
  }

  void enableEnemyBehavior()
  {
    Sniper3DEnemyHandler es = FindObjectOfType<Sniper3DEnemyHandler>();
    // Uses the first enemy handler found; every EnemyScript under it must also carry a
    // PrisonerBehaviour.
    EnemyScript[] scripts = es.GetComponentsInChildren<EnemyScript>();

    foreach(EnemyScript script in scripts){
      script.GetComponent<PrisonerBehaviour>().enabled = true;
    }
  }

  // Update is called once per frame
  void Update () {
  
  }

  void OnTriggerEnter(Collider other)
  {
    if (other.gameObject.tag.Equals("Player"))
    {
      if(mode == ModeTypes.SHOOT)
      {
        StartCoroutine(EnableShootMode());
      }
    }

  }

  public void enableShootModePublic()
  {
    StartCoroutine(EnableShootMode());
  }

  IEnumerator EnableShootMode()
  {
    StartCoroutine(LerpCamera());  
    // The 0.7 second wait ends before LerpCamera's 1 second fade-out finishes, so items change
    // while the screen is still fading.
    yield return new WaitForSeconds(0.7f);
    if (droneMovement)
    {
      droneMovement.HoverMode = false;
    }

    foreach (GameObject go in ShootModeItems)
    {
      go.SetActive(true);
    }

    ShootModeCollider.enabled = true;

    foreach (GameObject go in HoverModeItems)
    {
      go.SetActive(false);
    }

    HoverModeCollider.enabled = false;
    // A kinematic rigidbody without gravity keeps the drone fixed in place once its movement
    // script is disabled.
    droneMovement.GetComponent<Rigidbody>().isKinematic = true;
    droneMovement.GetComponent<Rigidbody>().useGravity = false;
    droneMovement.enabled = false;
    enableEnemyBehavior();
  }

  void EnableHoverModer()
  {
  }

  IEnumerator LerpCamera()
  {
    Sniper3DGameplayTutorialManager tm = FindObjectOfType<Sniper3DGameplayTutorialManager>();
    if (tm)
    {
      tm.OverrideAllJoysticks();
    }
    FindObjectOfType<MouseLook>().MovementTutorialOverride = true;
    // Turning off this collider stops the trigger from starting the switch again during the
    // transition.
    GetComponentInChildren<Collider>().enabled = false;
    CameraFade _camfade = HoverModeCamera.GetComponent<CameraFade>();
    if (_camfade)
    {
      _camfade.FadeOut(1f);
    }
   
    yield return new WaitForSeconds(1.0f);

    if (setPosition)
    {
      setTargetPosition();
    }

    // The hover camera is reparented under the shoot camera's parent just before enableShootCamera
    // deactivates it.
    HoverModeCamera.transform.parent = ShootModeCamera.transform.parent;
    enableShootCamera();

	yield return new WaitForSeconds(0.3f);
	
	if (_camfade)
    {
      _camfade.FadeIn(1f);
    }

	FindObjectOfType<MouseLook>().MovementTutorialOverride = false;
  }

  IEnumerator LerpCameraPosition()
  {
    
    while (Vector3.Distance(HoverModeCamera.transform.position, ShootModeCamera.transform.position) > CamPosThreshold) 
    {
      // Each tick moves 10*deltaTime of the remaining gap, so steps shrink; the cameras swap once
      // they are within 0.01 units.
      HoverModeCamera.transform.position = Vector3.Lerp(HoverModeCamera.transform.position, ShootModeCamera.transform.position, Time.deltaTime*10);
      yield return new WaitForSeconds(0.01f);
    }
    HoverModeCamera.GetComponent<Camera>().enabled = false;
    ShootModeCamera.GetComponent<Camera>().enabled = true;
  }

  IEnumerator LerpCameraRotation()
  {
  
    // Compares the Euler angles as vectors against the 0.1 threshold while blending rotation the
    // same way as the position.
    while (Vector3.Distance(HoverModeCamera.transform.rotation.eulerAngles, ShootModeCamera.transform.rotation.eulerAngles) > CamRotThreshold)
    {
      HoverModeCamera.transform.rotation = Quaternion.Lerp(HoverModeCamera.transform.rotation, ShootModeCamera.transform.rotation, Time.deltaTime * 10);
      yield return new WaitForSeconds(0.01f);
    }
  }

  void enableShootCamera()
  {
    HoverModeCamera.SetActive(false);
    ShootModeCamera.GetComponent<Camera>().enabled  = true;
    
  }

  void setTargetPosition()
  {
    droneMovement.transform.position = targetPosition.transform.position;
    droneMovement.transform.rotation = targetPosition.transform.rotation;
    ShootModeCamera.transform.localPosition = targetCameraPos.transform.localPosition;
    ShootModeCamera.transform.localRotation = targetCameraPos.transform.localRotation;
  }
}
