// The host's asset table for this part of the game (see HostAssets.cs).
using System.Collections.Generic;
using System.Linq;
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
        Inactive("DHItemShopPopUpManager.m_WIFICHECK"); // the no-wifi notice: no code of the shop shows it
        ArrayLength("DHItemShopManager.m_EventButton", 4);
        ArrayLength("DHItemShopManager.m_Title_Event", 34);
        ArrayLength("DHItemShopManager.m_objBuyOnceTime", 20);
        ArrayLength("DHItemShopPopUpManager.m_NetWorkText", 6);
        // The buttons: the goods on the shop's pages (the price, count or event their click gives, as their handlers
        // read them), its exit and the free ad rewards (their counts set by the shop); each popup's OK or exit, and the
        // three boxes of the one-pick popup. The buy popup's detail button and the gold notice's second OK only close them;
        // OnNo (which hides the whole popup manager) and the free charge and coupon notices' OKs are left out, as no
        // code shows what would hold them.
        string[] events = { "EVENT_EQUIP_LV_LOW", "EVENT_EQUIP_LV_HIGHT", "EVENT_EQUIP_LV_COD", "EVENT_EQUIP_ONLY_WP1", "EVENT_EQUIP_ONLY_WP2",
            "EVENT_EQUIP_ONLY_SD1", "EVENT_EQUIP_ONLY_SD2", "EVENT_WING_HERO", "EVENT_WING_DARK", "MICHAEL_WING", "BETRAYER_WINGS", "PVP_ONLY_WP1",
            "PVP_ONLY_WP2", "PVP_EQUIPSET_1", "PVP_EQUIPSET_2", "PVP_TYANO", "RINDING_VELOCI_RAPTER", "RIDING_BOAR", "RIDING_RIHO", "RIDING_HORSE",
            "RIDING_WOLF", "RIDING_TIGER" };
        string[] goods = { "OnBuyGoldItem 20", "OnBuyGoldItem 40", "OnBuyGoldItem 100", "OnBuyGoldItem 200", "OnBuyGemItem 1000",
            "OnBuyGemItem 3300", "OnBuyGemItem 5500", "OnBuyGemItem 11000", "OnBuyGemItem 33000", "OnBuyGemItem 55000", "OnBuyGemItem 110000",
            "OnBuyPotionGold 1200", "OnBuyPotionItem 3", "OnBuyPotionItem 15", "OnBuyManaItem 3", "OnBuyManaItem 15", "OnBuyStoneItem 30",
            "OnBuyStoneItem 150", "OnEnterSoul 20", "OnEnterSoul 100", "OnCrackOfMonsterSton 20", "OnCrackOfMonsterSton 200", "OnBuyNoAds",
            "OnPremiumRndBox_WP 80", "OnPremRndBox_Armor 80", "OnRndSelectOneBox_WP 30", "RndSelectOneBox_Armor 30", "RndSelectOneBox_Wing 15",
            "RndSeltOneBox_Acesry 30", "OnRndNormalequip 2500" };
        Buttons("DHItemShop", "OnExitItemShop");
        List<SceneObject> shop = AssetTable.SceneObjects["DHItemShop"];
        shop.RemoveAll(o => o.Name != "OnExitItemShop");
        foreach (string item in goods.Concat(events.Select(e => "OnEventBuy " + e)))
        {
            string[] part = item.Split(' ');
            shop.Add(new SceneObject { Name = part[0], Components = Types(new[] { "LVUIEventListener", "UnityEngine.BoxCollider" }) });
            if (part.Length > 1) shop[shop.Count - 1].Values["m_OnClickParam"] = part[1];
        }
        foreach (string[] free in new[] { new[] { "m_GemEventBtn", "OnFreeBtn_Gem" }, new[] { "m_keyEventBtn", "OnFreeBtn_EnterKey" },
            new[] { "m_StoneEventBtn", "OnFreeBtn_Stone" }, new[] { "m_GoldEventBtn", "OnFreeBtn_Gold" } })
            AssetTable.PlaceholderNames["DHItemShopManager." + free[0]] = free[1];
        Button("DHItemShopPopUpManager.objCanYouBuy_PopUp/DHCanYouBuyPopUp.m_uiLabel_OK", "OnBuyItemOk");
        PopupButtons("DHItemShopPopUpManager.objCanYouBuy_PopUp", "OnItemPopupExit", "OnWiewDetail");
        foreach (string done in new[] { "objItemBuyDone", "objItemBuyFail" })
            Button("DHItemShopPopUpManager." + done + "/DHCanYouBuyPopUp.m_uiLabel_OK", "OnBuyItemDone");
        // the shortage notices: their OK goes to the gem (gold) page, their exit closes them
        Button("DHItemShopPopUpManager.objNoLessGem/DHCanYouBuyPopUp.m_uiLabel_OK", "GotoGemShop");
        PopupButtons("DHItemShopPopUpManager.objNoLessGem", "OnLessGemPopupExit");
        Button("DHItemShopPopUpManager.objNoLessGold/DHCanYouBuyPopUp.m_uiLabel_OK", "GotoGoldShop");
        PopupButtons("DHItemShopPopUpManager.objNoLessGold", "OnLessGoldPopupExit", "OnNogoldButtonOk");
        PopupButtons("DHItemShopPopUpManager.objRndEquipPopUpDone", "OnRndItemResultDone");
        foreach (string box in new[] { "objRndEquipPopUp", "objRndEquipOneSelectPopup" })
            PopupButtons("DHItemShopPopUpManager." + box, "OnBoxPopupExit");
        PopupButtons("DHItemShopPopUpManager.m_objExitGamePopUp", "OnExitGame", "OnCancelExit");
        Button("DHEquipChoicePopup.m_uibuytext", "OnRndEqipItemOk");
        for (int i = 1; i <= 3; i++)
        {
            Button("DHOneEquipChoicePopUp.m_sprItem" + i, "OnRndSelecOneEquip");
            Value("DHOneEquipChoicePopUp.m_sprItem" + i + "/LVUIEventListener.m_OnClickParam", (i - 1).ToString());
        }
    }
}
