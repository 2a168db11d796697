/*
 * Drives the item shop through its buttons and checks what ends up in the player's save: gems,
 * gold, potions, keys, equipment slots and which popups are open. The tests seed the save with
 * TPlayerPrefs, load DHItemShop (or reach it from the town), click handlers by name with a price
 * or choice as the parameter, run frames, then read the save back. Count and Items flatten the
 * nine equipment slot lists so a purchase can be counted or diffed. Cash purchases answer paid
 * only while Prime31.GoogleIAB.TestPurchasePaid is set, and server reports are counted by name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void GemsBuyGoldAndLeavingReportsThePurchase()
    {
        StartGame();
        TPlayerPrefs.SetEncryptGem(100);
        TPlayerPrefs.SetEncryptGold(0);
        // With the intro and town tutorial marked seen, the town loads without them, so the shop
        // button is reachable.
        TPlayerPrefs.SetBool("tutor_Intro", true);
        TPlayerPrefs.SetBool("tutor_town", true);
        Load("DHTown_");
        HostInput.Click("GOTO_ITEMSHOP_DEFAULT");
        Assert.True(RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "DHItemShop", 60));
        // The parameter matches the gems taken: 100 less 20 leaves 80, and the pack adds 5000 gold
        // to the empty purse.
        HostInput.Click("OnBuyGoldItem", "20");
        HostInput.Click("OnBuyItemOk");
        Engine.RunFrames(5);
        Assert.Equal(80, TPlayerPrefs.GetEncryptGem());
        Assert.Equal(5000, TPlayerPrefs.GetEncryptGold());
        HostInput.Click("OnExitItemShop");
        // Leaving goes through the loading scene, whose target name is read at once, before any
        // frame runs.
        Assert.Equal("DHTown_", DHGlobal.m_LoadingSceneName);
        Assert.True(RunUntil(() => Server.ReportCount("AddItemShop") == 1, 60));
    }

    [Fact]
    public void GoldBuysHealingPotions()
    {
        TPlayerPrefs.SetEncryptGold(2000);
        TPlayerPrefs.SetInt("h_potion", 0);
        // checkgem is set so it can be shown unchanged after a gold-only purchase.
        TPlayerPrefs.SetInt("checkgem", 50);
        Load("DHItemShop");
        // the buy popup's detail button closes it: nothing is bought
        Assert.False(HostInput.Click("OnWiewDetail"));
        HostInput.Click("OnBuyPotionGold", "1200");
        // Click returns whether the control was on screen; the detail button is there only while
        // the buy popup is open.
        Assert.True(HostInput.Click("OnWiewDetail"));
        // With the popup closed, its OK is gone, so nothing is paid.
        Assert.False(HostInput.Click("OnBuyItemOk"));
        Assert.Equal(2000, TPlayerPrefs.GetEncryptGold());
        HostInput.Click("OnBuyPotionGold", "1200");
        HostInput.Click("OnBuyItemOk");
        Engine.RunFrames(5);
        // 2000 less 1200 gold leaves 800, and the purchase gives 10 potions.
        Assert.Equal(800, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(10, TPlayerPrefs.GetInt("h_potion", 0));
        // no gems were spent: the gem ledger stays as it was
        Assert.Equal(50, TPlayerPrefs.GetInt("checkgem", 0));

        // refused for want of gold: no buy popup, so its OK is not on screen
        HostInput.Click("OnBuyPotionGold", "1200");
        // 800 gold is less than the 1200 price, so the buy popup never opens.
        Assert.False(HostInput.Click("OnBuyItemOk"));
        Assert.Equal(800, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(10, TPlayerPrefs.GetInt("h_potion", 0));
    }

    [Fact]
    public void TooFewGemsRefuseTheGoldPurchase()
    {
        TPlayerPrefs.SetEncryptGem(10);
        TPlayerPrefs.SetEncryptGold(0);
        Load("DHItemShop");
        HostInput.Click("OnBuyGoldItem", "20");
        DHItemShopPopUpManager popup = Object.FindObjectOfType<DHItemShopPopUpManager>();
        // 10 gems are below the 20 asked, so the shortage notice opens instead of the buy popup
        // and neither balance moves.
        Assert.True(popup.objNoLessGem.activeSelf);
        Assert.False(popup.objCanYouBuy_PopUp.activeSelf);
        Assert.Equal(10, TPlayerPrefs.GetEncryptGem());
        Assert.Equal(0, TPlayerPrefs.GetEncryptGold());
    }

    [Fact]
    public void PremiumWeaponBoxSpendsGemsForThreeWeapons()
    {
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        TPlayerPrefs.SetEncryptGem(300);
        Load("DHItemShop");
        // The count is taken after the scene loads, so only the box's own grants are measured.
        int weapons = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Count;
        HostInput.Click("OnPremiumRndBox_WP", "80");
        HostInput.Click("OnRndEqipItemOk");
        Engine.RunFrames(60);
        // 300 gems less the 80 of the box leave 220, and the box adds three weapons.
        Assert.Equal(220, TPlayerPrefs.GetEncryptGem());
        Assert.Equal(weapons + 3, SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Count);
    }

    [Fact]
    public void TenKeysBoughtByTheArcherAreHersAndTheWarriorKeepsHis()
    {
        // the save of a set-up archer, the hero selected
        TPlayerPrefs.SetBool("g_bSetupArcher", true);
        // The selected hero is saved before StartGame, so the game starts as the archer.
        TPlayerPrefs.SetInt("selectedPlayer", (int)PLAYER.FEMALE_ARCHER);
        StartGame();
        TPlayerPrefs.SetEncryptGem(20);
        TPlayerPrefs.SetInt("enterkey", 5);
        TPlayerPrefs.SetInt("enterkey_1", 3);
        Load("DHItemShop");
        HostInput.Click("OnEnterSoul", "20");
        HostInput.Click("OnBuyItemOk");
        Engine.RunFrames(5);
        Assert.Equal(0, TPlayerPrefs.GetEncryptGem());
        // Keys are kept per hero: the archer's enterkey_1 goes from 3 to 13 while the warrior's
        // enterkey stays at 5, and the 20 gems are spent.
        Assert.Equal(13, TPlayerPrefs.GetInt("enterkey_1", 0));
        Assert.Equal(5, TPlayerPrefs.GetInt("enterkey", 0));
    }

    [Fact]
    public void EveryPaidBoxGivesItsItems()
    {
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        StartGame();
        TPlayerPrefs.SetEncryptGem(560);
        TPlayerPrefs.SetEncryptGold(10000);
        Load("DHItemShop");
        Aquired_SlotList slots = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList;
        // Each round costs 80 + 30 + 30 gems and 2500 gold, so four rounds spend exactly the 560
        // gems and 10000 gold seeded here.
        int items = Count(slots);
        for (int i = 0; i < 4; i++)
        {
            // The premium armor box grants three items and each one-pick box grants one, so a
            // round adds six and four rounds add 24.
            HostInput.Click("OnPremRndBox_Armor", "80");
            HostInput.Click("OnRndEqipItemOk");
            Engine.RunFrames(60);
            HostInput.Click("RndSelectOneBox_Armor", "30");
            HostInput.Click("OnRndSelecOneEquip", "1");
            Engine.RunFrames(60);
            HostInput.Click("RndSeltOneBox_Acesry", "30");
            HostInput.Click("OnRndSelecOneEquip", "1");
            Engine.RunFrames(60);
            HostInput.Click("OnRndNormalequip", "2500");
            HostInput.Click("OnRndSelecOneEquip", "1");
            Engine.RunFrames(60);
        }
        Assert.Equal(0, TPlayerPrefs.GetEncryptGem());
        Assert.Equal(0, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(items + 24, Count(slots));
    }

    [Fact]
    public void GeneralEquipmentBoxSpendsGoldForOnePick()
    {
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        TPlayerPrefs.SetEncryptGold(3000);
        Load("DHItemShop");
        Aquired_SlotList slots = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList;
        // Count is taken before buying, so the result must be exactly one piece more.
        int items = Count(slots);
        HostInput.Click("OnRndNormalequip", "2500");
        HostInput.Click("OnRndSelecOneEquip", "1");
        Engine.RunFrames(60);
        // 3000 gold less 2500 leaves 500, below the price of a second box.
        Assert.Equal(500, TPlayerPrefs.GetEncryptGold());
        Assert.Equal(items + 1, Count(slots));

        // too little gold left: the gold notice, closed by its OK
        Assert.False(HostInput.Click("OnNogoldButtonOk"));
        HostInput.Click("OnRndNormalequip", "2500");
        DHItemShopPopUpManager popups = Object.FindObjectOfType<DHItemShopPopUpManager>();
        // A second box at 2500 opens the gold shortage notice instead of the pick popup.
        Assert.True(popups.objNoLessGold.activeSelf);
        Assert.True(HostInput.Click("OnNogoldButtonOk"));
        Assert.False(popups.objNoLessGold.activeSelf);
        Assert.Equal(500, TPlayerPrefs.GetEncryptGold());
    }

    [Fact]
    public void EachOnePickBoxGrantsItsOwnItem()
    {
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        TPlayerPrefs.SetEncryptGem(90);
        // 90 gems pay for three 30-gem picks and 7500 gold for three 2500-gold picks, so both
        // balances end at zero.
        TPlayerPrefs.SetEncryptGold(7500);
        Load("DHItemShop");
        DHItemShopPopUpManager popups = Object.FindObjectOfType<DHItemShopPopUpManager>();
        DHOneEquipChoicePopUp boxes = popups.objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>();
        DHEquipRndBoxResult result = popups.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>();
        Aquired_SlotList slots = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList;
        // the premium weapon pick (gems) and the general pick (gold), each box in turn
        foreach (string[] shop in new[] { new[] { "OnRndSelectOneBox_WP", "30" }, new[] { "OnRndNormalequip", "2500" } })
            for (int i = 0; i < 3; i++)
            {
                // Items returns a new list, so this snapshot does not change when the grant lands.
                List<PartsItem> before = Items(slots);
                HostInput.Click(shop[0], shop[1]);
                UISprite box = new[] { boxes.m_sprItem1, boxes.m_sprItem2, boxes.m_sprItem3 }[i];
                // The parameter is read from the box sprite's own listener, so the i-th box is
                // picked on the i-th pass.
                Assert.True(HostInput.Click("OnRndSelecOneEquip", box.GetComponent<LVUIEventListener>().m_OnClickParam));
                Engine.RunFrames(60);
                // The set difference against the snapshot must hold exactly one piece.
                PartsItem granted = Assert.Single(Items(slots).Except(before));
                UISprite shown = new[] { result.m_sprSelected_EqupItem1, result.m_sprSelected_EqupItem2, result.m_sprSelected_EqupItem3 }[i];
                // The sprite shown in the result popup's matching slot names the granted piece.
                Assert.Equal(shown.spriteName, granted.Item_Name);
                // The result popup is closed before the next purchase opens the pick popup again.
                HostInput.Click("OnRndItemResultDone");
            }
        Assert.Equal(0, TPlayerPrefs.GetEncryptGem());
        Assert.Equal(0, TPlayerPrefs.GetEncryptGold());
    }

    [Fact]
    public void UnpaidGemPurchaseGrantsNothing()
    {
        TPlayerPrefs.SetEncryptGem(50);
        Load("DHItemShop");
        // With TestPurchasePaid unset, billing answers unpaid, so the gems stay at 50 and the fail
        // notice opens.
        HostInput.Click("OnBuyGemItem", "1000");
        HostInput.Click("OnBuyItemOk");
        Engine.RunFrames(5);
        Assert.Equal(50, TPlayerPrefs.GetEncryptGem());
        Assert.True(Object.FindObjectOfType<DHItemShopPopUpManager>().objItemBuyFail.activeSelf);
    }

    [Fact]
    public void PaidGemPurchaseIsGrantedOnceTheServerChecksItsReceipt()
    {
        TPlayerPrefs.SetEncryptGem(50);
        Load("DHItemShop");
        // The paid flag is cleared in finally, so it is reset even when the wait fails.
        Prime31.GoogleIAB.TestPurchasePaid = true;
        try
        {
            HostInput.Click("OnBuyGemItem", "1000");
            HostInput.Click("OnBuyItemOk");
            Assert.True(RunUntil(() => TPlayerPrefs.GetEncryptGem() > 50));
        }
        finally { Prime31.GoogleIAB.TestPurchasePaid = false; }
        // The receipt goes to the server for checking exactly once before the gems are granted.
        Assert.Equal(1, Server.ReportCount("verify_market_in_app"));
        Assert.False(Object.FindObjectOfType<DHItemShopPopUpManager>().objItemBuyFail.activeSelf);
    }

    [Fact]
    public void FreeAdsAreNeverReadySoNoReward()
    {
        TPlayerPrefs.SetEncryptGem(50);
        Load("DHItemShop");
        // Each free button is on screen, yet the ad is never ready, so the AdManager popup shows
        // and nothing is rewarded.
        foreach (string free in new[] { "OnFreeBtn_Gem", "OnFreeBtn_EnterKey", "OnFreeBtn_Stone", "OnFreeBtn_Gold" })
            Assert.True(HostInput.Click(free));
        Engine.RunFrames(5);
        Assert.Equal(50, TPlayerPrefs.GetEncryptGem());
        // Stone and gold both start at zero, so their sum must stay zero.
        Assert.Equal(0, TPlayerPrefs.GetInt("mystone", 0) + TPlayerPrefs.GetEncryptGold());
        Assert.True(Object.FindObjectOfType<AdManager>().objPopUp.activeSelf);
    }

    [Fact]
    public void NoAdsStopsInterstitialRequests()
    {
        TPlayerPrefs.SetBool("noadsok", true);
        try
        {
            Load("DHItemShop");
            // With noadsok set, the shop leaves the interstitial unrequested and hides the ad
            // price label.
            Assert.Null(SingltonBase<DHGlobal>.Instance.interstitial);
            Assert.False(Object.FindObjectOfType<DHItemShopManager>().m_uiadsPrice.enabled);
        }
        finally { TPlayerPrefs.SetBool("noadsok", false); }
    }

    [Fact]
    public void GemGoodsAndNoAdsGoThroughTheirPopupsAndTheBackKeyClosesTheNoticeOnScreen()
    {
        TPlayerPrefs.SetEncryptGem(5);
        Load("DHItemShop");
        DHItemShopPopUpManager popups = Object.FindObjectOfType<DHItemShopPopUpManager>();
        // No done notice is open yet, so its OK is not clickable.
        Assert.False(HostInput.Click("OnBuyItemDone"));
        // 5 gems are below the 15 asked, so the shortage notice opens.
        HostInput.Click("OnBuyPotionItem", "15");
        Assert.True(popups.objNoLessGem.activeSelf);
        // The queued Escape is read within the next frames and closes the notice on screen.
        Input.QueueKey(KeyCode.Escape);
        Engine.RunFrames(2);
        Assert.False(popups.objNoLessGem.activeSelf);

        // a gem potion: bought through its popup, the done notice closed by its OK
        HostInput.Click("OnBuyPotionItem", "3");
        HostInput.Click("OnBuyItemOk");
        Assert.True(RunUntil(() => popups.objItemBuyDone.activeSelf));
        // 5 gems less 3 leave 2, and the potion pack adds 10.
        Assert.Equal(2, TPlayerPrefs.GetEncryptGem());
        Assert.Equal(10, TPlayerPrefs.GetInt("h_potion", 0));
        Assert.True(HostInput.Click("OnBuyItemDone"));
        Assert.False(popups.objItemBuyDone.activeSelf);

        // no ads is a cash purchase: the billing answers unpaid and the fail notice shows until its OK
        HostInput.Click("OnBuyNoAds");
        Engine.RunFrames(2);
        Assert.True(popups.objItemBuyFail.activeSelf);
        Assert.True(HostInput.Click("OnBuyItemDone"));
        Assert.False(popups.objItemBuyFail.activeSelf);
        Assert.False(TPlayerPrefs.GetBool("noadsok", false));
    }

    /// <summary>Pieces of equipment the player holds, over all slots.</summary>
    protected static int Count(Aquired_SlotList s)
    {
        return Items(s).Count;
    }

    /// <summary>The pieces themselves, over all slots.</summary>
    static List<PartsItem> Items(Aquired_SlotList s)
    {
        // The nine slot lists are joined in a fixed order into a fresh list, so callers may keep
        // it as a snapshot.
        return s.SlotPartItem_Helmet.Concat(s.SlotPartItem_Soulder).Concat(s.SlotPartItem_Pants).Concat(s.SlotPartItem_WP)
            .Concat(s.SlotPartItem_Shield).Concat(s.SlotPartItem_Necklare).Concat(s.SlotPartItem_Ring).Concat(s.SlotPartItem_Foot)
            .Concat(s.SlotPartItem_Wing).ToList();
    }
}
