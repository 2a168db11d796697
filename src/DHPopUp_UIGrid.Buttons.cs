/*
 * Handles the parts grid popup's buttons for reinforcing, classing up and equipping the selected
 * bag item. Each handler reads the popup's selected part type and slot index, changes that part's
 * bag list from DHInventory_Manager, and hands follow-up popups to the DHInventoryPopup_Manager on
 * the parent transform. Both paths refresh character info at the end, except when equipping is
 * refused for level.
 */
using UnityEngine;

public partial class DHPopUp_UIGrid : DHPopUpBase, ISoundMessage
{

    void OnSellParts_Slot()
    {
    }


    void OnMakeStrong_UIGrid()
    {
        // The argument is an assignment, so the static DHReInforce.g_bAttachEquip is set to false
        // and false is passed.
        int equipmentLevel = DHReInforce.GetEquipmentLevel(this.eCurrentParts, this.iCurrentSlot_Index, DHReInforce.g_bAttachEquip = false);

        // Above iMAX the item is sent to class-up instead of reinforcement; for example, with iMAX
        // 10, level 11 goes to class-up.
        if (equipmentLevel >= this.iMAX + 1)
        {
            SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST;
            this.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnWantToClassUp(this.eCurrentParts, this.iCurrentSlot_Index);
        }
        else
        {
            SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST;
            // The bag entry is flagged before the popup opens, and the grid sprites are redrawn
            // afterwards.
            DHInventory_Manager.GetSlotList(this.eCurrentParts)[this.iCurrentSlot_Index].bSelectedForReInforce = true;
            this.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReInfocePopUpShow(this.eCurrentParts, this.iCurrentSlot_Index);
            m_InventoryMananer.UpdateSlotSpriteClass(this.eCurrentParts);
        }
        this.transform.parent.GetComponent<DHInventoryPopup_Manager>().RePreshCharacterInfo();
    }


    /// <summary>
    /// Equips the picked bag item on the warrior: refused (the level-limit notice) when the item
    /// needs a higher level; otherwise the worn item of that part, if any, goes back to the bag,
    /// the picked one is saved under the warrior's "W_*" keys and leaves the bag.
    /// </summary>
    protected override void OnAttachPartsToSlot_Warrior()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        DHInventoryPopup_Manager manager = transform.parent.GetComponent<DHInventoryPopup_Manager>();
        string code = DHInventory_Manager.PartCode(eCurrentParts);
        System.Collections.Generic.List<PartsItem> list = DHInventory_Manager.GetSlotList(eCurrentParts);
        if (code != null && list != null)
        {
            PartsItem picked = list[iCurrentSlot_Index];
            if (picked.iEquipLimitLV > PlayerLv)
            {
                uilabel_LimitLv.gameObject.GetComponent<Animation>().Play("ScaleInOutAnim");
                manager.OnLevelLimit();
                return;
            }
            // A positive saved index marks a worn item; it is loaded back into the bag before
            // SaveWarriorPart overwrites the same keys.
            if (TPlayerPrefs.GetInt("W_" + code + "_Index", 0) > 0)
                list.Add(LoadWarriorPart(eCurrentParts, code));
            SaveWarriorPart(code, picked);
            picked.bSelectedForReInforce = false;
            // Removal is by reference to the entry picked earlier, so the entry just appended
            // stays.
            list.Remove(picked);
            m_InventoryMananer.UpdateSlotSpriteClass(eCurrentParts);
            manager.OnExit_PopUp();
        }
        manager.RePreshCharacterInfo();
    }

    void OnAttachPartsToSlot() /*갖고 있는 파츠를 장착장소에 장착*/
    {
        // Any player other than WARRIOR goes to the shared handler.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.FEMALE_ARCHER:
                this.OnAttachPartsToSlot_Players();
                break;
            case PLAYER.WARRIOR:
                this.OnAttachPartsToSlot_Warrior();
                break;
            default:
                this.OnAttachPartsToSlot_Players();
                break;

        }
    }

}
