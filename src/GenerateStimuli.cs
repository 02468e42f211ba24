/*
 * Resizes two blue spheres by their distance from the main camera and toggles ball visibility with
 * S. Each S press flips ballActive and generateStimuli together. The red ball's renderer switches
 * at once, while each blue ball's renderer follows ballActive after two seconds through Hide.
 * While generateStimuli holds, both blue balls are rescaled every frame, each with a minimum size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GenerateStimuli : MonoBehaviour
{
    GameObject player, ball1, ball2, redBall;
    bool generateStimuli, ballActive, sPressed;
    float time, diff;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Main Camera");
        ball1 = GameObject.Find("Blue_one");
        ball2 = GameObject.Find("Blue_two");
        redBall = GameObject.Find("Red");

        generateStimuli = true;
        ballActive = true;
    }

    /// <summary>
    /// ballActive is read when the wait ends, not when the coroutine starts, so two presses within
    /// two seconds leave the blue balls matching the last state.
    /// </summary>
    IEnumerator Hide(GameObject go, float delay) {
         yield return new WaitForSeconds(delay);
         go.GetComponent<Renderer>().enabled = ballActive;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.S)){
            if(ballActive == true){
                redBall.GetComponent<Renderer>().enabled = false;
                ballActive = false;
                StartCoroutine(Hide(ball1,2));
                StartCoroutine(Hide(ball2,2));

            }
            else{
                redBall.GetComponent<Renderer>().enabled = true;
                ballActive = true;
                StartCoroutine(Hide(ball1,2));
                StartCoroutine(Hide(ball2,2));
            }
        }

        // Both flags start true and flip on the same press, so resizing runs only while the balls
        // are shown.
        if(Input.GetKeyDown(KeyCode.S)){
            if(generateStimuli == true){
                generateStimuli = false;
            }
            else{
                generateStimuli = true;
            }
        }

        if(generateStimuli){
            float scale=.2f;
            // 0.2 times 0.8 gives 0.16 per metre of distance, so a ball 10 m away gets scale 1.6.
            float size = (player.transform.position - ball1.transform.position).magnitude*scale*.8f;
            ball1.transform.localScale = Vector3.one * size;

            Renderer rend = ball1.GetComponent<Renderer>();

            Debug.Log("Size: " + rend.bounds.size);

            // The bounds already reflect the scale just set; a rendered width under 0.5 resets the
            // scale to 0.5.
            if(rend.bounds.size.x < .5){
                ball1.transform.localScale = new Vector3(.5f,.5f,.5f);
            }

            float scale2 = 1.4f;
            // 1.4 times 0.14 gives 0.196 per metre, so this ball grows slightly faster than ball1.
            float size2 = (player.transform.position - ball2.transform.position).magnitude*scale2*.14f;
            ball2.transform.localScale = Vector3.one * size2;
            rend = ball2.GetComponent<Renderer>();
            if(rend.bounds.size.x < .5){
                ball2.transform.localScale = new Vector3(.46f,.46f,.46f);
            }
        }
    }
}
