/*
 * Popup that confirms upgrading the class of one equipment piece. OnSHowInfomation records the
 * part and slot, then fills the popup in one of two ways, chosen by the global inventory state:
 * from the equipped item saved in TPlayerPrefs, or from the acquired slot list. Every drawing path
 * ends in OnDrawUI, which also stores the icon name and the item class in the DHGlobal singleton.
 * When "OnMakeClassUp" fires, the gold is charged and the parent DHInventoryPopup_Manager starts
 * the class-up with that stored icon name, so the popup must be filled before it is confirmed. The
 * exit event resets the inventory state and hides the popup.
 */
using UnityEngine;

public class DHPopUp_ClassUpStart : DHPopUpBase
{
    /// <summary>
    /// Icon sprite name of the item last drawn by OnDrawUI. OnMakeClassUp passes it on to
    /// OnClassUpStart, so it stays null until the popup has been filled at least once.
    /// </summary>
    string sprName;

	/// <summary>
	/// Widgets written by OnDrawUI: the item name, the item icon, the class badges before and after
	/// the upgrade, and the gold cost as text.
	/// </summary>
	public UILabel		EquipmnetName;
	public UISprite		m_Sprite;
	public UISprite		m_sprBeforeClassLv;
	public UISprite		m_sprAfterClassLv;
	public UILabel		m_UINeedGold;

    /// <summary>
    /// Removes the two event names added in OnEnterance. The strings must match both those
    /// registrations and the handler method names in this class.
    /// </summary>
    protected override void OnExitDestory()
    {
        LVEventListener.RemoveListener("OnMakeClassUp", this);
        LVEventListener.RemoveListener("OnExit_ClassUpPopUp", this);
    }

    protected override void OnEnterance()
    {
        // Registers this object under the names of its own handlers. Renaming OnMakeClassUp or
        // OnExit_ClassUpPopUp means changing the string here and in OnExitDestory as well.
        LVEventListener.AddListener("OnMakeClassUp", this);
        LVEventListener.AddListener("OnExit_ClassUpPopUp", this);
    }

    /// <summary>
    /// Wraps this popup's GameObject and a new DHPlayerEvent of the given type into a Noti_Player
    /// and posts it on the "PLAYER_NOTIFICATION" channel. OnMakeClassUp uses it to report the
    /// presses.
    /// </summary>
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
  
    /// <summary>
    /// Handler for the confirm event. It reads the class of the item at eCurrentParts and
    /// iCurrentSlot_Index, which OnSHowInfomation stored. It prices the upgrade with the same
    /// GetReInforceNeedGold(class, iMAX + 1) call that produced the displayed cost, then charges
    /// the saved gold before handing off to the inventory manager.
    /// </summary>
    void OnMakeClassUp()
    {
        // Both press events are posted before the gold check, so they go out even when the player
        // is sent to the shop instead.
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS);

        int tempLevel = 0;
        eItemClass tempClass;
        tempLevel = DHReInforce.GetEquipmentLevel(eCurrentParts, iCurrentSlot_Index, DHReInforce.g_bAttachEquip);
        tempClass = DHReInforce.GetEquipmentClass(eCurrentParts, iCurrentSlot_Index, DHReInforce.g_bAttachEquip);
        int playerGold = TPlayerPrefs.GetEncryptGold();
        int needGold = DHReInforce.GetReInforceNeedGold(tempClass, iMAX + 1);

