// A stand-in for the engine's look-around script: DebugOnWEB only switches it on and off.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
}
