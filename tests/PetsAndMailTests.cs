/*
 * Drives the pet store, post office, town code panels and skill room through simulated clicks and
 * frame steps, then checks the saved prefs and the DHGlobal singleton. The setup helpers
 * OpenPetStore, LoadTown and OpenSkillRoom pick the warrior and seed data before loading a scene,
 * so each test sets currencies, counts or server entries first. Tests share state through
 * DHGlobal, TPlayerPrefs and ObscuredPrefs, and clear lists such as the mailbox wherever an exact
 * count is asserted. Server is given coupons, gifts, mail and PVP rewards before the town loads,
 * and the tests wait for them to show up as mailbox entries.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PetsAndMailTests : GameTest
{
    /// <summary>
    /// Expression-bodied, so each access reads the current singleton instance, including after a
    /// Restart.
    /// </summary>
    static DHGlobal Global => SingltonBase<DHGlobal>.Instance;

    // The pet store with the warrior's starter bear selected.
    void OpenPetStore()
    {
        // The player index is set before StartGame. CSV tables load before CreateBasicBear, and
        // selected pet ID 0 names the bear in slot 0 when the store scene opens.
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        StartGame();
        Global.LoadCSVData();
        Global.CreateBasicBear();
        Global.g_CurrentSelectedPetID = 0;
        Load("BWPetStoreScene");
    }

    [Fact]
    public void PetStoreJoinsAndLeavesThePartyAndLearnsToRide()
    {
        // With 6000 gold and one "mystone" seeded, the final checks show riding costs 5000 gold
        // (6000 - 5000 = 1000) and the one stone.
        TPlayerPrefs.SetEncryptGold(6000);
        TPlayerPrefs.SetInt("mystone", 1);
        OpenPetStore();
        HostInput.Click("PartyJoin");
        Assert.True(Global.PetStoreSlot[0].bSelectedParty);
        Assert.True(TPlayerPrefs.GetBool("StartPet"));
        HostInput.Click("PartyBreak");
        Assert.False(Global.PetStoreSlot[0].bSelectedParty);
        // the riding lesson is offered once the pets have started, from the next visit on
        Assert.False(HostInput.Click("Learn_Rider"));
        // Joining the party set StartPet, and only after this reload is Learn_Rider clickable.
        Load("BWPetStoreScene");
        HostInput.Click("Learn_Rider");
        HostInput.Click("OnLearnOk");
        Assert.True(TPlayerPrefs.GetBool("learn_rider"));
        Assert.Equal(1000, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(0, TPlayerPrefs.GetInt("mystone", 0));
    }

    [Fact]
    public void SevenSoulFragmentsMakeANewPet()
    {
        // Eight fragments are seeded and one remains after a pet is made, so a pet costs seven (8
        // - 7 = 1).
        TPlayerPrefs.SetInt("crackdiamond", 8);
        OpenPetStore();
        HostInput.Click("CreatePet");
        // Picking the attack style is what makes the new pet in slot 1 carry ePetProperty.ATK.
        HostInput.Click("OnRnd_PetAtkStyle");
        HostInput.Click("OnMakeNewPet");
        // The 60 frames let pet creation finish before the slot count is read.
        Engine.RunFrames(60);
        Assert.Equal(2, Global.PetStoreSlot.Count);
        Assert.Equal(ePetProperty.ATK, Global.PetStoreSlot[1].m_ePetProperty);
        Assert.Equal(1, TPlayerPrefs.GetInt("crackdiamond", 0));

        // the new pet is kept in town and after a restart
        HostInput.Click("OnExitPetStore");
        // RunUntil waits, with a limit of 60, for the town scene to become active after leaving
        // the store.
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHTown_", 60));
        Assert.Equal(2, Global.PetStoreSlot.Count);
        // Restarting and loading the town again checks that the second pet was saved, not just
        // held in memory.
        Restart();
        StartGame();
        Load("DHTown_");
        Assert.Equal(2, Global.PetStoreSlot.Count);
    }

    [Fact]
    public void TooFewSoulFragmentsMakeNoPet()
    {
        // Six fragments are one short of seven. Neither creation button responds, the create list
        // closes, the low-fragment popup shows, and the count stays 6.
        TPlayerPrefs.SetInt("crackdiamond", 6);
        OpenPetStore();
        HostInput.Click("CreatePet");
        Assert.False(HostInput.Click("OnRnd_PetAtkStyle"));
        Assert.False(HostInput.Click("OnMakeNewPet"));
        Engine.RunFrames(60);
        Assert.False(Object.FindObjectOfType<DHPopUp_PetManager>().m_popUp_CreatePetList.activeSelf);
        Assert.True(Object.FindObjectOfType<DHPopUp_PetManager>().m_PopUp_LessCrackOfDia.activeSelf);
        Assert.Single(Global.PetStoreSlot);
        Assert.Equal(6, TPlayerPrefs.GetInt("crackdiamond", 0));
    }

    [Fact]
    public void PetLevelsUpWearsAWeaponAndIsSold()
    {
        // Gold starts at 100, so the sale check is 100 plus the bear's Selling_NeedCoin.
        TPlayerPrefs.SetEncryptGold(100);
        OpenPetStore();
        // The weapon list is emptied and given one basic weapon, so grid row "0" is that sword.
        Global.g_Aquired_SlotList.SlotPartItem_WP.Clear();
        PartsItem sword = DHUtility.OnCreateBasicPartsItem(30, eParts.WEAPON);
        Global.g_Aquired_SlotList.SlotPartItem_WP.Add(sword);
        // This reference to the bear outlives its removal from PetStoreSlot, so its level and
        // price can still be read after the sale.
        Pet bear = Global.PetStoreSlot[0];

        HostInput.Click("OnShowPetInventory");
        // One frame lets the pet weapon grid build its rows before row "0" is clicked.
        Engine.RunFrames(1);
        Assert.True(HostInput.Click("DHUIGrid_WP_Pet", "0"));
        HostInput.Click("OnAttachedWeapon");
        // Attaching copies the sword's name and attack onto the bear and takes it out of the
        // weapon list.
        Assert.Equal(sword.Item_Name, bear.Attached_ItemWP_Name);
        Assert.Equal((int)sword.Item_Atk, bear.ItemWP_Atk);
        Assert.Empty(Global.g_Aquired_SlotList.SlotPartItem_WP);
        HostInput.Click("LevelUp_Reinforce");
        HostInput.Click("OnReinforce_Pet");
        // After 40 frames the reinforcement has taken effect and the bear is level 2.
        Engine.RunFrames(40);
        Assert.Equal(2, bear.LV);
        HostInput.Click("SellingPet");
        HostInput.Click("OnSubChrSellingDone");
        Assert.Empty(Global.PetStoreSlot);
        Assert.Equal(100 + bear.Selling_NeedCoin, TPlayerPrefs.GetEncryptGold());
    }

    [Fact]
    public void ASecondPetIsPickedFromTheListWearsAWeaponAndTheListPages()
    {
        // 21 fragments pay for exactly three pets at seven each, giving four pets with the starter
        // bear.
        TPlayerPrefs.SetInt("crackdiamond", 21);
        OpenPetStore();
        for (int i = 0; i < 3; i++)
        {
            HostInput.Click("CreatePet");
            HostInput.Click("OnRnd_PetAtkStyle");
            HostInput.Click("OnMakeNewPet");
            Engine.RunFrames(60);
        }
        Assert.Equal(4, Global.PetStoreSlot.Count);
        DHPetStoreManager store = Object.FindObjectOfType<DHPetStoreManager>();
        // Four pets fill two pages, shown as "(2/2)" after moving right and "(1/2)" after moving
        // back.
        HostInput.Click("OnRightMove");
        Assert.Equal("(2/2)", store.m_iuMaxGearCount.text);
        HostInput.Click("OnLeftMove");
        Assert.Equal("(1/2)", store.m_iuMaxGearCount.text);

        // the list gives way to the pet's equipment panel and comes back, its rows rebuilt
        Assert.False(HostInput.Click("OnShowMyPet"));
        HostInput.Click("OnExit_PetList");
        // Once the list is closed its rows can't be clicked. Reopening it and running a frame
        // rebuilds them.
        Assert.False(HostInput.Click("DHUIGrid_PetList", "2"));
        HostInput.Click("OnShowMyPet");
        Engine.RunFrames(1);
        // the list shows the newest pet first: the second pet is the third row
        Assert.True(HostInput.Click("DHUIGrid_PetList", "2"));
        // Row "2" selects pet ID 1. The weapon below therefore goes to slot 1, and slot 0's weapon
        // name differs from the sword's.
        Assert.Equal(1, Global.g_CurrentSelectedPetID);
        Global.g_Aquired_SlotList.SlotPartItem_WP.Clear();
        PartsItem sword = DHUtility.OnCreateBasicPartsItem(30, eParts.WEAPON);
        Global.g_Aquired_SlotList.SlotPartItem_WP.Add(sword);
        HostInput.Click("OnShowPetInventory");
        Engine.RunFrames(1);
        Assert.True(HostInput.Click("DHUIGrid_WP_Pet", "0"));
        HostInput.Click("OnAttachedWeapon");
        Assert.Equal(sword.Item_Name, Global.PetStoreSlot[1].Attached_ItemWP_Name);
        Assert.NotEqual(sword.Item_Name, Global.PetStoreSlot[0].Attached_ItemWP_Name);
    }

    void LoadTown()
    {
        // Both tutorial flags are set before the town loads, and five frames run so its panels
        // exist before tests look them up.
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        StartGame();
        TPlayerPrefs.SetBool("tutor_Intro", true);
        TPlayerPrefs.SetBool("tutor_town", true);
        Load("DHTown_");
        Engine.RunFrames(5);
    }

    [Fact]
    public void MailIsListedAtThePostOfficeAndItsRewardTaken()
    {
        LoadTown();
        // Clearing the mailbox before storing one JoinCount reward makes the single DHPostItem row
        // that mail.
        Global.g_MailBoxList.g_MailBoxElementList.Clear();
        DHPostOfficeUtil.OnStoreRewardMailBox(eMISSION_NAME.JoinCount);
        TPlayerPrefs.SetEncryptGold(100);
        HostInput.Click("GotoPostOfficeNav");
        // The test waits, with a limit of 300, for a row to appear. The row's click parameter is
        // the mission name, which OnReceiveMail is then clicked with.
        Assert.True(RunUntil(() => Object.FindObjectOfType<DHPostItem>() != null, 300));
        DHPostItem row = Object.FindObjectOfType<DHPostItem>();
        Assert.Equal(eMISSION_NAME.JoinCount.ToString(), row.m_Button.GetComponent<LVUIEventListener>().m_OnClickParam);
        HostInput.Click("OnReceiveMail", eMISSION_NAME.JoinCount.ToString());
        Engine.RunFrames(2);
        // Taking the mail adds the mission table's rd_gold to the seeded 100 and removes both the
        // mail and its row.
        Assert.Equal(100 + DHGlobal.s_ScriptCSVPool.MissionTables[(int)eMISSION_NAME.JoinCount].rd_gold, TPlayerPrefs.GetEncryptGold());
        Assert.Empty(Global.g_MailBoxList.g_MailBoxElementList);
        Assert.Null(Object.FindObjectOfType<DHPostItem>());
    }

    /// <summary>Taps a town panel's text field, types a code into it and presses the panel's button.</summary>
    static void Enter(string field, string button, string text)
    {
        HostInput.Click(field);
        HostInput.Type(text);
        HostInput.Click(button);
    }

    [Fact]
    public void CouponCodeMailsItsGemsOnceAndUnknownCodesAreRefused()
    {
        // The coupon is registered with a value of 30. It arrives as a COUPONE_REWARD_FACEBOOK
        // mail worth 30 for member 7.
        Server.AddCoupon("NORM1234", "nor", 30);
        TPlayerPrefs.SetInt("mem_id", 7);
        LoadTown();
        Global.g_MailBoxList.g_MailBoxElementList.Clear();
        // Expected messages are read from the town's text table rather than written out, so the
        // checks follow that table's wording.
        DHTownLoadText text = Object.FindObjectOfType<DHCouponCheck>().m_objManager.GetComponent<DHTownLoadText>();
        UILabel state = Object.FindObjectOfType<DHCouponCheck>().m_uiStateMsg;

        Enter("CouponNumber", "OnCouponNum", "NORM1234");
        Assert.True(RunUntil(() => Global.g_MailBoxList.g_MailBoxElementList.Count == 1, 120));
        MailBox_Element mail = Global.g_MailBoxList.g_MailBoxElementList[0];
        Assert.Equal(eMISSION_NAME.COUPONE_REWARD_FACEBOOK, mail.MissionName);
        Assert.Equal(30, mail.iVlaue);

        // Entering the same code again shows the already-used message, and an unknown code shows
        // the does-not-exist message. Neither adds mail, so one entry remains.
        Enter("CouponNumber", "OnCouponNum", "NORM1234");
        Assert.True(RunUntil(() => state.text == text.GetList(eTownTxt.THIS_NUMBER_USED_ALEADY), 120));
        Enter("CouponNumber", "OnCouponNum", "FAKE0000");
        Assert.True(RunUntil(() => state.text == text.GetList(eTownTxt.THIS_NUMBER_DOES_NOT_EXIST), 120));
        Assert.Single(Global.g_MailBoxList.g_MailBoxElementList);
    }

    [Fact]
    public void ServerGiftsPushGiftsServerMailAndPvpRewardsArriveAsMail()
    {
        // mem_id 7 and the name "Hero" match the server entries below. NetReceiveDone starts false
        // and must be true once the mail has arrived.
        TPlayerPrefs.SetInt("mem_id", 7);
        TPlayerPrefs.SetString("PlayerName", "Hero");
        TPlayerPrefs.SetBool("NetReceiveDone", false);
        TPlayerPrefs.SetBool("PushEventchk", true);
        Server.AddGift(7, 30);
        Server.AddPushGift(7, "g", 20);
        Server.AddMail(7, 15);
        Server.AddPvpReward("Hero", 5, 100, 2);
        // The mailbox is cleared before the town loads, so the count of 6 covers only the server's
        // entries.
        Global.g_MailBoxList.g_MailBoxElementList.Clear();
        LoadTown();
        // The six mails are four gem mails (30, 20, 15, 5) plus PVP gold 100 and PVP key 2. Gem
        // values are compared sorted, so arrival order does not matter.
        Assert.True(RunUntil(() => Global.g_MailBoxList.g_MailBoxElementList.Count == 6, 200));
        var mails = Global.g_MailBoxList.g_MailBoxElementList;
        Assert.Equal(new[] { 30, 20, 15, 5 }.OrderBy(v => v), mails.Where(m => m.RewardType == ePostRewardType.GEM).Select(m => m.iVlaue).OrderBy(v => v));
        Assert.Contains(mails, m => m.MissionName == eMISSION_NAME.PVP_REWARD_GOLD && m.iVlaue == 100);
        Assert.Contains(mails, m => m.MissionName == eMISSION_NAME.PVP_REWARD_KEY && m.iVlaue == 2);
        Assert.True(TPlayerPrefs.GetBool("NetReceiveDone"));
    }

    [Fact]
    public void RestoreByPasswordUnknownToTheServerChangesNothing()
    {
        LoadTown();
        // Level 3 and 10 gems are seeded so the test can confirm that a restore refused with
        // "Connect Error" leaves both untouched.
        ObscuredPrefs.SetInt("p_lv_0", 3);
        TPlayerPrefs.SetEncryptGem(10);
        // the restore panel's field, beside the coupon box's
        Enter("RestorePassword", "OnGiftBtn", "secret");
        UILabel state = Object.FindObjectOfType<DHGiftCheck>().m_uiStateMsg;
        Assert.True(RunUntil(() => state.text == "Connect Error", 120));
        Assert.Equal(3, (int)ObscuredPrefs.GetInt("p_lv_0"));
        Assert.Equal(10, TPlayerPrefs.GetEncryptGem());
    }

    [Fact]
    public void GemRefundAndMasterKeyPanelsStayClosed()
    {
        TPlayerPrefs.SetEncryptGem(500);
        // The town is loaded directly, without StartGame or the tutorial flags. After 30 frames
        // the refund and master key panels stay inactive, OnRefundOK can't be clicked, and gems
        // stay at 500.
        SceneManager.LoadScene("DHTown_");
        Engine.RunFrames(1);
        DHRefundCheck refund = Object.FindObjectOfType<DHRefundCheck>();
        DHMasterCheck master = Object.FindObjectOfType<DHMasterCheck>();
        Engine.RunFrames(30);
        Assert.False(refund.m_Button.activeSelf);
        Assert.False(refund.uiobjIInput.activeSelf);
        Assert.False(master.gameObject.activeSelf);
        Assert.False(master.m_Button.activeSelf);
        Assert.False(HostInput.Click("OnRefundOK"));
        Assert.Equal(500, TPlayerPrefs.GetEncryptGem());
    }

    /// <summary>
    /// Seeds hero level (default 30), gold and gems, opens SkillScene, and selects active skill
    /// slot "1" for the purchase clicks that follow.
    /// </summary>
    void OpenSkillRoom(int gold, int gem, int level = 30)
    {
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        SingltonBase<DHGlobal>.Instance.LoadCSVData();
        ObscuredPrefs.SetInt("p_lv_0", level);
        TPlayerPrefs.SetEncryptGold(gold);
        TPlayerPrefs.SetEncryptGem(gem);
        Load("SkillScene");
        HostInput.Click("OnSkillOne", "1");
    }

    /// <summary>
    /// Reads act_skill_1 fresh on each access, so it shows the level after each purchase.
    /// </summary>
    static int SkillLevel => ObscuredPrefs.GetInt("act_skill_1");

    [Fact]
    public void SkillIsLearnedForGoldThenUpgradedForGems()
    {
        OpenSkillRoom(100000, 1000);
        // The gold price is read for level 0 before buying. The next step's gem price is read for
        // level 1 before upgrading to 2.
        int price = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, 0);
        HostInput.Click("OnBothSkillLearnByGold");
        Assert.Equal(1, SkillLevel);
        Assert.Equal(100000 - price, TPlayerPrefs.GetEncryptGold());
        HostInput.Click("OnSkillOne", "2");
        int gems = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, 1);
        HostInput.Click("OnBothSkillLearnByGem");
        Assert.Equal(2, SkillLevel);
        Assert.Equal(1000 - gems, TPlayerPrefs.GetEncryptGem());
        // a passive picked by its icon is learned for gold
        int gold = TPlayerPrefs.GetEncryptGold();
        HostInput.Click("OnPsvHpUp");
        HostInput.Click("OnBothSkillLearnByGold");
        Assert.Equal(1, (int)ObscuredPrefs.GetInt("psv_hpup_lv"));
        Assert.Equal(gold - DHSkill.GetNeedGoldPassive(eSKILL.PASSIVE_HP_UP, 0), TPlayerPrefs.GetEncryptGold());
        // After one purchase the HP-up label reads "1/15".
        Assert.Equal("1/15", Object.FindObjectOfType<DHSkillManager>().m_Psv_HP_Up.text);
    }

    [Fact]
    public void SkillWithoutEnoughGoldIsRefused()
    {
        // With no gold the purchase is refused: the level stays 0 and the popup opens.
        OpenSkillRoom(0, 0);
        HostInput.Click("OnBothSkillLearnByGold");
        Assert.Equal(0, SkillLevel);
        Assert.True(Object.FindObjectOfType<DHSkillManager>().m_PopUp.activeSelf);
    }

    [Fact]
    public void SkillAboveTheHerosLevelIsNotSoldForGold()
    {
        // At hero level 1, slot 2 shows a level limit ending in "6" and can't be bought for gold,
        // so gold stays at 100000.
        OpenSkillRoom(100000, 0, 1);
        HostInput.Click("OnSkillOne", "2");
        DHSkillManager room = Object.FindObjectOfType<DHSkillManager>();
        Assert.EndsWith("6", room.m_uiLimitLv.text);
        Assert.False(HostInput.Click("OnBothSkillLearnByGold"));
        Assert.Equal(0, SkillLevel);
        Assert.Equal(100000, TPlayerPrefs.GetEncryptGold());
    }

    [Fact]
    public void ASkillSlotPastTheNextIsNotSold()
    {
        OpenSkillRoom(100000, 1000);
        // With act_skill_1 at 2 the next slot is 3, so slot 4 is refused. With act_skill_2 at 1
        // the next is 2, so slot 3 is refused. Levels and both currencies stay unchanged.
        ObscuredPrefs.SetInt("act_skill_1", 2);
        ObscuredPrefs.SetInt("act_skill_2", 1);
        HostInput.Click("OnSkillOne", "4");
        Assert.False(HostInput.Click("OnBothSkillLearnByGold"));
        HostInput.Click("OnSkillTwo", "3");
        Assert.False(HostInput.Click("OnBothSkillLearnByGem"));
        Assert.Equal(2, SkillLevel);
        Assert.Equal(100000, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(1000, TPlayerPrefs.GetEncryptGem());
    }
}
