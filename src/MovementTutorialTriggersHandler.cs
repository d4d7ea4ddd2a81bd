/*
 * Runs movement tutorial steps from triggers: the id picks which tutorial manager call a
 * Player-tagged entry makes, and step 4 also freezes the joysticks, plays sounds and starts an
 * endless camera orbit around the player.
 */
using UnityEngine;
using System.Collections;

using UnityStandardAssets.Cameras;

public class MovementTutorialTriggersHandler : MonoBehaviour {

  public int id;
  Sniper3DGameplayTutorialManager tutorialScript;
  public Animator anim;
  public GameObject HoverBoardCamera;
  GameObject player;

  Quaternion targetRotation;
  // Use this for initialization
  void Start () {
    // If no tutorial manager is in the scene, every step is skipped because each branch checks
    // this reference first.
    tutorialScript = FindObjectOfType<Sniper3DGameplayTutorialManager>();
  }

  // Update is called once per frame
  void Update () {
  
  }
  void OnTriggerEnter(Collider other)
  {
    if (other.gameObject.tag.Equals("Player"))
    {
      if (id == 1)
      {
        if (tutorialScript)
        {
          tutorialScript.enforceStrafe();
          // numMoveForward is static, so steps 1 and 4 add to one count shared by all handlers.
          Sniper3DGameplayTutorialManager.numMoveForward++;
        }
      }else if (id == 2)
      {
        if (tutorialScript)
        {
          tutorialScript.enforceRotate(115f);
        }
      }
      else if (id == 3)
      {
        if (tutorialScript)
        {
          tutorialScript.enforceMoveForward();
        }
      }else if (id == 4)
      {
        if (tutorialScript)
        {
          Sniper3DGameplayTutorialManager.numMoveForward++;
          anim.SetInteger("State", 64);
          if (SoundManager.GetInstance())
          {
            SoundManager.GetInstance().Play(SoundManager.Sound.CROWDCHEER);
            SoundManager.GetInstance().Play(SoundManager.Sound.COMPLETE);
          } 
          tutorialScript.OverrideAllJoysticks();
          HoverBoardCamera.GetComponent<AutoCam>().enabled = false;
          // player must be set before the coroutine starts, because rotateCamera reads it on its
          // first tick.
          player = other.gameObject;

          StartCoroutine("rotateCamera");
        }
      }
    }
  }

  IEnumerator adjustFOV()
  {
    while (HoverBoardCamera.GetComponent<Camera>().farClipPlane < 100)
    {
      HoverBoardCamera.GetComponent<Camera>().farClipPlane++;
      // Raises the far clip plane one unit per tick until it reaches 100; a plane already at 100
      // or more exits at once.
      yield return new WaitForSeconds(0.01f);
    }
  }

  IEnumerator rotateCamera()
  {

    HoverBoardCamera.transform.LookAt (player.transform.position);
    // lastY is read once so the camera keeps aiming at the player's starting height; the loop
    // never ends on its own and turns about 20 degrees per second.
    var lastY = player.transform.position.y;
    while (true)
    {
      HoverBoardCamera.transform.LookAt(new Vector3(player.transform.position.x, lastY, player.transform.position.z));
      HoverBoardCamera.transform.RotateAround (player.transform.position, new Vector3 (0, 1, 0), 20 * Time.deltaTime);
      yield return new WaitForSeconds (Time.deltaTime);
    }
  }

}
