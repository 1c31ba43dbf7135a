// Stand-in for the Unity standard assets' cross-platform input, which can't be had here: the on-screen buttons
// ("Boost", "Left", "Right") are held by the host, like keys.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static bool GetButton(string name) => Input.Held(name);
        public static bool GetButtonDown(string name) => Input.Down(name);
    }
}
