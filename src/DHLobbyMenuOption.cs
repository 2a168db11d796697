/*
 * The lobby options panel. Start registers four names with LVEventListener, and each name matches
 * a method on this class. It then loads the background sound, effect sound and vibration toggles
 * from TPlayerPrefs, defaulting to off. Each toggle handler saves the toggle's current value, and
 * the two sound handlers also post a player event. The exit handler re-enables the menu colliders
 * and hides the panel. OnDestroy removes the same four registrations.
 */
using UnityEngine;
using System;

using DungeonDLL;

public class DHLobbyMenuOption : MonoBehaviour, ISoundMessage 
{
	public GameObject m_BGSound;
	public GameObject m_FXSound;
	public GameObject m_Vibration;
	public GameObject m_OptionMenu;

    /// <summary>
    /// Wraps the event in a Noti_Player, with this panel's GameObject as the player, and posts it
    /// under PLAYER_NOTIFICATION.
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player notificationMessage = new Noti_Player();
        notificationMessage.player = gameObject;
        notificationMessage.playerEvent = DHPlayerEvent.Create(EventType);
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", notificationMessage);
    }

	// Use this for initialization
	void Start () 
	{
		LVEventListener.AddListener("OnSettinfBGSnd", this);
		LVEventListener.AddListener("OnSettinfFXSnd", this);
		LVEventListener.AddListener("ON_VIB_ON", this);
		LVEventListener.AddListener("BTN_ExitOption", this);
		
		// Saved keys differ from the event names: background music is stored under ON_SND_BGM and
		// effects under ON_SND_EF.
		m_BGSound.GetComponent<UIToggle>().value = TPlayerPrefs.GetBool("ON_SND_BGM", false);
		m_FXSound.GetComponent<UIToggle>().value = TPlayerPrefs.GetBool("ON_SND_EF", false);
		m_Vibration.GetComponent<UIToggle>().value = TPlayerPrefs.GetBool("ON_VIB_ON", false);
	}


	void OnDestroy()
	{
		LVEventListener.RemoveListener("OnSettinfBGSnd", this);
		LVEventListener.RemoveListener("OnSettinfFXSnd", this);
		LVEventListener.RemoveListener("ON_VIB_ON", this);
		LVEventListener.RemoveListener("BTN_ExitOption", this);
	}

	void OnSettinfBGSnd()
	{
		TPlayerPrefs.SetBool("ON_SND_BGM", m_BGSound.GetComponent<UIToggle>().value);
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BG_SOUND_ON_OFF);
	}
	
	void OnSettinfFXSnd()
	{
		TPlayerPrefs.SetBool("ON_SND_EF", m_FXSound.GetComponent<UIToggle>().value);
        OnSendMessageToEventProcess(DHPlayerEvent.Type.FX_SOUND_ON_OFF);
    }
	
	void ON_VIB_ON()
	{
		TPlayerPrefs.SetBool("ON_VIB_ON", m_Vibration.GetComponent<UIToggle>().value);
		// Vibrates once, only when vibration has just been switched on.
		if(m_Vibration.GetComponent<UIToggle>().value)
		{
			SingltonBase<DHGlobal>.Instance.OnVibrate();
		}
	}

	
	void BTN_ExitOption()
	{
		// Menu colliders are re-enabled before the panel is hidden.
		DHNotificationCenter.instance.PostNotification("OnMenuUIColliderOnOff", true);
		m_OptionMenu.SetActive(false);
	}

	// Update is called once per frame
	void Update () 
	{
	}
}
