// The host's asset table: which start classes each scene holds (the scenes themselves are not written), and
// which components a prefab has where the game reaches for one. Class names are looked up in the game's
// assembly, so a class left out of the build only leaves its object out of the scene.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class HostAssets
{
    public const string FirstScene = "DHLogo";

    static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>
    {
        { "DHLogo", new[] { "SingltonObject", "DHLogo", "PermissionTest" } },
        { "WarnningScene", new[] { "DHWarning" } },
        { "DHTitleScene", new[] { "DHTitleManager" } },
        { "DHAdsLoaderScene", new[] { "DHAdsLoaderscene" } },
        { "DHLoaderScene", new[] { "DHLoaderScene" } },
        { "DHShortLoaderScene", new[] { "DHLoaderScene" } },
        { "FraudScene", new[] { "DHFraudPage" } },
        { "DHLobby", new[] { "BWLobbyManager" } },
        { "DHIntroScene", new[] { "DHIntroManager" } },
        { "DHTown_", new[] { "DHTownManager", "DHTownPoolManager", "DHDungeonController", "DHSmithyManager", "DHTownUIManager", "DHTutorial_Town" } },
        { "DHWorldMap", new[] { "DHWorldMapManager", "BWChapter_1", "BWChapter_2", "BWChapter_3", "BWChapter_4", "BWChapter_5", "BWChapter_6", "DHTutorial_Worldmap" } },
        { "DHInventoryScene", new[] { "DHInventoryPopup_Manager" } },
        { "DHItemShop", new[] { "DHItemShopManager", "DHItemShopPopUpManager", "AdManager", "Prime31.IOS_ANDROID_EventListener" } },
        { "BWPetStoreScene", new[] { "DHPetStoreManager", "DHPopUp_PetManager" } },
        { "SkillScene", new[] { "DHSkillManager" } },
        { "DHRankScene", new[] { "DHRankManager", "DHRankUIGrid_World", "DHVisitFriendManager" } },
        { "DHBossRaidLobby", new[] { "DHBossRaidLobbyManager" } },
        { "DHCrackOfTimeLobby", new[] { "DHCrackOfTimeLobby" } },
        { "CrackOfTime_Scene", new[] { "DHCrackOfTimeManager", "CrackOfTimeEnemyManager", "DHUIManager" } },
        { "ExploreModeLobby", new[] { "EXploreChapter" } },
        { "PVP_LobbyScene", new[] { "PvpLobbyManager" } },
        { "PVP_EnterScene", new[] { "PvpLobbyEnterManager" } },
        { "PVP_BattleScene", new[] { "PVPUIManager", "PVPPlayerManager" } },
        { "DefStageListScene", new[] { "GDStageManager" } },
        { "DFBattlefield_1", new[] { "DFBattlefieldManger" } },
    };

    /// <summary>Components that a start class's object carries beside it, where the class reaches for them.</summary>
    static readonly Dictionary<string, string[]> Companions = new Dictionary<string, string[]>
    {
        { "DHLoaderScene", new[] { "DHLoagingTipLoadText" } },
        { "BWLobbyManager", new[] { "DHLobbyLoadText" } },
    };

    /// <summary>Lengths of the array fields a scene fills and the code indexes ("Type.field").</summary>
    static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
    {
        { "DHWarning.strWarnMessage", 4 },
        { "DHWarning.strPressMessage", 4 },
        { "BWLobbyManager.m_UIPrice", 6 },
    };

    /// <summary>Components that a placeholder object of a scene carries, where the code reaches for one ("Type.field").</summary>
    static readonly Dictionary<string, string[]> PlaceholderComponents = new Dictionary<string, string[]>
    {
        { "DHLoaderScene.m_LoaderBg", new[] { "UITexture" } },
    };

    public static void Register()
    {
        foreach (KeyValuePair<string, string[]> field in PlaceholderComponents)
            AssetTable.PlaceholderComponents[field.Key] = Types(field.Value);
        foreach (KeyValuePair<string, int> array in ArrayLengths)
            AssetTable.ArrayLengths[array.Key] = array.Value;
        foreach (KeyValuePair<string, string[]> scene in Scenes)
            AssetTable.Scenes[scene.Key] = Types(scene.Value);
        for (int chapter = 1; chapter <= 10; chapter++)
            for (int stage = 1; stage <= 9; stage++)
                AssetTable.Scenes["DHChapter" + chapter + "_" + stage] = Types(stage == 9
                    ? new[] { "DHUIManager", "DHDungeonController", "DHEnemyPosManager", "BWStageBossManager" }
                    : new[] { "DHUIManager", "DHDungeonController", "DHEnemyPosManager" });
        foreach (KeyValuePair<string, string[]> companion in Companions)
        {
            Type[] owner = Types(new[] { companion.Key });
            if (owner.Length == 1) AssetTable.Companions[owner[0]] = Types(companion.Value);
        }
    }

    static Type[] Types(string[] names)
    {
        List<Type> types = new List<Type>();
        foreach (string name in names)
        {
            Type type = typeof(DHGlobal).Assembly.GetType(name) ?? typeof(UIWidget).Assembly.GetType(name);
            if (type != null) types.Add(type);
        }
        return types.ToArray();
    }
}
