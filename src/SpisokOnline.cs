/*
 * Shows the room's player list and stats over Photon. Every 3 seconds, Update writes the room
 * name, ping and player count to the texts and sends the updateName RPC to all players. Each
 * receiver then rebuilds m_Text from its own player list.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class SpisokOnline : MonoBehaviour
{
    public Text m_Text;
    public RCC_PhotonManager NM;
    public Text pingT, maxplayer, roomname;
    public float Timer = 3;

    public GameObject sampleButton;
    public RectTransform contentPanel;

    void Start()
    {
        // The RPC is sent AllBuffered, so players who join later also receive it. Update sends it
        // again every 3 seconds unbuffered, so the buffer does not grow.
        GetComponent<PhotonView>().RPC("updateName", PhotonTargets.AllBuffered, PhotonNetwork.playerName);
        Debug.Log(PhotonNetwork.countOfPlayersOnMaster);
    }
    /// <summary>
    /// Setting Timer to 0 makes the next Update refresh at once.
    /// </summary>
    public void ON()
    {
        Timer = 0;
    }

    void Update()
    {
        Timer -= Time.deltaTime;


       if (Timer <= 0)
        {
            roomname.text = PhotonNetwork.room.name;
            pingT.text = ("Ping: ") + PhotonNetwork.GetPing();
            maxplayer.text = ("Players: ") + PhotonNetwork.playerList.Length.ToString() + ("/") + PhotonNetwork.room.maxPlayers.ToString();

            GetComponent<PhotonView>().RPC("updateName", PhotonTargets.All, PhotonNetwork.playerName);
            Debug.Log(PhotonNetwork.countOfPlayersOnMaster);
            Timer = 3;
        }
    }

    /// <summary>
    /// The name argument is not used; the text is rebuilt from PhotonNetwork.playerList as one "ID
    /// name" line per player.
    /// </summary>
    [PunRPC]
    public void updateName(string name)
    {

        StringBuilder stringBuilder = new StringBuilder();
      
        foreach (PhotonPlayer player in PhotonNetwork.playerList)
        {
            stringBuilder.Append(player.ID + " " + player.name + "\n");
            
        }
        m_Text.text = stringBuilder.ToString();

    }

}
