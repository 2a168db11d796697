/*
 * Drives the popup for an equipped item slot. It listens for four slot events between OnEnterance
 * and OnExitDestory, which must stay paired. OnSHowInfomation records the part and index, then
 * fills the view for the current player. The warrior view hides the reinforce button or picks its
 * sprite from the item's level and grade.
 */
using UnityEngine;
using System;
using DungeonDLL;

public partial class DHPopUp_Slot : DHPopUpBase, ISoundMessage
{
    public UISprite m_StrongBG;
    public UILabel m_uiZone;
    public Transform PupupAnimFix;

    # region event handler

    protected override void OnExitDestory() 
    {
        // Removes the four names OnEnterance adds; any name left out would keep this popup
        // registered after it is destroyed.
        LVEventListener.RemoveListener("OnDetachParts_Slot", this);
        LVEventListener.RemoveListener("OnMakeStrong_Slot", this);
        LVEventListener.RemoveListener("OnChangeOption_Slot", this);
        LVEventListener.RemoveListener("OnExit_Slot", this);
    }

    protected override void OnEnterance()
    {
        LVEventListener.AddListener("OnDetachParts_Slot", this);
        LVEventListener.AddListener("OnMakeStrong_Slot", this);
        LVEventListener.AddListener("OnChangeOption_Slot", this);
        LVEventListener.AddListener("OnExit_Slot", this);
    }

    protected override void OnAnimScale() 
    {
        PupupAnimFix.localScale = Vector3.one;
    }

    # endregion

    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {

        // The notification carries this popup's GameObject as the player, plus an event built from
        // EventType.
        Noti_Player kArgs = new Noti_Player();
        kArgs.player = this.gameObject;
        kArgs.playerEvent = DHPlayerEvent.Create(EventType);

        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", kArgs);
    }

    public override void OnSHowInfomation(eParts InParts, int ilv)
    {
        // These fields are set before the switch, so a player index matching neither case still
        // stores them but refreshes nothing.
        eCurrentParts = InParts;
        iCurrentSlot_Index = ilv;

        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                {
                    OnWarriorInfo(InParts, ilv);
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                {
                    OnFemaleArcherInfo(InParts, ilv);
                }
                break;
        }
    }

    /// <summary>
    /// Fills the popup for the warrior's worn item of InParts, read from its "W_*" keys. An empty
    /// slot (index 0) leaves the labels as they were, as the archer's does.
    /// </summary>
    protected override void OnWarriorInfo(eParts InParts, int iLv)
    {
        // Runs before the early return, so an empty slot still shows the button, gauge and removal
        // text.
        objStrongUp.SetActive(true);
        OnSliderGaugeInfo(eUpgradeFrom.SLOT, InParts, -1);
        uilabel_Selltxt.text = InvenText.GetList(eTXT.REMOVE);
        string code = DHInventory_Manager.PartCode(InParts);
        // A missing key reads as 0, so an absent or non-positive index counts as an empty slot.
        if (code == null || TPlayerPrefs.GetInt("W_" + code + "_Index", 0) <= 0)
            return;
        PartsItem item = LoadWarriorPart(InParts, code);
        ShowPartInfo(InParts, item);
        uilabel_EquipName.text = PrintItemName(InParts, item.Item_Index);
        m_ArrowUp_Down.spriteName = DHReInforce.GetStrClass(item.item_Grade);
        m_uiZone.text = "[FFFFFF]" + item.iZone + "[FFCC00]   " + InvenText.GetList(eTXT.ZONE);
        // Fully reinforced, the button turns to class up, hidden from grade 4 on.
        bool bFull = item.Item_StrongLv >= iMAX + 1;
        // With iMAX at 10, level 11 is full; a full SS-or-higher item hides the button, and any
        // other item gets the bright sprite only when full.
        if (bFull && item.item_Grade >= eItemClass.SS)
            objStrongUp.SetActive(false);
        else
            m_StrongBG.spriteName = bFull ? "BTN_BOX" : "BTN_BOX_gRAY";
    }
}
