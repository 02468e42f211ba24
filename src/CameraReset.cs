using UnityEngine;

public class CameraReset : MonoBehaviour
{
    GameObject Mirror, Room, DirectionalLight, CopyCube, player, Stimulus;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("MainCameraParent");
    }

    // Update is called once per frame
    void Update() 
    {
        if(Input.GetKeyDown(KeyCode.Tab))
        {
            // Zeroing first makes the child's world position equal its offset from the parent, so
            // the next step cancels that offset and puts the child at the world origin.
            player.transform.position = Vector3.zero;
            player.transform.position = -player.transform.GetChild(0).position;
        }
    }
}
