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
        // The buttons: the goods on the shop's pages (the price or count their click gives), its exit and the free gem
        // (its count set by the shop); each popup's OK, and the three boxes of the one-pick popup.
        foreach (string[] item in new[] { new[] { "OnBuyGoldItem", "20" }, new[] { "OnBuyGemItem", "1000" }, new[] { "OnBuyPotionGold", "1200" },
            new[] { "OnPremiumRndBox_WP", "80" }, new[] { "OnPremRndBox_Armor", "80" }, new[] { "RndSelectOneBox_Armor", "30" },
            new[] { "RndSeltOneBox_Acesry", "30" }, new[] { "OnRndNormalequip", "2500" } })
            AddSceneObject("DHItemShop", new SceneObject { Name = item[0], Components = Types(new[] { "LVUIEventListener", "UnityEngine.BoxCollider" }),
                Values = { { "m_OnClickParam", item[1] } } });
        Buttons("DHItemShop", "OnExitItemShop");
        AssetTable.PlaceholderNames["DHItemShopManager.m_GemEventBtn"] = "OnFreeBtn_Gem";
        Button("DHItemShopPopUpManager.objCanYouBuy_PopUp/DHCanYouBuyPopUp.m_uiLabel_OK", "OnBuyItemOk");
        Button("DHEquipChoicePopup.m_uibuytext", "OnRndEqipItemOk");
        for (int i = 1; i <= 3; i++)
        {
            Button("DHOneEquipChoicePopUp.m_sprItem" + i, "OnRndSelecOneEquip");
            Value("DHOneEquipChoicePopUp.m_sprItem" + i + "/LVUIEventListener.m_OnClickParam", i.ToString());
        }
    }
}
