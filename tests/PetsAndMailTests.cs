using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PetsAndMailTests : GameTest
{
    static DHGlobal Global => SingltonBase<DHGlobal>.Instance;

    // The pet store with the warrior's starter bear selected.
    void OpenPetStore()
    {
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        Global.LoadCSVData();
        Global.CreateBasicBear();
        Global.g_CurrentSelectedPetID = 0;
        Load("BWPetStoreScene");
    }

    [Fact]
    public void PetStoreJoinsAndLeavesThePartyAndLearnsToRide()
    {
        TPlayerPrefs.SetEncryptGold(6000);
        TPlayerPrefs.SetInt("mystone", 1);
        OpenPetStore();
        HostInput.Click("PartyJoin");
        Assert.True(Global.PetStoreSlot[0].bSelectedParty);
        Assert.True(TPlayerPrefs.GetBool("StartPet"));
        HostInput.Click("PartyBreak");
        Assert.False(Global.PetStoreSlot[0].bSelectedParty);
        HostInput.Click("Learn_Rider");
        HostInput.Click("OnLearnOk");
        Assert.True(TPlayerPrefs.GetBool("learn_rider"));
        Assert.Equal(1000, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(0, TPlayerPrefs.GetInt("mystone", 0));
    }

    [Fact]
    public void SevenSoulFragmentsMakeANewPet()
    {
        TPlayerPrefs.SetInt("crackdiamond", 8);
        OpenPetStore();
        HostInput.Click("CreatePet");
        HostInput.Click("OnRnd_PetAtkStyle");
        HostInput.Click("OnMakeNewPet");
        Engine.RunFrames(60);
        Assert.Equal(2, Global.PetStoreSlot.Count);
        Assert.Equal(ePetProperty.ATK, Global.PetStoreSlot[1].m_ePetProperty);
        Assert.Equal(1, TPlayerPrefs.GetInt("crackdiamond", 0));
    }

    [Fact]
    public void TooFewSoulFragmentsMakeNoPet()
    {
        TPlayerPrefs.SetInt("crackdiamond", 6);
        OpenPetStore();
        HostInput.Click("CreatePet");
        HostInput.Click("OnRnd_PetAtkStyle");
        Assert.False(Object.FindObjectOfType<DHPopUp_PetManager>().m_popUp_CreatePetList.activeSelf);
        Assert.True(Object.FindObjectOfType<DHPopUp_PetManager>().m_PopUp_LessCrackOfDia.activeSelf);
    }

    [Fact]
    public void PetLevelsUpAndIsSold()
    {
        TPlayerPrefs.SetEncryptGold(100);
        OpenPetStore();
        Pet bear = Global.PetStoreSlot[0];
        HostInput.Click("LevelUp_Reinforce");
        HostInput.Click("OnReinforce_Pet");
        Engine.RunFrames(40);
        Assert.Equal(2, bear.LV);
        HostInput.Click("SellingPet");
        HostInput.Click("OnSubChrSellingDone");
        Assert.Empty(Global.PetStoreSlot);
        Assert.Equal(100 + bear.Selling_NeedCoin, TPlayerPrefs.GetEncryptGold());
    }
}
public class MailTests : GameTest
{
    static DHGlobal Global => SingltonBase<DHGlobal>.Instance;

    void LoadTown()
    {
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        TPlayerPrefs.SetBool("tutor_Intro", true);
        TPlayerPrefs.SetBool("tutor_town", true);
        Load("DHTown_");
        Engine.RunFrames(5);
    }

    [Fact]
    public void MailIsListedAtThePostOfficeAndItsRewardTaken()
    {
        LoadTown();
        Global.g_MailBoxList.g_MailBoxElementList.Clear();
        DHPostOfficeUtil.OnStoreRewardMailBox(eMISSION_NAME.JoinCount);
        TPlayerPrefs.SetEncryptGold(100);
        Global.g_bInsideMailBox = true;
        HostInput.Click("GotoPostOfficeNav");
        Engine.RunFrames(2);
        DHPostItem row = Object.FindObjectOfType<DHPostItem>();
        Assert.Equal(eMISSION_NAME.JoinCount.ToString(), row.m_Button.GetComponent<LVUIEventListener>().m_OnClickParam);
        HostInput.Click("OnReceiveMail", eMISSION_NAME.JoinCount.ToString());
        Engine.RunFrames(2);
        Assert.Equal(100 + DHGlobal.s_ScriptCSVPool.MissionTables[(int)eMISSION_NAME.JoinCount].rd_gold, TPlayerPrefs.GetEncryptGold());
        Assert.Empty(Global.g_MailBoxList.g_MailBoxElementList);
        Assert.Null(Object.FindObjectOfType<DHPostItem>());
    }
}

public class SkillTests : GameTest
{
    void OpenSkillRoom(int gold, int gem)
    {
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        SingltonBase<DHGlobal>.Instance.LoadCSVData();
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("p_lv_0", 30);
        TPlayerPrefs.SetEncryptGold(gold);
        TPlayerPrefs.SetEncryptGem(gem);
        Load("SkillScene");
        HostInput.Click("OnSkillOne", "1");
    }

    static int SkillLevel => CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill_1");

    [Fact]
    public void SkillIsLearnedForGoldThenUpgradedForGems()
    {
        OpenSkillRoom(100000, 1000);
        int price = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, 0);
        HostInput.Click("OnBothSkillLearnByGold");
        Assert.Equal(1, SkillLevel);
        Assert.Equal(100000 - price, TPlayerPrefs.GetEncryptGold());
        HostInput.Click("OnSkillOne", "2");
        int gems = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, 1);
        HostInput.Click("OnBothSkillLearnByGem");
        Assert.Equal(2, SkillLevel);
        Assert.Equal(1000 - gems, TPlayerPrefs.GetEncryptGem());
    }

    [Fact]
    public void SkillWithoutEnoughGoldIsRefused()
    {
        OpenSkillRoom(0, 0);
        HostInput.Click("OnBothSkillLearnByGold");
        Assert.Equal(0, SkillLevel);
        Assert.True(Object.FindObjectOfType<DHSkillManager>().m_PopUp.activeSelf);
    }
}
