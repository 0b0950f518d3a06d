// Stands in for the standard assets' cross-platform input, which can't be had here: a virtual axis
// that the engine stand-in's Input.GetAxis returns.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }
    }
}
