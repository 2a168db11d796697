// The host's asset table for this part of the game (see HostAssets.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class HostAssets
{
    static partial void RegisterPetsAndMail()
    {
        // The pet store: the store's manager object (tagged "UIManager", which the popups look up) and the
        // popup manager; each popup sits under the popup manager, as the popups reach it by parent.
        Scene("BWPetStoreScene", "DHPetStoreManager", "DHPopUp_PetManager");
        Companion("DHPetStoreManager", "DHLoadInventroyText", "UIPanel", "UIScrollView");
        AssetTable.Tags[typeof(DHPetStoreManager)] = "UIManager";
        Companion("DHPopUp_PetManager", "DHPetStoreLoadText");
        AssetTable.SceneLinks["DHPopUp_PetManager.m_PetManager"] = typeof(DHPetStoreManager);
        AssetTable.SceneLinks["DHPetStoreManager.objPopUpManager"] = typeof(DHPopUp_PetManager);
        PlaceholderComponent("DHPopUp_PetManager.m_PopUpReinforce", "DHPopUp_Reinforc_Pet");
        PlaceholderComponent("DHPopUp_PetManager.m_PopupReinforceDone", "DHPopUp_STGradeDone_Pet");
        PlaceholderComponent("DHPopUp_PetManager.m_PopUp_GotoShop", "DHPopUp_GotoShop");
        PlaceholderComponent("DHPopUp_PetManager.m_PopUp_Sell_Pet", "DHPopUp_SellPet");
        PlaceholderComponent("DHPopUp_PetManager.m_PopUp_CreatePet_Ready", "DHMakePetReady");
        PlaceholderComponent("DHPopUp_PetManager.m_PopUp_CreatePet_Done", "DHPopUp_NewPetDone");
        PlaceholderComponent("DHMakePetReady.m_objManager", "DHPetStoreLoadText");
        PlaceholderComponent("DHPopUp_NewPetDone.m_objPopupManager", "DHPetStoreLoadText");
        ArrayLength("DHPopUp_PetManager.m_uiBuyOk", 3);
        PlaceholderComponent("DHPopUp_PetManager.m_uiLearnReQuire", "Animation");
        Value("DHPopUp_STGradeDone_Pet.m_InventoryMananer", null);
        // The store's buttons: leaving, the pet's gear list and the pet list's pages on the store's screen; the
        // chosen pet's party, level-up, sale and the making of a pet on its buttons' panel; the riding lesson's (shown
        // from the visit after the first party join until learned) and each popup's own buttons on that popup, so
        // that they are on screen only while it is open. The back key's popup is a pause popup.
        PopupButtons("DHPetStoreManager", "OnExitPetStore", "OnShowPetInventory", "OnLeftMove", "OnRightMove");
        PlaceholderComponent("DHPetStoreManager.m_BackPopUp", "DHPausePopUp");
        PopupButtons("DHPetStoreManager.m_BackPopUp", "OnCancelExit");
        PopupButtons("DHPetStoreManager.m_pannelPetRelateButtons", "PartyJoin", "PartyBreak", "LevelUp_Reinforce", "SellingPet", "CreatePet");
        Button("DHPopUp_PetManager.m_LearRIderBtn", "Learn_Rider");
        PopupButtons("DHPopUp_PetManager.m_LearPopUp", "OnLearnOk", "OnExitLearn");
        PopupButtons("DHPopUp_PetManager.m_LearDone", "Learn_RiderDone");
        PopupButtons("DHPopUp_PetManager.m_popUp_CreatePetList", "OnRnd_PetHpStyle", "OnRnd_PetDefStyle", "OnRnd_PetAtkStyle", "OnExitCreatePetPp");
        PopupButtons("DHPopUp_PetManager.m_PopUp_LessCrackOfDia", "OnExitLessCrackOfDia");
        PopupButtons("DHPopUp_PetManager.m_PopUp_CreatePet_Ready", "OnMakeNewPet", "OnExitReay_CratePet");
        PopupButtons("DHPopUp_PetManager.m_PopUp_CreatePet_Done", "OnMakeNewPetDone");
        PopupButtons("DHPopUp_PetManager.m_PopUpReinforce", "OnReinforce_Pet", "OnCanel_Reinforce");
        PopupButtons("DHPopUp_PetManager.m_PopupReinforceDone", "Pet_OnReInfoceDone");
        PopupButtons("DHPopUp_PetManager.m_PopUp_GotoShop", "OnGotoItemShop", "OnCancel_SubGotoShop");
        PopupButtons("DHPopUp_PetManager.m_PopUp_Sell_Pet", "OnSubChrSellingDone", "OnSubChrSellingCancel");
        // The pet's gear list (the weapons the hero holds, one PetItem row each), closed until opened, scrolls in
        // its panel (the list finds its own grid) beside the button that puts the chosen weapon on the pet; the
        // chosen pet's model is made from its prefab under Pets/.
        PlaceholderComponent("DHPetStoreManager.m_PetInventory", "UIPanel", "UIScrollView");
        Inactive("DHPetStoreManager.m_PetInventory");
        AssetTable.Children["DHPetStoreManager.m_PetInventory"] = new List<SceneObject> { new SceneObject { Name = "PetWeaponList", Components = Types(new[] { "DHUIGrid_WP_Pet", "UIGrid" }) },
            new SceneObject { Name = "OnAttachedWeapon", Components = Types(new[] { "LVUIEventListener", "UnityEngine.BoxCollider" }) } };
        Value("DHUIGridPetBase.m_grid", null);
        AssetTable.SceneLinks["DHUIGridPetBase.m_objPetyManager"] = typeof(DHPetStoreManager);
        Prefab("Prefab/UIGrid/PetItem", "DHItem_Pet");
        // The owned pets' list (three to a page, paged by OnLeftMove/OnRightMove), on screen at the start, scrolls in its
        // panel beside its exit (OnExit_PetList), which shows the pet's equipment panel instead; that panel's OnShowMyPet
        // brings the list back. The rows are made from the PetElement prefab, each picking its pet (shown on the list's
        // PetPosition). The pet's four gear slots show its gear.
        PlaceholderComponent("DHPetStoreManager.m_pannelPetList", "UIPanel", "UIScrollView");
        AssetTable.Children["DHPetStoreManager.m_pannelPetList"] = new List<SceneObject> { new SceneObject { Name = "PetList", Components = Types(new[] { "DHUIGrid_PetList", "UIGrid" }) },
            new SceneObject { Name = "OnExit_PetList", Components = Types(new[] { "LVUIEventListener", "UnityEngine.BoxCollider" }) } };
        Prefab("Prefab/UIGrid/PetElement", "DHPetItem");
        Inactive("DHPetStoreManager.m_pannelPetEquipMentList");
        PopupButtons("DHPetStoreManager.m_pannelPetEquipMentList", "OnShowMyPet");
        foreach (string slot in new[] { "WP", "Neck", "Ring", "Shield" })
            Button("DHPopUp_PetManager.m_uibtn_Pet" + (slot == "Neck" ? "Necklare" : slot), "OnPet_Slot_" + slot + "BTN");
        // Each pet's model carries its AI (standing still outside battle) and its animation; the birds' animation is on
        // their model's dummy.
        string[,] pets = { { "bear_1", "DHPetBear", "DHPetBearAnimation" }, { "boar_1", "DHPetBoar", "DHPetBoarAnimation" },
            { "boar_saddle", "DHPBoarSaddle", "DHPetListAnimation" }, { "crocodile_1", "DHPetCrocodile", "DHPetCrocodileAnimation" },
            { "crow_1", "DHPetCrow", null }, { "eagle_1", "DHPetEagle", null }, { "fox_1", "DHPetFox", "DHPetFoxAnimation" },
            { "goat_1", "DHPetGoat", "DHPetGoatAnimation" }, { "horse_saddle", "DHPHorseSaddle", "DHPetListAnimation" },
            { "lion_1", "DHPetLion", "DHPetLionAnimation" }, { "owl_1", "DHPetOwl", null }, { "rhino_saddle", "DHPRhinoSaddle", "DHPetListAnimation" },
            { "rino_1", "DHPetRhinoceros", "DHPetRhinocerosAnim" }, { "spinosaurus_1", "DHSpinoSauria", "DHSpinoSauriaAnimation" },
            { "stag_1", "DHPetStag", "DHPetStagAnimation" }, { "tiger_saddle", "DHPTigerSaddle", "DHPetListAnimation" },
            { "tyannosaurus_1", "DHTyannoSauria", "DHTyannoSauriaAnimation" }, { "velociraptor_1", "DHVeloSauria", "DHVeloSauriaAnimation" },
            { "wolf_1", "DHPetWolf", "DHPetWolfAnimation" }, { "wolf_saddle", "DHPWolfSaddle", "DHPetListAnimation" } };
        for (int i = 0; i < pets.GetLength(0); i++)
            Prefab("Prefab/Pets/" + pets[i, 0], new[] { "DHPetEquipment", "UnityEngine.NavMeshAgent", pets[i, 1], pets[i, 2] ?? "UnityEngine.Animation", "UnityEngine.Animation" }.Distinct().ToArray());
        foreach (string bird in new[] { "DHPetCrow", "DHPetEagle", "DHPetOwl" })
            PlaceholderComponent(bird + ".m_Dummy_Animation", bird + "Animation", "UnityEngine.Animation");
        // a pet's bite lands halfway through its attack clip (the birds' clips play on their dummy, away from their AI)
        foreach (string pet in new[] { "bear", "fox", "wolf", "crocodile", "lion", "rhinoceros", "goat", "boar", "stag", "tyannosaurus", "velociraptor",
            "sponosaurus", "wolf_saddle", "tiger_saddle", "boar_saddle" })
            Clip(pet + "_attack", 1f, Event(0.5f, "OnPetHitToEnemy", 0));
        PlaceholderComponent("PetAIBase.objSkinMeshRender", "UnityEngine.SkinnedMeshRenderer");

        // The town's mail box: the popup holds the mail list's grid (in the popup's panel) and its exit; the rows are
        // made from the PostItem prefab, each with its button (OnReceiveMail, the mail's mission name as the click
        // parameter).
        PlaceholderComponent("DHTownUIManager.m_objMailBox", "UIPanel", "UIScrollView");
        PopupButtons("DHTownUIManager.m_objMailBox", "OnExitMailBoxList");
        AssetTable.Children["DHTownUIManager.m_objMailBox"].Insert(0, new SceneObject { Name = "MailList", Components = Types(new[] { "DHMailBoxUIGrid", "UIGrid" }) });
        PlaceholderComponent("DHMailBoxUIGrid.m_objUIManager", "BWMissionLoadText");
        Prefab("Prefab/UIGrid/PostItem", "DHPostItem");
        Button("DHPostItem.m_Button", "OnReceiveMail");

        // The town's other panels: the member id with the server's gifts and PvP rewards, the coupon entry,
        // the restore by password, the gem refund and the master-key panel; their texts are the town's. The coupon
        // and the restore panels each have a text field (tapped to type into) and a button that sends it; the
        // refund's button and its gem amount's arrows are the ones it shows once refunds are open.
        Type[] town;
        if (AssetTable.Scenes.TryGetValue("DHTown_", out town))
            AssetTable.Scenes["DHTown_"] = town.Concat(Types(new[] { "DHMemberIDCheck", "DHCouponCheck", "DHGiftCheck", "DHRefundCheck", "DHMasterCheck" })).Distinct().ToArray();
        foreach (string panel in new[] { "DHCouponCheck", "DHGiftCheck", "DHRefundCheck" })
            PlaceholderComponent(panel + ".m_objManager", "DHTownLoadText");
        foreach (string panel in new[] { "DHCouponCheck", "DHGiftCheck" })
            PlaceholderComponent(panel + ".uiobjIInput", "UIInput", "UILabel", "UnityEngine.BoxCollider");
        AssetTable.PlaceholderNames["DHCouponCheck.uiobjIInput"] = "CouponNumber";
        AssetTable.PlaceholderNames["DHGiftCheck.uiobjIInput"] = "RestorePassword";
        PopupButtons("DHCouponCheck", "OnCouponNum");
        PopupButtons("DHGiftCheck", "OnGiftBtn");
        Button("DHRefundCheck.m_Button", "OnRefundOK");
        PopupButtons("DHRefundCheck.uiobjIInput", "OnGemUp", "OnGemDown");

        // The skill room: each active skill's five levels are its buttons (the level as the click parameter); the
        // chosen level's gold and gem buttons are shown where the hero may buy it, and the notice popup has its OK.
        Scene("SkillScene", "DHSkillManager");
        Companion("DHSkillManager", "DHSkillLoadText");
        PlaceholderComponent("DHSkillManager.m_PopUp", "DHSkillNoticePopUp");
        PopupButtons("DHSkillManager.m_PopUp", "OnExitPopup");
        PopupButtons("DHSkillManager", "OnExitPetStore", "OnGotoItemShop");
        string[,] skills = { { "m_Activr_SkillOne", "OnSkillOne" }, { "m_Activr_SkillTwo", "OnSkillTwo" }, { "m_Active_SkillThree", "OnSkillThree" },
            { "m_Active_SkillFour", "OnSkillFour" }, { "m_Active_SkillFive", "OnSkillFive" }, { "m_Active_SkillSix", "OnSkillSix" } };
        for (int i = 0; i < skills.GetLength(0); i++)
            NumberedButtons("DHSkillManager." + skills[i, 0], skills[i, 1], 5);
        // Each passive skill's icon picks it (its level against 15 beside it).
        string[,] passives = { { "AtkUp", "OnPsvAtkUp" }, { "Criti_Ratio_Up", "OnPsvCriti_Ratio" }, { "Criti_Dmg_Up", "OnPsv_CritiDmg" },
            { "Move_SpeedUp", "OnPsvSpeedUp" }, { "HP_Up", "OnPsvHpUp" }, { "Armor_Up", "OnPsvArmorUp" }, { "Mp_Up", "OnPsvMpUp" } };
        for (int i = 0; i < passives.GetLength(0); i++)
            Button("DHSkillManager.m_sprPsv_" + passives[i, 0], passives[i, 1]);
        Button("DHSkillManager.m_GoldButton", "OnBothSkillLearnByGold");
        Button("DHSkillManager.m_GemButton", "OnBothSkillLearnByGem");
        ArrayLength("DHSkillManager.m_uiLearnBtn", 2);
    }
}
