using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class FPSCounter : MonoBehaviour
{
    int timer;
    int justtimer;
    public Text txt;

    IEnumerator Vasya()
    { 
        yield return new WaitForSeconds (1);
        txt.text = "FPS: " + timer;
        timer = 0;
    }

    void Update () 
    {
        timer = timer + 1;
    }

    void FixedUpdate () 
    {
        justtimer = justtimer + 1;
        if (justtimer == 50) 
        {
            StartCoroutine ("Vasya");
            justtimer = 0;
        }
    }
}
