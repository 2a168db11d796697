// The host's asset table for this part of the game (see HostAssets.cs).
using System.Linq;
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
                    // the first stage, where the world map's tutorial sends a new hero, holds the tutorial's UI manager
                    Scene("DHChapter" + chapter + "_" + stage, chapter == 1 && stage == 1 ? "DHUITutorialManger" : "DHUIManager", "WayPointManager", "DHEnemyPosManager", "DHDungueonManager");
                Ground("DHChapter" + chapter + "_" + stage);
            }

        // the tutorial's talk screen and its skip button
        PlaceholderComponent("DHUITutorialManger.m_objTalkManager", "DHTutorial_Stage1");
        Button("DHUITutorialManger.m_objTutorSkipBtn", "OnSkipTutorial");
        // The battle HUD: each skill button carries its message (icon, highlight, cover, grey icon).
        HudButton("BWUIManagerBase.m_Attack_Basic", eID.ATTACK_HOR_RIGHT);
        foreach (string button in new[] { "m_Attack_LandTremor", "m_Attack_Whilwing", "m_Attack_shield", "m_PowerMoveUp_BTN", "m_CountAttack", "m_FuriousAttack" })
            PlaceholderComponent("BWUIManagerBase." + button, "DHUIButtonMessage", "UnityEngine.BoxCollider");
        // In a battle each skill button sends its skill (its collider is on once the skill is learned); on the stage HUDs
        // the attack and skill buttons, with the archer's sword, sit on the skill panel, shown while the hero may fight.
        string[,] skills = { { "m_Attack_LandTremor", "ATTACK_SECOND_SKILL" }, { "m_Attack_Whilwing", "ATTACK_WHIRL_WIND" }, { "m_Attack_shield", "ATTACK_SD_DASH_SKILL" },
            { "m_PowerMoveUp_BTN", "SKILL_POWER_SPEED_MOVE" }, { "m_CountAttack", "SKILL_4_COUNT_ATTACK" }, { "m_FuriousAttack", "SKILL_6_JUMPATTACK" },
            { "m_objArcherAtkBtn", "ATTACK_HOR_LEFT_HAND" }, { "m_Attack_Basic", "ATTACK_HOR_RIGHT" } };
        foreach (string ui in new[] { "DHUIManager", "DHUITutorialManger", "PVPUIManager" })
            for (int i = 0; i < skills.GetLength(0); i++)
            {
                HudButton(ui + "." + skills[i, 0], (eID)System.Enum.Parse(typeof(eID), skills[i, 1]));
                if (ui != "PVPUIManager") AssetTable.PlaceholderParents[ui + "." + skills[i, 0]] = "m_SkillBtns";
            }
        PlaceholderComponent("BWUIManagerBase.m_Joystic", "BWJoystics");
        // the joystick's cameras draw the UI layer, so the camera found for the hero's layer is the game camera
        Value("BWJoystics.m_Camera/GameObject.layer", 5);
        Value("BWJoystics.m_colliderCamera/GameObject.layer", 5);
        // the auto-attack button, shown where auto attack is offered
        HudButton("BWUIManagerBase.m_AutoAttackBtn", eID.AUTO_ATTACK);
        // Both stage UI managers: their texts and share picture, the result board, the critical popup, the item flash, the score effect, the arrows
        // that point at enemies off screen, the rage gauge (a touch on it when full); the hero is found by tag on the
        // first frame (the camera that draws him greys out on his death).
        foreach (string ui in new[] { "DHUIManager", "DHUITutorialManger" })
        {
            Companion(ui, "DHInGameLoadText", "BWMissionLoadText", "Share");
            PlaceholderComponent(ui + ".m_ResultBoard", "UIGameResult");
            PlaceholderComponent(ui + ".m_PopUpCritical", "DHCritical");
            PlaceholderComponent(ui + ".m_FX_Sprite", "TweenScale");
            PlaceholderComponent(ui + ".m_PointEffect", "PNGNumEffect");
            ArrayLength(ui + ".m_spriteArrow", 10);
            HudButton(ui + ".m_BackGroundTrans", eID.UNLIMITED_MODE_START);
            Value(ui + ".target", null);
        }
        // The result board: exit, once more, the gem revive (offered on a loss) and the not-enough-gems popup whose touch leads to the shop.
        PlaceholderComponent("PVPUIManager.m_ResultBoard", "UIGameResult");
        HudButton("UIGameResult.m_objExit", eID.GOTO_MENU);
        HudButton("UIGameResult.m_objOnceMore", eID.RESTART_GAME);
        HudButton("UIGameResult.m_objRevive", eID.REVIVAL_PLAYER_INGAME);
        HudButton("UIGameResult.m_objNeedGemPopup", eID.GOTO_ITEMSHOP_GEM);
        // beside the gem revive its ad revive, beside once more the ad that doubles the gold (no ad is ever shown)
        PopupButtons("UIGameResult.m_objRevive", "OnRewardAds_Button");
        PopupButtons("UIGameResult.m_objOnceMore", "OnGoldReward");
        // the clear screen after the last stage of a tier
        Scene("DHClearMode", "DHClearMode");
        PlaceholderComponent("BWUIManagerBase.m_PauseMenu", "DHPausePopUp");
        // the pause button (GAME_TO_PAUSE: the menu, and time stops), and the pause menu's OK, which leaves the battle
        // (GOTO_WORLDMAP: to the world map, or to the town from the modes); on the menu beside it, the way back to the
        // game, music and sound on or off, the joystick or the touch control, and the camera's zoom slider
        HudButton("DHUIManager.m_PauseBtn", eID.GAME_TO_PAUSE);
        HudButton("DHUITutorialManger.m_PauseBtn", eID.GAME_TO_PAUSE);
        AssetTable.PlaceholderParents["BWUIManagerBase.m_uiZoomSlider"] = "m_PauseMenu";
        HudButton("BWUIManagerBase.m_PauseMenu/DHPausePopUp.m_uiOK", eID.GOTO_WORLDMAP);
        foreach (string ui in new[] { "DHUIManager", "DHUITutorialManger" })
        {
            AssetTable.Children[ui + ".m_PauseMenu"] = System.Array.ConvertAll(new[] { eID.PAUSE_TO_GAME, eID.FX_BG_ON_OFF, eID.FX_EF_ON_OFF, eID.SELECTED_JOYSTIC, eID.SELECTED_TOUCH },
                id => new SceneObject { Name = id.ToString(), Components = new[] { typeof(DHUIButtonMessage), typeof(BoxCollider) },
                    Values = { { "m_eID", id }, { "m_EVentType", eEventType.BUTTON } } }).ToList();
            // the potions' bottles on the item panel, each a button
            Button(ui + ".m_HP_Bottle", "OnAddPotion", "m_ItemInfos");
            Button(ui + ".m_MP_Bottle", "OnAddMana", "m_ItemInfos");
            // the pet's revive for gold, shown in place of the pet's panel when it falls; the ride on a rider pet
            Button(ui + ".m_Reivalbtn", "OnRivival");
            HudButton(ui + ".m_PetRiderBtn", eID.RIDER_MODE_ON);
        }
        // the boss maps' skip of the boss talk (shown on a map cleared before)
        Button("DHUIManager.m_objBossTalk_SKipButton", "OnSkipBossTalk");
        Button("DHUITutorialManger.m_objCameraShare", "OnShareEvent");
        // the way point the auto search walks to when no enemy is near: the first enemy line
        ArrayLength("WayPointManager.m_WayPoint", 1);
        Value("WayPointManager.m_WayPoint[0]/Transform.localPosition", new Vector3(0f, 0f, 4f));

        // The enemy lines: areas whose trigger opens them; the first (where the hero starts) has three spawn points in
        // front of the hero that send a wave of dead men, then two dead men and the boss (a zombie middle boss, on the boss
        // maps the champion), whose death wins the stage.
        AssetTable.SceneLinks["DHEnemyPosManager.m_DHUIManager"] = typeof(BWUIManagerBase);
        Value("EPFactory.m_DHUIManager", null); // handed on by the enemy line's manager
        ArrayLength("DHEnemyPosManager.m_EnemyFactory", 2);
        // the last line (the boss room, which posts the boss battle) lies beyond where the fight ends
        Value("DHEnemyPosManager.m_EnemyFactory[1]/Transform.localPosition", new Vector3(0f, 0f, 60f));
        PlaceholderComponent("DHEnemyPosManager.m_EnemyFactory", "EPFactory", "UnityEngine.BoxCollider");
        Value("DHEnemyPosManager.m_EnemyFactory/BoxCollider.isTrigger", true);
        Value("DHEnemyPosManager.m_EnemyFactory/BoxCollider.size", new Vector3(20f, 10f, 20f));
        Value("EPFactory.nRepeat", 2);
        Value("EPFactory.WallCenter", null);
        ArrayLength("EPFactory.m_EnemyPos", 3);
        PlaceholderComponent("EPFactory.m_EnemyPos", "EFElement");
        Value("EPFactory.m_EnemyPos[0]/Transform.localPosition", new Vector3(0f, 0f, 5f));
        Value("EPFactory.m_EnemyPos[1]/Transform.localPosition", new Vector3(-2f, 0f, 4f));
        Value("EPFactory.m_EnemyPos[2]/Transform.localPosition", new Vector3(2f, 0f, 4f));
        Value("EFElementBase.PoolManager", null);
        Value("EFElementBase.Type_1", EnemyType.DEADMAN);
        Value("EFElementBase.Type_2", EnemyType.DEADMAN);
        Value("EPFactory.m_EnemyPos[0]/EFElementBase.Type_2", EnemyType.MIDDLE_BOSS_DEADMAN);
        for (int chapter = 1; chapter <= 10; chapter++)
            AssetTable.SceneValues["DHChapter" + chapter + "_9"] = new System.Collections.Generic.Dictionary<string, object> { { "EPFactory.m_EnemyPos[0]/EFElementBase.Type_2", EnemyType.CHAMP_BOSS_DEADMAN } };
        // every enemy prefab is tagged "enemy" (the hero's sword and aim look for it)
        foreach (System.Type t in typeof(EnemyAIBase).Assembly.GetTypes())
            if (t.IsSubclassOf(typeof(EnemyAIBase))) AssetTable.Tags[t] = "enemy";
        // The warrior's model (DHPlayerManager.AnimPlayer, the child the pool names PlayerAnimation) receives its clips'
        // events; the sword in its hand is a trigger box in front of him that hits what it overlaps while a swing has it on.
        Sword("DHWarriorAnimFunction.m_PlayerSword", "DHSword");
        AssetTable.ParentLinks.Add("DHSword.m_PlayerAnim");
        Value("DHSword.m_RootTransform", null);
        // no sword or arrow holds a warrior's receiver of its own
        Value("DHSwordBase.m_DHWarriorAnimFunction", null);
        // The archer's model (her own AnimPlayer, HostAssets.Town.cs) holds the same sword for her sword button, her left hand
        // at her chest, from which her arrows fly where she faces, and takes the stage's pool at her start.
        Sword("DHFemaleArcherAnimFunction.m_PlayerSword", "DHSword");
        Value("DHFemaleArcherAnimFunction.m_LeftHand/Transform.localPosition", new Vector3(0f, 1f, 0.5f));
        Value("DHFemaleArcherAnimFunction.PoolManager", null);
        // Her arrows (the pools of the story stages, time attack and PvP load them; the bow's flash, which nothing reads,
        // loads blank): a trigger half a unit across that flies and hits what it meets, and the sky skill's nine arrows
        // that fall around a point in front of her and lie until the group is gone.
        Prefab("Prefab/FX/Arrow_Player", "DHFemaleArcherFire", "UnityEngine.BoxCollider");
        Value("Prefab/FX/Arrow_Player/BoxCollider.isTrigger", true);
        Value("Prefab/FX/Arrow_Player/BoxCollider.size", new Vector3(0.5f, 0.5f, 1f));
        Prefab("Prefab/FX/ArrowDownSkill", "Down_Arrow_DeadTime");
        Value("Prefab/FX/ArrowDownSkill/Down_Arrow_DeadTime.deadTime", 2f);
        for (int i = 0; i < 9; i++)
        {
            string arrow = "Prefab/FX/ArrowDownSkill/Arrow" + i;
            Prefab(arrow, "DHArcherFire_Down", "UnityEngine.BoxCollider");
            Value(arrow + "/BoxCollider.isTrigger", true);
            Value(arrow + "/BoxCollider.size", new Vector3(0.5f, 1f, 0.5f));
            Value(arrow + "/Transform.localPosition", new Vector3(i % 3 * 1.5f - 1.5f, 0f, i / 3 * 1.5f - 1.5f));
        }
        // The clips (names from CSVAnimationTable / CSVEnemyAnimationTable, row = animation id + 1) with their lengths and
        // events: the warrior's opening swing steps up to a near enemy; his swings turn the sword on and off (1 right,
        // 2 combo, 3 back to front); an enemy's first attack hits halfway through.
        Clip("warrior_anim_" + ((int)AnimationID.ATK01 + 1), 0.6f, Event(0.05f, "OnFrontMoveAccelator", 0), Event(0.15f, "OnPlayAttackOff", 1), Event(0.45f, "OnPlayAttackOff", 0));
        Clip("warrior_anim_" + ((int)AnimationID.COMBO_ATTAK1 + 1), 0.6f, Event(0.15f, "OnPlayAttackOff", 2), Event(0.45f, "OnPlayAttackOff", 0));
        Clip("warrior_anim_" + ((int)AnimationID.ATK02 + 1), 0.6f, Event(0.15f, "OnPlayAttackOff", 3), Event(0.45f, "OnPlayAttackOff", -3));
        // the skills' blows: the land tremor's on the ground, the shield dash's, the furious attack's leap and landing
        Clip("warrior_anim_" + ((int)AnimationID.ATTACK_LAND_TREMOR_SKILL + 1), 1f, Event(0.5f, "OnPlayerSkill02", 0));
        Clip("warrior_anim_" + ((int)AnimationID.ATTACK_SD_DASH + 1), 1f, Event(0.3f, "onPlayerShieldAttak", 0));
        Clip("warrior_anim_" + ((int)AnimationID.JUMP_ATTACK + 1), 1f, Event(0.2f, "OnPlayerJumpSkill06", 0), Event(0.6f, "OnPlayerJumpSkill06", 1));
        // the archer's shots loose one, two, then three arrows; her sword swings as his (and the PvP rival's, clip 8, as hers); her
        // sky skill drops its arrows
        Clip("archer_anim_" + ((int)AnimationID.ATK01 + 1), 0.6f, Event(0.05f, "OnBaseAttakSnd", 0), Event(0.3f, "OnPlayAttackOff", 1));
        Clip("archer_anim_" + ((int)AnimationID.COMBO_ATTAK1 + 1), 0.6f, Event(0.3f, "OnPlayAttackOff", 2));
        Clip("archer_anim_" + ((int)AnimationID.ATK02 + 1), 0.6f, Event(0.3f, "OnPlayAttackOff", 3));
        Clip("archer_anim_" + ((int)AnimationID.EXTRA_ATTACK_BASE + 1), 0.6f, Event(0.05f, "OnBaseAttakSnd", -1), Event(0.15f, "OnPlayerFronSwordAttack", 1), Event(0.45f, "OnPlayerFronSwordAttack", 0));
        Clip("archer_anim_" + ((int)AnimationID.PHYSIC_ATTACK4 + 1), 0.6f, Event(0.05f, "OnBaseAttakSnd", -1), Event(0.15f, "OnPlayerFronSwordAttack", 1), Event(0.45f, "OnPlayerFronSwordAttack", 0));
        Clip("archer_anim_" + ((int)AnimationID.ATTACK_LAND_TREMOR_SKILL + 1), 1f, Event(0.1f, "OnBaseAttakSnd", 1), Event(0.5f, "OnSkilltoSky", 0));
        foreach (string enemy in new[] { "dead_man_", "middle_boss_deadman_", "champ_boss_deadman_" })
            Clip(enemy + ((int)EnemeyAnimtionID.ATTACK01 + 1), 2f, Event(1f, "OnEnemyHitPlayerSkill", 0));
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
        Prefab("Prefab/FX/FX_Purse", "DHPurseGhost");
        // the stars over a stunned enemy (the shield dash), gone when the stun ends
        Prefab("Prefab/FX/Stun", "DeadTime");
        PlaceholderComponent("BWUIManagerBase.Noti_MessageToPlayer", "DHNotiToPlayerInGame");
        // the hero's shouting double when the rage gauge is touched
        PlaceholderComponent("DHPlayerManager.m_PlayerClone", "DHPlayerCloneMg");
        PlaceholderComponent("DHBoss_Champ_DeadMan.OnFXAnimation", "UnityEngine.Animation");
        // the gold a dead enemy drops
        Prefab("Prefab/FX/Obj_Coin", "DHCoin");
        PlaceholderComponent("DHCoin.m_CoinTransform", "UnityEngine.SphereCollider");
        Value("DHCoin.m_CoinTransform/SphereCollider.isTrigger", true);
        // the game camera (its entry is the town's) is the scene's main camera
        Value("PNGFollowCamera.m_MainCamera/GameObject.tag", "MainCamera");
        // its warning looks (low health, boss)
        ArrayLength("PNGFollowCamera.m_WarningMat", 2);
        // the enemy line takes Camera.main at its start
        Value("DHEnemyPosManager.m_MainCamera", null);
        // The boss maps' talk screen.
        PlaceholderComponent("DHUIManager.m_objTalkManager", "DHInGameTalkCH1_6_Manager", "DHBossStageLoadText");
        // the boss maps' talk camera, found by its tag
        AssetTable.Tags[typeof(DHBossCameraSetup)] = "Boss_TalkCam";
        ArrayLength("DHButtoneBase.m_objMessage", 4);
        PlaceholderComponent("DHButtoneBase.m_objMessage", "UISprite");
    }

    /// <summary>A sword in a model's hand (that field, of that class): a trigger box in front of it that hits what it
    /// overlaps while a swing has it on.</summary>
    static void Sword(string field, params string[] components)
    {
        PlaceholderComponent(field, components.Concat(new[] { "UnityEngine.BoxCollider" }).ToArray());
        Value(field + "/BoxCollider.isTrigger", true);
        Value(field + "/BoxCollider.center", new Vector3(0f, 1f, 0.9f));
        Value(field + "/BoxCollider.size", new Vector3(2f, 2f, 1.8f));
    }

    static void Clip(string name, float length, params AnimationEvent[] events) { AssetTable.Clips[name] = new AnimationClip { name = name, length = length, events = events }; }
    static AnimationEvent Event(float time, string function, int parameter) { return new AnimationEvent { time = time, functionName = function, intParameter = parameter }; }
}
