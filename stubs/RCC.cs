// Stand-ins for the Realistic Car Controller asset (the RCC_ classes), which can't be had here: only
// the members the game's scripts use, with romlist, the game's own method on RCC_PhotonManager.
// Built with the game's scripts (src/Scripts.csproj), as the engine builds an asset's scripts with the
// game's: romlist uses the game's sozdanie_comnati.
using UnityEngine;
using UnityEngine.UI;

public class RCC_CarControllerV3 : MonoBehaviour { }

/// <summary>The car's lights; brakel is 1 while the car brakes, else 0.</summary>
public class RCC_Light : MonoBehaviour
{
	public int brakel;
}

public class RCC_PhotonDemo : MonoBehaviour
{
	public int selectedCarIndex;
}

public class RCC_Camera : MonoBehaviour
{
	public RCC_CarControllerV3 playerCar;
}

/// <summary>The mobile controls; ChangeController picks the controller type (0, 1 or 2).</summary>
public class RCC_MobileButtons : MonoBehaviour
{
	public int controllerType;

	public void ChangeController(int index)
	{
		controllerType = index;
	}
}

public class RCC_PhotonManager : MonoBehaviour
{
	public GameObject roomPrefab;
	public RectTransform roomContent;

	/// <summary>Adds one entry under roomContent for each room on the server, carrying its name,
	/// players/max and mode ("regim").</summary>
	public void romlist()
	{
		foreach (Room room in PhotonNetwork.GetRoomList())
		{
			GameObject entry = Instantiate(roomPrefab);
			entry.name = room.name;
			entry.GetComponentInChildren<Text>().text = room.name + " " + room.playerCount + "/" + room.maxPlayers;
			sozdanie_comnati comnata = entry.GetComponent<sozdanie_comnati>();
			comnata.roomCString = room.name;
			comnata.regimString = room.customProperties["regim"].ToString();
			entry.transform.SetParent(roomContent, false);
		}
	}
}
