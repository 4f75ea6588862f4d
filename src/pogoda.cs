using UnityEngine;

public class pogoda : MonoBehaviour {

	public int pogodaR;
	public GameObject pogoda0;
	public GameObject pogoda1;
	public GameObject pogoda2;

	// Of the weather objects, only the one of mode pogodaR is on
	public void Rregim () {
		pogoda0.gameObject.active = pogodaR == 0;
		pogoda1.gameObject.active = pogodaR == 1;
		pogoda2.gameObject.active = pogodaR == 2;
	}
}
