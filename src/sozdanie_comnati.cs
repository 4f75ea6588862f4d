/*
 * Room-list entry: it destroys itself after 10 seconds, or at once if its child text contains
 * "2/2", and shows v1, v2 or v3 for regimString 0, 1 or 2. On click it hands that number to MAIN's
 * pogoda, calls Rregim and joins the room named like this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class sozdanie_comnati : MonoBehaviour {

	public Button klik;
	public string modes;
	public int pogoda;
	public Text roomC;
	public string roomCString;
	public string regimString;
	public GameObject v1;
	public GameObject v2;
	public GameObject v3;
	private bool listenerAdded;


	void Start()
	{
		Destroy(gameObject, 10f);
		if (gameObject.GetComponentInChildren<Text>().text.IndexOf ("2/2") != -1) 
		{
			Destroy (gameObject);
		}
		roomC.text = roomCString;
		// regimString must be a whole number or int.Parse throws; other numbers activate none.
		if(int.Parse(regimString) == 0)
		{
			v1.gameObject.active = true;
		}
		if(int.Parse(regimString) == 1)
		{
			v2.gameObject.active = true;
		}
		if(int.Parse(regimString) == 2)
		{
			v3.gameObject.active = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(klik != null && !listenerAdded)
		{
			klik.onClick.AddListener(JoinRoom);
			listenerAdded = true;
		}
	}
	public void JoinRoom()
	{
		GameObject.Find ("MAIN").GetComponent<pogoda>().pogodaR = int.Parse(regimString);
		
		GameObject.Find ("MAIN").GetComponent<pogoda> ().Rregim ();
		PhotonNetwork.JoinRoom(name);
	}
}
