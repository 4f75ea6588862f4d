/*
 * Runs a Photon room chat: send broadcasts inputLine through the "Chat" RPC, and each receiver
 * appends it, keeps the last MaxMsn lines and rebuilds ChatText. Update treats m_alpha as a timer
 * that hides textob. Kick and Ban broadcast a typed player ID, and the matching client, if the
 * master client sent it, announces itself and disconnects after TimeOff.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent(typeof(PhotonView))]
public class InRoomChat : Photon.MonoBehaviour
{
    /// <summary>
    /// Must match the Chat method's name, which receives the RPC.
    /// </summary>
    public static readonly string ChatRPC = "Chat";
    
    public Rect GuiRect;
    public bool IsVisible = true;
    public bool AlignBottom = false;
    public GameObject textob;

    public List<string> messages = new List<string>();
    public string inputLine = string.Empty;
    public Text ChatText;

    /// <summary>
    /// Used as a countdown in seconds: Update subtracts frame time and hides textob at zero.
    /// </summary>
    public float m_alpha = 2; // Переменная хранящая значение прозрачности надписи
    private Vector2 scrollPos = Vector2.zero; // Позиция прокрутки имени    
    public int MaxMsn = 7; // Максимальное количество сообщений
    public int t = 3;
    public float TimeOff = 2f;
    
    
    private int size;
    public float m_alpha2; // Переменная хранящая значение прозрачности надписи
    
    /// <summary>
    /// While true, Update re-shows textob and resets m_alpha to 10 every frame, so it never fades.
    /// </summary>
    public bool isChat;

    
    public void Update()
    {
        // Если надпись видна
        if (textob.gameObject.active)
        {
            // Отнимаем от m_alpha значение DeltaTime, тем самым с помощью именно Update мы получим эффект растворения надписи, отнимая каждый кадр небольшое число
            m_alpha -= Time.deltaTime;
            // Если прозрачность опустела
            if (m_alpha <= 0)
            {
                // Делаем надпись невидимой
                textob.gameObject.active = false;
            }
        }
        // Runs after the fade check, so it undoes a hide from the same frame.
        if (isChat == true)
        {
            textob.gameObject.active = true;
            m_alpha = 10f;
        }

        // Cleared right after starting Off, so each accepted kick or ban starts a single
        // disconnect.
        if (GetNak == true)
        {
            StartCoroutine(Off());
            GetNak = false;
        }
    }

    public void OnText()
    {
        isChat = true;
    }
    public void OffText()
    {
        isChat = false;
    }
    public bool GetNak;
    public string IDser;
    public InputField panelkick;
    public void Kick()
    {
        // Receivers compare this text with their ID's decimal string, so it must be the exact
        // number, e.g. "3".
        IDser = panelkick.text;
        this.photonView.RPC("SetKick", PhotonTargets.All, IDser);
    }
    public void Ban()
    {
        IDser = panelkick.text;
        this.photonView.RPC("SetBan", PhotonTargets.All, IDser);
    }

    [PunRPC]
    void SetKick (string kick, PhotonMessageInfo mi)
    {
        // Acts only on the targeted client and only for RPCs from the master client.
        if (kick == PhotonNetwork.player.ID.ToString() && mi.sender.IsMasterClient)
        {
            this.photonView.RPC("ChatAdmin", PhotonTargets.All, "был кикнут администратором");
            GetNak = true;
        }
    }

    [PunRPC]
    void SetBan (string ban, PhotonMessageInfo mi)
    {
        if (ban == PhotonNetwork.player.ID.ToString() && mi.sender.IsMasterClient)
        {
            this.photonView.RPC("ChatAdmin", PhotonTargets.All, "был забанен администратором");
            PlayerPrefs.SetInt ("banint", 1);
            GetNak = true;
        }
    }

    public void send() 
    {
        if (inputLine.ToString() != string.Empty) 
        {
            // All includes the sender, so the local player's own line shows up through the same
            // RPC.
            this.photonView.RPC(ChatRPC, PhotonTargets.All, inputLine);
            inputLine = string.Empty;
        }
    }
    
    public void SetText (string textc)
    {
        inputLine = textc;
    }
    
    [PunRPC]
    public void Chat(string newLine, PhotonMessageInfo mi)
    {
        // Each message restarts a 10 second display before the fade hides it.
        m_alpha = 10f;
        string senderName = "anonymous";
        // With no sender the name stays "anonymous"; a player without a nickname shows as "player"
        // plus its ID.
        if (mi.sender != null) 
        {
            if (!string.IsNullOrEmpty(mi.sender.NickName))
            {
                senderName = mi.sender.NickName;
            }
            else
            {
                senderName = "player " + mi.sender.ID;
            }
        }
        this.messages.Add(senderName +": "+ newLine);
        // Keeps at most MaxMsn lines: with 7, the eighth message drops the first.
        if (messages.Count > MaxMsn)
        {
            messages.RemoveAt(0);
        }
        ChatText.text = string.Empty;
        foreach (string mess in messages)
        {
            ChatText.text += mess + "\n";
        }
        textob.gameObject.active = true;
    }

    [PunRPC]
    public void ChatAdmin(string newLine, PhotonMessageInfo mi)
    {
        m_alpha = 10f;
        string senderName = "anonymous";
        if (mi.sender != null) 
        {
            if (!string.IsNullOrEmpty(mi.sender.NickName))
            {
                senderName = mi.sender.NickName;
            }
            else
            {
                senderName = "player " + mi.sender.ID;
            }
        }
        this.messages.Add("<color=red>Игрок "+senderName+" "+newLine+"</color>");
        if (messages.Count > MaxMsn)
        {
            messages.RemoveAt(0);
        }
        ChatText.text = string.Empty;
        foreach (string mess in messages)
        {
            ChatText.text += mess + "\n";
        }
        textob.gameObject.active = true;
    }

    public void AddLine(string newLine) 
    {
        // Unlike the RPCs, this sets a 7 second timer and leaves ChatText as is; Refresh shows the
        // line.
        m_alpha = 7f;
        this.messages.Add(newLine);
        if (messages.Count > MaxMsn) 
        {
            messages.RemoveAt(0);
        }
    }
    
    public void Refresh ()
    {
        ChatText.text = string.Empty;
        foreach (string mess in messages)
        {
            ChatText.text += mess + "\n";
        }
    }

    /// <summary>
    /// Disconnects this client TimeOff seconds after an accepted kick or ban.
    /// </summary>
    IEnumerator Off()
    {
        yield return new WaitForSeconds (TimeOff);
        PhotonNetwork.Disconnect();
    }
}
