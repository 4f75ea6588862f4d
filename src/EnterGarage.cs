/*
 * Shows the panel when a collider tagged "ismine" enters this trigger and hides it when such a
 * collider exits.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterGarage : MonoBehaviour {

	public GameObject panel;
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "ismine") 
		{
			panel.gameObject.active = true;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "ismine") 
		{
			panel.gameObject.active = false;
		}
	}
}
