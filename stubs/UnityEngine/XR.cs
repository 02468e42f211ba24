// Stand-in for the Unity engine's XR settings. No headset is simulated: they only keep the switches.
using System.Collections.Generic;

namespace UnityEngine.XR
{
    public static class InputTracking
    {
        // One setting for every tracked camera.
        public static bool disablePositionalTracking { get; set; }
    }

    public static class XRDevice
    {
        internal static readonly HashSet<Camera> autoTrackingOff = new();

        public static void DisableAutoXRCameraTracking(Camera camera, bool disabled)
        {
            if (disabled) autoTrackingOff.Add(camera);
            else autoTrackingOff.Remove(camera);
        }
    }
}
