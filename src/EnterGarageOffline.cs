/*
 * Shows the panel when any collider not tagged "Taxipoisk" enters this trigger, and hides it when
 * one exits.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterGarageOffline : Photon.MonoBehaviour {

	public GameObject panel;
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag != "Taxipoisk") 
		{
			panel.gameObject.active = true;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag != "Taxipoisk") 
		{
			panel.gameObject.active = false;
		}
	}
}
