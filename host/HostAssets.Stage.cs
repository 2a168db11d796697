// The host's asset table for this part of the game (see HostAssets.cs).
using UnityEngine;
public static partial class HostAssets
{
    static partial void RegisterStage()
    {
        // The story stages DHChapterN_M: the HUD, the way points, the enemy lines and the dungeon root,
        // which builds the chapter's pool (the hero), the player controller and the sound manager
        // from the scene name. Stage 9 of each chapter is its boss map: BWStageBossManager puts the
        // game in STAGE_BOSS mode (the boss talk, the chapter clear check).
        for (int chapter = 1; chapter <= 10; chapter++)
            for (int stage = 1; stage <= 9; stage++)
            {
                if (stage == 9)
                    Scene("DHChapter" + chapter + "_" + stage, "BWStageBossManager", "DHBossCameraSetup", "DHUIManager", "WayPointManager", "DHEnemyPosManager", "DHDungueonManager");
                else
                    Scene("DHChapter" + chapter + "_" + stage, "DHUIManager", "WayPointManager", "DHEnemyPosManager", "DHDungueonManager");
                // the ground the hero lands on, its top at y = 0 where the enemies rise to
                AssetTable.SceneObjects["DHChapter" + chapter + "_" + stage] = new System.Collections.Generic.List<SceneObject> { new SceneObject {
                    Name = "Ground", Components = new[] { typeof(BoxCollider) }, Values = { { "center", new Vector3(0f, -0.5f, 0f) }, { "size", new Vector3(400f, 1f, 400f) }, { "tag", "ground" } } } };
            }

        // The battle HUD: each skill button carries its message (icon, highlight, cover, grey icon).
        Companion("DHUIManager", "DHInGameLoadText", "BWMissionLoadText", "Share");
        HudButton("BWUIManagerBase.m_Attack_Basic", eID.ATTACK_HOR_RIGHT);
        foreach (string button in new[] { "m_Attack_LandTremor", "m_Attack_Whilwing", "m_Attack_shield", "m_PowerMoveUp_BTN", "m_CountAttack", "m_FuriousAttack" })
            PlaceholderComponent("BWUIManagerBase." + button, "DHUIButtonMessage", "UnityEngine.BoxCollider");
        PlaceholderComponent("BWUIManagerBase.m_Joystic", "BWJoystics");
        // the joystick's cameras draw the UI layer, so the camera found for the hero's layer is the game camera
        Value("BWJoystics.m_Camera/GameObject.layer", 5);
        Value("BWJoystics.m_colliderCamera/GameObject.layer", 5);
        // the rage gauge (a touch on it when full) and the auto-attack button, shown where auto attack is offered
        HudButton("DHUIManager.m_BackGroundTrans", eID.UNLIMITED_MODE_START);
        HudButton("BWUIManagerBase.m_AutoAttackBtn", eID.AUTO_ATTACK);
        // The result board: exit, once more, the gem revive (offered on a loss) and the not-enough-gems popup whose touch leads to the shop.
        PlaceholderComponent("DHUIManager.m_ResultBoard", "UIGameResult");
        PlaceholderComponent("PVPUIManager.m_ResultBoard", "UIGameResult");
        HudButton("UIGameResult.m_objExit", eID.GOTO_MENU);
        HudButton("UIGameResult.m_objOnceMore", eID.RESTART_GAME);
        HudButton("UIGameResult.m_objRevive", eID.REVIVAL_PLAYER_INGAME);
        HudButton("UIGameResult.m_objNeedGemPopup", eID.GOTO_ITEMSHOP_GEM);
        // the clear screen after the last stage of a tier
        Scene("DHClearMode", "DHClearMode");
        PlaceholderComponent("BWUIManagerBase.m_PauseMenu", "DHPausePopUp");
        // the hero is found by tag on the first frame (the camera that draws him greys out on his death)
        Value("DHUIManager.target", null);

        // The enemy line: one area whose trigger (where the hero starts) opens it; its spawn point sends a
        // wave of dead men, then the champion boss, whose death wins the stage.
        AssetTable.SceneLinks["DHEnemyPosManager.m_DHUIManager"] = typeof(DHUIManager);
        ArrayLength("DHEnemyPosManager.m_EnemyFactory", 2);
        PlaceholderComponent("DHEnemyPosManager.m_EnemyFactory", "EPFactory", "UnityEngine.BoxCollider");
        Value("DHEnemyPosManager.m_EnemyFactory/BoxCollider.isTrigger", true);
        Value("DHEnemyPosManager.m_EnemyFactory/BoxCollider.size", new Vector3(20f, 10f, 20f));
        Value("EPFactory.nRepeat", 2);
        Value("EPFactory.WallCenter", null);
        ArrayLength("EPFactory.m_EnemyPos", 1);
        PlaceholderComponent("EPFactory.m_EnemyPos", "EFElement");
        Value("EPFactory.m_EnemyPos/Transform.localPosition", new Vector3(0f, 0f, 4f));
        Value("EFElementBase.PoolManager", null);
        Value("EFElementBase.Type_1", EnemyType.DEADMAN);
        // the last wave: the zombie middle boss, on the boss maps the champion
        Value("EFElementBase.Type_2", EnemyType.MIDDLE_BOSS_DEADMAN);
        for (int chapter = 1; chapter <= 10; chapter++)
            AssetTable.SceneValues["DHChapter" + chapter + "_9"] = new System.Collections.Generic.Dictionary<string, object> { { "EFElementBase.Type_2", EnemyType.CHAMP_BOSS_DEADMAN } };
        // every enemy prefab is tagged "enemy" (the hero's sword and aim look for it)
        foreach (System.Type t in typeof(EnemyAIBase).Assembly.GetTypes())
            if (t.IsSubclassOf(typeof(EnemyAIBase))) AssetTable.Tags[t] = "enemy";
        // The warrior's model (DHPlayerManager.AnimPlayer, the child the pool names PlayerAnimation) receives its clips'
        // events; the sword in its hand is a trigger box in front of him that hits what it overlaps while a swing has it on.
        PlaceholderComponent("DHWarriorAnimFunction.m_PlayerSword", "DHSword", "UnityEngine.BoxCollider");
        Value("DHWarriorAnimFunction.m_PlayerSword/BoxCollider.isTrigger", true);
        Value("DHWarriorAnimFunction.m_PlayerSword/BoxCollider.center", new Vector3(0f, 1f, 0.9f));
        Value("DHWarriorAnimFunction.m_PlayerSword/BoxCollider.size", new Vector3(2f, 2f, 1.8f));
        AssetTable.ParentLinks.Add("DHSword.m_PlayerAnim");
        Value("DHSword.m_RootTransform", null);
        Value("DHSword.m_DHWarriorAnimFunction", null);
        // The clips' events (names from CSVAnimationTable / CSVEnemyAnimationTable, row = animation id + 1): the
        // warrior's opening swing steps up to a near enemy; the swings turn the sword on and off (1 right, 2 combo, 3 back
        // to front); an enemy's first attack hits.
        ClipEvents("warrior_anim_" + ((int)AnimationID.ATK01 + 1), Event(0.05f, "OnFrontMoveAccelator", 0), Event(0.3f, "OnPlayAttackOff", 1), Event(0.7f, "OnPlayAttackOff", 0));
        ClipEvents("warrior_anim_" + ((int)AnimationID.COMBO_ATTAK1 + 1), Event(0.3f, "OnPlayAttackOff", 2), Event(0.7f, "OnPlayAttackOff", 0));
        ClipEvents("warrior_anim_" + ((int)AnimationID.ATK02 + 1), Event(0.3f, "OnPlayAttackOff", 3), Event(0.7f, "OnPlayAttackOff", -3));
        foreach (string enemy in new[] { "dead_man_", "middle_boss_deadman_", "champ_boss_deadman_" })
            ClipEvents(enemy + ((int)EnemeyAnimtionID.ATTACK01 + 1), Event(0.5f, "OnEnemyHitPlayerSkill", 0));
        // each enemy's animation, its body (the child the game finds by name) and its health gauge
        Prefab("Prefab/Enemy/Enemy_Deadman", "DHEnemy_DeadMan", "DHEnemyAnimation", "UnityEngine.Animation");
        Value("DHEnemyAnimation.m_EnemyType", EnemyType.DEADMAN);
        Prefab("Prefab/Enemy/E_ChampBoss_DeadMan", "DHBoss_Champ_DeadMan", "DHChampBossAnimation", "UnityEngine.Animation");
        Value("DHChampBossAnimation.m_EnemyType", EnemyType.CHAMP_BOSS_DEADMAN);
        Prefab("Prefab/Enemy/DeadMan_Boss", "DHEnemy_MiddleBoss_Zombie", "DHMiddleBossAnimation", "UnityEngine.Animation");
        Value("DHMiddleBossAnimation.m_EnemyType", EnemyType.MIDDLE_BOSS_DEADMAN);
        PlaceholderComponent("EnemyAIBase.objSkinMeshRender", "UnityEngine.SkinnedMeshRenderer");
        Prefab("Prefab/Enemy/enemygauge", "EnemyGauge", "UISlider");
        // the blood that follows a sword's hit, and the hero's heat wave
        Prefab("Prefab/FX/FX_FollowBlood", "DHSwing");
        PlaceholderComponent("DHPlayerManager.m_objWave", "DHWave", "UnityEngine.MeshRenderer");
        Prefab("Prefab/FX/BloodSprite", "UnityEngine.ParticleSystem");
        Prefab("Prefab/Item/Purse", "DHPurse");
        PlaceholderComponent("DHUIManager.m_PopUpCritical", "DHCritical");
        PlaceholderComponent("DHBoss_Champ_DeadMan.OnFXAnimation", "UnityEngine.Animation");
        // the gold a dead enemy drops
        Prefab("Prefab/FX/Obj_Coin", "DHCoin");
        PlaceholderComponent("DHCoin.m_CoinTransform", "UnityEngine.SphereCollider");
        Value("DHCoin.m_CoinTransform/SphereCollider.isTrigger", true);
        // the game camera greys out on the hero's death (the town's camera entry plus that effect)
        PlaceholderComponent("PNGFollowCamera.m_MainCamera", "UnityEngine.Camera", "SpaceDistortion", "GrayscaleEffect");
        Value("PNGFollowCamera.m_MainCamera/GameObject.tag", "MainCamera");
        // its warning looks (low health, boss)
        ArrayLength("PNGFollowCamera.m_WarningMat", 2);
        // the enemy line takes Camera.main at its start
        Value("DHEnemyPosManager.m_MainCamera", null);
        PlaceholderComponent("DHUIManager.m_PointEffect", "PNGNumEffect");
        // The boss maps' talk screen.
        PlaceholderComponent("DHUIManager.m_objTalkManager", "DHInGameTalkCH1_6_Manager", "DHBossStageLoadText");
        // the boss maps' talk camera, found by its tag
        AssetTable.Tags[typeof(DHBossCameraSetup)] = "Boss_TalkCam";
        ArrayLength("DHButtoneBase.m_objMessage", 4);
        // the arrows that point at enemies off screen
        ArrayLength("DHUIManager.m_spriteArrow", 10);
        PlaceholderComponent("DHButtoneBase.m_objMessage", "UISprite");
    }

    static void ClipEvents(string clip, params AnimationEvent[] events) { AssetTable.ClipEvents[clip] = events; }
    static AnimationEvent Event(float time, string function, int parameter) { return new AnimationEvent { time = time, functionName = function, intParameter = parameter }; }
}
