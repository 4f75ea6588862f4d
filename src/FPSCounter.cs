/*
 * Counts Update calls and, every 50 physics steps, starts a coroutine that waits one second,
 * writes the count and resets it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class FPSCounter : MonoBehaviour
{
    int frames;
    int fixedSteps;
    public Text txt;

    IEnumerator ShowFps()
    { 
        yield return new WaitForSeconds (1);
        txt.text = "FPS: " + frames;
        frames = 0;
    }

    void Update () 
    {
        frames = frames + 1;
    }

    void FixedUpdate () 
    {
        fixedSteps = fixedSteps + 1;
        // At the default 0.02 s fixed step, 50 steps span one second.
        if (fixedSteps == 50) 
        {
            StartCoroutine ("ShowFps");
            fixedSteps = 0;
        }
    }
}
