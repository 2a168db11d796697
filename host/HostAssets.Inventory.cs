// The host's asset table for this part of the game (see HostAssets.cs).
using UnityEngine;

public static partial class HostAssets
{
    static partial void RegisterInventory()
    {
        // The inventory: the popup manager's inventory-manager object (tagged "UIManager", which the
        // popups look up) holds the worn slots, the assets and the scene's text; each popup object
        // carries its own script and sits under the popup manager, as the popups reach it by parent.
        Scene("DHInventoryScene", "DHInventoryPopup_Manager", "DHInventory_Manager", "DHTutorial_Inventory");
        Companion("DHTutorial_Inventory", "DHTutorialInventoryLoadText"); // Sara's lines until "Inventory_tutor" is set
        Companion("DHInventoryPopup_Manager", "Share");
        Companion("DHInventory_Manager", "DHLoadInventroyText", "UIPanel", "UIScrollView");
        AssetTable.Tags[typeof(DHInventory_Manager)] = "UIManager";
        Value("DHPopUpBase.m_InventoryMananer", null); // found by the tag when a popup wakes
        foreach (string field in new[] { "DHInventoryPopup_Manager", "DHPopUp_SellEquipment", "DHPopUp_ClassUpDone" })
            AssetTable.SceneLinks[field + ".m_objInventoryManager"] = typeof(DHInventory_Manager);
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
        Inactive("DHInventoryPopup_Manager.objFXTouchAllButton"); // the touch-all effect, shown by the worn item's reinforce
        Inactive("DHInventory_Manager.m_panelDetail_Infomation"); // the detail panel: no code of this source shows it
        PlaceholderComponent("DHPopUpBase.uilabel_LimitLv", "UnityEngine.Animation");
        // The buttons, each on the screen or popup that holds it: the bag's sell and open-slot buttons and the worn
        // slots; the item popup's sell, equip and reinforce; the worn item's take-off; each popup's OK; the reinforce
        // popup's gold and stone buttons; the class up's gold button; the exit prompt's OK (the back key opens it).
        Buttons("DHInventoryScene", "OnSellSellected", "OnSellAllSlotItem", "OpenSlot");
        SlotButtons("DHInventory_Manager", null);
        Button("DHPopUp_UIGrid.uilabel_Selltxt", "OnSellPart_UIGrid");
        Button("DHPopUp_UIGrid.uilabel_Equiptxt", "OnAttachPartsToSlot");
        Button("DHPopUp_UIGrid.objStrongUp", "OnMakeStrong_UIGrid");
        Button("DHPopUp_Slot.uilabel_Selltxt", "OnDetachParts_Slot");
        Button("DHPopUp_SellEquipment.m_OK", "OnSellingDone");
        Button("DHAllSlotItemSell.m_uiOK", "OkSellAllSlotItem");
        Button("DHOpenSlot.m_uiOK", "OnOpenSlotOk");
        Button("DHPopUp_ReInfoce.m_sprPowerUp", "OnMakeReInfoceItem");
        Button("DHPopUp_ReInfoce.m_sprSpecialPowerUp", "OnSP_PowerUpPopUp");
        Button("DHSpecialPowerUpNotics.m_uiOK", "OnSpeciaPowerUpWarnOK");
        Button("DHPopUp_ClassUpStart.m_UINeedGold", "OnMakeClassUp");
        Button("DHInventoryPopup_Manager.m_objExitGamePopUp/DHworldMap_NotiPopUp.m_uiOKBtn", "OnExitGame");
        // the worn item's reinforce and option change; the share button beside the hero; each popup's closer
        Button("DHPopUp_Slot.objStrongUp", "OnMakeStrong_Slot");
        Button("DHPopUp_Slot.objOptionChange", "OnChangeOption_Slot");
        Buttons("DHInventoryScene", "OnShareEvent");
        foreach (string[] closer in new[] { new[] { "m_PopUp_GotoShop", "OnCancelToGoShop" }, new[] { "m_objLevelLimit", "OnExitLevelLimit" },
            new[] { "m_PopUp_ReInforce_Done", "OnReInfoceDone" }, new[] { "m_PopUp_ClassUpDone", "OnMakeClassUpDone" },
            new[] { "m_PopUp_Left", "OnExit_Slot" }, new[] { "m_PopUp_Right", "OnExit_UIGrid" }, new[] { "m_Popup_Strong", "OnExit_StrongPopUp" },
            new[] { "m_PopUpSpecialPowerUp", "OnSpeciaPowerUpWarnCancel" }, new[] { "m_PopUp_SellingEquipment", "OnSellingCancel" },
            new[] { "m_PopUp_SellAllSlotItem", "OnCancelToSellAll" }, new[] { "m_PopUp_SlotOpen", "OnCloseSlotPopup" },
            new[] { "m_PopUp_ClassUpStart", "OnExit_ClassUpPopUp" }, new[] { "m_PopUp_NoAttached", "OnExitWarningPopUp" },
            new[] { "m_objExitGamePopUp", "OnCancelExit" } })
            PopupButtons("DHInventoryPopup_Manager." + closer[0], closer[1]);
        // The equipment lists (m_UIGridList), one grid for each part, scrolling in the manager's panel; each
        // finds its own grid and the manager, and its rows are made from the Item prefab: the button the
        // player picks an item with.
        string[] grids = { "DHUIGrid_Helmet", "DHUIGrid_Shoulder", "DHUIGrid_Pants", "DHUIGrid_Foot", "DHUIGrid_WP",
            "DHUIGrid_Necklare", "DHUIGrid_Ring", "DHUIGrid_Shield", "DHUIGrid_Wing" };
        eParts[] parts = { eParts.HELMET, eParts.SHOULDER, eParts.ARMOR, eParts.FOOT, eParts.WEAPON,
            eParts.NECKLARE, eParts.RING, eParts.SHIELD, eParts.WING };
        ArrayLength("DHInventory_Manager.m_UIGridList", grids.Length);
        for (int i = 0; i < grids.Length; i++)
        {
            PlaceholderComponent("DHInventory_Manager.m_UIGridList[" + i + "]", grids[i], "UIGrid");
            foreach (string field in new[] { "m_grid", "m_PanelDragger" })
                Value("DHInventory_Manager.m_UIGridList[" + i + "]" + "/DHUIGridBase." + field, null);
            Value("DHInventory_Manager.m_UIGridList[" + i + "]" + "/DHUIGridBase.m_eParts", parts[i]);
        }
        AssetTable.SceneLinks["DHUIGridBase.m_objInventoryManager"] = typeof(DHInventory_Manager);
        Prefab("Prefab/UIGrid/Item", "DHItem");

        // The smithy, in the town: its worn slots, its start button and its exit, on the town HUD's smithy popup; the
        // result opens after a roll, with its apply and cancel.
        SlotButtons("DHSmithyManager", "m_objSmithyPopup");
        Button("DHSmithyManager.m_uiStartUPgrade", "Ok_StartStrong", "m_objSmithyPopup");
        Button("DHSmithyManager.m_uiApply", "Ok_StartApply", "m_objSmithy_Result");
        PopupButtons("DHTownUIManager.m_objSmithyPopup", "EXIT_StartStrong");
        PopupButtons("DHSmithyManager.m_objSmithy_Result", "Cancel_Strong");
        AssetTable.PlaceholderParents["DHSmithyManager.m_objSmithy_Result"] = "m_objSmithyPopup";
        Inactive("DHSmithyManager.m_objSmithy_Result");
    }

    /// <summary>The worn-slot icons of the inventory or the smithy as its buttons (OnSlot_Helmet...).</summary>
    static void SlotButtons(string owner, string onField)
    {
        string[,] slots = { { "m_sprHelmet", "Helmet" }, { "m_sprShoulder", "Shoulder" }, { "m_sprWp", "WP" }, { "m_sprSheild", "Shield" },
            { "m_sprNeck", "Neck" }, { "m_sprArmor", "Pants" }, { "m_sprRing", "Ring" }, { "m_sprFoot", "Foot" }, { "m_sprWing", "Wing" } };
        for (int i = 0; i < slots.GetLength(0); i++)
            Button(owner + "." + slots[i, 0], "OnSlot_" + slots[i, 1], onField);
    }
}
