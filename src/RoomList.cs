/*
 * Calls the manager's romlist at once and then repeatedly: the first wait lasts t seconds, 3 by
 * default, and every later one 10.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class RoomList : MonoBehaviour {
	public RCC_PhotonManager menu;
	bool readynow = true;
	public int t = 3;
	
	// Update is called once per frame
	void Update () 
	{
		if (readynow) 
		{
			StartCoroutine (MakeBox ());
		}
	}
	
	IEnumerator MakeBox()
	{
		readynow = false;
		menu.romlist ();
		yield return new WaitForSeconds(t);
		t = 10;
		readynow = true;
	}
}
