/*
 * Each physics step, shows brackO when the light's brakel is 1 and hides it when 0.
 */
using UnityEngine;

public class Air_brakeOn : MonoBehaviour {

	public RCC_Light rccl;
	public GameObject brackO;

	void FixedUpdate()
	{ 
		if (rccl.brakel == 1) 
		{
			brackO.gameObject.active = true;
		}
		else if (rccl.brakel == 0)
		{
			brackO.gameObject.active = false;
		}
	} 
}
