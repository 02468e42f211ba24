/*
 * P and R switch parts of head tracking on and off. P toggles XR positional tracking globally, and
 * R toggles automatic XR tracking of the first camera among this object's children.
 */
using UnityEngine;

public class ToggleTracking : MonoBehaviour
{
    bool offRotation, offPosition;
    Camera cam = new Camera();
    Vector3 startPos;
    Quaternion screen;
    // Start is called before the first frame update
    void Start()
    {
        offRotation = false;
        offPosition = false;
        // This child camera is the one the R key passes to the XR device calls.
        cam = GetComponentInChildren<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.P))
        {
            print("HIT1");
            if (offPosition)
            {             
                offPosition = false;
                UnityEngine.XR.InputTracking.disablePositionalTracking = false;
            }
            else
            {
                offPosition = true;
                UnityEngine.XR.InputTracking.disablePositionalTracking = true;
            }
        }

        if(Input.GetKeyDown(KeyCode.R))
        {
            if (offRotation)
            {
                offRotation = false;
                UnityEngine.XR.XRDevice.DisableAutoXRCameraTracking(cam, false);
            }
            else
            {
                offRotation = true;
                // Records this object's local position at the moment camera tracking is switched
                // off.
                startPos = transform.localPosition;
                UnityEngine.XR.XRDevice.DisableAutoXRCameraTracking(cam, true);
            }
        }


    }
}
