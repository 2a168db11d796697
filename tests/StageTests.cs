using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StageTests : GameTest
{
    /// <summary>A warrior made in the lobby (level 1); the boot scene keeps the game's globals across scene loads.</summary>
    protected void Warrior()
    {
        StartGame();
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        if (ObscuredPrefs.GetInt("p_lv_0") < 1)
            ObscuredPrefs.SetInt("p_lv_0", 1);
    }

    /// <summary>Enters stage C_S in normal mode the way the world map does, and loads its scene.</summary>
    protected DHDungeonController EnterStage(int chapter, int stage)
    {
        Warrior();
        SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
        SingltonBase<DHGlobal>.Instance.g_eStageGameMode = eMode.NORMAL;
        SingltonBase<DHGlobal>.Instance.g_bPetJoin = false;
        TPlayerPrefs.SetInt("cur_chap_normal", chapter);
        TPlayerPrefs.SetInt("cur_stag_normal", stage);
        SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = stage < 9 ? "chap_normal_" + chapter + "_" + (stage + 1) : "chap_normal_" + (chapter + 1) + "_1";
        Load("DHChapter" + chapter + "_" + stage);
        Engine.RunFrames(60);
        return Object.FindObjectOfType<DHDungeonController>();
    }

    [Fact]
    public void ClearingAStageOpensTheNextAndCountsTheWorldModeClear()
    {
        // The world map spends an entry key and loads the stage through the loader.
        Warrior();
        TPlayerPrefs.SetInt("enterkey", 1);
        Load("DHWorldMap");
        HostInput.Click("OnSelectStage", "1_1");
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHChapter1_1", 600));
        Assert.Equal(0, TPlayerPrefs.GetInt("enterkey", 0));
        Engine.RunFrames(60);
        object result = null;
        DHNotificationCenter.instance.AddObserver(this, o => result = o, "OnSwitchWinLose");

        // The champion boss's death tells the hero the stage is won.
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);

        Assert.True(RunUntil(() => result != null, 600));
        Assert.Equal(eGameResult.WIN, (eGameResult)result);
        Assert.True(TPlayerPrefs.GetBool("chap_normal_1_2", false));
        Assert.Equal(1, TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.WorldMode_Ranking + "_0", 0));
    }

    [Fact]
    public void AKillPastTheLevelsNeedLevelsTheHeroUpAndCarriesTheRest()
    {
        DHDungeonController hero = EnterStage(1, 1);
        DHGlobal global = SingltonBase<DHGlobal>.Instance;
        int need = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[(int)global.g_CharactorInfo.iLevel].fNeed_EXP;
        global.g_bCheckExpx2 = false;
        global.g_CharactorInfo.iEXP = need - 10;
        GameObject enemy = new GameObject("enemy");
        enemy.AddComponent<EnemyAIBase>().iEnemyExpToPlayer = 40;

        hero.GetHitedMessage(enemy, eID.MONSTER_DIE);

        Assert.Equal(2, ObscuredPrefs.GetInt("p_lv_0"));
        Assert.Equal(2, (int)global.g_CharactorInfo.iLevel);
        Assert.Equal(30, (int)global.g_CharactorInfo.iEXP);
    }

    [Fact]
    public void TheBossMapClearsTheChapterAndOpensTheNextOneAfterTheTalk()
    {
        EnterStage(1, 9);
        Assert.Equal(eGameMode.STAGE_BOSS, SingltonBase<DHGlobal>.Instance.g_eGameMode);
        object result = null;
        DHNotificationCenter.instance.AddObserver(this, o => result = o, "OnSwitchWinLose");

        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
        Assert.True(RunUntil(() => TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1 + "_0", 0) == 1, 900));
        Assert.Null(result);

        HostInput.Click("OnSkipBossTalk");
        Assert.True(RunUntil(() => result != null, 600));
        Assert.True(TPlayerPrefs.GetBool("chap_normal_2_1", false));
    }

    [Fact]
    public void ReviveSpendsTwoGemsAndIsRefusedWithoutThem()
    {
        EnterStage(1, 1);
        TPlayerPrefs.SetEncryptGem(1);
        TPlayerPrefs.SetInt("checkgem", 1);
        HostInput.Click("REVIVAL_PLAYER_INGAME");
        Assert.Equal(1, TPlayerPrefs.GetEncryptGem());
        Assert.False(TPlayerPrefs.GetBool("Revival", false));

        TPlayerPrefs.SetEncryptGem(5);
        TPlayerPrefs.SetInt("checkgem", 5);
        HostInput.Click("REVIVAL_PLAYER_INGAME");
        Assert.Equal(3, TPlayerPrefs.GetEncryptGem());
        Assert.Equal(3, TPlayerPrefs.GetInt("checkgem", 0));
        Assert.True(TPlayerPrefs.GetBool("Revival", false));
    }

    [Fact]
    public void APotionInStockIsTakenIntoTheStageHealsAQuarterAndWaitsForItsBottle()
    {
        // two potions bought in the shop; the world map's stage launch takes the stock into the stage
        Warrior();
        TPlayerPrefs.SetInt("enterkey", 1);
        TPlayerPrefs.SetInt("h_potion", 2);
        Load("DHWorldMap");
        HostInput.Click("OnSelectStage", "1_1");
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHChapter1_1", 600));
        Engine.RunFrames(60);
        Assert.Equal(0, TPlayerPrefs.GetInt("h_potion", 0));
        DHGlobal global = SingltonBase<DHGlobal>.Instance;
        float max = DHCharacterInfo.g_fGetHealth();
        global.g_CharactorInfo.fHP = max / 2;

        HostInput.Click("OnAddPotion");
        Assert.Equal(1, global.g_iHPotionCount);
        Assert.Equal(max * 0.75f, (float)global.g_CharactorInfo.fHP, 2);

        // The bottle refills over ten seconds; until then a second potion is refused.
        HostInput.Click("OnAddPotion");
        Assert.Equal(1, global.g_iHPotionCount);
    }

    [Fact]
    public void AutoAttackIsOfferedOnlyOnAStageClearedBeforeAndRemembered()
    {
        SingltonBase<DHGlobal>.Instance.g_eLangugage = eLangugage.ENGLISH;
        EnterStage(1, 1);
        BWUIManagerBase hud = Object.FindObjectOfType<BWUIManagerBase>();
        Assert.False(hud.m_AutoAttackBtn.activeSelf);

        TPlayerPrefs.SetInt("max_normal_score1_1", 1);
        EnterStage(1, 1);
        hud = Object.FindObjectOfType<BWUIManagerBase>();
        Assert.True(hud.m_AutoAttackBtn.activeSelf);

        HostInput.Click("AUTO_ATTACK");
        Assert.True(SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING);
        Assert.True(TPlayerPrefs.GetBool("useAutoBefore", false));
    }

    [Fact]
    public void FiveKillsFillTheRageGaugeWhoseTouchMakesTheHeroInvincible()
    {
        DHDungeonController hero = EnterStage(1, 1);
        DHUIManager hud = Object.FindObjectOfType<DHUIManager>();
        GameObject enemy = new GameObject("enemy");
        enemy.AddComponent<EnemyAIBase>().iEnemyExpToPlayer = 1;
        for (int i = 0; i < 4; i++)
            hero.GetHitedMessage(enemy, eID.MONSTER_DIE);
        Assert.False(hud.m_BackGroundTrans.GetComponent<BoxCollider>().enabled);

        hero.GetHitedMessage(enemy, eID.MONSTER_DIE);
        Assert.Equal(1f, hud.m_MonsterSlider.value);
        Assert.True(hud.m_BackGroundTrans.GetComponent<BoxCollider>().enabled);

        HostInput.Click("UNLIMITED_MODE_START");
        Assert.True(SingltonBase<DHGlobal>.Instance.m_bInvincibleState);
    }
}
