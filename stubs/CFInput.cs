// Replacement for the touch-control asset's CFInput: it hands on to UnityEngine.Input, which stands
// for the device's controls here.
using UnityEngine;

public static class CFInput
{
    public static bool GetButton(string name) { return Input.GetButton(name); }

    public static float GetAxis(string name) { return Input.GetAxis(name); }
}
