// The host's asset table for this part of the game (see HostAssets.cs).
public static partial class HostAssets
{
    static partial void RegisterInventory()
    {
        // The inventory: the popup manager's inventory-manager object (tagged "UIManager", which the
        // popups look up) holds the worn slots, the assets and the scene's text; each popup object
        // carries its own script and sits under the popup manager, as the popups reach it by parent.
        Scene("DHInventoryScene", "DHInventoryPopup_Manager", "DHInventory_Manager");
        Companion("DHInventoryPopup_Manager", "Share");
        Companion("DHInventory_Manager", "DHLoadInventroyText");
        UnityEngine.AssetTable.Tags[typeof(DHInventory_Manager)] = "UIManager";
        Value("DHPopUpBase.m_InventoryMananer", null); // found by the tag when a popup wakes
        foreach (string field in new[] { "DHInventoryPopup_Manager", "DHPopUp_SellEquipment", "DHPopUp_ClassUpDone" })
            UnityEngine.AssetTable.SceneLinks[field + ".m_objInventoryManager"] = typeof(DHInventory_Manager);
        PlaceholderComponent("DHInventoryPopup_Manager.m_PopUp_Left", "DHPopUp_Slot");
        PlaceholderComponent("DHInventoryPopup_Manager.m_PopUp_Right", "DHPopUp_UIGrid");
        PlaceholderComponent("DHInventoryPopup_Manager.m_Popup_Strong", "DHPopUp_ReInfoce");
        PlaceholderComponent("DHInventoryPopup_Manager.m_PopUp_ReInforce_Done", "DHPopup_STGradeDone");
        PlaceholderComponent("DHInventoryPopup_Manager.m_PopUp_GotoShop", "DHPopUp_GotoShop");
        PlaceholderComponent("DHInventoryPopup_Manager.m_objLevelLimit", "DHPopUp_GotoShop");
        PlaceholderComponent("DHInventoryPopup_Manager.m_PopUpSpecialPowerUp", "DHSpecialPowerUpNotics");
        PlaceholderComponent("DHInventoryPopup_Manager.m_PopUp_SellingEquipment", "DHPopUp_SellEquipment");
        PlaceholderComponent("DHInventoryPopup_Manager.m_PopUp_ClassUpDone", "DHPopUp_ClassUpDone");
        PlaceholderComponent("DHInventoryPopup_Manager.m_PopUp_ClassUpStart", "DHPopUp_ClassUpStart");
        PlaceholderComponent("DHInventoryPopup_Manager.m_PopUp_SellAllSlotItem", "DHAllSlotItemSell");
        PlaceholderComponent("DHInventoryPopup_Manager.m_PopUp_SlotOpen", "DHOpenSlot");
        PlaceholderComponent("DHInventoryPopup_Manager.m_objExitGamePopUp", "DHworldMap_NotiPopUp");
        PlaceholderComponent("DHInventoryPopup_Manager.m_Anim_Equip", "DHFXSprite");
        PlaceholderComponent("DHPopUpBase.uilabel_LimitLv", "UnityEngine.Animation");
        // An entry of the equipment lists (DHUIGrid_*), the button the player picks an item with.
        Prefab("Prefab/UIGrid/Item", "DHItem");
    }
}
