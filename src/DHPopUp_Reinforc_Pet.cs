/*
 * Pet reinforcement popup holding two labels; SendPet only writes the pet's level to the log, and
 * OnSendMessageToEventProcess turns an event type into a "PLAYER_NOTIFICATION" post.
 */
using UnityEngine;
using System;
using DungeonDLL;

public class DHPopUp_Reinforc_Pet :MonoBehaviour, ISoundMessage
{
    public UILabel uiNeedGold;
    public UILabel uiStrongStone;
    void Start()
    {
        
    }

    void OnDestroy()
    {
        
    }
    void Update()
    {
    }

    public void SendPet(Pet InSelectedCharacter)
    {
        Debug.Log(" InSelectedCharacter.SubPlayer_LV :"+InSelectedCharacter.LV);

    }// SendPet()

    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        // A fresh Noti_Player per call names this GameObject as the sender for listeners.
        Noti_Player o = new Noti_Player();
        o.player = this.gameObject;
        o.playerEvent = DHPlayerEvent.Create(EventType);
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", o);

    }// OnSendMessageToEventProcess()
}
