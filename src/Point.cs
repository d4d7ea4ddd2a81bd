/*
 * Holds per-object settings as public fields that Unity serializes and shows in the Inspector: an
 * animation choice, a movement choice and a stay time. The class itself reads none of these
 * fields, and its Start, Update and OnDrawGizmos bodies are empty.
 */
using UnityEngine;

public class Point : MonoBehaviour
{
    /// <summary>
    /// Unity saves enum fields by their position, so inserting or reordering members changes the
    /// choices already saved in scenes and prefabs.
    /// </summary>
    public enum Anim
    {
        IDLE,
        ARGUE,
        ANGRYMODE,
        WAVE,
        POINT,
        TALK,
        SHRUG,
        HEADBUTT,
        PUNCHUPPERCUT,
        SNACHPURSE,
        HITPUNCHKICK,
        STAB,
        HITTOFACE,
        HITREACTION,
        DEATH,
        HOSTAGE,
        DUCK,
        CONVERSATION,
        SCARED,
        GolfShot,
        SIT,
        DANCE,
        DUCKDUEFEAR,
        HOSTAGEREACTION,
        AIM,
        SHOOT,
        HandShake,
        BriefCasePick,
        BOMBPLANT,
        CHECKMAKEUP,
        TAKECOVER,
        HIDE,
        KISS,
        TAKELIFT,
        LOOKAROUND,
        IDLEWITHGUN,
        PUTBRIEFCASE,
        LOCKPICK,
        DEADBODY,
        FEMALEAIM,
        IDLELOOKAROUND,
        HandsBehindHeadHostage
    }

    public enum Transition
    {
        MALEWALK,
        MALERUN,
        FEMALEWALK,
        FEMALERUN,
        FREAKOUT,
        CAUTIOUSWALK,
        CLIMBING,
        SNEAK,
        BriefCaseWalk,
        DRAGBODY,
        FATMANWALK,
        THIEFWALK,
        WALKONROPE
    }

    /// <summary>
    /// These initializers apply only to newly added components, because values saved on existing
    /// instances override them.
    /// </summary>
    public Anim PlayAnimation = Anim.IDLE;
    public Transition ArrivePointAnim = Transition.MALEWALK;

    /// <summary>
    /// No range is enforced here, so zero or negative values are kept as entered.
    /// </summary>
    public float stayTime = 3;

    // Use this for initialization
    private void Start()
    {

    }

    private void Update()
    {
        
    }

    void OnDrawGizmos()
    {
       
    }
}
