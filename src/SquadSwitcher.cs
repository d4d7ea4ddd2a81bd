/*
 * Lets the player switch between squad positions with keys 1 to 4 or public calls. Each switch
 * first saves the current member's view and health through SquadMemberInitializer. It then moves
 * the single player object to the chosen position and glides a separate switcher camera there.
 * Finally it loads the new member's stored state. References are found after a short delay in
 * Start, and Update ignores keys until that is done.
 */
using System.Collections;
using UnityEngine;

public class SquadSwitcher : MonoBehaviour
{

    PlayerScript _player;
    SquadMemberInitializer _playerInitializer;
    MouseLook _mouselook;
    /// <summary>
    /// Index into _playerPositions of the member being controlled. Every switch saves into this
    /// entry before changing it.
    /// </summary>
    int _CURRENT_SQUAD_MEMBER_ID = 0;
    /// <summary>
    /// Each entry needs a SquadMemberData component, and its index matches the member number used
    /// by the toggles.
    /// </summary>
    public Transform[] _playerPositions;
    RectTransform[] _squadMembersButtons;
    bool isInitailized = false;
    public Camera SwitcherCamera;
    public float MaxHeightOfCamera = 200;
    float oldNearValue, oldFarValue;
    public bool _is_Test_Level = false;
    // Use this for initialization
    IEnumerator Start()
    {
        // Lookups happen after a short wait. Until isInitailized is set, Update ignores the number
        // keys.
        yield return new WaitForSeconds(0.05f);
        _player = FindObjectOfType<PlayerScript>();
        _playerInitializer = _player.GetComponent<SquadMemberInitializer>();
        _mouselook = FindObjectOfType<MouseLook>();
        isInitailized = true;
        _squadMembersButtons = FindObjectOfType<HudScript>()._squadButtons;

    }

