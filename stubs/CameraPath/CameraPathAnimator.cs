// Stands in for the Camera Path asset's animator component (only its type is used).
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
}
