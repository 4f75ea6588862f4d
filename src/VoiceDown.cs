/*
 * While the talk button is held, Update sets val on the player car's DefaultTalkController each
 * frame, and clears it otherwise. Pressing also broadcasts the local player name by RPC, and every
 * client adds a copy of sampleButton labelled with it under contentPanel.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PhotonView))]
public class VoiceDown : MonoBehaviour {
    
    public bool isRacePressed;
    public bool isbrakePressed;
    public RCC_Camera rcccam;
    public bool PressOff;
    public GameObject sampleButton;
    public RectTransform contentPanel;

    bool readynow = true;
    public float t = 3;

    public void SendVoice()
    {
        this.GetComponent<PhotonView>().RPC("voiceName", PhotonTargets.All, PhotonNetwork.playerName);
    }
    // Нажатие кнопки
    public void onPointerDownRaceButton()
    {
        isRacePressed = true;
        SendVoice();
    }
    // Отпускание кнопки
    public void onPointerUpRaceButton()
    {
        isRacePressed = false;
    }

    void Update()
    {
        // playerCar must be set and carry DefaultTalkController, since it's looked up every frame.
        if (isRacePressed == true)
            rcccam.playerCar.GetComponent<DefaultTalkController>().val = true;
        else if (isRacePressed == false)
            rcccam.playerCar.GetComponent<DefaultTalkController>().val = false;
    }
    [PunRPC]
    public void voiceName (string name)
    {
        // Runs once per received name; buttons pile up, as none are removed here.
        for (int i = 0; i < 1; i++)
        {
            GameObject button = Instantiate(sampleButton);
            button.GetComponentInChildren<Text>().text = name;
            button.transform.SetParent(contentPanel, false);
        }
    }
}