    // Update is called once per frame
    void Update()
    {
        if (isInitailized)
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                ToggleToSquadMember1();
            }
            if (Input.GetKeyDown(KeyCode.Alpha2))
            {

                ToggleToSquadMember2();
            }
            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                ToggleToSquadMember3();
            }
            if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                ToggleToSquadMember4();
            }
        }
    }
    void moveCamera()
    {
        // Captures the clip planes only when no glide is running. If the switcher camera is still
        // active from a previous switch, the earlier values are kept, because the current ones are
        // the tiny values set below.
        oldNearValue = SwitcherCamera.gameObject.activeSelf ? oldNearValue : _mouselook.GetComponent<Camera>().nearClipPlane;
        // Near 0.001 and far 0.002 leave almost nothing in the player camera's range while
        // SwitcherCamera is active.
        _mouselook.GetComponent<Camera>().nearClipPlane = 0.001f;
        oldFarValue = SwitcherCamera.gameObject.activeSelf ? oldFarValue : _mouselook.GetComponent<Camera>().farClipPlane;
        _mouselook.GetComponent<Camera>().farClipPlane = 0.002f;
        SwitcherCamera.gameObject.SetActive(true);
        Transform CurrentTargetPosition = _playerPositions[_CURRENT_SQUAD_MEMBER_ID].GetComponent<SquadMemberData>().mainCameraTransform;
        LeanTween.rotateLocal(SwitcherCamera.gameObject, _playerPositions[_CURRENT_SQUAD_MEMBER_ID].localEulerAngles, 0.9f);
        LeanTween.move(SwitcherCamera.gameObject, CurrentTargetPosition.position, 0.9f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
        {

            // When the glide ends, the clip planes get back the values they had before the glides began.
            _mouselook.GetComponent<Camera>().nearClipPlane = oldNearValue;
            _mouselook.GetComponent<Camera>().farClipPlane = oldFarValue;
            SwitcherCamera.gameObject.SetActive(false);
            _mouselook.reloadTheGun();
        });
    }

    public void ToggleToSquadMember1()
    {

        // Saving runs even when the chosen member is already active, so pressing its key still
        // refreshes the stored pose and health.
        SquadMemberData CurrentSquadMemberData = _playerPositions[_CURRENT_SQUAD_MEMBER_ID].GetComponent<SquadMemberData>();
        _playerInitializer.SaveSquadMemberData(ref CurrentSquadMemberData);
        if (_CURRENT_SQUAD_MEMBER_ID != 0)
        {
            ReSpawnPlayer(0);
            // The id must change before moveCamera, which reads it to pick the glide target.
            _CURRENT_SQUAD_MEMBER_ID = 0;
            moveCamera();
            CurrentSquadMemberData = _playerPositions[_CURRENT_SQUAD_MEMBER_ID].GetComponent<SquadMemberData>();

            _playerInitializer.InitializeSquadMember(CurrentSquadMemberData);
        }
    }
    /// <summary>
    /// Unlike ToggleToSquadMember1, this always respawns and glides to member 0, even when that
    /// member is already active.
    /// </summary>
    public void ToggleToMainSquadMember()
    {


        SquadMemberData CurrentSquadMemberData = _playerPositions[_CURRENT_SQUAD_MEMBER_ID].GetComponent<SquadMemberData>();
        _playerInitializer.SaveSquadMemberData(ref CurrentSquadMemberData);
            ReSpawnPlayer(0);
            _CURRENT_SQUAD_MEMBER_ID = 0;
            moveCamera();
            CurrentSquadMemberData = _playerPositions[_CURRENT_SQUAD_MEMBER_ID].GetComponent<SquadMemberData>();

            _playerInitializer.InitializeSquadMember(CurrentSquadMemberData);
    }
    public void ToggleToSquadMember2()
    {
        // Outside test levels, until the squad change tutorial is marked done, pressing 2 also
        // drives the tutorial manager's steps.
        if(!_is_Test_Level 
            && Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial()==false)
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ReInforceZoom();
            FindObjectOfType<Sniper3DGameplayTutorialManager>().followEnemy(true);
        }

        SquadMemberData CurrentSquadMemberData = _playerPositions[_CURRENT_SQUAD_MEMBER_ID].GetComponent<SquadMemberData>();
        _playerInitializer.SaveSquadMemberData(ref CurrentSquadMemberData);
        // The length check skips the switch on levels with fewer positions, but the save above
        // still runs.
        if (_CURRENT_SQUAD_MEMBER_ID != 1 && 1 < _playerPositions.Length)
        {
            ReSpawnPlayer(1);
            _CURRENT_SQUAD_MEMBER_ID = 1;
            moveCamera();
            CurrentSquadMemberData = _playerPositions[_CURRENT_SQUAD_MEMBER_ID].GetComponent<SquadMemberData>();

            _playerInitializer.InitializeSquadMember(CurrentSquadMemberData);
        }
    }
    public void ToggleToSquadMember3()
    {

        SquadMemberData CurrentSquadMemberData = _playerPositions[_CURRENT_SQUAD_MEMBER_ID].GetComponent<SquadMemberData>();
        _playerInitializer.SaveSquadMemberData(ref CurrentSquadMemberData);
        if (_CURRENT_SQUAD_MEMBER_ID != 2 && 2 < _playerPositions.Length)
        {
            ReSpawnPlayer(2);
            _CURRENT_SQUAD_MEMBER_ID = 2;
            moveCamera();
            CurrentSquadMemberData = _playerPositions[_CURRENT_SQUAD_MEMBER_ID].GetComponent<SquadMemberData>();

            _playerInitializer.InitializeSquadMember(CurrentSquadMemberData);
        }
    }
    public void ToggleToSquadMember4()
    {

        SquadMemberData CurrentSquadMemberData = _playerPositions[_CURRENT_SQUAD_MEMBER_ID].GetComponent<SquadMemberData>();
        _playerInitializer.SaveSquadMemberData(ref CurrentSquadMemberData);
        if (_CURRENT_SQUAD_MEMBER_ID != 3 && 3 < _playerPositions.Length)
        {
            ReSpawnPlayer(3);
            _CURRENT_SQUAD_MEMBER_ID = 3;
            moveCamera();
            CurrentSquadMemberData = _playerPositions[_CURRENT_SQUAD_MEMBER_ID].GetComponent<SquadMemberData>();

            _playerInitializer.InitializeSquadMember(CurrentSquadMemberData);
        }
    }

    /// <summary>
    /// Copies world position and rotation and also reparents the player under the position's
    /// parent, so the player then moves with that parent. Indices past the array end do nothing.
    /// </summary>
    void ReSpawnPlayer(int Id)
    {
        if (Id < _playerPositions.Length)
        {
            _player.gameObject.transform.position = _playerPositions[Id].position;
            _player.gameObject.transform.rotation = _playerPositions[Id].rotation;
            _player.gameObject.transform.parent = _playerPositions[Id].parent;

        }
    }
}
