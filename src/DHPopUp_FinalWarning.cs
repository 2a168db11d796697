/*
 * Confirmation popup shown before equipment is attached, driven by the DHPopUp_PetManager on its
 * parent. Start registers two event handlers and fills the labels from the parent's
 * DHPetStoreLoadText. SetItemState records which part is being attached. The confirm handler has
 * the manager attach the item, then uses that part to choose which refresh notification to post.
 */
using UnityEngine;



public class DHPopUp_FinalWarning : MonoBehaviour , ISoundMessage
{
    /// <summary>
    /// Set only through SetItemState. Until that call it holds the enum's default value, which then
    /// decides the refresh notification in OnAttachedEquipMent.
    /// </summary>
    protected eParts eCurrentPart;
    public UILabel m_uiTitle;
    public UILabel m_uiMessage;
    public UILabel m_OK;

    protected DHPetStoreLoadText InvenText;

    private void OnDestroy()
    {
        LVEventListener.RemoveListener("OnAttachedEquipMent", this);
        LVEventListener.RemoveListener("OnExitWarningPopUp", this);
    }
    void Start()
    {
        LVEventListener.AddListener("OnAttachedEquipMent", this);
        LVEventListener.AddListener("OnExitWarningPopUp", this);
       
        if(InvenText == null)
        {
            // Falls back to the parent's DHPetStoreLoadText when none was assigned. The Replace
            // below turns each two-character backslash-n sequence in the loaded text into a real
            // line break.
            InvenText = transform.parent.transform.GetComponent<DHPetStoreLoadText>();
        }

        m_uiTitle.text = InvenText.GetList(ePetStore.ATTACK_EQUIP_TITLE);
        m_uiMessage.text = InvenText.GetList(ePetStore.FINAL_ATTACH_NOTICE).Replace("\\n","\n");
        m_OK.text = InvenText.GetList(ePetStore.OK);
    }

    void Enable()
    {
       
        if (InvenText == null)
        {
            InvenText = transform.parent.transform.GetComponent<DHPetStoreLoadText>();
        }

        m_uiTitle.text = InvenText.GetList(ePetStore.ATTACK_EQUIP_TITLE);
        m_uiMessage.text = InvenText.GetList(ePetStore.FINAL_ATTACH_NOTICE).Replace("\\n", "\n");
        m_OK.text = InvenText.GetList(ePetStore.OK);
    }

    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player noti = new Noti_Player();
        noti.player = this.gameObject;
        noti.playerEvent = DHPlayerEvent.Create(EventType);

        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti);
    }

	
	void Update () 
	{
	
	}

    public void SetItemState(eParts InPart)
    {
        eCurrentPart = InPart;
    }

    void OnAttachedEquipMent()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        // The manager attaches the item first. Only then are this popup and both attached-info
        // panels hidden.
        this.gameObject.transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().OnAttachedWeapon();
        this.gameObject.transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().FinalWarningInfo.SetActive(false);
        this.gameObject.transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().m_RIghtAttachedInfo.SetActive(false);
        this.gameObject.transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().m_LeftAttachedInfo.SetActive(false);
 
        // WEAPON, RING, NECKLARE and SHIELD each post their own refresh notification carrying this
        // GameObject. Any other part posts none.
        switch (eCurrentPart)
        {
            case eParts.WEAPON:
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo",this.gameObject);
                break;
            case eParts.RING:
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnRefreshRingInfo", this.gameObject);
                break;
            case eParts.NECKLARE:
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnRefreshNeckalreInfo", this.gameObject);
                break;
            case eParts.SHIELD:
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnRefreshShieldInfo", this.gameObject);
                break;
        }
        

    }
    void OnExitWarningPopUp()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        this.gameObject.transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().FinalWarningInfo.SetActive(false);
    }
}
