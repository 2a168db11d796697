// The host's asset table for this part of the game (see HostAssets.cs).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class HostAssets
{
    static partial void RegisterTown()
    {
        // The intro story, shown once before the first visit to the town, with its skip button (its label's).
        Scene("DHIntroScene", "DHIntroManager");
        Button("DHIntroManager.m_uiSkip", "OnSkip");
        Companion("DHIntroManager", "DHIntroLoadText");
        ArrayLength("DHIntroManager.ntextureSinario", 10);

        // The town: the dungeon root builds the town's pool (the hero), the player controller and the
        // sound manager from the scene name (so the scene leaves those fields unset); the pool finds
        // the town manager by its tag. The town HUD sits on the smithy's object, and the tutorial
        // talks to it; the HUD's popups start closed.
        Scene("DHTown_", "DHTownManager", "DHSmithyManager", "DHTutorial_Town", "WayPointManager", "DHDungueonManager");
        Value("DHUIScene.m_PoolManager", null);
        Value("DHUIScene.m_PlayerController", null);
        Value("DHUIScene.m_SoundManager", null);
        AssetTable.Tags[typeof(DHTownManager)] = "TownManager";
        PlaceholderComponent("DHTownManager.m_objMissionlanguage", "BWMissionLoadText");
        Companion("DHSmithyManager", "DHTownUIManager", "DHTownLoadText");
        AssetTable.SceneLinks["DHSmithyManager.m_objTownManager"] = typeof(DHTownManager);
        Value("DHTownUIManager.m_LoadTextBase", null);
        Inactive("DHTownUIManager.m_objMailBox");
        Inactive("DHTownUIManager.m_objMissionList");
        Inactive("DHTownUIManager.m_objPortal");
        Inactive("DHTownUIManager.m_objWorldMapPopup");
        Inactive("DHTownUIManager.m_objPetStorePopup");
        // The town menu's entries: the item shop, the inventory and the world map. The pet store's entry, GOTO_PETSTORE,
        // is on its popup (the refusal below hero level 5 closes the popup).
        HudButtons("DHTown_", eID.GOTO_ITEMSHOP_DEFAULT, eID.WANT_TO_INVENTORY, eID.GOTO_WORLDMAP);
        AssetTable.Children["DHTownUIManager.m_objPetStorePopup"] = new List<SceneObject> { new SceneObject { Name = "GOTO_PETSTORE",
            Components = new[] { typeof(DHUIButtonMessage), typeof(BoxCollider) }, Values = { { "m_eID", eID.GOTO_PETSTORE }, { "m_EVentType", eEventType.BUTTON } } } };
        // The town HUD's options: background music, sound effects, joystick or touch control, data reset.
        HudButtons("DHTown_", eID.FX_BG_ON_OFF, eID.FX_EF_ON_OFF, eID.SELECTED_JOYSTIC, eID.SELECTED_TOUCH, eID.RESET_DATA);
        // The ground the hero walks on.
        Ground("DHTown_");
        // The town's places: each a trigger zone (its script and a box collider) around the point the nav buttons
        // walk the hero to, set on a circle around the start point so that the way to one passes by no other. The
        // shop's and the inventory's point, where the hero also comes back out, is just past the zone: the walk
        // there goes in through the zone, and the hero put back there stands outside it.
        string[,] places = { { "DHGotoShop", "m_ItemShopPoint" }, { "DHGateToWorld", "m_PortalPoint" }, { "DHGotoPetStore", "m_PetStorePoint" },
            { "DHGotoMailBox", "m_PostOfficePoint" }, { "DHGotoInventory", "m_InventoryPoint" }, { "DHGotoMission", "m_MissionPoint" },
            { "DHGotoWorldMap", "m_GateToWorld" }, { "DHGotoGachar", "m_GacharPoint" } };
        for (int i = 0; i < places.GetLength(0); i++)
        {
            SceneObject zone = new SceneObject { Name = places[i, 0], Components = Types(new[] { places[i, 0], "UnityEngine.BoxCollider" }) };
            Vector3 way = new Vector3(Mathf.Cos(i * Mathf.PI / 4f), 0f, Mathf.Sin(i * Mathf.PI / 4f));
            zone.Values["position"] = 10f * way;
            zone.Values["isTrigger"] = true;
            zone.Values["size"] = new Vector3(2f, 20f, 2f);
            AddSceneObject("DHTown_", zone);
            Value("DHTownManager." + places[i, 1] + "/Transform.position", (places[i, 0] == "DHGotoShop" || places[i, 0] == "DHGotoInventory" ? 12.5f : 10f) * way);
        }
        Inactive("DHTownUIManager.m_objSmithyPopup");
        // The town menu's icons are its nav buttons (the tutorial switches an icon's collider off once used);
        // beside them the smithy, the ranking and the defence battlefield.
        string[,] icons = { { "m_objItemShopIcon", "GotoItemShopNav" }, { "m_objPortalIcon", "GotoPortalNav" }, { "m_objPetIcon", "GotoPetStoreNav" },
            { "m_objMailBoxIcon", "GotoPostOfficeNav" }, { "m_objInventoryIcon", "GotoInvetoryNav" }, { "m_objMissionIcon", "GotoMissionNav" },
            { "m_objWorldMapIcon", "GotoWorldMapNav" } };
        for (int i = 0; i < icons.GetLength(0); i++)
            Button("DHTownUIManager." + icons[i, 0], icons[i, 1]);
        Buttons("DHTown_", "OnGotoSmith", "GotoHeroRank", "GotoDefenceMode", "OnGotoRenrevia");
        // The world map gate's popup is the stage entry panel (DHTownJoinGame, with the town's texts, its buff and
        // auto skill buttons and its connection notice) and its start button into the world map.
        PlaceholderComponent("DHTownUIManager.m_objWorldMapPopup", "DHTownJoinGame");
        PopupButtons("DHTownUIManager.m_objWorldMapPopup", "OnGotoWorldMap");
        SceneLink("DHTownJoinGame.m_objUITownManager", "DHTownUIManager");
        foreach (string button in new[] { "m_AutoSkillBtn", "m_Attack_10", "m_Defence_10" })
            PlaceholderComponent("DHTownJoinGame." + button, "UISprite", "UnityEngine.BoxCollider");
        // The portal menu: the challenge panel with its locks, and its three buttons on it.
        PlaceholderComponent("DHTownUIManager.m_objPortal", "DHJoinWorldMode");
        AssetTable.SceneLinks["DHJoinWorldMode.m_UIGameManager"] = typeof(DHTownUIManager);
        Button("DHTownUIManager.m_objTimeAttackBtn", "OnTimeAttackMode", "m_objPortal");
        Button("DHTownUIManager.m_objExploreBtn", "OnExploreMode", "m_objPortal");
        Button("DHTownUIManager.m_objBossRaidBtn", "OnBossRaidMode", "m_objPortal");
        // The mission board: the daily, weekly, monthly and achievement lists (one grid here, as the scene's tabs
        // are not written) in the board's panel beside its exit, rows made from the Item_Mission prefab, with the
        // mission texts.
        string[] grids = { "DHDayMissionUIGrid", "DHWeekendMissionUIGrid", "DHMonthMissionUIGrid", "DHAchieveMissionUIGrid", "DHAchieveMissionUIGrid2",
            "DHAchieveMissionUIGrid3", "DHAchieveMissionUIGrid4", "DHAchieveMissionUIGrid5", "DHAchieveMissionUIGrid6", "DHAchieveMissionUIGrid7" };
        PlaceholderComponent("DHTownUIManager.m_objMissionList", "UIPanel", "UIScrollView");
        PopupButtons("DHTownUIManager.m_objMissionList", "OnExitMissionList");
        AssetTable.Children["DHTownUIManager.m_objMissionList"].Insert(0, new SceneObject { Name = "MissionList", Components = Types(grids.Concat(new[] { "UIGrid" }).ToArray()) });
        foreach (string grid in grids)
            PlaceholderComponent(grid + ".m_objInventoryManager", "BWMissionLoadText");
        Prefab("Prefab/UIGrid/Item_Mission", "BWMissionItem");
        Companion("DHTutorial_Town", "DTutorialTownLoadText");
        AssetTable.SceneLinks["DHTutorial_Town.m_ObjTutorialManger"] = typeof(DHTownUIManager);

        // The hero (its model is the child named "Player", its walk a NavMeshAgent) and the camera that follows it.
        Prefab("Prefab/Players/Player", "DHPlayerManager", "UnityEngine.NavMeshAgent");
        Prefab("Prefab/Players/Player_Female_Archer", "DHPlayerManager", "UnityEngine.NavMeshAgent");
        PlaceholderComponent("DHPlayerManager.AnimPlayer", "DHPlayerEquiptment", "UnityEngine.Animation", "DHWarriorAnimFunction");
        // the archer's model receives her own clips' events
        PlaceholderComponent("Prefab/Players/Player_Female_Archer/DHPlayerManager.AnimPlayer", "DHPlayerEquiptment", "UnityEngine.Animation", "DHFemaleArcherAnimFunction");
        AssetTable.PlaceholderNames["DHPlayerManager.AnimPlayer"] = "Player";
        PlaceholderComponent("DHPlayerManager.m_PlaneFxManager", "UnityEngine.MeshRenderer");
        PlaceholderComponent("DHPlaneFXManager.m_LefttTransform", "UnityEngine.MeshRenderer");
        PlaceholderComponent("DHPlayerAnimation.m_objAnimatonClip", "UnityEngine.Animation");
        PlaceholderComponent("DHPlaneFXManager.m_LefttTransform", "UnityEngine.MeshRenderer");
        PlaceholderComponent("DHPlayerAnimation.m_objAnimatonClip", "UnityEngine.Animation");
        PlaceholderComponent("DHPlaneFXManager.objWhirlWindFX", "DHWhirlWindDustPos");
        Prefab("Prefab/MainCamera", "PNGFollowCamera");
        // the game camera (it greys out on the hero's death)
        PlaceholderComponent("PNGFollowCamera.m_MainCamera", "UnityEngine.Camera", "SpaceDistortion", "GrayscaleEffect");
        PlaceholderComponent("PNGFollowCamera.m_FadeInOutPlan", "UnityEngine.MeshRenderer");
        PlaceholderComponent("PNGFollowCamera.m_FadeTitleName", "UnityEngine.MeshRenderer");
        PlaceholderComponent("PNGFollowCamera.m_FogPlan", "UnityEngine.MeshRenderer");
        PlaceholderComponent("PNGFollowCamera.m_RedWarningPlan", "UnityEngine.MeshRenderer");
        PlaceholderComponent("PNGFollowCamera.m_AnimationObj", "UnityEngine.Animation");

        // The world map: its manager, the tutorial that talks to it, and the six chapter screens of
        // nine stage buttons each.
        Scene("DHWorldMap", "DHWorldMapManager", "DHTutorial_Worldmap", "BWChapter_1", "BWChapter_2", "BWChapter_3", "BWChapter_4", "BWChapter_5", "BWChapter_6");
        Inactive("DHWorldMapManager.m_objNeedKeyPopup");
        Companion("DHTutorial_Worldmap", "DHWorldMapTutorialLoadTxt");
        AssetTable.SceneLinks["DHTutorial_Worldmap.m_Manager"] = typeof(DHWorldMapManager);
        ArrayLength("BWChapterBase.m_Chapter", 9);
        // its skill icon, its PvP entry and its way back to town; the difficulty buttons, whose click parameter names
        // the difficulty
        Buttons("DHWorldMap", "OnGotoSkill", "OnGotoPvp", "OnBackToTown");
        List<SceneObject> map = AssetTable.SceneObjects["DHWorldMap"];
        map.RemoveAll(o => o.Name == "OnSelectMode");
        foreach (string mode in new[] { "NORMAL", "HARD", "HERO", "HELL_GATE" })
            map.Add(new SceneObject { Name = "OnSelectMode", Components = Types(new[] { "LVUIEventListener", "UnityEngine.BoxCollider" }), Values = { { "m_OnClickParam", mode } } });
        PlaceholderComponent("BWChapterBase.m_Chapter", "UISprite", "UIButton", "LVUIEventListener");
        // its stage buttons relay OnSelectStage with their "chapter_stage" parameter
        AssetTable.PlaceholderNames["BWChapterBase.m_Chapter"] = "OnSelectStage";
    }

    /// <summary>A scene's placeholder object ("Type.field") as a button of that click name, on the given placeholder of the same owner.</summary>
    static void Button(string field, string click, string onField = null)
    {
        PlaceholderComponent(field, "LVUIEventListener", "UnityEngine.BoxCollider");
        AssetTable.PlaceholderNames[field] = click;
        if (onField != null) AssetTable.PlaceholderParents[field] = onField;
    }

    /// <summary>Buttons that a scene holds: each an object of that click name with the game's click relay.</summary>
    static void Buttons(string scene, params string[] clicks)
    {
        foreach (string click in clicks)
            AddSceneObject(scene, new SceneObject { Name = click, Components = Types(new[] { "LVUIEventListener", "UnityEngine.BoxCollider" }) });
    }
}
