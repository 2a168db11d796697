// The host's asset table for this part of the game (see HostAssets.cs).
using UnityEngine;

public static partial class HostAssets
{
    static partial void RegisterShop()
    {
        Scene("DHItemShop", "DHItemShopManager", "DHItemShopPopUpManager", "AdManager", "Prime31.IOS_ANDROID_EventListener");
        Companion("DHItemShopManager", "DHItemShopLoadText");
        AssetTable.SceneLinks["DHItemShopManager.objPopUpManager"] = typeof(DHItemShopPopUpManager);
        AssetTable.SceneLinks["DHItemShopPopUpManager.objItemShopManager"] = typeof(DHItemShopManager);
        AssetTable.SceneLinks["DHItemShopPopUpManager.objItemShopmanaer"] = typeof(DHItemShopManager);
        AssetTable.SceneLinks["AdManager.m_ItemShopManager"] = typeof(DHItemShopManager);
        foreach (string button in new[] { "ReCharge", "Equip", "Gem", "Gold", "Poison", "Event" })
            PlaceholderComponent("DHItemShopManager.Selected_Item" + button + "_Btn", "UIToggle");
        foreach (string button in new[] { "m_keyEventBtn", "m_GemEventBtn", "m_GoldEventBtn", "m_StoneEventBtn" })
            PlaceholderComponent("DHItemShopManager." + button, "LVUIEventListener");
        foreach (string popup in new[] { "objCanYouBuy_PopUp", "objItemBuyDone", "objItemBuyFail", "objNoLessGem", "objNoLessGold" })
            PlaceholderComponent("DHItemShopPopUpManager." + popup, "DHCanYouBuyPopUp");
        PlaceholderComponent("DHItemShopPopUpManager.objNetWork_Loading", "DHItemShop_Loading");
        PlaceholderComponent("DHItemShopPopUpManager.m_objExitGamePopUp", "DHPausePopUp");
        PlaceholderComponent("DHItemShopPopUpManager.m_obj_FreeCoupon", "UISprite", "UnityEngine.BoxCollider");
        PlaceholderComponent("DHItemShopPopUpManager.objRndEquipPopUp", "DHEquipChoicePopup");
        PlaceholderComponent("DHItemShopPopUpManager.objRndEquipOneSelectPopup", "DHOneEquipChoicePopUp");
        PlaceholderComponent("DHItemShopPopUpManager.objRndEquipPopUpDone", "DHEquipRndBoxResult");
        PlaceholderComponent("DHEquipChoicePopup.OffSetAnim", "UnityEngine.Animation");
        PlaceholderComponent("DHOneEquipChoicePopUp.AnimOffset", "UnityEngine.Animation");
        Inactive("AdManager.objPopUp");
        ArrayLength("DHItemShopManager.m_EventButton", 4);
        ArrayLength("DHItemShopManager.m_Title_Event", 34);
        ArrayLength("DHItemShopManager.m_objBuyOnceTime", 20);
        ArrayLength("DHItemShopPopUpManager.m_NetWorkText", 6);
    }
}
