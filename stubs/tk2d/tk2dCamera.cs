// Stands in for 2D Toolkit's camera; the game only holds a reference to it.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
}
