/*
 * Xunit tests that drive the inventory, reinforce, class-up and smithy screens of the game through
 * simulated taps, key presses and frame steps, then read back the saved preferences and the bag
 * lists. Each test first seeds the save: the hero's level, the gold, the stones and the items in
 * the singleton's acquired-slot lists. It then loads a scene, clicks handlers by name and runs
 * frames so that popups can open before the next click. The setup helpers build the archer's bag,
 * the warrior's bag or the town smithy, and they read and replace state on the same DHGlobal
 * singleton that the scenes use.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>
/// Xunit creates a new instance for each test, so the constructor's StartGame runs before every
/// test and each test starts from that state.
/// </summary>
public class InventoryTests : GameTest
{
    public InventoryTests()
    {
        // The warrior is selected before the game starts, so tests that never call OpenInventory,
        // such as the warrior, town and smithy ones, play him.
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        StartGame();
    }

    /// <summary>Opens the inventory of the female archer (level 10) holding the given items.</summary>
    DHInventoryPopup_Manager OpenInventory(int gold, params PartsItem[] items)
    {
        // The archer is selected only after StartGame. The `_1` keys read here and in the tests
        // ("p_lv_1", "hm_index_1") are hers, as `p_lv_0` is the warrior's.
        DHGlobal.g_CurrentPlayerIndex = PLAYER.FEMALE_ARCHER;
        ObscuredPrefs.SetInt("p_lv_1", 10);
        TPlayerPrefs.SetEncryptGold(gold);
        DHGlobal global = SingltonBase<DHGlobal>.Instance;
        // The singleton's inventory state and input flags are set explicitly before the scene
        // loads, rather than relying on whatever values the singleton already holds.
        global.g_InventoryState = eInventoryState.NONE;
        global.g_bKeyLock = false;
        global.bDelayTime = false;
        // A new list replaces whatever StartGame loaded, so the bag holds exactly the items passed
        // in.
        global.g_Aquired_SlotList = new Aquired_SlotList();
        foreach (PartsItem item in items)
            (item.InPart == eParts.RING ? global.g_Aquired_SlotList.SlotPartItem_Ring : Helmets).Add(item);
        global.fMountOfExpArr.Clear();
        Load("DHInventoryScene");
        // Returns the popup manager of the scene just loaded, which the tests use to check which
        // popups are active.
        return Object.FindObjectOfType<DHInventoryPopup_Manager>();
    }

    static PartsItem Helmet(int level)
    {
        // The CSV data is loaded before the item is built. The ring tests call Helmet(1) and
        // discard the result only to get this load.
        SingltonBase<DHGlobal>.Instance.LoadCSVData();
        return DHUtility.OnCreateBasicPartsItem(level, eParts.HELMET);
    }

    /// <summary>
    /// The property reads through the singleton on each access, so it sees the list that
    /// OpenInventory installs, not an older one.
    /// </summary>
    static List<PartsItem> Helmets { get { return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet; } }

    /// <summary>The player taps a row of a list (the popup it opens starts in the next frame).</summary>
    static void Pick(string list, int row)
    {
        // Click reports whether the named control was there to tap, so a wrong list name or a
        // missing row fails here.
        Assert.True(HostInput.Click(list, row.ToString()));
        Engine.RunFrames(1);
    }

    static void PickHelmet(int row) { Pick("DHUIGrid_Helmet", row); }

    [Fact]
    public void SellingAnItemAddsItsPriceToTheGold()
    {
        PartsItem helmet = Helmet(1);
        OpenInventory(100, helmet);
        PickHelmet(0);
        HostInput.Click("OnSellPart_UIGrid");
        HostInput.Click("OnSellingDone");
        // The gold rises by exactly the item's price; with a price of 40, the 100 becomes 140.
        Assert.Equal(100 + helmet.Price, TPlayerPrefs.GetEncryptGold());
        Assert.Empty(Helmets);
    }

    [Fact]
    public void EquippingAndUnequippingMovesTheItemBetweenTheBagAndTheSlot()
    {
        PartsItem helmet = Helmet(3);
        OpenInventory(0, helmet);
        PickHelmet(0);
        HostInput.Click("OnAttachPartsToSlot");
        // Equipping saves the item's index (3, the level it was created with) under the archer's
        // helmet key and takes the item out of the bag.
        Assert.Equal(3, TPlayerPrefs.GetInt("hm_index_1", 0));
        Assert.Empty(Helmets);

        HostInput.Click("OnSlot_Helmet");
        // The slot popup needs a frame to start before its detach button can be clicked.
        Engine.RunFrames(1);
        HostInput.Click("OnDetachParts_Slot");
        Assert.Equal(0, TPlayerPrefs.GetInt("hm_index_1", 0));
        // Detaching clears the saved index to 0 and puts back exactly one helmet carrying index 3.
        Assert.Equal(3, Assert.Single(Helmets).Item_Index);
    }

    [Fact]
    public void ARingTakenOffKeepsItsCriticalChance()
    {
        Helmet(1);
        PartsItem ring = DHUtility.OnCreateBasicPartsItem(3, eParts.RING);
        // These values are set by hand so that the assertions after the equip and detach round
        // trip show the two fields were carried through it.
        ring.Item_CritiRatio = 2.5f;
        ring.Item_EquipValue = 4f;
        OpenInventory(0, ring);
        Pick("DHUIGrid_Ring", 0);
        HostInput.Click("OnAttachPartsToSlot");
        HostInput.Click("OnSlot_Ring");
        Engine.RunFrames(1);
        HostInput.Click("OnDetachParts_Slot");
        PartsItem back = Assert.Single(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring);
        Assert.Equal(2.5f, back.Item_CritiRatio);
        Assert.Equal(4f, back.Item_EquipValue);
    }

    [Fact]
    public void AnItemAboveTheHerosLevelIsNotEquipped()
    {
        PartsItem helmet = Helmet(1);
        // The limit of 11 is one above the level of 10 that OpenInventory saves for the archer.
        helmet.iEquipLimitLV = 11;
        DHInventoryPopup_Manager inventory = OpenInventory(0, helmet);
        PickHelmet(0);
        HostInput.Click("OnAttachPartsToSlot");
        Assert.Equal(0, TPlayerPrefs.GetInt("hm_index_1", 0));
        Assert.Single(Helmets);
        Assert.True(inventory.m_objLevelLimit.activeSelf);
        Assert.True(HostInput.Click("OnExitLevelLimit"));
        Assert.False(inventory.m_objLevelLimit.activeSelf);
    }

    [Fact]
    public void SellAllSellsEveryItemAndSellSelectedOnlyThePickedOnes()
    {
        PartsItem first = Helmet(1), second = Helmet(2), third = Helmet(3);
        OpenInventory(0, first, second, third);
        // Selection mode is switched on first. The pick of row 1 then marks the second helmet, and
        // the sell-all that follows sells only that one.
        HostInput.Click("OnSellSellected");
        PickHelmet(1);
        HostInput.Click("OnSellAllSlotItem");
        HostInput.Click("OkSellAllSlotItem");
        Assert.Equal(second.Price, TPlayerPrefs.GetEncryptGold());
        // The two unsold helmets stay in the bag in their original order.
        Assert.Equal(new[] { first, third }, Helmets);

        // With no selection this time, sell-all sells the whole bag. The gold becomes the sum of
        // all three prices, because the second price was already banked.
        HostInput.Click("OnSellAllSlotItem");
        HostInput.Click("OkSellAllSlotItem");
        Assert.Equal(first.Price + second.Price + third.Price, TPlayerPrefs.GetEncryptGold());
        Assert.Empty(Helmets);
    }

    [Fact]
    public void OpeningABagSlotCosts1000UntilFourAreOpenThen5000AndIsRefusedWithoutTheGold()
    {
        DHInventoryPopup_Manager inventory = OpenInventory(1000);
        DHOpenSlot popup = inventory.m_PopUp_SlotOpen.GetComponent<DHOpenSlot>();
        // None of these closers can be clicked while its popup is shut.
        foreach (string closer in new[] { "OnCancelToGoShop", "OnExitLevelLimit", "OnReInfoceDone", "OnMakeClassUpDone", "OnShareExit" })
            Assert.False(HostInput.Click(closer));
        HostInput.Click("OnShareEvent");
        Engine.RunFrames(30);
        Assert.True(HostInput.Click("OnShareExit"));
        // Closing the share popup leaves the time scale at 1.
        Assert.Equal(1f, Time.timeScale);
        HostInput.Click("OpenSlot");
        // The first slot costs 1000, which is all the gold given, so the gold drops to 0 and the
        // opened-slot count becomes 1.
        Assert.Equal("1000", popup.m_uiPrice.text);
        HostInput.Click("OnOpenSlotOk");
        Assert.Equal(0, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(1, TPlayerPrefs.GetInt("OpenSlot", 0));
        Assert.False(inventory.m_PopUp_SlotOpen.activeSelf);

        HostInput.Click("OpenSlot");
        HostInput.Click("OnOpenSlotOk");
        Assert.Equal(1, TPlayerPrefs.GetInt("OpenSlot", 0));
        // With no gold left, the second opening is refused: the count stays at 1 and the
        // go-to-shop notice shows instead.
        Assert.True(inventory.m_PopUp_GotoShop.activeSelf);

        // With four slots already counted, the price shown becomes 5000, and paying it raises the
        // count to 5.
        TPlayerPrefs.SetInt("OpenSlot", 4);
        TPlayerPrefs.SetEncryptGold(5000);
        HostInput.Click("OpenSlot");
        Assert.Equal("5000", popup.m_uiPrice.text);
        HostInput.Click("OnOpenSlotOk");
        Assert.Equal(0, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(5, TPlayerPrefs.GetInt("OpenSlot", 0));
    }

    static List<PartsItem> Weapons { get { return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP; } }

    /// <summary>A new warrior (level 10, his starter weapon worn) with a sword of the given level in his bag, in his inventory.</summary>
    PartsItem OpenWarriorInventory(int level)
    {
        // The warrior's level key. The player index is still the warrior, as set in the
        // constructor.
        ObscuredPrefs.SetInt("p_lv_0", 10);
        PartsItem sword = DHUtility.OnCreateBasicPartsItem(level, eParts.WEAPON);
        Weapons.Add(sword);
        Load("DHInventoryScene");
        return sword;
    }

    [Fact]
    public void TheWarriorWearsAWeaponFromHisBagAndTakesItOff()
    {
        PartsItem sword = OpenWarriorInventory(5);
        // Before anything is equipped, the starter weapon with index 1 is the one worn.
        Assert.Equal(1, TPlayerPrefs.GetInt("W_WP_Index", 0));
        Pick("DHUIGrid_WP", 0);
        HostInput.Click("OnAttachPartsToSlot");
        Assert.Equal(5, TPlayerPrefs.GetInt("W_WP_Index", 0));
        Assert.Equal(sword.Item_Atk, TPlayerPrefs.GetFloat("W_WP_Atk", 0));
        // Equipping swaps the two: the sword's index is saved as worn, and the starter weapon
        // takes the sword's place in the bag.
        Assert.Equal(1, Assert.Single(Weapons).Item_Index);

        HostInput.Click("OnSlot_WP");
        Engine.RunFrames(1);
        Assert.Equal(sword.Item_Name, Object.FindObjectOfType<DHPopUp_Slot>().m_MainSprite.spriteName);
        HostInput.Click("OnDetachParts_Slot");
        Assert.Equal(0, TPlayerPrefs.GetInt("W_WP_Index", 0));
        // Detaching leaves nothing worn (index 0) and adds the sword after the starter weapon.
        Assert.Equal(new[] { 1, 5 }, Weapons.ConvertAll(w => w.Item_Index));
    }

    [Fact]
    public void AFirstVisitTalksThroughTheWarriorsReinforceAndThenTheBackKeyClosesTheTopPopupFirst()
    {
        OpenWarriorInventory(5);
        DHTutorial_Inventory sara = Object.FindObjectOfType<DHTutorial_Inventory>();
        DHTutorialInventoryLoadText lines = sara.GetComponent<DHTutorialInventoryLoadText>();
        // On a first visit the tutorial opens with entry 0 of its text list.
        Assert.Equal(lines.GetList(0), sara.m_PubTalk.text);
        Engine.Tap(Vector2.zero);
        Engine.RunFrames(2);
        // One tap and two frames move past the opening talk and hide the tutorial background.
        Assert.False(sara.m_objBG.activeSelf);
        HostInput.Click("OnSlot_WP");
        Engine.RunFrames(1);
        HostInput.Click("OnMakeStrong_Slot");
        Assert.Equal(lines.GetList(5), sara.m_PubTalk.text);
        DHInventoryPopup_Manager popups = Object.FindObjectOfType<DHInventoryPopup_Manager>();
        // The touch-all effect stays hidden while the tutorial runs.
        Assert.False(popups.objFXTouchAllButton.activeSelf);
        Engine.RunFrames(1);
        Assert.True(HostInput.Click("OnMakeReInfoceItem"));
        Assert.Equal(lines.GetList(8), sara.m_PubTalk.text);
        // Finishing the tutorial's reinforce step shows entry 8 and saves the flag that skips the
        // tutorial on later visits.
        Assert.True(TPlayerPrefs.GetBool("Inventory_tutor", false));

        // the next visit: no talk; the back key closes a refused slot's shop notice, then offers the exit; the touch-all effect
        Load("DHInventoryScene");
        popups = Object.FindObjectOfType<DHInventoryPopup_Manager>();
        Assert.False(Object.FindObjectOfType<DHTutorial_Inventory>().m_objBG.activeSelf);
        HostInput.Click("OpenSlot");
        HostInput.Click("OnOpenSlotOk");
        Assert.True(popups.m_PopUp_GotoShop.activeSelf);
        Input.QueueKey(KeyCode.Escape);
        Engine.RunFrames(2);
        // The first Escape closes only the top popup, the shop notice; the exit popup opens only
        // on the second Escape.
        Assert.False(popups.m_PopUp_GotoShop.activeSelf);
        Assert.False(popups.m_objExitGamePopUp.activeSelf);
        Input.QueueKey(KeyCode.Escape);
        Engine.RunFrames(2);
        Assert.True(popups.m_objExitGamePopUp.activeSelf);
        Assert.True(HostInput.Click("OnCancelExit"));
        HostInput.Click("OnSlot_WP");
        Engine.RunFrames(1);
        HostInput.Click("OnMakeStrong_Slot");
        // Once the tutorial is done, opening reinforce shows the touch-all effect.
        Assert.True(popups.objFXTouchAllButton.activeSelf);
    }

    static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    /// <summary>From the town into the inventory by its button: the same bag (the starter weapon), gear (the sword) and gold.</summary>
    void EnterTheInventoryAndSeeTheSameBagGearAndGold()
    {
        HostInput.Click("WANT_TO_INVENTORY");
        Assert.True(RunUntil(() => Scene == "DHInventoryScene", 30));
        Assert.Equal(1, Assert.Single(Weapons).Item_Index);
        Assert.True(HostInput.Click("DHUIGrid_WP", "0"));
        Assert.Equal(5, TPlayerPrefs.GetInt("W_WP_Index", 0));
        // The gold label reads "0" because the test spent its 1000 on opening a slot.
        Assert.Equal("0", Object.FindObjectOfType<DHInventory_Manager>().m_Gold.text);
        Assert.Equal(1, TPlayerPrefs.GetInt("OpenSlot", 0));
    }

    void LeaveForTheTown()
    {
        // Escape opens the exit popup, and OnExitGame on it returns the player to the town scene.
        Input.QueueKey(KeyCode.Escape);
        Engine.RunFrames(2);
        HostInput.Click("OnExitGame");
        Assert.True(RunUntil(() => Scene == "DHTown_", 60));
    }

    [Fact]
    public void TheBagGearAndGoldStayAfterGoingToTownAndBackAndAfterARestart()
    {
        // Both tutorials are marked done so that neither starts in the town.
        TPlayerPrefs.SetBool("tutor_Intro", true);
        TPlayerPrefs.SetBool("tutor_town", true);
        TPlayerPrefs.SetEncryptGold(1000);
        Load("DHTown_");
        // The sword is added to the bag after the town scene loads and before the inventory opens,
        // so the bag still holds it when the inventory shows.
        Weapons.Add(DHUtility.OnCreateBasicPartsItem(5, eParts.WEAPON));
        HostInput.Click("WANT_TO_INVENTORY");
        Assert.True(RunUntil(() => Scene == "DHInventoryScene", 30));
        Pick("DHUIGrid_WP", 0);
        HostInput.Click("OnAttachPartsToSlot");
        HostInput.Click("OpenSlot");
        HostInput.Click("OnOpenSlotOk");
        LeaveForTheTown();
        EnterTheInventoryAndSeeTheSameBagGearAndGold();
        LeaveForTheTown();

        // a restart: the program quits in the town and starts again from its save
        Restart();
        StartGame();
        Load("DHTown_");
        EnterTheInventoryAndSeeTheSameBagGearAndGold();

        // the starter weapon worn again and the sword sold in the inventory, and the program quits there
        Engine.RunFrames(1);
        // This attaches the item picked by the helper's click on row 0, the starter weapon, so the
        // sword goes back to the bag as its first item.
        HostInput.Click("OnAttachPartsToSlot");
        // The expected gold is computed before the sale, while Weapons[0] is still the sword.
        int gold = TPlayerPrefs.GetEncryptGold() + Weapons[0].Price;
        Pick("DHUIGrid_WP", 0);
        HostInput.Click("OnSellPart_UIGrid");
        HostInput.Click("OnSellingDone");
        Restart();
        StartGame();
        Assert.Empty(Weapons);
        Assert.Equal(1, TPlayerPrefs.GetInt("W_WP_Index", 0));
        Assert.Equal(gold, TPlayerPrefs.GetEncryptGold());
    }

    /// <summary>Opens the reinforce popup of the first helmet and feeds it the second as material (the
    /// target leaves the list, so the second is then its first row).</summary>
    static void ReinforceFirstHelmetWithSecond()
    {
        PickHelmet(0);
        HostInput.Click("OnMakeStrong_UIGrid");
        Engine.RunFrames(1);
        // After the target leaves the list, the material is at row 0. The 15 frames let the
        // material selection settle.
        PickHelmet(0);
        Engine.RunFrames(15);
    }

    [Fact]
    public void ReinforcingWithGoldRaisesTheLevelAndUsesUpTheMaterial()
    {
        PartsItem target = Helmet(1), material = Helmet(3);
        DHInventoryPopup_Manager inventory = OpenInventory(1000, target, material);
        ReinforceFirstHelmetWithSecond();
        // Only one row is left in the list, so a tap on row 1 finds nothing.
        Assert.False(HostInput.Click("DHUIGrid_Helmet", "1"));
        HostInput.Click("OnMakeReInfoceItem");
        Engine.RunFrames(40);
        // The charge is twice the material's price: with a price of 30, the 1000 becomes 940.
        Assert.Equal(1000 - 2 * material.Price, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(target, Assert.Single(Helmets));
        // The material is used up, and the target's reinforce level goes from 0 to 1.
        Assert.Equal(1, target.Item_StrongLv);
        Assert.True(HostInput.Click("OnReInfoceDone"));
        Assert.False(inventory.m_PopUp_ReInforce_Done.activeSelf);
    }

    [Fact]
    public void ReinforcingARingFindsTheTargetAgainOnceItsMaterialIsGone()
    {
        Helmet(1);
        PartsItem target = DHUtility.OnCreateBasicPartsItem(1, eParts.RING), material = DHUtility.OnCreateBasicPartsItem(3, eParts.RING);
        OpenInventory(1000, target, material);
        Pick("DHUIGrid_Ring", 0);
        HostInput.Click("OnMakeStrong_UIGrid");
        Engine.RunFrames(1);
        Pick("DHUIGrid_Ring", 0);
        Engine.RunFrames(15);
        string log = Printed(() =>
        {
            HostInput.Click("OnMakeReInfoceItem");
            Engine.RunFrames(40);
        });
        // The printed log must report slot index 0 for the target once the material is gone.
        Assert.Contains("후 iCurrentSlot_Index:0", log);
        Assert.Equal(1, Assert.Single(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring).Item_StrongLv);
    }

    [Fact]
    public void ReinforcingIsRefusedWhenTheGoldIsShort()
    {
        PartsItem target = Helmet(1), material = Helmet(3);
        // The gold is set to twice the material's price. The test expects this attempt to be
        // refused, to change nothing and to show the shop notice.
        DHInventoryPopup_Manager inventory = OpenInventory(2 * material.Price, target, material);
        ReinforceFirstHelmetWithSecond();
        HostInput.Click("OnMakeReInfoceItem");
        Engine.RunFrames(40);
        Assert.True(inventory.m_PopUp_GotoShop.activeSelf);
        Assert.Equal(2 * material.Price, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(0, Helmets[0].Item_StrongLv);
        Assert.Equal(2, Helmets.Count);
    }

    [Fact]
    public void SpecialPowerUpPaysInStones()
    {
        PartsItem target = Helmet(1), material = Helmet(3);
        OpenInventory(0, target, material);
        // Five stones are given. The special power-up takes one and raises the level like the gold
        // reinforce does.
        TPlayerPrefs.SetInt("mystone", 5);
        ReinforceFirstHelmetWithSecond();
        HostInput.Click("OnSP_PowerUpPopUp");
        HostInput.Click("OnSpeciaPowerUpWarnOK");
        Engine.RunFrames(40);
        Assert.Equal(4, TPlayerPrefs.GetInt("mystone", 0));
        Assert.Equal(1, Assert.Single(Helmets).Item_StrongLv);
    }

    [Fact]
    public void SpecialPowerUpIsRefusedWithoutStones()
    {
        PartsItem target = Helmet(1), material = Helmet(3);
        OpenInventory(0, target, material);
        ReinforceFirstHelmetWithSecond();
        HostInput.Click("OnSP_PowerUpPopUp");
        Engine.RunFrames(40);
        DHInventoryPopup_Manager popups = Object.FindObjectOfType<DHInventoryPopup_Manager>();
        Assert.True(popups.m_PopUp_GotoShop.activeSelf);
        Assert.False(popups.m_PopUpSpecialPowerUp.activeSelf);
        // With no stones, only the shop notice shows and the special power-up popup stays closed.
        Assert.Equal(0, TPlayerPrefs.GetInt("mystone", 0));

        // the notice closed by its button, the same target is reinforced with gold and keeps its place
        Assert.True(HostInput.Click("OnCancelToGoShop"));
        Assert.False(popups.m_PopUp_GotoShop.activeSelf);
        Engine.RunFrames(1);
        TPlayerPrefs.SetEncryptGold(1000);
        ReinforceFirstHelmetWithSecond();
        HostInput.Click("OnMakeReInfoceItem");
        Engine.RunFrames(40);
        Assert.Equal(target, Assert.Single(Helmets));
        Assert.Equal(1, target.Item_StrongLv);
    }

    [Fact]
    public void ClassUpOfAFullyReinforcedItemChargesGoldAndRaisesItsClass()
    {
        PartsItem helmet = Helmet(1);
        // Level 5 is the fully reinforced state that this test needs before class-up.
        helmet.Item_StrongLv = 5;
        int cost = DHReInforce.GetReInforceNeedGold(eItemClass.C, 5);
        // Exactly the class-up cost plus 100 is given, so a remaining gold of 100 proves the cost
        // was charged once.
        OpenInventory(cost + 100, helmet);
        PickHelmet(0);
        HostInput.Click("OnMakeStrong_UIGrid");
        Engine.RunFrames(1);
        HostInput.Click("OnMakeClassUp");
        Assert.Equal(100, TPlayerPrefs.GetEncryptGold());
        // The item's grade goes from class C to class B.
        Assert.Equal(eItemClass.B, Helmets[0].item_Grade);
        Assert.True(HostInput.Click("OnMakeClassUpDone"));
        Assert.False(Object.FindObjectOfType<DHInventoryPopup_Manager>().m_PopUp_ClassUpDone.activeSelf);
    }

    /// <summary>The warrior (level 12) in the town, wearing a helmet of defence 10, at the smithy.</summary>
    static DHSmithyManager OpenSmithy(int gold, int stones)
    {
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        // The warrior is saved at level 12.
        ObscuredPrefs.SetInt("p_lv_0", 12);
        TPlayerPrefs.SetBool("tutor_Intro", true);
        TPlayerPrefs.SetBool("tutor_town", true);
        TPlayerPrefs.SetEncryptGold(gold);
        TPlayerPrefs.SetInt("mystone", stones);
        TPlayerPrefs.SetBool("ON_SETUP", true); // a warrior set up before, not a new profile
        SingltonBase<DHGlobal>.Instance.g_bSetUpDone = true;
        TPlayerPrefs.SetInt("W_HM_Index", 1);
        // These keys save the helmet the warrior wears when he enters the smithy.
        TPlayerPrefs.SetString("W_HM_ItemName", "hm_1");
        TPlayerPrefs.SetFloat("W_HM_Def", 10);
        SceneManagerLoad("DHTown_");
        HostInput.Click("OnGotoSmith");
        // 150 frames give the town time to move into the smithy before its helmet slot is clicked.
        Engine.RunFrames(150);
        HostInput.Click("OnSlot_Helmet");
        return Object.FindObjectOfType<DHSmithyManager>();
    }

    static void SceneManagerLoad(string scene)
    {
        // This loads the scene through Unity's SceneManager directly and then runs five frames.
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Engine.RunFrames(5);
    }

    [Fact]
    public void SmithyUpgradeChargesGoldAndAStoneAboveLevelTenAndAppliesTheBonus()
    {
        DHSmithyManager smithy = OpenSmithy(1000, 2);
        HostInput.Click("Ok_StartStrong");
        Engine.RunFrames(30);
        // One roll costs 169 gold and one stone at this level, so the 1000 gold becomes 831 and
        // the 2 stones become 1.
        Assert.Equal(1000 - (80 + 89), TPlayerPrefs.GetEncryptGold());
        Assert.Equal(1, TPlayerPrefs.GetInt("mystone", 0));
        Assert.Equal(2, TPlayerPrefs.GetInt("CN_HM_GY", 0));
        HostInput.Click("Ok_StartApply");
        Assert.True(TPlayerPrefs.GetFloat("W_HM_Def_GY", 0) > 0);

        // a second roll cancelled keeps the bonus applied; the smithy's exit closes it
        Assert.False(HostInput.Click("Cancel_Strong"));
        HostInput.Click("Ok_StartStrong");
        Engine.RunFrames(30);
        float bonus = TPlayerPrefs.GetFloat("W_HM_Def_GY", 0);
        Assert.True(HostInput.Click("Cancel_Strong"));
        Assert.False(smithy.m_objSmithy_Result.activeSelf);
        // Cancelling the second roll leaves the saved bonus as it was before the cancel.
        Assert.Equal(bonus, TPlayerPrefs.GetFloat("W_HM_Def_GY", 0));
        Assert.True(HostInput.Click("EXIT_StartStrong"));
        // After the smithy's exit, its start button can no longer be clicked.
        Assert.False(HostInput.Click("Ok_StartStrong"));
    }

    [Fact]
    public void SmithyStartPressedTwiceChargesOnce()
    {
        OpenSmithy(1000, 2);
        HostInput.Click("Ok_StartStrong");
        // The second press must not start another paid roll: the charges equal those of a single
        // press.
        HostInput.Click("Ok_StartStrong");
        Engine.RunFrames(30);
        Assert.Equal(1000 - (80 + 89), TPlayerPrefs.GetEncryptGold());
        Assert.Equal(1, TPlayerPrefs.GetInt("mystone", 0));
        Assert.Equal(2, TPlayerPrefs.GetInt("CN_HM_GY", 0));
    }

    [Fact]
    public void SmithyRefusesWhenTheGoldIsShort()
    {
        // This is one gold short of the 169 that a roll costs.
        DHSmithyManager smithy = OpenSmithy(168, 2);
        HostInput.Click("Ok_StartStrong");
        Engine.RunFrames(30);
        Assert.Equal(168, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(2, TPlayerPrefs.GetInt("mystone", 0));
        Assert.Equal(smithy.GetComponent<DHTownLoadText>().GetList(eTownTxt.NEED_GOLD), smithy.m_uiResultMes.text);
    }

    [Fact]
    public void TheArchersSavedGearLoadsAfterTheWarriorsDataWasCleared()
    {
        // the save of a set-up archer, the hero selected, holding one weapon, after the warrior's data was cleared
        TPlayerPrefs.SetBool("ON_SETUP", false);
        // The archer's save flags are set while the warrior's set-up flag is false. Save() writes
        // them out before the restart reads them back.
        TPlayerPrefs.SetBool("g_bSetupArcher", true);
        TPlayerPrefs.SetInt("selectedPlayer", (int)PLAYER.FEMALE_ARCHER);
        TPlayerPrefs.SetInt("s_1_w", 1);
        TPlayerPrefs.SetString("s_1_w_name0", "bow_7");
        TPlayerPrefs.Save();
        Restart();
        StartGame();
        Assert.Equal(PLAYER.FEMALE_ARCHER, DHGlobal.g_CurrentPlayerIndex);
        Assert.Equal("bow_7", Assert.Single(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP).Item_Name);
    }
}
