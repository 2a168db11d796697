/*
 * Runs the inventory screen's popups. It handles selling one item, the picked items or the whole
 * bag, gold and special reinforcing, class-ups, opening extra bag slots, screenshot sharing and
 * the exit prompt. Buttons reach it by event name through LVEventListener, and other inventory
 * scripts call its public methods. It hands list redraws, asset counters and character info back
 * to the DHInventory_Manager on m_objInventoryManager. The bag is the nine per-part lists in the
 * DHGlobal singleton's g_Aquired_SlotList, and gold, stones and the opened-slot count are kept in
 * TPlayerPrefs. A part and slot index are held in fields between the call that opens a popup and
 * the handler that confirms it, and g_InventoryState switches the sell buttons between normal and
 * picking mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using DungeonDLL;
using System;

/// <summary>
/// Needs a Share component on the same GameObject, because the share handlers and LateUpdate fetch
/// it with GetComponent.
/// </summary>
public class DHInventoryPopup_Manager : MonoBehaviour, ISoundMessage
{
    /// <summary>
    /// Confirmation popup shared by sell-all and sell-picked; it carries a DHAllSlotItemSell that
    /// shows the title, question and total.
    /// </summary>
    public GameObject       m_PopUp_SellAllSlotItem;

    public GameObject       objFXTouchAllButton;
    /// <summary>
    /// Part and slot index of the item a pending popup is about. SetSellingEquipMent,
    /// OnSpeciaPowerUpWarn and ReInforceStartFX write them, and the confirming handler reads them
    /// back.
    /// </summary>
    public eParts           eCurrentParts;     
    protected int           iCurrentSlot_Index = 0;
    /// <summary>
    /// Atlas sprite name of that item, kept so OnSpeciaPowerUpWarnOK can replay the effect
    /// animation with it.
    /// </summary>
    protected string        sprName;

    /// <summary>
    /// Level-limit notice; it carries a DHPopUp_GotoShop that OnLevelLimit fills with red text.
    /// </summary>
    public GameObject       m_objLevelLimit;
    /// <summary>
    /// Label of the pick-to-sell button: white with the select-to-sell text in normal mode, red
    /// with the cancel text while picking.
    /// </summary>
    public UILabel         m_uiSellSelectedState;
    /// <summary>
    /// Label of the sell-all button: white with the sell-all text in normal mode, blue with the OK
    /// text while picking.
    /// </summary>
    public UILabel         m_uiSellAllEuqipments;
    
    /// <summary>
    /// Carries DHInventory_Manager and DHLoadInventroyText; nearly every redraw, asset update and
    /// text lookup here goes through this object.
    /// </summary>
    public GameObject       m_objInventoryManager;
    /// <summary>
    /// Slot detail popup, driven through DHPopUp_Slot.
    /// </summary>
    public GameObject       m_PopUp_Left;
    /// <summary>
    /// Bag grid detail popup, driven through DHPopUp_UIGrid; LateUpdate closes it before the slot
    /// popup.
    /// </summary>
    public GameObject       m_PopUp_Right;
    /// <summary>
    /// Reinforce popup, driven through DHPopUp_ReInfoce and reopened when the special power-up
    /// warning is cancelled.
    /// </summary>
    public GameObject       m_Popup_Strong;
    public GameObject       m_PopUp_ReInforce_Done;
    public GameObject       m_PopUp_GotoShop;
    public GameObject       m_PopUpSpecialPowerUp;
    public GameObject       m_PopUp_NoAttached;
    public GameObject       m_PopUp_SellingEquipment;
    public GameObject       m_PopUp_ClassUpDone;
    public GameObject       m_PopUp_ClassUpStart;
    ///////////FX Sprite Equipment/////
    public GameObject       m_Anim_Equip;
    /// <summary>
    /// Effect objects switched on while a reinforce or class-up plays; OnReInfoceDone and
    /// OnMakeClassUpDone switch them off again.
    /// </summary>
    public GameObject       m_FX_ReInforceStart;
    public GameObject       m_FX_ReInforceDone;
    public GameObject       m_FX_ClassUpStart;
    public GameObject       m_PopUp_SlotOpen;

    /// <summary>
    /// Exit prompt, filled by OnPausePopupShow through its DHworldMap_NotiPopUp.
    /// </summary>
    public GameObject       m_objExitGamePopUp;


    /// <summary>
    /// Text table for every label and popup. Initialize overwrites it from m_objInventoryManager,
    /// so any value set in the inspector is replaced.
    /// </summary>
    public DHLoadInventroyText DHText;
    
    

    

    /// <summary>
    /// Unregisters exactly the names Start registers. Any name added to Start has to be removed
    /// here as well, or it stays registered after this component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        LVEventListener.RemoveListener("OnCancelToSellAll", this);
        LVEventListener.RemoveListener("OkSellAllSlotItem", this);
        LVEventListener.RemoveListener("OnSellSellected", this);
        LVEventListener.RemoveListener("OnSellAllSlotItem", this);
        LVEventListener.RemoveListener("OnShareEvent", this);
        LVEventListener.RemoveListener("OnShare", this);
        LVEventListener.RemoveListener("OnShareExit", this);
        LVEventListener.RemoveListener("OnSpeciaPowerUpWarnOK", this);
        LVEventListener.RemoveListener("OnSpeciaPowerUpWarnCancel", this);
        LVEventListener.RemoveListener("OnCancelToGoShop", this);
        LVEventListener.RemoveListener("OnExitLevelLimit", this);
        LVEventListener.RemoveListener("OnMakeClassUpDone", this);
        LVEventListener.RemoveListener("OnReInfoceDone", this);
        LVEventListener.RemoveListener("OnExit_UIGrid", this);
        LVEventListener.RemoveListener("OnExitWarningPopUp", this);
        LVEventListener.RemoveListener("OnSellingDone", this);
        LVEventListener.RemoveListener("OnSellingCancel", this);
        LVEventListener.RemoveListener("OnExitGame", this);
        LVEventListener.RemoveListener("OnCancelExit", this);
        LVEventListener.RemoveListener("OpenSlot", this);
        LVEventListener.RemoveListener("OnOpenSlotOk", this);
        LVEventListener.RemoveListener("OnCloseSlotPopup", this);
    }

	/// <summary>
	/// Each event name below matches a method of this class. OnExitGamePopup is not registered and
	/// is reached only from LateUpdate.
	/// </summary>
	void Start () 
    {
        LVEventListener.AddListener("OnCancelToSellAll", this);
        LVEventListener.AddListener("OkSellAllSlotItem", this);
        LVEventListener.AddListener("OnSellSellected", this);
        LVEventListener.AddListener("OnSellAllSlotItem", this);
        LVEventListener.AddListener("OnShareEvent", this);
        LVEventListener.AddListener("OnShare", this);
        LVEventListener.AddListener("OnShareExit", this);
        LVEventListener.AddListener("OnSpeciaPowerUpWarnOK", this);
        LVEventListener.AddListener("OnSpeciaPowerUpWarnCancel", this);
        LVEventListener.AddListener("OnCancelToGoShop", this);
        LVEventListener.AddListener("OnExitLevelLimit", this);
        LVEventListener.AddListener("OnMakeClassUpDone", this);
        LVEventListener.AddListener("OnReInfoceDone", this);
        LVEventListener.AddListener("OnExit_UIGrid", this);
        LVEventListener.AddListener("OnExitWarningPopUp", this);
        LVEventListener.AddListener("OnSellingDone", this);
        LVEventListener.AddListener("OnSellingCancel", this);
        LVEventListener.AddListener("OnExitGame", this);
        LVEventListener.AddListener("OnCancelExit", this);
        // The bag's open-slot button, and the open-slot popup's confirm and close.
        LVEventListener.AddListener("OpenSlot", this);
        LVEventListener.AddListener("OnOpenSlotOk", this);
        LVEventListener.AddListener("OnCloseSlotPopup", this);
        // Runs after registration; it hides every popup and loads DHText before any handler can
        // use it.
        Initialize();
	}


    /// <summary>
    /// Removes every item whose bCheck flag is set from all nine part lists, whatever part is on
    /// screen. OkSellAllSlotItem uses it when the picked items are sold.
    /// </summary>
    void RemoveSelectedSlot()
    {
        int i = (int)DHGlobal.g_CurrentPlayerIndex;
        // The loop walks a copy because removing from a List inside its own foreach throws
        // InvalidOperationException; removals go to the live list.
        List<PartsItem> g_HelmetList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet);
        foreach (PartsItem mHel in g_HelmetList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Remove(mHel);
        }

        List<PartsItem> g_ShoulderList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder);
        foreach (PartsItem mHel in g_ShoulderList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Remove(mHel);
        }

        List<PartsItem> g_ArmorList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants);
        foreach (PartsItem mHel in g_ArmorList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Remove(mHel);
        }

        List<PartsItem> g_NecklareList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare);
        foreach (PartsItem mHel in g_NecklareList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Remove(mHel);
        }

        List<PartsItem> g_RingList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring);
        foreach (PartsItem mHel in g_RingList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Remove(mHel);
        }

        List<PartsItem> g_SdList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield);
        foreach (PartsItem mHel in g_SdList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Remove(mHel);
        }

        List<PartsItem> g_WpList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP);
        foreach (PartsItem mHel in g_WpList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Remove(mHel);
        }

        List<PartsItem> g_FootList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot);
        foreach (PartsItem mHel in g_FootList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Remove(mHel);
        }

        List<PartsItem> g_WingList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing);
        foreach (PartsItem mHel in g_WingList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Remove(mHel);
        }


   
    }




    /// <summary>
    /// Removes every item that is not flagged bSelectedForReInforce from all nine lists, so a
    /// sell-all keeps only flagged items. Example: helmets A, B and C with only B flagged leave the
    /// helmet list holding just B.
    /// </summary>
    void RemoveSlot()
    {
        int i = (int)DHGlobal.g_CurrentPlayerIndex;
        // Walks a copy for the same reason as RemoveSelectedSlot.
        List<PartsItem> g_HelmetList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet);
        foreach (PartsItem mHel in g_HelmetList)
        {
            if (mHel.bSelectedForReInforce == false)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Remove(mHel);
        }

        List<PartsItem> g_ShoulderList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder);
        foreach (PartsItem mHel in g_ShoulderList)
        {
            if (mHel.bSelectedForReInforce == false)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Remove(mHel);
        }

        List<PartsItem> g_ArmorList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants);
        foreach (PartsItem mHel in g_ArmorList)
        {
            if (mHel.bSelectedForReInforce == false)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Remove(mHel);
        }


        List<PartsItem> g_NecklareList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare);
        foreach (PartsItem mHel in g_NecklareList)
        {
            if (mHel.bSelectedForReInforce == false)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Remove(mHel);
        }

        List<PartsItem> g_RingList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring);
        foreach (PartsItem mHel in g_RingList)
        {
            if (mHel.bSelectedForReInforce == false)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Remove(mHel);
        }

        List<PartsItem> g_SdList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield);
        foreach (PartsItem mHel in g_SdList)
        {
            if (mHel.bSelectedForReInforce == false)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Remove(mHel);
        }

        List<PartsItem> g_WpList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP);
        foreach (PartsItem mHel in g_WpList)
        {
            if (mHel.bSelectedForReInforce == false)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Remove(mHel);
        }

        List<PartsItem> g_FootList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot);
        foreach (PartsItem mHel in g_FootList)
        {
            if (mHel.bSelectedForReInforce == false)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Remove(mHel);
        }

        List<PartsItem> g_WingList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing);
        foreach (PartsItem mHel in g_WingList)
        {
            if (mHel.bSelectedForReInforce == false)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Remove(mHel);
        }

    }

    /// <summary>
    /// Cancel on the sell confirmation. It releases the key lock, returns to normal mode, restores
    /// both button labels, clears every check mark and redraws all gear, so no picks survive.
    /// </summary>
    void OnCancelToSellAll()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_PopUp_SellAllSlotItem.SetActive(false);
        SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
        SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;
        m_uiSellSelectedState.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_uiSellSelectedState.text = DHText.GetList(eTXT.SELECTED_SELL);

        m_uiSellAllEuqipments.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_uiSellAllEuqipments.text = DHText.GetList(eTXT.SELECTED_All);

        ResetCheckedIn();
        OnRefress_All_PlayerGrear();
    }

    
 
    /// <summary>
    /// Confirms the sell popup. The total stored under "tempsell" (0 if absent) is added to the
    /// encrypted gold, and items are removed according to "sell_type", which OnSellAllSlotItem
    /// wrote when it opened the popup.
    /// </summary>
    void   OkSellAllSlotItem()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        m_PopUp_SellAllSlotItem.SetActive(false);
        int igold =  TPlayerPrefs.GetEncryptGold();
        // Example: 1500 gold and a "tempsell" of 700 store 2200.
        igold += TPlayerPrefs.GetInt("tempsell", 0);
        TPlayerPrefs.SetEncryptGold(igold);
        Debug.Log("TPlayerPrefs.GetBool(sell_type):" +  TPlayerPrefs.GetBool("sell_type", false) );
        // False sells everything not flagged for reinforce; true sells only the checked items.
        if (TPlayerPrefs.GetBool("sell_type", false) == false)
        {
            RemoveSlot();
        }
        else
        {
            RemoveSelectedSlot();      
        }


        m_uiSellSelectedState.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_uiSellSelectedState.text = DHText.GetList(eTXT.SELECTED_SELL);

        m_uiSellAllEuqipments.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_uiSellAllEuqipments.text = DHText.GetList(eTXT.SELECTED_All);

        // Check marks are cleared only after the removal, because RemoveSelectedSlot selects items
        // by bCheck.
        ResetCheckedIn();
        OnRefress_All_PlayerGrear();
        // The lists and the gold counter are redrawn last so they show the bag as it is after
        // removal.
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRereshAll();
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnUpdateMyAsset();
        
    }


    /// <summary>
    /// The sell-all button does one of two jobs, chosen by g_InventoryState. In normal mode it asks
    /// to sell the whole bag; in picking mode it asks to sell the picked items. In any other state
    /// it only posts the press event.
    /// </summary>
    void OnSellAllSlotItem()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.NONE)
        {
            m_PopUp_SellAllSlotItem.SetActive(true);
            // OkSellAllSlotItem reads this back and calls RemoveSlot.
            TPlayerPrefs.SetBool("sell_type", false);
            m_PopUp_SellAllSlotItem.GetComponent<DHAllSlotItemSell>().OnShowUI(DHText.GetList(eTXT.NOTICS),
                DHText.GetList(eTXT.DO_YOU_SELL_ALL), DHText.GetList(eTXT.OK), 
                DHText.GetList(eTXT.TOTAL), 1);
        }
        else
            if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.SELECTED_SELL_LIST)
            {
                // Picking mode ends here, but the sell-all label keeps its OK look until the popup
                // is confirmed or cancelled; both of those handlers restore it.
                SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;
                m_uiSellSelectedState.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                m_uiSellSelectedState.text = DHText.GetList(eTXT.SELECTED_SELL);
                // OkSellAllSlotItem reads this back and calls RemoveSelectedSlot.
                TPlayerPrefs.SetBool("sell_type", true);
                m_PopUp_SellAllSlotItem.SetActive(true);
                m_PopUp_SellAllSlotItem.GetComponent<DHAllSlotItemSell>().OnShowUI(DHText.GetList(eTXT.NOTICS),
                       DHText.GetList(eTXT.DO_YOU_SELL_SELECTED), DHText.GetList(eTXT.OK), DHText.GetList(eTXT.TOTAL),
                       1);
            }
    }

    /// <summary>
    /// Toggles picking mode. From normal mode it turns the two buttons into red cancel and blue OK.
    /// From picking mode it restores them, clears every check mark and redraws the lists, so the
    /// picks are dropped without selling.
    /// </summary>
    void OnSellSellected()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);

        // Any state other than these two leaves the buttons unchanged.
        if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.NONE)
        {
            SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.SELECTED_SELL_LIST;
            m_uiSellSelectedState.color = new Color(1.0f, 0.32f, 0.32f, 1.0f);
            m_uiSellSelectedState.text = DHText.GetList(eTXT.CANCEL);

            m_uiSellAllEuqipments.color = new Color(0.32f, 0.75f, 1.0f, 1.0f);
            m_uiSellAllEuqipments.text = DHText.GetList(eTXT.OK);
        }
        else
            if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.SELECTED_SELL_LIST)
            {
                SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;
                m_uiSellSelectedState.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                m_uiSellSelectedState.text = DHText.GetList(eTXT.SELECTED_SELL);

                m_uiSellAllEuqipments.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                m_uiSellAllEuqipments.text = DHText.GetList(eTXT.SELECTED_All);

                ResetCheckedIn();
                OnRefress_All_PlayerGrear();
                m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRereshAll();
            }
        

    }


    #region//Share...............//

    /// <summary>
    /// Closes the share view and, outside the menu scene, undoes the pause that IEShareEvent set.
    /// </summary>
    void OnShareExit()
    {
        if(!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        Time.timeScale = 1.0f;
        GetComponent<Share>().OnExit();
    }

    /// <summary>
    /// The coroutine is started by its name string, so the method has to keep the name
    /// IEShareEvent.
    /// </summary>
    void OnShareEvent()
    {
        StartCoroutine("IEShareEvent");
    }

    /// <summary>
    /// Takes the screenshot, waits 0.2 s, shows the share popup, waits another 0.2 s, then pauses
    /// the game unless this is the menu scene. The pause has to come last because WaitForSeconds
    /// counts scaled time and would never finish at timeScale 0.
    /// </summary>
    IEnumerator IEShareEvent()
    {
        GetComponent<Share>().ScreenShot();
        yield return new WaitForSeconds(0.2f);
        GetComponent<Share>().OnShowSharePopUp();
        yield return new WaitForSeconds(0.2f);
        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        Time.timeScale = 0.0f;
    }

    void OnShare()
    {
        GetComponent<Share>().GotoScreenShot();
    }
    #endregion

    /// <summary>
    /// Wraps the event type in a Noti_Player that names this GameObject and posts it as
    /// PLAYER_NOTIFICATION. Handlers here mostly post BUTTON_PRESS for closing and cancelling and
    /// EQUIPMENT_CHANGE_PRESS for selling and upgrading.
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player data = new Noti_Player();
        data.player = gameObject;
        data.playerEvent = DHPlayerEvent.Create(EventType);
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", data);
    }

    /// <summary>
    /// Hides every popup and effect, loads DHText and sets the sell buttons' normal texts; the exit
    /// and level-limit popups start hidden as well.
    /// </summary>
    void    Initialize()
    {
        // disable popups
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_Popup_Strong.SetActive(false);
        m_PopUp_ReInforce_Done.SetActive(false);
        m_PopUp_GotoShop.SetActive(false);
        m_PopUp_ClassUpStart.SetActive(false);
        m_PopUpSpecialPowerUp.SetActive(false);

        m_Anim_Equip.SetActive(false);
        m_FX_ReInforceStart.SetActive(false);
        m_FX_ReInforceDone.SetActive(false);
        m_FX_ClassUpStart.SetActive(false);

        m_PopUp_NoAttached.SetActive(false);
        m_PopUp_SellingEquipment.SetActive(false);
        m_PopUp_ClassUpDone.SetActive(false);
        m_PopUp_SlotOpen.SetActive(false);
        m_objExitGamePopUp.SetActive(false);

        m_objLevelLimit.SetActive(false);

        // Has to stay above the label setup below, which calls DHText.GetList.
        DHText = m_objInventoryManager.GetComponent<DHLoadInventroyText>();

        m_PopUp_SellAllSlotItem.SetActive(false);
        
        m_uiSellSelectedState.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_uiSellSelectedState.text = DHText.GetList(eTXT.SELECTED_SELL);

        m_uiSellAllEuqipments.text = DHText.GetList(eTXT.SELECTED_All);

    }

    /// <summary>
    /// Records which item a sell request is for, so that OnSellingDone can find it once the confirm
    /// button fires. Both detail popups are hidden before the sell popup opens.
    /// </summary>
    public void SetSellingEquipMent(eParts InPart, int InArrID)
    {
        eCurrentParts = InPart;
        iCurrentSlot_Index = InArrID;
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);

        m_PopUp_SellingEquipment.SetActive(true);
        m_PopUp_SellingEquipment.GetComponent<DHPopUp_SellEquipment>().OnSellEquipmentReceiceInfo(InPart, InArrID);
    }
 
    /// <summary>
    /// Confirmed single sell. It looks up the stored slot in that part's list, keeps its Price,
    /// removes the item and credits the price. The stored index has to be valid for that list, or
    /// the indexer throws ArgumentOutOfRangeException.
    /// </summary>
    void OnSellingDone()
    {

        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        int i = (int)DHGlobal.g_CurrentPlayerIndex;
        int price = 0;
        switch (eCurrentParts)
        {
            case eParts.HELMET:
                // Price is read before Remove, because after the removal the same index points at
                // the next item.
                price = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Price;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index]);        
                break;

            case eParts.SHOULDER:
                price = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Price;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index]);            
                break;

            case eParts.WEAPON:
                price = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Price;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index]);                       
                break;

            case eParts.ARMOR:
                price = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Price;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index]);                              
                break;

            case eParts.NECKLARE:
                price = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Price;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index]);                          
                break;

            case eParts.RING:
                price = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Price;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index]);                    
                break;
            case eParts.SHIELD :
                price = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Price;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index]);          
                break;
            case eParts.FOOT:
                price = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Price;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index]);
                break;

            case eParts.WING:
                price = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Price;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index]);
                break;
        }

		// A price of zero, or a part not in the switch, leaves gold and the asset display
		// untouched. Example: 3000 gold plus a price of 250 stores 3250.
		if(price > 0 )
		{
	        int mGold = TPlayerPrefs.GetEncryptGold();
			TPlayerPrefs.SetEncryptGold(mGold+price);

			m_objInventoryManager.GetComponent<DHInventory_Manager>().OnUpdateMyAsset();
		}
         // The popup closes, checks are cleared and the current part's grid is redrawn whether or
         // not gold changed.
         m_PopUp_SellingEquipment.SetActive(false);
        ResetCheckedIn();
        OnSelectedRefreshUIGrid();
    }

    /// <summary>
    /// Cancel leaves the bag unchanged; only the popup, the check marks and the grid are reset.
    /// </summary>
    void OnSellingCancel()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_PopUp_SellingEquipment.SetActive(false);
        ResetCheckedIn();
        OnSelectedRefreshUIGrid();
    }


    /// <summary>
    /// Opens the no-attached notice; OnExitWarningPopUp closes it together with both detail popups.
    /// </summary>
    public void OnWarningPopUp()
    {
        m_PopUp_NoAttached.SetActive(true);
    }


    /// <summary>
    /// Clears checks and redraws the current grid before hiding the notice and both detail popups.
    /// </summary>
    void OnExitWarningPopUp()
    {

        ResetCheckedIn();
        OnSelectedRefreshUIGrid();
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_PopUp_NoAttached.SetActive(false);
    }

    void  Update()
    {
    }

    /// <summary>
    /// Stores the part, slot and sprite for OnSpeciaPowerUpWarnOK, then shows the gem-price notice.
    /// The content text's literal backslash-n pairs are turned into real line breaks.
    /// </summary>
    public void OnSpeciaPowerUpWarn(eParts IneParts, int id, string InsprName)
    {
        eCurrentParts = IneParts;
        iCurrentSlot_Index = id;
        sprName = InsprName;
        m_PopUpSpecialPowerUp.SetActive(true);
        m_PopUpSpecialPowerUp.GetComponent<DHSpecialPowerUpNotics>().OnShowGemPrice(IneParts, id
            , DHText.GetList(eTXT.SPECIAL_TITLE)
            , DHText.GetList(eTXT.SPECIAL_CONTENT).Replace("\\n", "\n") , DHText.GetList(eTXT.OK));
     
    }

    /// <summary>
    /// Runs the mission check, then the special power-up with the stored fields, so
    /// OnSpeciaPowerUpWarn has to have run first.
    /// </summary>
    public void OnSpeciaPowerUpWarnOK()
    {
        DHMissionManager.OnCheckEquipStrong();
          OnSpecialPowerUpStart(eCurrentParts, iCurrentSlot_Index, sprName);
          m_PopUpSpecialPowerUp.SetActive(false);
    }

    /// <summary>
    /// Cancel goes back to the reinforce popup instead of closing everything.
    /// </summary>
    public void  OnSpeciaPowerUpWarnCancel()
    {
        m_Popup_Strong.SetActive(true);
        m_PopUpSpecialPowerUp.SetActive(false);
    }

    /// <summary>
    /// Hides any open detail info panel, then shows the slot popup for the given part and index.
    /// Switching the popup off and on makes Unity run OnDisable and OnEnable on its scripts even
    /// when it was already showing.
    /// </summary>
    public void OnPupUpFromSlot(bool bSwitch, eParts IneParts, int id)
    {
        if (m_objInventoryManager != null)
        {
            m_objInventoryManager.GetComponent<DHInventory_Manager>().EXitShowDetailInfo();
        }
        m_PopUp_Left.SetActive(false);
        m_PopUp_Left.SetActive(true);
        m_PopUp_Left.GetComponent<DHPopUp_Slot>().OnSHowInfomation(IneParts, id);


    }

    /// <summary>
    /// Stores the part, index and sprite in the shared fields, then plays the reinforce animation;
    /// ReInfroceDone runs about one second later.
    /// </summary>
    public void ReInforceStartFX(eParts IneParts, int InCurrentSlot_Index, string InsprName)
    {
        eCurrentParts = IneParts;
        iCurrentSlot_Index = InCurrentSlot_Index;
        sprName = InsprName;
        StartCoroutine(OnStartReInforce(IneParts, InCurrentSlot_Index, InsprName));
    }

    /// <summary>
    /// The parameter iCurrentSlot_Index hides the field of the same name, so the value passed in,
    /// not the field, reaches ReInfroceDone. The first wait lets the current frame finish before
    /// the effects switch on, and the one-second wait counts scaled time.
    /// </summary>
    IEnumerator OnStartReInforce(eParts IneParts, int iCurrentSlot_Index, string InsprName)
    {
        yield return new WaitForEndOfFrame();
        m_FX_ReInforceStart.SetActive(true);
        m_Anim_Equip.SetActive(true);
        m_Anim_Equip.GetComponent<DHFXSprite>().OnFXStart(InsprName,
            m_objInventoryManager.GetComponent<DHInventory_Manager>().GetAtals((int)IneParts));
        yield return new WaitForSeconds(1.0f);

        ReInfroceDone(IneParts, iCurrentSlot_Index);
    }

    /// <summary>
    /// Finishes a gold reinforce. It shows the result popup, writes the new level and experience,
    /// takes the gold cost and removes the checked items. For a bag item it then finds the target's
    /// index again after that removal.
    /// </summary>
    public void ReInfroceDone(eParts IneParts, int InCurrentSlot_Index)
    {
        m_FX_ReInforceDone.SetActive(true);
        m_PopUp_ReInforce_Done.SetActive(true);

        
            // A level of 4 or more while the key lock is set is raised to 5 and the lock is
            // released. Example: level 4 with the lock becomes 5 without it, while level 4 without
            // the lock stays 4.
            if (SingltonBase<DHGlobal>.Instance.CurrentSelectedLv >= 4)
                if (SingltonBase<DHGlobal>.Instance.g_bKeyLock == true)
                {
                    SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = 5;
                    SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
                }
        

        // Uses the passed index while no checked item has been removed yet, so it still points at
        // the target.
        DHReInforce.SetEquipmentLevel(IneParts, InCurrentSlot_Index, DHReInforce.g_bAttachEquip,
           SingltonBase<DHGlobal>.Instance.CurrentSelectedLv
           , SingltonBase<DHGlobal>.Instance.nCurrentExp);

        m_PopUp_ReInforce_Done.GetComponent<DHPopup_STGradeDone>().OnReInfoceDone(IneParts, InCurrentSlot_Index, false, DHText.GetList(eTXT.OK));

        

        {
            // These reads use the field iCurrentSlot_Index set by ReInforceStartFX. They run
            // before the removal below shifts the list.
            eItemClass mClass = DHReInforce.GetEquipmentClass(IneParts, iCurrentSlot_Index, DHReInforce.g_bAttachEquip);
            int mLevel = DHReInforce.GetEquipmentLevel(IneParts, iCurrentSlot_Index, DHReInforce.g_bAttachEquip);
            int iNeedGold = DHReInforce.GetReinForceNeedGold();
            int g = TPlayerPrefs.GetEncryptGold();
            // Example: 5000 gold and a cost of 1200 store 3800.
            int RestGold = g - iNeedGold;
            TPlayerPrefs.SetEncryptGold(RestGold);
            DHReInforce.SetNeedExpUpdate(IneParts, iCurrentSlot_Index, mClass, mLevel, DHReInforce.g_bAttachEquip);
            
        }

        //Remove this EquipMenet and Refresh new UIGrid, and UIGridInfomation. 
        RemoveEquipmentFromUIGridList(IneParts);
		if(!DHReInforce.g_bAttachEquip)
		{
	        // Removing checked items that sit ahead of the target moves it down, so the target is
	        // found again by its bSelectedForReInforce flag. Example: a target at index 3 with
	        // checked items at 0 and 1 ends at index 1. A result of -1 means no item in that list
	        // carries the flag.
	        iCurrentSlot_Index = GetResetSlotIndex(IneParts);
	        if (iCurrentSlot_Index == -1)
	        {
	            Debug.LogError("버그 발생 :" + iCurrentSlot_Index);
	        }
	        Debug.LogError("후 iCurrentSlot_Index:" + iCurrentSlot_Index);
	        Debug.Log(" UIGIRD 슬롯 디운다..");
		}
		else{
			 Debug.Log("붙어있는거라서 UIGIRD 슬롯 지우는것은 넘어가준다.");
		}

        m_FX_ClassUpStart.SetActive(false);
        ResetCheckedIn();
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnUpdateMyAsset();

    }

    /// <summary>
    /// Same finish as ReInfroceDone, but for the special power-up. The popup is told the upgrade is
    /// special, the cost is taken from "mystone" (0 if absent), and SetNeedExpUpdate is not called.
    /// </summary>
    public void SpecialReInfroceDone(eParts IneParts, int InCurrentSlotindex)
    {

        m_FX_ReInforceDone.SetActive(true);
        m_PopUp_ReInforce_Done.SetActive(true);

        
        if (SingltonBase<DHGlobal>.Instance.CurrentSelectedLv >= 4)
            if (SingltonBase<DHGlobal>.Instance.g_bKeyLock == true)
            {
                SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = 5;
                SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
            }
    

        DHReInforce.SetEquipmentLevel(IneParts, InCurrentSlotindex, DHReInforce.g_bAttachEquip,
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv
            , SingltonBase<DHGlobal>.Instance.nCurrentExp);

        m_PopUp_ReInforce_Done.GetComponent<DHPopup_STGradeDone>().OnReInfoceDone(IneParts, InCurrentSlotindex, true, DHText.GetList(eTXT.OK));


        
        {
            int iNeedGreenStone = DHReInforce.GetReInForceNeedGreenStone();
            int g = TPlayerPrefs.GetInt("mystone", 0);
            // Example: 10 stones and a cost of 3 store 7.
            int RestGreenStone = g - iNeedGreenStone;
            TPlayerPrefs.SetInt("mystone", RestGreenStone);
        }

        //Remove this EquipMenet and Refresh new UIGrid, and UIGridInfomation. 
        RemoveEquipmentFromUIGridList(IneParts);
		if(!DHReInforce.g_bAttachEquip)
		{
	        iCurrentSlot_Index = GetResetSlotIndex(IneParts);
	        if (iCurrentSlot_Index == -1)
	        {
	            Debug.LogError("버그 발생 :" + iCurrentSlot_Index);
	        }
	        Debug.LogError("후 iCurrentSlot_Index:" + iCurrentSlot_Index);
		}else{
			 Debug.Log("붙어있는거라서 UIGIRD 슬롯 지우는것은 넘어가준다.");
		}

        m_FX_ClassUpStart.SetActive(false);
        ResetCheckedIn();
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnUpdateMyAsset();


    }

    /// <summary>
    /// OK on a reinforce result. It returns to normal mode, hides the effects and both reinforce
    /// popups, then redraws the current part's grid and the character stats.
    /// </summary>
    void OnReInfoceDone()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;
        m_Anim_Equip.SetActive(false);
        m_FX_ReInforceStart.SetActive(false);
        m_FX_ReInforceDone.SetActive(false);
        m_Popup_Strong.SetActive(false);
        m_PopUp_ReInforce_Done.SetActive(false);
        OnSelectedRefreshUIGrid();
        RePreshCharacterInfo();
        
    }

    /// <summary>
    /// Shows the class-up result and applies it. g_bAttachEquip picks the branch and is also passed
    /// on to SetEquipmentClassUp, and either way the asset counters are redrawn at the end.
    /// </summary>
    public void OnClassUpStart(eParts InCurrentPart, string InspriName, int InSlotIndex)
    {
      
        m_PopUp_ClassUpStart.SetActive(false);
        if (DHReInforce.g_bAttachEquip == false)
        {
            OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
            m_FX_ClassUpStart.SetActive(true);
            m_PopUp_ClassUpDone.SetActive(true);
            // The popup is filled before the class is written, so its before and after names come
            // from g_eItemClassAsReinforce and GetNextGrade, not from the updated item.
            m_PopUp_ClassUpDone.GetComponent<DHPopUp_ClassUpDone>().ShowInformation(DHText.GetList(eTXT.CLASS_UP_SUCCESS)
                , DHReInforce.GetSprClassName(DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), false), InspriName
                , DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce)
                , DHReInforce.GetStrClass(DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce))
                , InCurrentPart);

            // Writes the next grade to the slot, then lets DHInventory_Manager redraw that part's
            // slot sprite.
            DHReInforce.SetEquipmentClassUp(InCurrentPart, InSlotIndex, DHReInforce.g_bAttachEquip,
                DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce));
            m_objInventoryManager.GetComponent<DHInventory_Manager>().UpdateSlotSpriteClass(InCurrentPart);
        }
        else
        {
            OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
            m_FX_ClassUpStart.SetActive(true);
            m_PopUp_ClassUpDone.SetActive(true);
            m_PopUp_ClassUpDone.GetComponent<DHPopUp_ClassUpDone>().ShowInformation(DHText.GetList(eTXT.CLASS_UP_SUCCESS)
                , DHReInforce.GetSprClassName(DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), false), InspriName
                , DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce)
                , DHReInforce.GetStrClass(DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce))
                , InCurrentPart);

            DHReInforce.SetEquipmentClassUp(InCurrentPart, InSlotIndex, DHReInforce.g_bAttachEquip, 
                DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce));
            m_objInventoryManager.GetComponent<DHInventory_Manager>().UpdateSlotSpriteClass(InCurrentPart);
            
        }

        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnUpdateMyAsset();

    }

    /// <summary>
    /// Despite the names, the coroutine ends in SpecialReInfroceDone, which charges stones, not
    /// gold.
    /// </summary>
    public void OnSpecialPowerUpStart(eParts IneParts, int InCurrentSlotindex, string InsprName)
    {
        Debug.Log("IneParts>>>" + IneParts);
        StartCoroutine(OnStartClassUpWorking(IneParts, InCurrentSlotindex, InsprName));
    }

    /// <summary>
    /// Posts the press event at once and waits to the end of the frame. It then plays the sprite
    /// effect from the part's atlas, waits one second of scaled time and finishes the special
    /// power-up.
    /// </summary>
    IEnumerator OnStartClassUpWorking(eParts IneParts, int InCurrentSlotindex, string InsprName)
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);

        yield return new WaitForEndOfFrame();
        m_FX_ClassUpStart.SetActive(true);
        m_Anim_Equip.SetActive(true);
        m_Anim_Equip.GetComponent<DHFXSprite>().OnFXStart(InsprName,
            m_objInventoryManager.GetComponent<DHInventory_Manager>().GetAtals((int)IneParts));
        yield return new WaitForSeconds(1.0f);

        SpecialReInfroceDone(IneParts, InCurrentSlotindex);
    }

    /// <summary>
    /// Closes every detail, reinforce, class-up, shop and slot-open popup and every effect, returns
    /// to normal mode, and redraws the current grid and the character. The level-limit, exit, sell
    /// and no-attached popups are left as they are.
    /// </summary>
    void OnMakeClassUpDone()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;

        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_Popup_Strong.SetActive(false);
        m_PopUp_ReInforce_Done.SetActive(false);
        m_PopUp_GotoShop.SetActive(false);
        m_PopUp_ClassUpStart.SetActive(false);
        m_PopUpSpecialPowerUp.SetActive(false);

        m_Anim_Equip.SetActive(false);
        m_FX_ReInforceStart.SetActive(false);
        m_FX_ReInforceDone.SetActive(false) ;
        m_FX_ClassUpStart.SetActive(false);
        m_PopUp_ClassUpDone.SetActive(false);
        m_PopUp_SlotOpen.SetActive(false);

        OnSelectedRefreshUIGrid();
        RePreshCharacterInfo();
    }


    public void RePreshCharacterInfo()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().UpdateCharaterInfo();
    }

    void GotoShop()
    { }
    /// <summary>
    /// Close event of the slot-open popup; it runs the same cleanup as cancelling the shop notice.
    /// </summary>
    public void OnCloseSlotPopup()
    {
        OnCancelToGoShop();
    }


    /// <summary>
    /// Closes everything OnMakeClassUpDone closes, clears check marks and redraws the grid again
    /// after that reset. It then empties fMountOfExpArr.
    /// </summary>
    void OnCancelToGoShop()
    {
        OnMakeClassUpDone();
        ResetCheckedIn();
        OnSelectedRefreshUIGrid();

        if (SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count > 0)
            SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();
    }

    /// <summary>
    /// OnMakeClassUpDone runs first and hides every popup it owns, including the slot-open one,
    /// before the not-enough-gold notice appears.
    /// </summary>
    public void  OnGotoShopPopUp_GoldMoney()
    {
        Debug.Log("OnGotoShopPopUp_GoldMoney:");
        OnMakeClassUpDone();
        m_PopUp_GotoShop.SetActive(true);
        m_PopUp_GotoShop.GetComponent<DHPopUp_GotoShop>().SetContentTxt(eTXT.NEED_GOLD, new Color(1.0f, 1.0f, 1.0f, 1.0f));
       
    }

    /// <summary>
    /// Shows the slot-open popup with a price of 1000 while fewer than four slots have been opened,
    /// and 5000 from then on. Example: "OpenSlot" at 3 gives 1000, and at 4 gives 5000.
    /// </summary>
    public void OpenSlot()
    {
        Debug.Log("m_PopUp_SlotOpen:" + m_PopUp_SlotOpen);
        m_PopUp_SlotOpen.SetActive(true);

        int iOpenSlot = TPlayerPrefs.GetInt("OpenSlot",0);
        string strPrice = "1000";
        if (iOpenSlot < 4)
        {
            strPrice = "1000";
        }
        else
        {
            strPrice = "5000";
        }
        m_PopUp_SlotOpen.GetComponent<DHOpenSlot>().OnShowUI(DHText.GetList(eTXT.SLOT_OPEN_TITLE),DHText.GetList(eTXT.SLOT_OPEN_CONTENT)
            , DHText.GetList(eTXT.SLOT_OPEN_OK), strPrice);
    }

    /// <summary>
    /// The open-slot popup is confirmed: the price it shows is paid in gold and "OpenSlot" counts
    /// one more opened slot (DHGlobal.MaxSlotCheck gives the bag 10 more places for each). Short
    /// of gold, nothing is paid and the gold notice opens instead.
    /// </summary>
    void OnOpenSlotOk()
    {
        // The price is read back from the popup's label, so that label has to hold a plain
        // integer, or int.Parse throws FormatException.
        int iPrice = int.Parse(m_PopUp_SlotOpen.GetComponent<DHOpenSlot>().m_uiPrice.text);
        int iGold = TPlayerPrefs.GetEncryptGold();
        // Example: 800 gold against a price of 1000 goes to the gold notice, which also closes
        // this popup through OnMakeClassUpDone.
        if (iGold < iPrice)
        {
            OnGotoShopPopUp_GoldMoney();
            return;
        }
        TPlayerPrefs.SetEncryptGold(iGold - iPrice);
        // The opened-slot count is raised by one, and OpenSlot reads it to pick the next price.
        TPlayerPrefs.SetInt("OpenSlot", TPlayerPrefs.GetInt("OpenSlot", 0) + 1);
        m_PopUp_SlotOpen.SetActive(false);
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnUpdateMyAsset();
    }

    void OnExitLevelLimit()
    {
        m_objLevelLimit.SetActive(false);
    }

    /// <summary>
    /// Uses the shop popup type for the level-limit notice, with its text in red.
    /// </summary>
    public void OnLevelLimit()
    {
        m_objLevelLimit.SetActive(true);
        m_objLevelLimit.GetComponent<DHPopUp_GotoShop>().SetContentTxt(eTXT.LEVEL_LIMIT, new Color(0.83f, 0.0f, 0.0f, 1.0f));
    }

    /// <summary>
    /// Works like the gold notice, but the text asks for strong stones.
    /// </summary>
    public void  OnGotoShopPopUpForGem()
    {

        OnMakeClassUpDone();
        m_PopUp_GotoShop.SetActive(true);
        m_PopUp_GotoShop.GetComponent<DHPopUp_GotoShop>().SetContentTxt(eTXT.NEED_STRONG_STONE, new Color(1.0f, 1.0f, 1.0f, 1.0f));
    }

    public void  OnGotoPopUp_Diamone()
    { 
    }

    /// <summary>
    /// Shows the grid popup for a bag item and, when that part is currently equipped, the slot
    /// popup as well. The warrior reads fixed "W_xx_Index" keys, and every other player reads a
    /// lowercase key ending in its player number. The shield part uses the "bow_index_" key, and a
    /// stored value above 0 counts as equipped.
    /// </summary>
    public void OnPupUpFromUIGridList(bool bSwitch, eParts IneParts, int iArrPoint)
    {
        bool bAttached = false;
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            switch (IneParts)
            {
                case eParts.ARMOR:
                    if (TPlayerPrefs.GetInt("W_PT_Index", 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.HELMET:
                    if (TPlayerPrefs.GetInt("W_HM_Index", 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.NECKLARE:
                    if (TPlayerPrefs.GetInt("W_NK_Index", 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.RING:
                    if (TPlayerPrefs.GetInt("W_RG_Index", 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.SHOULDER:
                    if (TPlayerPrefs.GetInt("W_SH_Index", 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.WEAPON:
                    if (TPlayerPrefs.GetInt("W_WP_Index", 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.FOOT:
                    if (TPlayerPrefs.GetInt("W_FT_Index", 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.SHIELD:
                    if (TPlayerPrefs.GetInt("W_SD_Index", 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.WING:
                    if (TPlayerPrefs.GetInt("W_WG_Index", 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
            }
        }
        else
        {
            switch (IneParts)
            {
                case eParts.ARMOR:
                    // Example: player number 2 with ARMOR reads "pt_index_2".
                    if (TPlayerPrefs.GetInt("pt_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.HELMET:
                    if (TPlayerPrefs.GetInt("hm_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.NECKLARE:
                    if (TPlayerPrefs.GetInt("nk_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.RING:
                    if (TPlayerPrefs.GetInt("rg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.SHOULDER:
                    if (TPlayerPrefs.GetInt("sh_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.WEAPON:
                    if (TPlayerPrefs.GetInt("wp_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.FOOT:
                    if (TPlayerPrefs.GetInt("ft_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.SHIELD:
                    if (TPlayerPrefs.GetInt("bow_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
                case eParts.WING:
                    if (TPlayerPrefs.GetInt("wg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                    {
                        bAttached = true;
                    }
                    else
                    {
                        bAttached = false;
                    }
                    break;
            }

        }
        // The grid popup is always shown, and both popups get the same iArrPoint.
        m_PopUp_Right.SetActive(true);
        m_PopUp_Right.GetComponent<DHPopUp_UIGrid>().OnSHowInfomation(IneParts, iArrPoint);

        if (bAttached)
        {
            m_PopUp_Left.SetActive(true);
            m_PopUp_Left.GetComponent<DHPopUp_Slot>().OnSHowInfomation(IneParts, iArrPoint);
        }
    }

    public void OnCheckItemForReinforce(eParts IneParts, int iArrPoint)
    {
    }
      
    /// <summary>
    /// Close on the grid popup. It clears check marks, redraws the current part and hides both
    /// detail popups.
    /// </summary>
    void OnExit_UIGrid()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        ResetCheckedIn();
        OnSelectedRefreshUIGrid();
         
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
    }

    /// <summary>
    /// Hides the two detail popups without touching the checks or the lists.
    /// </summary>
    public void OnExit_PopUp()
    {
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
    }

    /// <summary>
    /// Leaving the reinforce popup drops the whole pending reinforce. The lock is released, the
    /// mode returns to normal, checks are cleared, all gear is redrawn and fMountOfExpArr is
    /// emptied.
    /// </summary>
    public void OnExit_StrongPopup()
    {
        SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
        SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;
        ResetCheckedIn();
        OnRefress_All_PlayerGrear();

        if (SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count > 0)
            SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();

        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_Popup_Strong.SetActive(false);
        m_PopUp_ClassUpStart.SetActive(false);
    }

    /// <summary>
    /// Replaces whatever detail, reinforce or warning popup is open with the class-up start popup
    /// for the given item.
    /// </summary>
    public void OnWantToClassUp(eParts IneParts, int id)
    {
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_Popup_Strong.SetActive(false);
        m_PopUpSpecialPowerUp.SetActive(false);
        m_PopUp_ClassUpStart.SetActive(true);
        m_PopUp_ClassUpStart.GetComponent<DHPopUp_ClassUpStart>().OnSHowInfomation(IneParts, id);
    }

    /// <summary>
    /// Only closes the popups that could cover the class-up start popup; it opens nothing.
    /// </summary>
    public void OnClassUp_Start_PPShow(eParts IneParts, int id)
    {
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_Popup_Strong.SetActive(false);
        m_PopUpSpecialPowerUp.SetActive(false);
    }


    /// <summary>
    /// Closes the detail popups and opens the reinforce popup for the given item.
    /// </summary>
    public void OnReInfocePopUpShow( eParts IneParts, int id)
    {
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_Popup_Strong.SetActive(true);
        m_Popup_Strong.GetComponent<DHPopUp_ReInfoce>().OnSHowInfomation(IneParts, id);
    }

    /// <summary>
    /// Clears check marks through DHInventory_Manager; handlers here call it before a redraw so the
    /// grid shows no leftover checks.
    /// </summary>
    public void ResetCheckedIn()
    {
       m_objInventoryManager.GetComponent<DHInventory_Manager>().ResetCheckedIn();
    }

    public void OnRefress_All_PlayerGrear()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_All_Warrior();                
    }

    /// <summary>
    /// Each per-part refresh below passes true to its DHInventory_Manager counterpart.
    /// </summary>
    public void OnReFresh_ArmorCheck()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_PT_Warrior(true);                
    }

    public void OnReFresh_NeclareCheck()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_NK_Warrior(true);                
    }

    public void OnReFresh_RingCheck()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_RG_Warrior(true);                
    }

    public void OnReFresh_ShieldCheck()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_SD_Warrior(true);                
    }

    public void OnReFresh_ShoulderCheck()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_SH_Warrior(true);                
    }

    public void OnReFresh_HelmetCheck()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_HM_Player(true);                
    }
    public void OnReFresh_WeaponCheck()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_WP_Warrior(true);                
    }
    public void OnReFresh_FootCheck()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_FT_Warrior(true);                
    }
    public void OnReFresh_WingCheck()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_WG_Warrior(true);                
    }





    public void OnSelectCharacterRefreshAll()
    {
        OnRefress_All_PlayerGrear();
    }

    /// <summary>
    /// Redraws only the part now on screen, read from g_m_eParts. TOTAL redraws all gear, and any
    /// other value redraws nothing.
    /// </summary>
    public void OnSelectedRefreshUIGrid()
    {

        switch (SingltonBase<DHGlobal>.Instance.g_m_eParts)
        {
            case eParts.ARMOR:
                OnReFresh_ArmorCheck();
                break;
            case eParts.FOOT:
                OnReFresh_FootCheck();
                break;
            case eParts.HELMET:
                OnReFresh_HelmetCheck();
                break;
            case eParts.NECKLARE:
                OnReFresh_NeclareCheck();
                break;
            case eParts.RING:
                OnReFresh_RingCheck();
                break;
            case eParts.SHIELD:
                OnReFresh_ShieldCheck();
                break;
            case eParts.WEAPON:
                OnReFresh_WeaponCheck();
                break;
            case eParts.SHOULDER :
                OnReFresh_ShoulderCheck();
                break;
            case eParts.WING:
                OnReFresh_WingCheck();
                break;
            case eParts.TOTAL :
                OnSelectCharacterRefreshAll();              
                break;
        }
    }


    /// <summary>
    /// Confirmed exit. Time and audio are unpaused before DHInventory_Manager leaves the scene,
    /// because Time.timeScale carries over into the next scene.
    /// </summary>
    void OnExitGame()
    {
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
        m_objInventoryManager.GetComponent<DHInventory_Manager>().BackToScene();
        Debug.Log("game exit");
    }


    /// <summary>
    /// Clears m_bGameExit so the next Escape opens the prompt again, and undoes any pause before
    /// hiding the prompt.
    /// </summary>
    void OnCancelExit()
    {
        SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
        m_objExitGamePopUp.SetActive(false);      
        Debug.Log("OnCancelExit");
    }

    /// <summary>
    /// Not a listener; LateUpdate calls it after setting m_bGameExit.
    /// </summary>
    void OnExitGamePopup()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        StartCoroutine("OnPausePopupShow");
    }

    /// <summary>
    /// Uses the back-to-town text unless the destination is the world map. The destination is
    /// m_BackToSceneName when that is set, otherwise m_PrevLoadingSceneName. The coroutine then
    /// waits while the popup's animation plays, for at most 0.6 s.
    /// </summary>
    IEnumerator OnPausePopupShow()
    {
        m_objExitGamePopUp.SetActive(true);
        string content = DHText.GetList(eTXT.BACK_TO_TOWN).Replace("\\n", "\n");

        if (string.IsNullOrEmpty(DHGlobal.m_BackToSceneName))
        {
            if (DHGlobal.m_PrevLoadingSceneName == "DHWorldMap")
            {
                content = DHText.GetList(eTXT.BACK_TO_WORLDMAP).Replace("\\n", "\n");
            }
        }
        else
        {
            if (DHGlobal.m_BackToSceneName == "DHWorldMap")
            {
                content = DHText.GetList(eTXT.BACK_TO_WORLDMAP).Replace("\\n", "\n");
            }
        }

        m_objExitGamePopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(content,
            DHText.GetList(eTXT.SLOT_OPEN_OK),
            DHText.GetList(eTXT.NOTICS));

        float fTime = Time.time + 0.6f;
        // Time.time is scaled time and does not advance at timeScale 0, so the 0.6 s limit only
        // runs out while the game is not paused.
        while (m_objExitGamePopUp.GetComponent<DHworldMap_NotiPopUp>().m_Animation.isPlaying && fTime - Time.time > 0)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Handles Escape once per frame, and an open share photo is closed first. When
    /// "Inventory_tutor" is false, Escape only toggles the exit prompt. Otherwise the first open
    /// popup in the order below is closed, and if none is open the exit prompt toggles.
    /// </summary>
    void LateUpdate()
    {
        if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
        {
            if (GetComponent<Share>().m_ShowSharePhoto.activeInHierarchy)
            {
                OnShareExit();
            }
            else
            if (!TPlayerPrefs.GetBool("Inventory_tutor", false))
            {
                // m_bGameExit records that the prompt is up: the first press opens it and the next
                // press cancels it.
                if (!SingltonBase<DHGlobal>.Instance.m_bGameExit)
                {
                    SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
                    OnExitGamePopup();
                }
                else
                {
                    OnCancelExit();
                }
            }
            else
            {
                // The order matters: the shop and level-limit notices and the detail panel sit
                // above the reinforce, sell and detail popups, so they close first.
                if (m_PopUp_GotoShop.activeInHierarchy)
                {
                    OnCancelToGoShop();
                }
                else
                if (m_objLevelLimit.activeInHierarchy)
                {
                    OnExitLevelLimit();
                }
                else
                if (m_objInventoryManager.GetComponent<DHInventory_Manager>().m_panelDetail_Infomation.gameObject.activeInHierarchy)
                {
                    m_objInventoryManager.GetComponent<DHInventory_Manager>().EXitShowDetailInfo();
                }
                else
                    if (m_PopUpSpecialPowerUp.activeInHierarchy)
                    {
                        OnSpeciaPowerUpWarnCancel();
                    }
                    else
                        if (m_Popup_Strong.activeInHierarchy)
                        {
                            OnExit_StrongPopup();
                        }
                        else
                            if (m_PopUp_SellingEquipment.activeInHierarchy)
                            {
                                OnSellingCancel();
                            }
                            else
                                if (m_PopUp_Right.activeInHierarchy)
                                {
                                    OnExit_UIGrid();
                                }
                                else
                                    if (m_PopUp_Left.activeInHierarchy)
                                    {
                                        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
                                        m_PopUp_Left.SetActive(false); ;
                                    }
                                    else
                                        if (m_PopUp_SlotOpen.activeInHierarchy)
                                        {
                                            // The slot-open popup closes through the same
                                            // shop-cancel cleanup that OnCloseSlotPopup uses.
                                            OnCancelToGoShop();
                                        }
                                        else
                                        {
                                            if (!SingltonBase<DHGlobal>.Instance.m_bGameExit)
                                            {
                                                SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
                                                OnExitGamePopup();
                                            }
                                            else
                                            {
                                                OnCancelExit();
                                            }
                                        }
            }
        }
    }

    /// <summary>
    /// Returns the index of the first item in the part's bag list that has bSelectedForReInforce
    /// set. It returns -1 when no item has the flag or the part, such as TOTAL, has no list here.
    /// </summary>
    int GetResetSlotIndex(eParts InParts)
    {
        int i = (int)DHGlobal.g_CurrentPlayerIndex;
        switch (InParts)
        {
            case eParts.HELMET:
                foreach (PartsItem h in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet)
                {
                    if (h.bSelectedForReInforce == true)
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.IndexOf(h);
                    }
                }
                return -1;

            case eParts.SHOULDER:
                foreach (PartsItem h in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder)
                {
                    if (h.bSelectedForReInforce == true)
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.IndexOf(h);
                    }
                }
                
                return -1;

            case eParts.ARMOR :
                foreach (PartsItem h in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants)
                {
                    if (h.bSelectedForReInforce == true)
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.IndexOf(h);
                    }
                }
                return -1;

            case eParts.WEAPON:
                foreach (PartsItem h in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP)
                {
                    if (h.bSelectedForReInforce == true)
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.IndexOf(h);
                    }
                }
                return -1;
            case eParts.SHIELD :
                foreach (PartsItem h in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield)
                {
                    if (h.bSelectedForReInforce == true)
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.IndexOf(h);
                    }
                }
                return -1;

            case eParts.FOOT:
                foreach (PartsItem h in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot)
                {
                    if (h.bSelectedForReInforce == true)
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.IndexOf(h);
                    }
                }
                return -1;
            case eParts.NECKLARE:
                foreach (PartsItem h in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare)
                {
                    if (h.bSelectedForReInforce == true)
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.IndexOf(h);
                    }
                }
                return -1;
            case eParts.RING:
                foreach (PartsItem h in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring)
                {
                    if (h.bSelectedForReInforce == true)
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.IndexOf(h);
                    }
                }
                return -1;
            case eParts.WING:
                foreach (PartsItem h in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing)
                {
                    if (h.bSelectedForReInforce == true)
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.IndexOf(h);
                    }
                }
                return -1;

        }
        return -1;
    }

    /// <summary>
    /// Removes every checked item, the ones chosen alongside the reinforce target, from all nine
    /// lists; IneParts does not narrow the sweep. It then empties fMountOfExpArr.
    /// </summary>
    void    RemoveEquipmentFromUIGridList(eParts IneParts)
    {
        int i = (int)DHGlobal.g_CurrentPlayerIndex;
        // Walks a copy for the same reason as RemoveSelectedSlot.
        List<PartsItem> g_HelmetList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet);
        foreach (PartsItem mHel in g_HelmetList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Remove(mHel);
        }

        List<PartsItem> g_ShoulderList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder);
        foreach (PartsItem mHel in g_ShoulderList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Remove(mHel);
        }

        List<PartsItem> g_ArmorList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants);
        foreach (PartsItem mHel in g_ArmorList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Remove(mHel);
        }


        List<PartsItem> g_NecklareList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare);
        foreach (PartsItem mHel in g_NecklareList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Remove(mHel);
        }

        List<PartsItem> g_RingList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring);
        foreach (PartsItem mHel in g_RingList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Remove(mHel);
        }

        List<PartsItem> g_SdList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield);
        foreach (PartsItem mHel in g_SdList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Remove(mHel);
        }

        List<PartsItem> g_WpList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP);
        foreach (PartsItem mHel in g_WpList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Remove(mHel);
        }

        List<PartsItem> g_FootList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot);
        foreach (PartsItem mHel in g_FootList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Remove(mHel);
        }

        List<PartsItem> g_WingList = new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing);
        foreach (PartsItem mHel in g_WingList)
        {
            if (mHel.bCheck == true)
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Remove(mHel);
        }
        
        //clear up list..
        SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();
    }
}
