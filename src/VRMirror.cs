/*
 * Keeps this object facing the main camera in one of two modes, switched with M. In following mode
 * it stays 3 units ahead along world z and eases toward the camera's rotation. In mirror mode it
 * sits beyond EndWall and eases toward that rotation with pitch and roll negated.
 */
using UnityEngine;

public class VRMirror : MonoBehaviour
{
    GameObject player;
    GameObject mirror;
    GameObject face;
    bool mode = true;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Main Camera");
        mirror = GameObject.Find("EndWall");
        face = GameObject.Find("New Text");
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.M)){
            // Each switch moves the text 1.2 units along z: nearer in mirror mode, back in following
            // mode.
            if(mode == true){
                face.transform.position = face.transform.position - new Vector3(0f,0f,1.2f);
                mode = false;
            }
            else{
                 face.transform.position = face.transform.position - new Vector3(0f,0f,-1.2f);
                mode = true;

            }
        }

        if(mode == true){
            Quaternion targetRotation = Quaternion.Euler(player.transform.rotation.eulerAngles.x, player.transform.rotation.eulerAngles.y, player.transform.rotation.eulerAngles.z);

            // A factor of deltaTime times 5 covers about 8 percent of the remaining angle per
            // frame at 60 fps, so the turn eases in rather than snapping.
            transform.rotation = Quaternion.Slerp(transform.rotation,targetRotation
                                ,Time.deltaTime*5.0f);

            transform.position = player.transform.position + new Vector3(0,0,3);

        }else{
            Quaternion targetRotation = Quaternion.Euler(-player.transform.rotation.eulerAngles.x, player.transform.rotation.eulerAngles.y, -player.transform.rotation.eulerAngles.z);

            transform.rotation = Quaternion.Slerp(transform.rotation,targetRotation
                                ,Time.deltaTime*5.0f);
            // t = 2.5 places it past the mirror: a camera at z 0 and a mirror at z 4 give z 10.
            transform.position = Vector3.LerpUnclamped(player.transform.position, mirror.transform.position, 2.5f);
        }
        
    }
}
