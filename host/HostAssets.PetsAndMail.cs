// The host's asset table for this part of the game (see HostAssets.cs).
using System;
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
        // The pet's gear list (the weapons the hero holds, one PetItem row each) scrolls in the store's
        // panel (the list finds its own grid); the chosen pet's model is made from its prefab under Pets/.
        PlaceholderComponent("DHPetStoreManager.m_PetInventory", "DHUIGrid_WP_Pet", "UIGrid");
        Value("DHUIGridPetBase.m_grid", null);
        AssetTable.SceneLinks["DHUIGridPetBase.m_objPetyManager"] = typeof(DHPetStoreManager);
        Prefab("Prefab/UIGrid/PetItem", "DHItem_Pet");
        // The owned pets' list (three to a page, paged by OnLeftMove/OnRightMove), scrolling in the store's panel:
        // its rows are made from the PetElement prefab, each picking its pet (shown on the list's PetPosition).
        PlaceholderComponent("DHPetStoreManager.m_pannelPetList", "DHUIGrid_PetList", "UIGrid");
        Prefab("Prefab/UIGrid/PetElement", "DHPetItem");
        foreach (string pet in new[] { "bear_1", "boar_1", "boar_saddle", "crocodile_1", "crow_1", "eagle_1", "fox_1", "goat_1", "horse_saddle", "lion_1",
            "owl_1", "rhino_saddle", "rino_1", "spinosaurus_1", "stag_1", "tiger_saddle", "tyannosaurus_1", "velociraptor_1", "wolf_1", "wolf_saddle" })
            Prefab("Prefab/Pets/" + pet, "DHPetEquipment", "UnityEngine.NavMeshAgent");

        // The town's mail box: the popup is the mail list's grid; its rows are made from the PostItem prefab,
        // each with its button (OnReceiveMail, the mail's mission name as the click parameter). The grid
        // scrolls in the town HUD's panel.
        PlaceholderComponent("DHTownUIManager.m_objMailBox", "DHMailBoxUIGrid", "UIGrid");
        PlaceholderComponent("DHMailBoxUIGrid.m_objUIManager", "BWMissionLoadText");
        Prefab("Prefab/UIGrid/PostItem", "DHPostItem");
        PlaceholderComponent("DHPostItem.m_Button", "LVUIEventListener");
        Type[] hud;
        if (AssetTable.Companions.TryGetValue(typeof(DHSmithyManager), out hud))
            AssetTable.Companions[typeof(DHSmithyManager)] = hud.Concat(new[] { typeof(UIPanel), typeof(UIScrollView) }).Distinct().ToArray();

        // The town's other panels: the member id with the server's gifts and PvP rewards, the coupon entry,
        // the restore by password, the gem refund and the master-key panel; their texts are the town's.
        Type[] town;
        if (AssetTable.Scenes.TryGetValue("DHTown_", out town))
            AssetTable.Scenes["DHTown_"] = town.Concat(Types(new[] { "DHMemberIDCheck", "DHCouponCheck", "DHGiftCheck", "DHRefundCheck", "DHMasterCheck" })).Distinct().ToArray();
        foreach (string panel in new[] { "DHCouponCheck", "DHGiftCheck", "DHRefundCheck" })
            PlaceholderComponent(panel + ".m_objManager", "DHTownLoadText");
        foreach (string panel in new[] { "DHCouponCheck", "DHGiftCheck" })
            PlaceholderComponent(panel + ".uiobjIInput", "UIInput", "UILabel");

        // The skill room.
        Scene("SkillScene", "DHSkillManager");
        Companion("DHSkillManager", "DHSkillLoadText");
        PlaceholderComponent("DHSkillManager.m_PopUp", "DHSkillNoticePopUp");
        foreach (string skill in new[] { "m_Activr_SkillOne", "m_Activr_SkillTwo", "m_Active_SkillThree", "m_Active_SkillFour", "m_Active_SkillFive", "m_Active_SkillSix" })
            ArrayLength("DHSkillManager." + skill, 5);
        ArrayLength("DHSkillManager.m_uiLearnBtn", 2);
    }
}
