using System.Linq;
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

    /// <summary>A warrior enters stage C_S, open in his save, from the world map.</summary>
    protected DHDungeonController EnterStage(int chapter, int stage)
    {
        Warrior();
        TPlayerPrefs.SetBool("chap_normal_" + chapter + "_" + stage, true);
        EnterFromTheWorldMap(chapter, stage);
        return Object.FindObjectOfType<DHDungeonController>();
    }

    /// <summary>Enters stage C_S from the world map with the entry key it spends (the archer's keys are her own).</summary>
    protected UIGameResult EnterFromTheWorldMap(int chapter, int stage)
    {
        string key = DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR ? "enterkey" : "enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex;
        TPlayerPrefs.SetInt(key, 1);
        Load("DHWorldMap");
        HostInput.Click("OnSelectStage", chapter + "_" + stage);
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHChapter" + chapter + "_" + stage, 600));
        Assert.Equal(0, TPlayerPrefs.GetInt(key, 0));
        Engine.RunFrames(30);
        return Object.FindObjectOfType<UIGameResult>();
    }

    /// <summary>Taps the hero's attack button until the condition holds, and the rage gauge when it is full.</summary>
    protected bool Fight(System.Func<bool> until, int taps = 2000)
    {
        BoxCollider rage = System.Array.Find(Object.FindObjectsOfType<DHUIButtonMessage>(), b => b.m_eID == eID.UNLIMITED_MODE_START).GetComponent<BoxCollider>();
        for (int i = 0; i < taps && !until(); i++)
        {
            HostInput.Click(rage.enabled ? "UNLIMITED_MODE_START" : "ATTACK_HOR_RIGHT");
            Engine.RunFrames(5);
        }
        return until();
    }

    [Fact]
    public void AStageWonWithTheSwordIsScoredAndPaidAndOpensTheNextWithAutoAttack()
    {
        // a new warrior's first stage offers its tutorial, which he skips
        Warrior();
        UIGameResult board = EnterFromTheWorldMap(1, 1);
        int gold = TPlayerPrefs.GetEncryptGold();
        Assert.False(HostInput.Click("ATTACK_SECOND_SKILL"));
        HostInput.Click("OnSkipTutorial");
        Assert.True(TPlayerPrefs.GetBool("tutor_stage1", false));
        Engine.RunFrames(1);
        // at level 1 the land tremor is open (it hits the dead men come near, spends mana, then cools down) and the whirlwind locked
        Assert.False(HostInput.Click("ATTACK_WHIRL_WIND"));
        Engine.RunFrames(60);
        float mp = DHMP.fCurrentMP;
        Assert.True(HostInput.Click("ATTACK_SECOND_SKILL"));
        Engine.RunFrames(90);
        Assert.True(DHMP.fCurrentMP < mp);
        Assert.NotEmpty(Object.FindObjectsOfType<EnemyGauge>());
        Assert.False(HostInput.Click("ATTACK_SECOND_SKILL"));
        // the stage clear that completes the world mode mission sends its reward to the mailbox
        int mission = (int)eMISSION_NAME.WorldMode_Ranking;
        TPlayerPrefs.SetInt("ms_all_" + mission + "_0", DHGlobal.s_ScriptCSVPool.MissionTables[mission].totalCount - 1);
        SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Clear();

        // the dead men, then the champion boss, fall to the sword; the board offers once more and exit
        Assert.True(Fight(() => board.m_objOnceMore.activeSelf));
        Assert.InRange(TPlayerPrefs.GetInt("curr_normal_score1_1", 0), 2, 4);
        Assert.True(TPlayerPrefs.GetEncryptGold() > gold);
        Assert.True(TPlayerPrefs.GetBool("chap_normal_1_2", false));
        MailBox_Element mail = SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Find(m => m.MissionName == eMISSION_NAME.WorldMode_Ranking);
        Assert.Equal(DHGlobal.s_ScriptCSVPool.MissionTables[mission].rd_gold, mail.iVlaue);

        Engine.RunFrames(60);
        HostInput.Click("GOTO_MENU");
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHWorldMap", 600));
        EnterFromTheWorldMap(1, 1);
        Assert.True(Object.FindObjectOfType<BWUIManagerBase>().m_AutoAttackBtn.activeSelf);
    }

    [Fact]
    public void AnArchersSwordAndSkyArrowsHarmTheDeadMenAndHerArrowsWinTheFirstStage()
    {
        // a new archer, chosen in the lobby
        StartGame();
        Load("DHLobby");
        Assert.True(HostInput.Click("select_archer"));
        UIGameResult board = EnterFromTheWorldMap(1, 1);
        System.Func<float> health = () => Object.FindObjectsOfType<EnemyGauge>().Sum(g => g.GetComponent<UISlider>().value);
        // the three dead men come up to her: her sword cuts them; her first skill, for mana, drops arrows on them
        Engine.RunFrames(100);
        Assert.True(HostInput.Click("ATTACK_HOR_LEFT_HAND"));
        Engine.RunFrames(20);
        float hp = health();
        Assert.Equal(3, Object.FindObjectsOfType<EnemyGauge>().Length);
        Assert.True(hp < 3);
        float mp = DHMP.fCurrentMP;
        Assert.True(HostInput.Click("ATTACK_SECOND_SKILL"));
        Engine.RunFrames(60);
        Assert.True(DHMP.fCurrentMP < mp);
        Assert.True(health() < hp);
        // her arrows finish the dead men and the boss: the stage is won and opens 1_2 for her
        Assert.True(Fight(() => board.m_objOnceMore.activeSelf));
        Assert.True(TPlayerPrefs.GetBool("chap_normal_1_2_1", false));
    }

    [Fact]
    public void TheArchersSkyArrowsTakeTheirButtonOffScreenForTheirCooldown()
    {
        StartGame();
        Load("DHLobby");
        HostInput.Click("select_archer");
        // strong enough to stand among the dead men, far from her next level (a level up sets the skill buttons back on)
        ObscuredPrefs.SetInt("p_lv_1", 60);
        EnterFromTheWorldMap(1, 1);
        Assert.True(HostInput.Click("ATTACK_SECOND_SKILL"));
        Engine.RunFrames(5);
        Assert.False(HostInput.Click("ATTACK_SECOND_SKILL"));
        // her table's 9 s: 270 frames
        Engine.RunFrames(250);
        Assert.False(HostInput.Click("ATTACK_SECOND_SKILL"));
        Engine.RunFrames(30);
        Assert.True(HostInput.Click("ATTACK_SECOND_SKILL"));
    }

    [Fact]
    public void TheWhirlwindSpinsItsSoundAndFramesAndSpendsMana()
    {
        Warrior();
        ObscuredPrefs.SetInt("p_lv_0", 15);
        EnterStage(1, 2);
        string log = Printed(() =>
        {
            float mp = DHMP.fCurrentMP;
            Assert.True(HostInput.Click("ATTACK_WHIRL_WIND"));
            Engine.RunFrames(120);
            Assert.True(DHMP.fCurrentMP < mp);
        });
        Assert.DoesNotContain("Exception", log);
    }

    [Fact]
    public void AnIdleHeroDiesAndIsRevivedForTwoGemsOnceMoreThenLeaves()
    {
        Warrior();
        UIGameResult board = EnterFromTheWorldMap(1, 1);
        TPlayerPrefs.SetEncryptGem(1);
        TPlayerPrefs.SetInt("checkgem", 1);
        Assert.True(RunUntil(() => board.m_objRevive.activeSelf, 3000));
        Engine.RunFrames(60);

        // the ad revive gets no ad; one gem is not enough: the not-enough-gems popup
        Assert.True(HostInput.Click("OnRewardAds_Button"));
        Assert.True(board.m_objRevive.activeSelf);
        HostInput.Click("REVIVAL_PLAYER_INGAME");
        Assert.Equal(1, TPlayerPrefs.GetEncryptGem());
        Assert.True(board.m_objNeedGemPopup.activeSelf);

        TPlayerPrefs.SetEncryptGem(5);
        TPlayerPrefs.SetInt("checkgem", 5);
        HostInput.Click("REVIVAL_PLAYER_INGAME");
        Assert.Equal(3, TPlayerPrefs.GetEncryptGem());
        Assert.True(TPlayerPrefs.GetBool("Revival", false));
        Assert.False(board.m_objRevive.activeSelf);
        Assert.False(HostInput.Click("OnRewardAds_Button"));
        Assert.True(SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP > 0);

        Assert.True(RunUntil(() => board.m_objRevive.activeSelf, 3000));
        HostInput.Click("GOTO_MENU");
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHWorldMap", 600));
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
    public void ClearingTheBossMapOpensTheNextChapterAfterTheTalk()
    {
        // a hero who has come through stages 1 to 8
        Warrior();
        ObscuredPrefs.SetInt("p_lv_0", 15);
        TPlayerPrefs.SetBool("chap_normal_1_9", true);
        TPlayerPrefs.SetInt("max_normal_score1_9", 1);
        UIGameResult board = EnterFromTheWorldMap(1, 9);
        Assert.Equal(eGameMode.STAGE_BOSS, SingltonBase<DHGlobal>.Instance.g_eGameMode);
        Assert.False(HostInput.Click("OnSkipBossTalk"));

        Assert.True(Fight(() => TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1 + "_0", 0) == 1));
        Assert.False(board.m_objOnceMore.activeSelf);
        // on a map cleared before, the boss's closing talk is skipped by its button
        Assert.True(HostInput.Click("OnSkipBossTalk"));
        Assert.True(RunUntil(() => board.m_objOnceMore.activeSelf, 900));
        Assert.True(TPlayerPrefs.GetBool("chap_normal_2_1", false));
        Assert.InRange(TPlayerPrefs.GetInt("curr_normal_score1_9", 0), 1, 4);
    }

    [Fact]
    public void AWonHardFiveNinePaysTheChaptersItemsAndGoesToTheClearScreenWhichOpensHeroMode()
    {
        Warrior();
        ObscuredPrefs.SetInt("p_lv_0", 120);
        TPlayerPrefs.SetBool("open_hmode", true);
        TPlayerPrefs.SetBool("chap_hard_5_9", true);
        TPlayerPrefs.SetInt("enterkey", 1);
        Load("DHWorldMap");
        HostInput.Click("OnSelectMode", "HARD");
        HostInput.Click("OnSelectStage", "5_9");
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHChapter5_9", 600));
        Engine.RunFrames(30);
        UIGameResult board = Object.FindObjectOfType<UIGameResult>();
        Assert.True(Fight(() => TPlayerPrefs.GetBool("chap_hard_6_1", false), 3000));
        Assert.True(RunUntil(() => { Engine.Tap(Vector2.zero); return board.m_objOnceMore.activeSelf; }, 900));
        Engine.RunFrames(2);
        HostInput.Click("GOTO_MENU");
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHClearMode", 600));
        Assert.True(TPlayerPrefs.GetBool("heromode_open", false));
        // the items dropped and the reward are of the hard chapter 5 (the tenth chapter's level: above 900)
        Aquired_SlotList bag = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList;
        Assert.Contains(new[] { bag.SlotPartItem_WP, bag.SlotPartItem_Helmet, bag.SlotPartItem_Soulder, bag.SlotPartItem_Pants, bag.SlotPartItem_Shield,
            bag.SlotPartItem_Foot, bag.SlotPartItem_Ring, bag.SlotPartItem_Necklare }.SelectMany(l => l), i => i.Item_Index > 900);
    }

    [Fact]
    public void APotionInStockIsTakenIntoTheStageHealsAQuarterAndWaitsForItsBottle()
    {
        // two potions bought in the shop; the world map's stage launch takes the stock into the stage
        Warrior();
        TPlayerPrefs.SetInt("h_potion", 2);
        EnterFromTheWorldMap(1, 1);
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
        EnterStage(1, 2);
        BWUIManagerBase hud = Object.FindObjectOfType<BWUIManagerBase>();
        Assert.False(hud.m_AutoAttackBtn.activeSelf);

        TPlayerPrefs.SetInt("max_normal_score1_2", 1);
        EnterStage(1, 2);
        hud = Object.FindObjectOfType<BWUIManagerBase>();
        Assert.True(hud.m_AutoAttackBtn.activeSelf);

        HostInput.Click("AUTO_ATTACK");
        Assert.True(SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING);
        Assert.True(TPlayerPrefs.GetBool("useAutoBefore", false));
        // untouched, the hero searches out the dead men and the boss, and wins the stage
        Assert.True(RunUntil(() => TPlayerPrefs.GetBool("chap_normal_1_3", false), 1500));
    }

    [Fact]
    public void ThePauseButtonStopsTheFightUnderAMenuWithTheWayOutTheSoundTheZoomAndTheWayBack()
    {
        EnterStage(1, 2);
        Assert.Single(Object.FindObjectsOfType<BWUIManagerBase>());
        Assert.False(HostInput.Click("GOTO_WORLDMAP"));
        Assert.False(HostInput.Slide("m_uiZoomSlider", 0.8f));

        // the dead men are at the idle hero when he pauses; while paused he loses nothing
        CharactorInfo hero = SingltonBase<DHGlobal>.Instance.g_CharactorInfo;
        Engine.RunFrames(100);
        HostInput.Click("GAME_TO_PAUSE");
        Engine.RunFrames(60);
        float hp = hero.fHP;
        Engine.RunFrames(300);
        Assert.Equal(hp, (float)hero.fHP);
        Assert.True(hp > 0);
        bool music = TPlayerPrefs.GetBool("ON_SND_BGM", false);
        HostInput.Click("FX_BG_ON_OFF");
        Assert.NotEqual(music, TPlayerPrefs.GetBool("ON_SND_BGM", false));
        HostInput.Click("PAUSE_TO_GAME");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(HostInput.Click("GOTO_WORLDMAP"));

        // the zoom slider, dragged on the menu, is kept when the hero leaves
        HostInput.Click("GAME_TO_PAUSE");
        Engine.RunFrames(1);
        Assert.True(HostInput.Slide("m_uiZoomSlider", 0.8f));
        HostInput.Click("GOTO_WORLDMAP");
        Assert.Equal(0.8f, TPlayerPrefs.GetFloat("zcam", 0f));
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHWorldMap", 600));
    }

    [Fact]
    public void AnHourAwayFromAStageTakesAnHourOffTheDaysMissionTime()
    {
        EnterStage(1, 2);
        TPlayerPrefs.SetFloat("dm_time", 7200f);
        Program.Run(new System.IO.StringReader("pause\nframes 10\n"), System.IO.TextWriter.Null);
        // an hour away: the device's clock moves on while the app is in the background
        TPlayerPrefs.SetFloat("paused_daymt", TPlayerPrefs.GetFloat("paused_daymt", 0f) - 3600f);
        Program.Run(new System.IO.StringReader("resume\nframes 10\n"), System.IO.TextWriter.Null);
        Assert.InRange(TPlayerPrefs.GetFloat("dm_time", 0f), 3500f, 3700f);
    }

    /// <summary>A warrior's basic bear joins his party at the pet store; stage 1_2 is open.</summary>
    DHGlobal BearInTheParty()
    {
        Warrior();
        DHGlobal global = SingltonBase<DHGlobal>.Instance;
        global.LoadCSVData();
        global.CreateBasicBear();
        Load("BWPetStoreScene");
        HostInput.Click("PartyJoin");
        TPlayerPrefs.SetBool("chap_normal_1_2", true);
        return global;
    }

    [Fact]
    public void APetInThePartyFightsBesideTheHeroAndGoesUpLevelsToTheBoard()
    {
        DHGlobal global = BearInTheParty();
        UIGameResult board = EnterFromTheWorldMap(1, 2);
        Assert.NotNull(Object.FindObjectOfType<PetAIBase>());
        // the pet bites the enemies that come near the idle hero
        Assert.True(RunUntil(() => Object.FindObjectsOfType<EnemyGauge>().Length > 0, 1500));
        Assert.True(Fight(() => board.m_objExit.activeInHierarchy));
        Assert.True(global.PetStoreSlot[0].LV > 1);
    }

    [Fact]
    public void APetFelledBesideAStrongIdleHeroIsRevivedForGold()
    {
        DHGlobal global = BearInTheParty();
        ObscuredPrefs.SetInt("p_lv_0", 60);
        TPlayerPrefs.SetEncryptGold(100000);
        EnterFromTheWorldMap(1, 2);
        Assert.False(HostInput.Click("OnRivival"));
        Assert.True(RunUntil(() => global.m_bpetDie, 6000));
        Engine.RunFrames(80);
        Assert.True(HostInput.Click("OnRivival"));
        Assert.False(global.m_bpetDie);
        Assert.True(TPlayerPrefs.GetEncryptGold() < 100000);
        // the revived pet is set down on the ground beside the enemies and bites them again
        float hp = Object.FindObjectsOfType<EnemyGauge>().Sum(g => g.GetComponent<UISlider>().value);
        Assert.True(RunUntil(() => Object.FindObjectsOfType<EnemyGauge>().Sum(g => g.GetComponent<UISlider>().value) < hp, 600));
        Assert.Equal(0f, Object.FindObjectOfType<PetAIBase>().transform.position.y);
    }

    [Fact]
    public void TheTouchControlChosenInOneStageIsKeptInTheNextAndAfterARestart()
    {
        EnterStage(1, 2);
        HostInput.Click("GAME_TO_PAUSE");
        Engine.RunFrames(1);
        HostInput.Click("SELECTED_TOUCH");
        HostInput.Click("PAUSE_TO_GAME");
        Assert.False(Object.FindObjectOfType<BWUIManagerBase>().m_Joystic.activeSelf);

        EnterStage(1, 3);
        Assert.Equal(CONTROLTYPE.TOUCH, SingltonBase<DHGlobal>.Instance.g_SelectedControler);
        Restart();
        EnterStage(1, 3);
        Assert.Equal(CONTROLTYPE.TOUCH, SingltonBase<DHGlobal>.Instance.g_SelectedControler);
        Assert.False(Object.FindObjectOfType<BWUIManagerBase>().m_Joystic.activeSelf);
    }

    [Fact]
    public void FiveKillsFillTheRageGaugeWhoseTouchMakesTheHeroInvincible()
    {
        DHDungeonController hero = EnterStage(1, 2);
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

    [Fact]
    public void EachCriticalBlowOfTheSwordsChainTakesTheCriticalDamageItShows()
    {
        // a warrior whose weapon makes every blow critical swings on at the dead men and the zombie boss of 1_2
        Warrior();
        TPlayerPrefs.SetFloat("W_WP_cri_ratio", 100f);
        EnterStage(1, 2);
        UILabel shown = Object.FindObjectOfType<DHUIManager>().m_PopUpCritical.GetComponent<DHCritical>().m_UIDemage;
        var health = new System.Collections.Generic.Dictionary<EnemyGauge, float>();
        int blows = 0;
        for (int f = 0; f < 300; f++)
        {
            if (f % 5 == 0)
                HostInput.Click("ATTACK_HOR_RIGHT");
            Engine.RunFrames(1);
            EnemyGauge[] gauges = Object.FindObjectsOfType<EnemyGauge>();
            foreach (EnemyGauge g in gauges.Where(g => !health.ContainsKey(g)))
                health[g] = 1f;
            EnemyGauge[] hit = gauges.Where(g => g.GetComponent<UISlider>().value < health[g]).ToArray();
            // a blow on one enemy that leaves him standing takes off his health the critical number shown
            if (hit.Length == 1 && hit[0].GetComponent<UISlider>().value > 0f)
            {
                Vector3 over = hit[0].transform.position;
                EnemyAIBase enemy = Object.FindObjectsOfType<EnemyAIBase>().OrderBy(e => Vector2.Distance(new Vector2(e.transform.position.x, e.transform.position.z), new Vector2(over.x, over.z))).First();
                float lost = (health[hit[0]] - hit[0].GetComponent<UISlider>().value) * enemy.enemy_hp;
                Assert.InRange(lost, float.Parse(shown.text) - 0.5f, float.Parse(shown.text) + 0.5f);
                blows++;
            }
            foreach (EnemyGauge g in gauges)
                health[g] = g.GetComponent<UISlider>().value;
        }
        Assert.True(blows >= 6);
    }
}
