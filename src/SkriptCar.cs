using UnityEngine;

public class SkriptCar : MonoBehaviour {

	public string colorS;
	public int Color;

	// Reads the paint code the garage saved under colorS before any Start runs
	void Awake () {
		Color = PlayerPrefs.GetInt (colorS);
	}
}
