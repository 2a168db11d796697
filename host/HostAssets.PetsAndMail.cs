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
        Companion("DHPetStoreManager", "DHLoadInventroyText");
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

        // The skill room.
        Scene("SkillScene", "DHSkillManager");
        Companion("DHSkillManager", "DHSkillLoadText");
        PlaceholderComponent("DHSkillManager.m_PopUp", "DHSkillNoticePopUp");
        foreach (string skill in new[] { "m_Activr_SkillOne", "m_Activr_SkillTwo", "m_Active_SkillThree", "m_Active_SkillFour", "m_Active_SkillFive", "m_Active_SkillSix" })
            ArrayLength("DHSkillManager." + skill, 5);
        ArrayLength("DHSkillManager.m_uiLearnBtn", 2);
    }
}
