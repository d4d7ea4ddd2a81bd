/*
 * Draws an indicator texture on the screen to point toward this enemy, using Unity's
 * immediate-mode GUI. Start waits one second, then caches MouseLook, the child named by
 * PointerTargetTag and the EnemyScript; OnGUI draws nothing until that is done. Each GUI pass
 * projects the child to screen space, clamps it around the screen centre, and draws the texture
 * there while the game is running, enemy units remain and this enemy has health.
 */
using UnityEngine;
using System.Collections;

public class EnemyIndicator : MonoBehaviour
{
    private const string PointerTargetTag = "PointerTargetTag";

    private Transform _PointerTarget;

    public Texture Indicator;

    public Vector2 IndicatorDimension;

    /// <summary>
    /// Scales with screen width, so it is 375 pixels at 800 wide and 750 at 1600.
    /// </summary>
    float Radial { get { return 375f * Screen.width / 800f; } }

    public Vector3 Offset;
    bool is_Initialized = false;
    EnemyScript _es;
    MouseLook _Cam;
    // Use this for initialization
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        _Cam = FindObjectOfType<MouseLook>();
        _PointerTarget = _PointerTarget = transform.FindChild(PointerTargetTag);

        is_Initialized = true;
        _es = GetComponent<EnemyScript>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        if (Constants.BeginPressed && is_Initialized && Camera.main != null && _es.currentHealth > 0)
        {
            if (Indicator && !Constants.isGameOver && !Methods.isPausedVar && !Constants.LevelFail && !Constants.MenuFromPause)
                if (LMC.g_enemyUnitsRemaining > 0)
                {

                    Vector3 PointerTarget = Camera.main.WorldToScreenPoint(this._PointerTarget.position);
                    // GUI coordinates start at the top-left while WorldToScreenPoint starts at the
                    // bottom-left, so y is flipped before clamping into a square of side Radial
                    // around the centre.
                    Vector3 ClampedTarget = new Vector3(Mathf.Clamp(PointerTarget.x, Screen.width / 2f - Radial / 2, Screen.width / 2f + Radial / 2),
                                                        Mathf.Clamp(Screen.height - PointerTarget.y, Screen.height / 2f - Radial / 2, Screen.height / 2f + Radial / 2),
                                                        PointerTarget.z);

                    Vector2 PointDirection = new Vector2(((Screen.width / 2f)) - ClampedTarget.x, ((Screen.height / 2f)) - ClampedTarget.y);

                    // The square clamp alone would let the corners sit farther out; limiting the
                    // length to Radial/2 keeps the indicator within a circle of that radius.
                    PointDirection = Vector2.ClampMagnitude(PointDirection, Radial / 2);
                    Rect IndicatorRect;
                    // With a known dpi the size scales by dpi/150, so a 64-wide texture draws 128
                    // wide at 300 dpi; a dpi of 0 means unknown, and the raw size is used.
                    if (Screen.dpi != 0)
                        IndicatorRect = new Rect(((Screen.width / 2f) - (PointDirection.x)) - (IndicatorDimension.x * Screen.dpi / 150) / 2, ((Screen.height / 2f) - (PointDirection.y)) - (IndicatorDimension.y * Screen.dpi / 150 / 2), IndicatorDimension.x * (Screen.dpi / 150), IndicatorDimension.y * (Screen.dpi / 150));
                    else
                        IndicatorRect = new Rect(((Screen.width / 2f) - (PointDirection.x)) - (IndicatorDimension.x / 2), ((Screen.height / 2f) - (PointDirection.y)) - (IndicatorDimension.y / 2), IndicatorDimension.x, IndicatorDimension.y);
                    // A point behind the camera still projects to screen coordinates, so a
                    // negative dot with the camera's forward hides the indicator.
                    float fw = Vector3.Dot((_PointerTarget.position - Camera.main.gameObject.transform.position).normalized, Camera.main.gameObject.transform.forward);

                    if (fw >= 0)
                    {
                        GUI.DrawTexture(IndicatorRect, Indicator);
                    }
                }
        }
    }
}
