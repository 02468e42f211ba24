using UnityEngine;

/// <summary>
/// Each F press turns this object half a turn about its vertical axis, so two presses restore the
/// original facing.
/// </summary>
public class CameraFlipper : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //Did user press 'f'?
        if(Input.GetKeyDown (KeyCode.F)){
            //Rotate 180 degrees
            transform.rotation *= Quaternion.Euler (0,180,0);
        }
    }
}