        // Remaining gold must stay above zero. With 500 gold and a cost of 500 the difference is
        // 0, so the shop popup opens and nothing is charged. With 501 gold, 1 is left and saved.
        if ((playerGold - needGold) <= 0)
        {
            
            transform.parent.GetComponent<DHInventoryPopup_Manager>().OnGotoShopPopUp_GoldMoney();
            return;
        }
        else
        {
             // The reduced total is written back through SetEncryptGold before OnClassUpStart is
             // called, so the deduction is already stored when the class-up begins.
             playerGold -= needGold;
             TPlayerPrefs.SetEncryptGold(playerGold);
           
        }
        // Overwrites the class that OnDrawUI stored with the class just read from DHReInforce. The
        // global then holds the class that was priced here, not the one drawn earlier.
        SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = tempClass;
        transform.parent.GetComponent<DHInventoryPopup_Manager>().ResetCheckedIn();
        // Passes sprName from the last OnDrawUI call. The parent must carry a
        // DHInventoryPopup_Manager, otherwise GetComponent returns null and these calls throw.
        transform.parent.GetComponent<DHInventoryPopup_Manager>().OnClassUpStart(eCurrentParts, sprName, iCurrentSlot_Index); 
    }

    /// <summary>
    /// Closing path. The inventory state is reset to NONE first, then checked-in marks are cleared,
    /// the grid is refreshed and the manager is told the popup is closing. The GameObject is
    /// deactivated last.
    /// </summary>
    void OnExit_ClassUpPopUp()
    {
        SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;
        
        transform.parent.GetComponent<DHInventoryPopup_Manager>().ResetCheckedIn();
        ReFreshSelectedUIGrid();
        transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_StrongPopup();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the WARRIOR index asks the manager to redraw all player gear. Any other player index
    /// leaves the grid as it is.
    /// </summary>
    protected override void ReFreshSelectedUIGrid()
    {
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                transform.parent.GetComponent<DHInventoryPopup_Manager>().OnRefress_All_PlayerGrear();
                break;
            case PLAYER.FEMALE_ARCHER:
                break;
        }
    }
   
    /// <summary>
    /// Entry point that fills the popup. ilv is stored as the slot index, which OnUIGridInfo and
    /// OnMakeClassUp later use to find the item, so this must run before the confirm event.
    /// </summary>
    public override void OnSHowInfomation(eParts InParts, int ilv)
    {
        Debug.Log("dhpopup_reinforce");
        eCurrentParts = InParts;
        iCurrentSlot_Index = ilv;
        
        // Dispatch by the current player index. In this switch only the WARRIOR case draws
        // anything.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                OnWarriorInfo(InParts, ilv);
                break;
            case PLAYER.FEMALE_ARCHER:
                break;
        }
    }

    /// <summary>
    /// Same layout as OnWarriorInfo, but the saved-equipment keys are a prefix followed by the
    /// number of g_CurrentPlayerIndex, e.g. "hm_grade_" plus that number. The SHIELD case reads the
    /// "bow_" keys and is the only one that reads a strong level, which is just logged. NECKLARE,
    /// RING and any other part match no case, so only the atlas and the prompt text are set.
    /// </summary>
    override protected void OnFemaleArcherInfo(eParts InParts, int iLv)
    {
        int iCurrentPlayerOrder = (int)DHGlobal.g_CurrentPlayerIndex;
        eItemClass tempItemGrade;
        eItemClass tempNextGrade;
        int iStongLevel = 0;
        Debug.Log("***********InParts :" + InParts + "(DHGlobal.Instance.g_InventoryState:" + SingltonBase<DHGlobal>.Instance.g_InventoryState);

        // The atlas is switched before the switch statement. Even on an early return, the icon
        // sprite is already on the new atlas while keeping its previous sprite name.
        m_Sprite.atlas = m_InventoryMananer.GetAtals((int)InParts);
        uilabel_Selltxt.text = InvenText.GetList(eTXT.WOULD_YOU_LIKE_CLASSUP);
       

        switch (InParts)
        {
            case eParts.HELMET:
                // In the REINFORCE_POPUP_FROM_SLOT_LIST state the item comes from the equipped
                // values saved in TPlayerPrefs. In every other state it comes from the acquired
                // slot list through OnUIGridInfo.
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    // A saved index of 0 or less, which is also the default when the key is
                    // absent, means nothing is stored for this part. The method then returns and
                    // the labels keep their previous values.
                    if (TPlayerPrefs.GetInt("hm_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    {
                        return;
                    }
                    // The stored int is cast straight to eItemClass. GetNextGrade gives the class
                    // shown as the result, while the cost is priced on the current class with iMAX
                    // + 1.
                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("hm_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    Debug.Log("이거 무조건 5 나와야 한다 안나오면 버그:" + iStongLevel);
                    OnDrawUI(TPlayerPrefs.GetString("hm_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), TPlayerPrefs.GetString("hm_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1),tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
	        case eParts.SHIELD:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("bow_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    {
                        return;
                    }
                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("bow_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    iStongLevel = TPlayerPrefs.GetInt("bow_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    Debug.Log("이거 무조건 5 나와야 한다 안나오면 버그:" + iStongLevel);
                    OnDrawUI(TPlayerPrefs.GetString("bow_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), TPlayerPrefs.GetString("bow_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1),tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
	        case eParts.SHOULDER:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("sh_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    {
                        return;
                    }
                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("sh_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    OnDrawUI(TPlayerPrefs.GetString("sh_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), TPlayerPrefs.GetString("sh_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1),tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
	        case eParts.ARMOR:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("pt_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    {
                        return;
                    }
                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("pt_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    OnDrawUI(TPlayerPrefs.GetString("pt_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), TPlayerPrefs.GetString("pt_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1),tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
	        case eParts.WEAPON:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("wp_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    {
                        return;
                    }
                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("wp_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    OnDrawUI(TPlayerPrefs.GetString("wp_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), TPlayerPrefs.GetString("wp_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1),tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
	        case eParts.FOOT:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("ft_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    {
                        return;
                    }
                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("ft_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);

                    OnDrawUI(TPlayerPrefs.GetString("ft_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), TPlayerPrefs.GetString("ft_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1),tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
	        case eParts.WING:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("wg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    {
                        return;
                    }
                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("wg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    OnDrawUI(TPlayerPrefs.GetString("wg_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), TPlayerPrefs.GetString("wg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1),tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
        }
    }

    override protected void OnWarlockInfo(eParts InParts, int iLv)
    {
    }
	
    /// <summary>
    /// Warrior variant with the same two paths, but it uses fixed "W_&lt;part&gt;_" keys such as
    /// W_HM_Grade instead of per-player keys. Here too, NECKLARE and RING match no case and nothing
    /// is drawn beyond the atlas and the prompt.
    /// </summary>
    override protected void OnWarriorInfo(eParts InParts, int iLv)
    {
		int iCurrentPlayerOrder = (int)DHGlobal.g_CurrentPlayerIndex;
        eItemClass tempItemGrade;
        eItemClass tempNextGrade;
        int iStongLevel = 0;
        Debug.Log("***********InParts :" + InParts + "(DHGlobal.Instance.g_InventoryState:" + SingltonBase<DHGlobal>.Instance.g_InventoryState);

        m_Sprite.atlas = m_InventoryMananer.GetAtals((int)InParts);
        uilabel_Selltxt.text = InvenText.GetList(eTXT.WOULD_YOU_LIKE_CLASSUP);

       
        switch (InParts)
        {
            case eParts.HELMET:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    // An index of 0 or less, the default for a missing key, returns early and
                    // leaves the previous labels in place.
                    if (TPlayerPrefs.GetInt("W_HM_Index", 0) <= 0)
                        return;

                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    Debug.Log("이거 무조건 5 나와야 한다 안나오면 버그:" + iStongLevel);
                    OnDrawUI(TPlayerPrefs.GetString("W_HM_CTName", string.Empty), TPlayerPrefs.GetString("W_HM_ItemName", string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1), tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
            case eParts.SHIELD:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("W_SD_Index", 0) <= 0)
                        return;

                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("W_SD_Grade", 0);
                    // The strong level is read only for SHIELD and only feeds the log line. It
                    // changes neither the cost nor the drawn badges.
                    iStongLevel = TPlayerPrefs.GetInt("W_SD_StrongLV", 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    Debug.Log("이거 무조건 5 나와야 한다 안나오면 버그:" + iStongLevel);
                    OnDrawUI(TPlayerPrefs.GetString("W_SD_CTName", string.Empty), TPlayerPrefs.GetString("W_SD_ItemName", string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1), tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
            case eParts.SHOULDER:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("W_SH_Index", 0) <= 0)
                        return;

                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("W_SH_Grade", 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    OnDrawUI(TPlayerPrefs.GetString("W_SH_CTName", string.Empty), TPlayerPrefs.GetString("W_SH_ItemName", string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1), tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
            case eParts.ARMOR:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("W_PT_Index", 0) <= 0)
                        return;

                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    OnDrawUI(TPlayerPrefs.GetString("W_PT_CTName", string.Empty), TPlayerPrefs.GetString("W_PT_ItemName", string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1), tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
            case eParts.WEAPON:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("W_WP_Index", 0) <= 0)
                        return;

                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("W_WP_Grade", 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    OnDrawUI(TPlayerPrefs.GetString("W_WP_CTName", string.Empty), TPlayerPrefs.GetString("W_WP_ItemName", string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1), tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
            case eParts.FOOT:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("W_FT_Index", 0) <= 0)
                        return;

                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);

                    OnDrawUI(TPlayerPrefs.GetString("W_FT_CTName", string.Empty), TPlayerPrefs.GetString("W_FT_ItemName", string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1), tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
            case eParts.WING:
                if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST)
                {
                    if (TPlayerPrefs.GetInt("W_WG_Index", 0) <= 0)
                        return;

                    tempItemGrade = (eItemClass)TPlayerPrefs.GetInt("W_WG_Grade", 0);
                    tempNextGrade = DHReInforce.GetNextGrade(tempItemGrade);
                    OnDrawUI(TPlayerPrefs.GetString("W_WG_CTName", string.Empty), TPlayerPrefs.GetString("W_WG_ItemName", string.Empty), DHReInforce.GetStrClass(tempItemGrade), DHReInforce.GetStrClass(tempNextGrade), DHReInforce.GetReInforceNeedGold(tempItemGrade, iMAX + 1), tempItemGrade);
                }
                else
                {
                    OnUIGridInfo(InParts, iLv, iCurrentPlayerOrder);
                }
                break;
        }

    }

    /// <summary>
    /// The one method that writes the popup's widgets. ItemName fills the name label, while
    /// ItemIconName becomes both the icon sprite and the sprName that OnMakeClassUp later sends.
    /// strBefore and strAfter are used directly as sprite names.
    /// </summary>
    protected void OnDrawUI(string ItemName, string ItemIconName,string strBefore, string strAfter, int iNeedGold,eItemClass InGrade)
    {
        // The global is written first because the background line below reads the class back from
        // DHGlobal rather than from InGrade.
        SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = InGrade;
        sprName = ItemIconName;
        Debug.Log("sprName>>>>>>>>>>" + sprName);
        EquipmnetName.text = ItemName;
        m_Sprite.spriteName = ItemIconName;
		m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce, false);
		m_sprBeforeClassLv.spriteName = strBefore;
		m_sprAfterClassLv.spriteName = strAfter;
        m_UINeedGold.text = iNeedGold.ToString();
    }

    /// <summary>
    /// Draws from g_Aquired_SlotList and indexes each part's list with iCurrentSlot_Index, not iLv,
    /// so it relies on OnSHowInfomation having stored the slot. An index past the end of the list
    /// throws. ARMOR reads the SlotPartItem_Pants list. FOOT and any other unlisted part leave the
    /// popup unchanged.
    /// </summary>
    override protected void OnUIGridInfo(eParts InParts, int iLv, int currentPlayerOrder)
    {
        Debug.Log("InParts>>>>>" + InParts);
        switch (InParts)
        {
            case eParts.HELMET:
                eItemClass tempInitItem_ClassHelmet = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].item_Grade;
                eItemClass tempInitNextItemClassHelmet = DHReInforce.GetNextGrade(tempInitItem_ClassHelmet);
			   
			    // Item_Name_Content goes to the name label and Item_Name to the icon, following
			    // OnDrawUI's parameter order. Every case below passes them in the same order.
			    OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_Name_Content,
				    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_Name,
					    DHReInforce.GetStrClass(tempInitItem_ClassHelmet),
					    DHReInforce.GetStrClass(tempInitNextItemClassHelmet),
					    DHReInforce.GetReInforceNeedGold(tempInitItem_ClassHelmet,
					    iMAX + 1),
						tempInitItem_ClassHelmet);
              
                break;
            case eParts.ARMOR:
                eItemClass tempInitItem_ClassArmors = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].item_Grade;
                eItemClass tempInitNextItemClassArmors = DHReInforce.GetNextGrade(tempInitItem_ClassArmors);
				OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_Name_Content,
					SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_Name,
						DHReInforce.GetStrClass(tempInitItem_ClassArmors),
						DHReInforce.GetStrClass(tempInitNextItemClassArmors),
						DHReInforce.GetReInforceNeedGold(tempInitItem_ClassArmors,
						iMAX + 1),
						tempInitItem_ClassArmors);
              
                break;
            case eParts.WEAPON:
                eItemClass tempInitItem_ClassWeapon = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].item_Grade;
                eItemClass tempInitNextItemClassWeapon = DHReInforce.GetNextGrade(tempInitItem_ClassWeapon);
				OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_Name_Content,
					SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_Name,
						DHReInforce.GetStrClass(tempInitItem_ClassWeapon),
						DHReInforce.GetStrClass(tempInitNextItemClassWeapon),
						DHReInforce.GetReInforceNeedGold(tempInitItem_ClassWeapon,
						iMAX + 1),
						tempInitItem_ClassWeapon);
              
                break;
            case eParts.NECKLARE:
                eItemClass tempInitItem_ClassNeckare = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].item_Grade;
                eItemClass tempInitNextItemClassrNekarlsre = DHReInforce.GetNextGrade(tempInitItem_ClassNeckare);
			   
			    OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_Name_Content,
				    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_Name,
					    DHReInforce.GetStrClass(tempInitItem_ClassNeckare),
					    DHReInforce.GetStrClass(tempInitNextItemClassrNekarlsre),
					    DHReInforce.GetReInforceNeedGold(tempInitItem_ClassNeckare,
					    iMAX + 1),
						tempInitItem_ClassNeckare);
             
                break;
            case eParts.RING:
                eItemClass tempInitItem_ClassRing = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].item_Grade;
                eItemClass tempInitNextItemClassRing = DHReInforce.GetNextGrade(tempInitItem_ClassRing);
		
			    OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_Name_Content,
				    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_Name,
					    DHReInforce.GetStrClass(tempInitItem_ClassRing),
					    DHReInforce.GetStrClass(tempInitNextItemClassRing),
					    DHReInforce.GetReInforceNeedGold(tempInitItem_ClassRing,
					    iMAX + 1),
						tempInitItem_ClassRing);
              
                break;
            case eParts.SHOULDER:
                eItemClass tempInitItem_ClassSoulder = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].item_Grade;
                eItemClass tempInitNextItemClassSoulder = DHReInforce.GetNextGrade(tempInitItem_ClassSoulder);
		
			    OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_Name_Content,
				    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_Name,
					    DHReInforce.GetStrClass(tempInitItem_ClassSoulder),
					    DHReInforce.GetStrClass(tempInitNextItemClassSoulder),
					    DHReInforce.GetReInforceNeedGold(tempInitItem_ClassSoulder,
					    iMAX + 1),
						tempInitItem_ClassSoulder);
              
                break;
            case eParts.SHIELD:
                eItemClass tempInitItem_ClassSheild = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].item_Grade;
                eItemClass tempInitNextItemClassShiled = DHReInforce.GetNextGrade(tempInitItem_ClassSheild);
				
			    OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_Name_Content,
				    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_Name,
					    DHReInforce.GetStrClass(tempInitItem_ClassSheild),
					    DHReInforce.GetStrClass(tempInitNextItemClassShiled),
					    DHReInforce.GetReInforceNeedGold(tempInitItem_ClassSheild,
					    iMAX + 1),
						tempInitItem_ClassSheild);
              
                break;
            case eParts.WING:
                eItemClass tempInitItem_ClassWing = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].item_Grade;
                eItemClass tempInitNextItemClassWing = DHReInforce.GetNextGrade(tempInitItem_ClassWing);
				
			    OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_Name_Content,
				    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_Name,
					    DHReInforce.GetStrClass(tempInitItem_ClassWing),
					    DHReInforce.GetStrClass(tempInitNextItemClassWing),
					    DHReInforce.GetReInforceNeedGold(tempInitItem_ClassWing,
					    iMAX + 1),
						tempInitItem_ClassWing);
              
                break;

        }
    }
}
