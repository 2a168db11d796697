// The host's asset table for this part of the game (see HostAssets.cs).
using System.Collections.Generic;
using UnityEngine;

public static partial class HostAssets
{
    static partial void RegisterModes()
    {
        // The menu scenes' sound manager, made from its prefab when none is left from an earlier scene.
        Prefab("Prefab/UISoundManager", "DHUISoundManager");

        // Boss raid lobby: the chosen companions' slot panel and the notice popups.
        // The lobby's object is the lists' scroll view: the boss stage list (its rows made from BossRaid_Element,
        // each with its attack button) and the companion list (rows made from BossRaid_Friend, tapped to pick).
        // The boss maps DHSingleBossBattle_N are built like the story stages.
        Scene("DHBossRaidLobby", "DHBossRaidLobbyManager");
        Companion("DHBossRaidLobbyManager", "DHBossRaidLoadText", "UIScrollView", "UIPanel");
        PlaceholderComponent("DHBossRaidLobbyManager.m_Select_BossStage", "DHUIGridBossRaidScene", "UIGrid");
        Value("DHUIGridBossRaidScene.m_grid", null);
        SceneLink("DHUIGridBossRaidScene.m_BossRaidLobbyManager", "DHBossRaidLobbyManager");
        Prefab("Prefab/UIGrid/BossRaid_Element", "BossRaidList");
        PlaceholderComponent("BossRaidList.m_objButton", "DHBossStageOnClick", "UnityEngine.BoxCollider");
        PlaceholderComponent("DHBossRaidLobbyManager.m_Select_Friends", "DHUIGridBossRaidFriends");
        Prefab("Prefab/UIGrid/BossRaid_Friend", "DHBossRaidFriend", "UnityEngine.BoxCollider");
        // the start button, the way back to the stage list and the page arrows under the companion list, the notice
        // popup's close, the lobby's way to town and its exit popup (opened by the back key) with its OK and cancel
        PopupButtons("DHBossRaidLobbyManager.m_Select_Friends", "OnGotoBossRaid", "OnSelectdBossStage", "OnRightArrow", "OnLeftArrow");
        PopupButtons("DHBossRaidLobbyManager.m_PopUp", "OnExiPopup");
        Buttons("DHBossRaidLobby", "OnGotoTown");
        PopupButtons("DHBossRaidLobbyManager.m_objExitGamePopUp", "OnExitGame", "OnCancelExit");
        // Beside the hero stand the two companions picked in the lobby (DHGlobal.PlayerLists ONE and TWO); the opening camera,
        // after them, posts the raid's start, which sends them at the enemies.
        for (int stage = 1; stage <= 15; stage++)
        {
            Scene("DHSingleBossBattle_" + stage, "DHUIManager", "WayPointManager", "DHEnemyPosManager", "DHDungueonManager");
            Ground("DHSingleBossBattle_" + stage);
            foreach (ePlayerAI_UNIQUE unique in new[] { ePlayerAI_UNIQUE.ONE, ePlayerAI_UNIQUE.TWO })
                AddSceneObject("DHSingleBossBattle_" + stage, new SceneObject { Name = "PlayerAI_" + unique, Components = Types(new[] { "DHPlayerAIManager", "UnityEngine.NavMeshAgent" }),
                    Values = { { "m_ePlayerAI_Unique", unique }, { "position", new Vector3(unique == ePlayerAI_UNIQUE.ONE ? -2f : 2f, 0f, -1f) } } });
            AddSceneObject("DHSingleBossBattle_" + stage, new SceneObject { Name = "BWTouchScreenCamera", Components = Types(new[] { "BWTouchScreenCamera" }) });
        }
        Value("BWTouchScreenCamera.m_DHDungeonPoolManager", null);
        // A companion's sword is a trigger box in front of it (a kinematic body, as the hero's sword has); it holds the model
        // with the clips, whose swing events reach the sword above it; the companion's effects (its whirlwind) and the model's.
        Sword("DHPlayerAIManager.objSword", "DHSubWarriorSword", "UnityEngine.Rigidbody");
        Value("DHPlayerAIManager.objSword/Rigidbody.isKinematic", true);
        AssetTable.ParentLinks.Add("DHSubWarriorSword.m_RootTransform");
        Value("DHWarriorAIAnimFunction.m_PlaneFXManager", null); // taken from its effects object at its start
        PlaceholderComponent("DHPlayerAIManager.m_objPlayerAnimatonClip", "DHAIPlayerAnimation", "UnityEngine.Animation", "DHWarriorAIAnimFunction");
        AssetTable.PlaceholderParents["DHPlayerAIManager.m_objPlayerAnimatonClip"] = "objSword";
        AssetTable.ParentLinks.Add("DHWarriorAIAnimFunction.m_PlayerSword");
        foreach (string fx in new[] { "DHPlayerAIManager.objFxManager", "DHWarriorAIAnimFunction.m_ObjPlaneFXManager" })
        {
            PlaceholderComponent(fx, "DHPlaneFXManager", "UnityEngine.MeshRenderer");
            Value(fx + "/DHPlaneFXManager.m_bAIPlayer", true);
        }
        // its two swings (ATK, ATK1) turn the sword on and off
        foreach (string swing in new[] { "playeraianimation_attack01", "playeraianimation_attack02" })
            Clip(swing, 0.6f, Event(0.05f, "OnPlayAttackOff", 1), Event(0.3f, "OnPlayAttackOff", 0));
        // boss 1 (boss_1, play level 5) is the first chapter's champion; the others keep the stages' zombie middle boss
        AssetTable.SceneValues["DHSingleBossBattle_1"] = new Dictionary<string, object> { { "EPFactory.m_EnemyPos[0]/EFElementBase.Type_2", EnemyType.CHAMP_BOSS_DEADMAN } };
        PlaceholderComponent("DHBossRaidLobbyManager.m_BossRaidLeft", "DHBossRaidSlot");
        PlaceholderComponent("DHBossRaidLobbyManager.m_PopUp", "DHworldMap_NotiPopUp");
        PlaceholderComponent("DHBossRaidLobbyManager.m_objExitGamePopUp", "DHworldMap_NotiPopUp");
        ArrayLength("DHBossRaidSlot.uilabelInfo", 2);
        ArrayLength("DHBossRaidSlot.sprLevelOfBg", 2);
        ArrayLength("DHBossRaidSlot.sprPhoto", 2);

        // Crack of time: the lobby, the level select, and the battle (the dungeon root builds the hero, its pool
        // and sounds). The main view is the rank list's scroll view; the list's grid (its rows made from
        // InfiteRankElement, each with its info button) points back at the lobby; the player view shows a visited
        // player on a turntable.
        Scene("DHCrackOfTimeLobby", "DHCrackOfTimeLobby");
        Companion("DHCrackOfTimeLobby", "DHInfiniteLobbyLoadText");
        PlaceholderComponent("DHCrackOfTimeLobby.m_objMainLobby", "UIScrollView", "UIPanel");
        PlaceholderComponent("DHCrackOfTimeLobby.m_UIGridPannel", "UIGridInfiteRank", "UIGrid");
        AssetTable.PlaceholderParents["DHCrackOfTimeLobby.m_UIGridPannel"] = "m_objMainLobby";
        PopupButtons("DHCrackOfTimeLobby.m_objMainLobby", "OnRightArrow", "OnLeftArrow", "OnGotoCrackOfTime", "OnGotoTown");
        PopupButtons("DHCrackOfTimeLobby.m_objViewPlayer", "OnExitFriendView");
        SceneLink("DHUIGridRankingBase.m_objCrackOfTimeLobby", "DHCrackOfTimeLobby");
        Value("DHUIGridRankingBase.m_grid", null);
        Prefab("Prefab/UIGrid/InfiteRankElement", "DHInfiteRank");
        PlaceholderComponent("DHRankListBase.m_sprShowInfo", "UISprite", "LVUIEventListener", "UnityEngine.BoxCollider");
        AssetTable.PlaceholderNames["DHRankListBase.m_sprShowInfo"] = "OnShowPlayer";
        PlaceholderComponent("DHCrackOfTimeLobby.m_objViewPlayer", "DHVisitTimeAttackPlayer", "DHRankLoadText");
        PlaceholderComponent("DHVisitTimeAttackPlayer.m_objPlayer", "DHRotationMenu");
        VisitSlots("DHVisitTimeAttackPlayer");
        Scene("TimeAttackLvScene", "TimeAttackChapter");
        Companion("TimeAttackChapter", "DHTimeAttackLoadTxt");
        // the five steps are the level buttons (OnSelectLv, the level as its parameter); the start button, the way back
        NumberedButtons("TimeAttackChapter.m_uiSteps", "OnSelectLv", 5);
        Buttons("TimeAttackLvScene", "OnGotoCrackOfTime", "BackToLobby");
        Scene("CrackOfTime_Scene", "DHCrackOfTimeManager", "CrackOfTimeEnemyManager", "DHUIManager", "WayPointManager", "DHDungueonManager");
        // The spawner's marks stand in front of the hero; the first layout's killable enemies (the dead man and undead
        // man share the dead man's AI and clips, the bat keeps its animation on a child); the ground as on the stages.
        ArrayLength("CrackOfTimeEnemyManager.m_FXGround", 8);
        Value("CrackOfTimeEnemyManager.m_FXGround/Transform.localPosition", new Vector3(0f, 0f, 4f));
        Prefab("Prefab/Enemy/E_UnDeadman", "DHEnemy_DeadMan", "DHEnemyAnimation", "UnityEngine.Animation");
        Value("Prefab/Enemy/E_UnDeadman/DHEnemyAnimation.m_EnemyType", EnemyType.UNDEADMAN);
        Prefab("Prefab/Enemy/E_Bat", "DHEnemy_Bat");
        PlaceholderComponent("DHEnemy_Bat.m_Animation", "DHEnemyAnimation", "UnityEngine.Animation");
        Value("DHEnemy_Bat.m_Animation/DHEnemyAnimation.m_EnemyType", EnemyType.BAT);
        Ground("CrackOfTime_Scene");

        // Explore mode: the lobby (its ranking's grid of ExploreRankElement rows, the visit view) and the level select.
        Scene("ExploreModeLobby", "DHExploreModeLobby");
        Companion("DHExploreModeLobby", "DHExploreLobbyLoadText");
        PlaceholderComponent("DHExploreModeLobby.m_objViewPlayer", "DHVisitExploreModePlayer", "DHRankLoadText");
        PlaceholderComponent("DHVisitExploreModePlayer.m_objPlayer", "DHRotationMenu");
        VisitSlots("DHVisitExploreModePlayer");
        AssetTable.PlaceholderParents["DHExploreModeLobby.m_grid"] = "m_objMainLobby";
        PopupButtons("DHExploreModeLobby.m_objMainLobby", "OnGotoExploreLv", "OnGotoTown");
        PopupButtons("DHExploreModeLobby.m_objViewPlayer", "OnExitFriendView");
        Prefab("Prefab/UIGrid/ExploreRankElement", "DHExploreRank");
        // The enemies the explore lines and the time-attack layouts draw, each with the AI src holds for it, which plays
        // the kind its animation component names (the gordo and the goat share their middle bosses' AI; the skeleton
        // warrior is the archer's base); the champions that end an explore run or a layout's rows, alike with and
        // without _EX. The big bat champion has no AI of its own: it stands on the arachnid's, written from it.
        foreach (var enemy in new[] { new { Name = "E_Skeleton_Archer", AI = "DHEnemy_Skeleton_Archer", Anim = "DHEnemyAnimation", Type = EnemyType.SKELETON_ARCHER },
            new { Name = "E_SmallBomb", AI = "DHEnemy_BombMonster", Anim = "DHEnemyAnimation", Type = EnemyType.SMALL_BOMB },
            new { Name = "E_Skeleton_Warrior", AI = "DHEnemy_SkeletonWarroir2", Anim = "DHEnemyAnimation", Type = EnemyType.SKELETON_WARRIOR },
            new { Name = "E_Gordo", AI = "DHBoss_Middle_Gordo", Anim = "DHEnemyAnimation", Type = EnemyType.GORDO },
            new { Name = "E_goat", AI = "DHBoss_Middle_Goat", Anim = "DHEnemyAnimation", Type = EnemyType.GOAT },
            new { Name = "E_Infernal_Dog", AI = "DHEnemy_Infernal_Dog", Anim = "DHEnemyAnimation", Type = EnemyType.INFERNAL_DOG },
            new { Name = "E_Infernal_Dog_Gray", AI = "DHEnemy_Infernal_Dog", Anim = "DHEnemyAnimation", Type = EnemyType.INFERNAL_DOG_GRAY },
            new { Name = "E_Infernal_Dog_Red", AI = "DHEnemy_Infernal_Dog", Anim = "DHEnemyAnimation", Type = EnemyType.INFERNAL_DOG_RED },
            new { Name = "E_Gordo_MiddleBoss", AI = "DHBoss_Middle_Gordo", Anim = "DHMiddleBossAnimation", Type = EnemyType.MIDDLE_BOSS_GORDO },
            new { Name = "E_Goat_Boss", AI = "DHBoss_Middle_Goat", Anim = "DHMiddleBossAnimation", Type = EnemyType.MIDDLE_BOSS_GOAT },
            new { Name = "E_MiddlBoss_MaskMonster", AI = "DHEnemy_MiddleBoss_Mask", Anim = "DHMiddleBossAnimation", Type = EnemyType.MIDDLE_MASKER } })
        {
            Prefab("Prefab/Enemy/" + enemy.Name, enemy.AI, enemy.Anim, "UnityEngine.Animation");
            Value("Prefab/Enemy/" + enemy.Name + "/" + enemy.Anim + ".m_EnemyType", enemy.Type);
        }
        foreach (var champion in new[] { new { Name = "DeadMan", AI = "DHBoss_Champ_DeadMan", Type = EnemyType.CHAMP_BOSS_DEADMAN },
            new { Name = "Butcher", AI = "DHBoss_Champ_Butcher", Type = EnemyType.CHAMP_BOSS_BUTCHER },
            new { Name = "Arachnid", AI = "DHBoss_Chmap_Arachnid", Type = EnemyType.CHAMP_BOSS_ARACHNID },
            new { Name = "Whrinom", AI = "DHBoss_Champ_Wirinom", Type = EnemyType.CHAMP_BOSS_WIRINOM },
            new { Name = "BigBat", AI = "DHBoss_Chmap_Arachnid", Type = EnemyType.CHAMP_BOSS_BIG_BAT } })
            foreach (string name in new[] { "E_ChampBoss_" + champion.Name + "_EX", "E_ChampBoss_" + champion.Name })
                if (name != "E_ChampBoss_DeadMan") // the stages' (HostAssets.Stage.cs)
                {
                    Prefab("Prefab/Enemy/" + name, champion.AI, "DHChampBossAnimation", "UnityEngine.Animation");
                    Value("Prefab/Enemy/" + name + "/DHChampBossAnimation.m_EnemyType", champion.Type);
                }
        // their first attack hits halfway through, as the dead man's does
        foreach (string enemy in new[] { "skeleton_warrior_", "gordo_", "goat_", "infernal_dog_", "middle_boss_gordo_", "middle_boss_goat_", "middle_boss_mask_",
            "champ_boss_butcher_", "champ_boss_arachnid_", "champ_boss_wirinom_", "champ_boss_big_bat_" })
            Clip(enemy + ((int)EnemeyAnimtionID.ATTACK01 + 1), 2f, Event(1f, "OnEnemyHitPlayerSkill", 0));
        // the whirlwind champion's ground hit (a trigger that hurts the hero in it) and its whirlwind's dust
        PlaceholderComponent("DHBoss_Champ_Wirinom.m_HitGround", "DHBossGround", "UnityEngine.BoxCollider");
        Value("DHBoss_Champ_Wirinom.m_HitGround/BoxCollider.isTrigger", true);
        PlaceholderComponent("DHBoss_Champ_Wirinom.m_WhirlWind", "DHWhirlWindDustPos");
        // the bats keep their animation on a child
        foreach (string bat in new[] { "Blue", "Brown", "White" })
        {
            Prefab("Prefab/Enemy/E_Bat_" + bat, "DHEnemy_Bat");
            Value("Prefab/Enemy/E_Bat_" + bat + "/DHEnemy_Bat.m_Animation/DHEnemyAnimation.m_EnemyType", (EnemyType)System.Enum.Parse(typeof(EnemyType), "BAT_" + bat.ToUpper()));
        }
        // the effect the champions' and the mask's entrance plays (its clip Take_001)
        foreach (string ai in new[] { "DHBoss_Champ_DeadMan", "DHBoss_Champ_Butcher", "DHBoss_Chmap_Arachnid", "DHBoss_Champ_Wirinom", "DHEnemy_MiddleBoss_Mask" })
            PlaceholderComponent(ai + ".OnFXAnimation", "UnityEngine.Animation");
        // The soul fragment (crack of diamond) a champion drops on the explore and time-attack maps: the hero picks it up
        // by walking into its trigger, a child of the dropped object.
        Prefab("Prefab/Item/CrackOfDiamond");
        Prefab("Prefab/Item/CrackOfDiamond/Diamond", "DHCrackOfDiamond", "UnityEngine.BoxCollider");
        Value("Prefab/Item/CrackOfDiamond/Diamond/BoxCollider.isTrigger", true);
        Value("Prefab/Item/CrackOfDiamond/Diamond/BoxCollider.size", new Vector3(4f, 2f, 4f));
        // the shadow under the butcher champion, tinted from its renderer
        Prefab("Prefab/Blob/shadow", "UnityEngine.MeshRenderer");
        Scene("ExploreLvScene", "EXploreChapter");
        Companion("EXploreChapter", "DHExploreChpLoadText");
        PlaceholderComponent("EXploreChapter.m_UIGridManager", "UIGridExploreStep");
        // its five steps are the level buttons (OnSelectLv, the level as its parameter); the start button, the way back
        NumberedButtons("UIGridExploreStep.m_objSteps", "OnSelectLv", 5);
        Buttons("ExploreLvScene", "OnGotoExplore", "BackToLobby");

        // PvP: lobby, matchmaking, battle.
        Scene("PVP_LobbyScene", "PvpLobbyManager");
        Companion("PvpLobbyManager", "DHPvPRankLoadText");
        // The main view's rank list: a scroll view holding the grid of PvpRankElement rows (each with its visit
        // button), which asks the server for the ranks and mine (LOAD_PVP_RANK, LOAD_PVP_MYRANK).
        PlaceholderComponent("PvpLobbyManager.m_UIGridPannel", "UIScrollView", "UIPanel");
        AssetTable.PlaceholderParents["PvpLobbyManager.m_UIGridPannel"] = "m_uiMainObject";
        AssetTable.Children["PvpLobbyManager.m_UIGridPannel"] = new List<SceneObject> { new SceneObject { Name = "DHPVPRank_UIGRID",
            Components = Types(new[] { "DHPVPRank_UIGRID", "UIGrid" }) } };
        SceneLink("DHPVPRank_UIGRID.m_objPvpLobbyManager", "PvpLobbyManager");
        Value("DHPVPRank_UIGRID.m_grid", null);
        Prefab("Prefab/UIGrid/PvpRankElement", "DHPVPRankElement");
        PlaceholderComponent("DHPVPRankElement.m_sprShowInfo", "UISprite", "LVUIEventListener", "UnityEngine.BoxCollider");
        AssetTable.PlaceholderNames["DHPVPRankElement.m_sprShowInfo"] = "OnVisit";
        ArrayLength("PvpLobbyManager.m_uiEnters", 4);
        PlaceholderComponent("PvpLobbyManager.m_objViewPlayer", "PVPVisitManager", "DHRankLoadText");
        PlaceholderComponent("PVPVisitManager.m_PivotCharacter", "DHRotationMenu");
        // the main view's entry button opens the entry popup (its four entrances: a key, 10 gems, two ads; and its close),
        // its reward info button the reward popup (with its close), its arrows page the rank list; the error notice's two
        // closes; the visit view's exit and its gear slots
        PopupButtons("PvpLobbyManager.m_uiMainObject", "OnEnter", "onExitPvpLobby", "RewardInfo", "OnRightArrow", "OnLeftArrow");
        PopupButtons("PvpLobbyManager.m_objPvpEnterPopup", "GotoPvpByKey", "GotoPvpByGem10", "GotoPvpByAds1", "GotoPvpByAds2", "OnExitPopUp_PVP");
        PopupButtons("PvpLobbyManager.m_objPvpEnter_Error_PopUp", "OnExitPopUp_Error", "Notic_OK");
        PopupButtons("PvpLobbyManager.m_objRewardPp", "OnExittRewardPp");
        PopupButtons("PvpLobbyManager.m_objViewPlayer", "OnExitFriendView");
        VisitSlots("PVPVisitManager");
        // The matchmaking screen, with its way back to the lobby (which gives the spent key back).
        Scene("PVP_EnterScene", "PvpLobbyEnterManager");
        Buttons("PVP_EnterScene", "OnExitToLobby");
        Companion("PvpLobbyEnterManager", "DHPvPRankLoadText");
        Prefab("Prefab/Players/PVPPlayer", "PVPPlayerManager", "UnityEngine.BoxCollider");
        Prefab("Prefab/Players/PVPPlayer_Female_Archer", "PVPPlayerManager", "UnityEngine.BoxCollider");
        // The rival, tagged "enemy" (its sword finds its root by that tag, also on the matchmaking screen), fights as its
        // prefab's kind: its model receives the events of its clips (a warrior's or an archer's, the hero's clips of that
        // kind) and holds a sword, a trigger box in front of it as the hero's is, that hits the hero while a swing has it
        // on; the archer takes the battle's pool, whose arrows are the archer hero's (FX/Arrow_Player).
        AssetTable.Tags[typeof(PVPPlayerManager)] = "enemy";
        foreach (string rival in new[] { "Prefab/Players/PVPPlayer", "Prefab/Players/PVPPlayer_Female_Archer" })
        {
            Value(rival + "/BoxCollider.center", new Vector3(0f, 1f, 0f));
            Value(rival + "/BoxCollider.size", new Vector3(1f, 2f, 1f));
        }
        Value("Prefab/Players/PVPPlayer_Female_Archer/PVPPlayerManager.m_SelectedPVPAIPlayer", PLAYER.FEMALE_ARCHER);
        PlaceholderComponent("PVPPlayerManager.AnimPlayer", "DHPlayerPVPEqupment", "UnityEngine.Animation", "DHPVPWAnimFunction");
        PlaceholderComponent("Prefab/Players/PVPPlayer_Female_Archer/PVPPlayerManager.AnimPlayer", "DHPlayerPVPEqupment", "UnityEngine.Animation",
            "DHPVPFemaleArcherAnimFunction");
        Sword("DHPVPWAnimFunction.m_PlayerSword", "DHPVPSword");
        Sword("DHPVPFemaleArcherAnimFunction.m_PlayerSword", "DHPVPSword");
        Value("DHPVPSword.m_RootTransform", null);
        Value("DHPVPFemaleArcherAnimFunction.PoolManager", null);
        PlaceholderComponent("PVPPlayerManager.m_PlaneFxManager", "UnityEngine.MeshRenderer");
        Value("DHPlayerPVPEqupment.m_Body", new Material((Shader)null));
        Value("DHPlayerPVPEqupment.m_BodyPants", new Material((Shader)null));
        Value("DHPlayerPVPEqupment.m_Foot", new Material((Shader)null));
        Scene("PVP_BattleScene", "DHDungueonManager");
        Ground("PVP_BattleScene");
        Prefab("Prefab/UIRoot_2d_PvpInGame", "PVPUIManager", "DHInGameLoadText");
        // the hero's critical hits show their damage; the winner's heat wave
        PlaceholderComponent("PVPUIManager.m_PopUpCritical", "DHCritical");
        PlaceholderComponent("PVPPlayerManager.m_objWave", "DHWave", "UnityEngine.MeshRenderer");
        Value("PVPUIManager.target", null);

        // Defence battlefield: the stage list and the battlefield.
        Scene("DefStageListScene", "GDStageManager");
        PopupButtons("GDStageManager.m_objPannel", "OnStageNumber 1", "OnStageNumber 2", "OnStageNumber 3");
        Buttons("DefStageListScene", "OnBackToTown", "OnRightArrow", "OnLeftArrow");
        // The battlefield is built like a story stage (the dungeon root builds its pool, controller and sounds; its enemy
        // line and the ground); its way back to town is the pause menu's.
        Scene("DFBattlefield_1", "DFBattlefieldManger", "DHUIManager", "WayPointManager", "DHEnemyPosManager", "DHDungueonManager");
        Ground("DFBattlefield_1");
    }

    /// <summary>A mode lobby's visit view (of that class): a button on each gear slot of the shown player's card, which
    /// opens the gear popup, and the popup's exit.</summary>
    static void VisitSlots(string visit)
    {
        PopupButtons(visit + ".m_objUIPlayer", "OnSlot_Ring", "OnSlot_Shoulder", "OnSlot_Pants", "OnSlot_WP", "OnSlot_Neck", "OnSlot_Helmet",
            "OnSlot_Shield", "OnSlot_Foot", "OnSlot_Wing");
        PopupButtons(visit + ".m_objPopUp", "OnExitPopup");
    }
}
