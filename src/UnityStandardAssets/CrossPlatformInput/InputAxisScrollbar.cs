/*
 * Passes a scrollbar value into a named cross-platform input axis.
 */
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class InputAxisScrollbar : MonoBehaviour
    {

        public string axis;

        private void Update()
        {
            
        }

        public void HandleInput(float value)
        {
            // Maps 0 to 1 onto -1 to 1: 0 gives -1, 0.5 gives 0, 1 gives 1.
            CrossPlatformInputManager.SetAxis(axis, (value*2f)-1f);
        }
    }
}
