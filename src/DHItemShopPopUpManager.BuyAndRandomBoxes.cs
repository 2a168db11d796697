/*
 * Runs the item shop's popups. It builds the confirm text for shop items, checks gems or gold
 * before a random equipment box opens, plays the animated box opening that charges the price and
 * shows three drawn parts, handles the Escape key, and leaves for the scene the shop was entered
 * from. Button events arrive through LVEventListener names registered in Start. An opening handler
 * stores the box kind in m_eParts and the price in iSpendGemPrice, and a later OK event starts a
 * coroutine that reads both. The purchase counters here and on DHGlobal are zeroed in Start, and
 * if any is above zero on leaving, all of them are sent in one form post.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DungeonDLL;

public partial class DHItemShopPopUpManager : ISoundMessage
{
    /// <summary>
    /// Wing effect objects. OnCanYouBuy hides them while the confirm popup is open and
    /// OnItemPopupExit shows them again; a null array skips both loops.
    /// </summary>
    public GameObject[] m_FxWing;
    public GameObject m_FreeChargingPannel;
    public GameObject m_objFreeCharging;
    public GameObject m_obj_FreeCoupon;
    public GameObject m_WIFICHECK;
    /// <summary>
    /// Atlases by slot. LoadAtlas fills slots 0 to 8, and each result call picks a slot by casting
    /// an eParts value to int, so a part's enum value has to equal the slot that holds its images.
    /// </summary>
    public UIAtlas[] m_uiatlas;
    public GameObject m_objExitGamePopUp;
    /// <summary>
    /// Loading messages, picked by index in OnShowNetWorking_LoadingMsg.
    /// </summary>
    public string[] m_NetWorkText;
    public GameObject objItemShopmanaer;
    /// <summary>
    /// Resolved from objItemShopmanaer in Start. Every popup string is read through its
    /// m_DHItemShopLoadText, and its UpdateUIAsset is called after each box result, so no popup
    /// text can be built before Start has set it.
    /// </summary>
    private DHItemShopManager m_ItemShopManager;
    public GameObject objRndEquipPopUp;
    public GameObject objRndEquipOneSelectPopup;
    public GameObject objRndEquipPopUpDone;
    public GameObject objEquipBuyDone;
    /// <summary>
    /// Kind of box waiting to be opened. WEAPON and HELMET serve both the three-item and the
    /// pick-one boxes, WING and RING are pick-one only, and TOTAL marks the general box paid in
    /// gold. The opening handlers write it and the opening coroutines read it.
    /// </summary>
    protected eParts m_eParts;
    /// <summary>
    /// Price the opening coroutine deducts: 80 for the three-item boxes, 30 for the weapon, armor
    /// and accessory pick-one boxes, 15 for wings, and 2500 gold for TOTAL. It is assigned inside
    /// the same call that passes it to the popup.
    /// </summary>
    protected int iSpendGemPrice;
    public GameObject m_objFXGacharStart;
    public GameObject m_objFXCelebrate;
    public UILabel m_uiWeaponBox3EA;
    /// <summary>
    /// Boxes opened during this shop visit, one counter per kind. Start zeroes them, the result
    /// coroutines increment them, and IESendSeverBuyItem posts them; check_e_amor3 and check_e_wp3
    /// also feed GetPercent_AClass.
    /// </summary>
    private int check_e_amor3;
    private int check_e_wp3;
    private int check_e_wp1;
    private int check_e_amor1;
    private int check_e_ring1;
    private int check_g_normal;
    /// <summary>
    /// check_g_normal_wing also decides the wing result's flag. Only the first two wing boxes in a
    /// visit pass true.
    /// </summary>
    private int check_g_normal_wing;
    /// <summary>
    /// The three parts drawn for a pick-one result. GetRandomEquipment or
    /// GetRandomEquipmentMore10Chapter writes them, and they are read right after; the three-item
    /// coroutine uses its own local array of the same name instead.
    /// </summary>
    private eParts[] m_InpartArr;
    // The part of each atlas slot that the boxes draw: 0 the weapon, 1 to 5 the armor, 6 and 7 the accessories.
    private static readonly eParts[] AtlasSlotParts = { eParts.WEAPON, eParts.HELMET, eParts.SHOULDER, eParts.ARMOR, eParts.SHIELD, eParts.FOOT, eParts.NECKLARE, eParts.RING };
    /// <summary>
    /// Reference part for each of the three slots. A newly drawn slot is redrawn while it equals
    /// the entry at the same index, and NONE turns that check off. Whichever draw runs first
    /// creates the array with all entries NONE.
    /// </summary>
    private eParts[] m_InPreVpartArr;

    /// <summary>
    /// Registers the handlers, hides every popup, resolves the shop manager, greys the free coupon
    /// if no-ads was bought, zeroes all purchase counters and builds the atlases, in that order.
    /// </summary>
    private void Start()
    {
        // This Start hides DHUIManagerBase.Start, so it calls the OnStart hook itself (as OnDestroy calls OnExitGameObject).
        this.OnStart();
        // Each of these seventeen names matches a method of this class, and OnDestroy removes the
        // same seventeen. A new handler has to be added to both lists.
        LVEventListener.AddListener("OnPremiumRndBox_WP", this);
        LVEventListener.AddListener("OnPremRndBox_Armor", this);
        LVEventListener.AddListener("OnRndSelectOneBox_WP", this);
        LVEventListener.AddListener("RndSelectOneBox_Wing", this);
        LVEventListener.AddListener("RndSelectOneBox_Armor", this);
        LVEventListener.AddListener("RndSeltOneBox_Acesry", this);
        LVEventListener.AddListener("OnRndNormalequip", this);
        LVEventListener.AddListener("OnRndSelecOneEquip", this);
        LVEventListener.AddListener("OnLessGoldPopupExit", this);
        LVEventListener.AddListener("OnLessGemPopupExit", this);
        LVEventListener.AddListener("OnRndEqipItemOk", this);
        LVEventListener.AddListener("OnBoxPopupExit", this);
        LVEventListener.AddListener("OnRndItemResultDone", this);
        LVEventListener.AddListener("OnExitGame", this);
        LVEventListener.AddListener("OnCancelExit", this);
        LVEventListener.AddListener("OnExitItemShop", this);
        LVEventListener.AddListener("OnItemPopupExit", this);
        // All popups start hidden. LateUpdate's Escape chain tests activeInHierarchy, so a popup
        // left active here would catch the first Escape press.
        this.objCanYouBuy_PopUp.SetActive(false);
        this.objNetWork_Loading.SetActive(false);
        this.objNoLessGem.SetActive(false);
        this.objNoLessGold.SetActive(false);
        this.objItemBuyDone.SetActive(false);
        this.objItemBuyFail.SetActive(false);
        this.objRndEquipPopUp.SetActive(false);
        this.objEquipBuyDone.SetActive(false);
        this.m_objFXGacharStart.SetActive(false);
        this.objRndEquipPopUpDone.SetActive(false);
        this.m_objFXCelebrate.SetActive(false);
        this.objRndEquipOneSelectPopup.SetActive(false);
        this.m_objExitGamePopUp.SetActive(false);
        // Must run before any handler, since every text lookup goes through m_ItemShopManager.
        this.m_ItemShopManager = this.objItemShopmanaer.GetComponent<DHItemShopManager>();
        // A saved no-ads purchase disables the free coupon button again on every visit.
        if (TPlayerPrefs.GetBool("noadsok", false))
        {
            this.NoAdsBought();
        }
        // Zeroing the DHGlobal counters here limits the exit report to what is counted after this
        // Start.
        SingltonBase<DHGlobal>.Instance.check_gold_1 = 0;
        SingltonBase<DHGlobal>.Instance.check_gold_2 = 0;
        SingltonBase<DHGlobal>.Instance.check_gold_3 = 0;
        SingltonBase<DHGlobal>.Instance.check_gold_4 = 0;
        SingltonBase<DHGlobal>.Instance.check_ston_10 = 0;
        SingltonBase<DHGlobal>.Instance.check_ston_55 = 0;
        SingltonBase<DHGlobal>.Instance.check_hp_10 = 0;
        SingltonBase<DHGlobal>.Instance.check_hp_55 = 0;
        SingltonBase<DHGlobal>.Instance.check_mp_10 = 0;
        SingltonBase<DHGlobal>.Instance.check_mp_55 = 0;
        SingltonBase<DHGlobal>.Instance.check_soul_7 = 0;
        SingltonBase<DHGlobal>.Instance.check_soul_77 = 0;
        SingltonBase<DHGlobal>.Instance.check_key_10 = 0;
        SingltonBase<DHGlobal>.Instance.check_key_55 = 0;
        // The per-box counters on this component start at zero for the same reason.
        this.check_e_amor3 = 0;
        this.check_e_wp3 = 0;
        this.check_e_wp1 = 0;
        this.check_e_amor1 = 0;
        this.check_e_ring1 = 0;
        this.check_g_normal = 0;
        this.check_g_normal_wing = 0;
        // Atlases are built last. The box coroutines index m_uiatlas, so no result can be shown
        // before this call.
        this.LoadAtlas();
    }

    /// <summary>
    /// Instantiates one atlas prefab per slot through PNGResourceLoader and keeps its UIAtlas
    /// component. Slots 0, 4, 6, 7 and 8 (weapon, shield, ring, necklace and wing) use the same
    /// prefabs for every character. Slots 1, 2, 3 and 5 use the _AW prefabs for FEMALE_ARCHER and
    /// the plain prefabs otherwise. In an array created here, slots 9 to 12 stay null.
    /// </summary>
    private void LoadAtlas()
    {
        // An empty inspector array is replaced by 13 slots. A non-empty one is reused as it is and
        // must hold at least nine entries, since index 8 is written.
        if (this.m_uiatlas.Length <= 0)
        {
            this.m_uiatlas = new UIAtlas[13];
        }
        this.m_uiatlas[0] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WPAtlas"))).GetComponent<UIAtlas>();
        this.m_uiatlas[4] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_SHieldAtlas"))).GetComponent<UIAtlas>();
        this.m_uiatlas[6] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_RingAtlas"))).GetComponent<UIAtlas>();
        this.m_uiatlas[7] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_NeckAtlas"))).GetComponent<UIAtlas>();
        this.m_uiatlas[8] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WingAtlas"))).GetComponent<UIAtlas>();
        // The archer branch returns early, so the plain armor atlases below load only for other
        // characters.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            this.m_uiatlas[1] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_HelmetAtlas_AW"))).GetComponent<UIAtlas>();
            this.m_uiatlas[2] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ShoulerAtals_AW"))).GetComponent<UIAtlas>();
            this.m_uiatlas[3] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ArmorAtlas_AW"))).GetComponent<UIAtlas>();
            this.m_uiatlas[5] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_FootAtlas_AW"))).GetComponent<UIAtlas>();
            return;
        }
        this.m_uiatlas[1] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_HelmetAtlas"))).GetComponent<UIAtlas>();
        this.m_uiatlas[2] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ShoulerAtals"))).GetComponent<UIAtlas>();
        this.m_uiatlas[3] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ArmorAtlas"))).GetComponent<UIAtlas>();
        this.m_uiatlas[5] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_FootAtlas"))).GetComponent<UIAtlas>();
    }

    /// <summary>
    /// Mirror of Start: it calls OnExitGameObject and removes the same names that Start registered.
    /// </summary>
    private void OnDestroy()
    {
        this.OnExitGameObject();
        LVEventListener.RemoveListener("OnPremiumRndBox_WP", this);
        LVEventListener.RemoveListener("OnPremRndBox_Armor", this);
        LVEventListener.RemoveListener("OnRndSelectOneBox_WP", this);
        LVEventListener.RemoveListener("RndSelectOneBox_Wing", this);
        LVEventListener.RemoveListener("RndSelectOneBox_Armor", this);
        LVEventListener.RemoveListener("RndSeltOneBox_Acesry", this);
        LVEventListener.RemoveListener("OnRndNormalequip", this);
        LVEventListener.RemoveListener("OnRndSelecOneEquip", this);
        LVEventListener.RemoveListener("OnLessGoldPopupExit", this);
        LVEventListener.RemoveListener("OnLessGemPopupExit", this);
        LVEventListener.RemoveListener("OnRndEqipItemOk", this);
        LVEventListener.RemoveListener("OnBoxPopupExit", this);
        LVEventListener.RemoveListener("OnRndItemResultDone", this);
        LVEventListener.RemoveListener("OnExitGame", this);
        LVEventListener.RemoveListener("OnCancelExit", this);
        LVEventListener.RemoveListener("OnExitItemShop", this);
        LVEventListener.RemoveListener("OnItemPopupExit", this);
    }

    /// <summary>
    /// Wraps an event type in a Noti_Player that carries this game object, and posts it as
    /// PLAYER_NOTIFICATION. Handlers call it first with BUTTON_PRESS, and the box coroutines use it
    /// to mark each stage of the opening animation.
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player noti_Player = new Noti_Player();
        noti_Player.player = base.gameObject;
        noti_Player.playerEvent = DHPlayerEvent.Create(EventType);
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti_Player);
    }

    private void Update()
    {
    }

    /// <summary>
    /// Shows m_NetWorkText[n] on the loading object; an n outside the array throws
    /// IndexOutOfRangeException. It does not activate objNetWork_Loading.
    /// </summary>
    public void OnShowNetWorking_LoadingMsg(int n)
    {
        this.objNetWork_Loading.GetComponent<DHItemShop_Loading>().OnShowMessage_NetWoking(this.m_NetWorkText[n]);
    }

    /// <summary>
    /// bIncludeGear picks the body that also mentions the inventory. Unlike BuyFailMessage, this
    /// only sets the text and leaves objItemBuyDone's active state as it is.
    /// </summary>
    public void BuyDoneMessage(bool bIncludeGear = false)
    {
        if (!bIncludeGear)
        {
            // The text tables hold a backslash followed by n. Replace turns that pair into a real
            // line break before display, and every popup body in this class does the same.
            this.objItemBuyDone.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_DONE_CONTENT).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_DONE_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        this.objItemBuyDone.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PURCHASE_DONE_AND_GOTO_INVEN).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_DONE_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
    }

    public void BuyFailMessage()
    {
        // Activated before its text is set, so the popup appears with the failure body in the same
        // frame.
        this.objItemBuyFail.SetActive(true);
        this.objItemBuyFail.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_FAIL_CONTENT).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_FAIL_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
    }

    /// <summary>
    /// A coupon success reuses objItemBuyFail as a plain notice, so it closes through
    /// OnBuyItemFailDone and through Escape like a failed purchase.
    /// </summary>
    public void OnGetFreeCouponSucssess()
    {
        this.objItemBuyFail.SetActive(true);
        this.objItemBuyFail.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.COUPON_USED).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
    }

    /// <summary>
    /// A free-charge success uses the same notice object and TITLE heading as the coupon message.
    /// </summary>
    public void OnGetFreeChargeSucssess()
    {
        this.objItemBuyFail.SetActive(true);
        this.objItemBuyFail.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.SUCCESS_FREE_CHARGE).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
    }

    /// <summary>
    /// MSG is shown as the body with its line breaks expanded; a null MSG throws at Replace.
    /// </summary>
    public void OnGetFreeCouponFail(string MSG)
    {
        this.objItemBuyFail.SetActive(true);
        this.objItemBuyFail.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(MSG.Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
    }

    /// <summary>
    /// Shows the purchase confirm popup and picks its body by item type, and for currency and
    /// consumables also by price. The title is TITLE, BUY_GOLD, BUY_GEM_TITLE or ABLITY. The popup
    /// is activated before matching, so a type or price without a case keeps whatever text the
    /// popup already had. For example, GOLD_BUY with price 40 shows BUY_GOLD_20000, while price 50
    /// changes nothing.
    /// </summary>
    public void OnCanYouBuy(eItemShop eItemType, int price)
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        this.objCanYouBuy_PopUp.SetActive(true);
        // Wing effects stay hidden while the popup is up; OnItemPopupExit turns them back on.
        if (this.m_FxWing != null)
        {
            int num = this.m_FxWing.Length;
            for (int i = 0; i < num; i++)
            {
                this.m_FxWing[i].SetActive(false);
            }
        }
        // Each single offer sets its text and returns. Items keyed by price are handled by the
        // else-if chain further down.
        if (eItemType == eItemShop.PVP_ONLY_WP1 || eItemType == eItemShop.PVP_ONLY_WP2)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_PVP_SWORD).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.PVP_EQUIPSET_1 || eItemType == eItemShop.PVP_EQUIPSET_2)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_PVP_FULL_SET).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.PVP_TYANO)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_MINI_TYANO).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.RINDING_VELOCI_RAPTER)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_MINI_TRAPTOR).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.RIDING_BOAR)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_INTREPID_BOAR).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.RIDING_RIHO)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_INTREPID_RHINO).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.RIDING_HORSE)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_INTREPID_HORSE).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.RIDING_WOLF)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_INTREPID_WOLF).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.RIDING_TIGER)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_INTREPD_TIGER).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.EVENT_EQUIP_LV_LOW)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_SWORD_SHIELD_LOW).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.EVENT_EQUIP_LV_HIGHT)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_SWORD_SHIELD_HIGHT).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.EVENT_EQUIP_ONLY_WP1 || eItemType == eItemShop.EVENT_EQUIP_ONLY_WP2)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.DO_BUY_LEGEND_SWORD).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.EVENT_EQUIP_ONLY_SD1 || eItemType == eItemShop.EVENT_EQUIP_ONLY_SD2)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.DO_BUY_LEGEND_SHIELD).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.EVENT_EQUIP_LV_COD)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_LEGEND_FULL_SET).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.EVENT_ONE_PLUS_ONE_1000)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ONE_PLUS_ONE_60).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.EVENT_ONE_PLUS_ONE_5500)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ONE_PLUSE_ONE_220).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.EVENT_ONE_PLUS_ONE_33000)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ONE_PLUSE_ONE_1440).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.EVENT_WING_HERO)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_COUNT_ATTACK_WING).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.EVENT_WING_DARK)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.DO_BUY_DARK_WING).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.MICHAEL_WING)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.DO_BUY_MICHAEL_WING).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        if (eItemType == eItemShop.BETRAYER_WINGS)
        {
            this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.DO_BUY_BETRAYER_WINGS).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        // NO_ADS has text only for price 20; any other price leaves the body untouched.
        if (eItemType == eItemShop.NO_ADS)
        {
            int num = price;
            if (num == 20)
            {
                this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NO_ADS_WORKING).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            }
        }
        else if (eItemType == eItemShop.GOLD_BUY)
        {
            // Gold packs are keyed by their gem price. For example, 100 shows BUY_GOLD_40000 and
            // 200 shows BUY_GOLD_90000.
            switch (price)
            {
                case 20:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD_10000).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 40:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD_20000).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 100:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD_40000).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 200:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD_90000).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                default:
                    return;
            }
        }
        else if (eItemType == eItemShop.GEM_BUY)
        {
            // Each gem pack has a first-buy text, shown while its gem_fb_ flag in TPlayerPrefs is
            // still false; once the flag is true, the plain text shows. For example, price 5500
            // with gem_fb_110 unset gives FIRST_BUY_GEM_110. Nothing in this class sets those
            // flags.
            switch (price)
            {
                case 1000:
                    if (!TPlayerPrefs.GetBool("gem_fb_30", false))
                    {
                        this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_30).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                        return;
                    }
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_30).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 3300:
                    if (!TPlayerPrefs.GetBool("gem_fb_60", false))
                    {
                        this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_60).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                        return;
                    }
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_60).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 5500:
                    if (!TPlayerPrefs.GetBool("gem_fb_110", false))
                    {
                        this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_110).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                        return;
                    }
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_110).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 11000:
                    if (!TPlayerPrefs.GetBool("gem_fb_240", false))
                    {
                        this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_240).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                        return;
                    }
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_240).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 33000:
                    if (!TPlayerPrefs.GetBool("gem_fb_720", false))
                    {
                        this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_720).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                        return;
                    }
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_720).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 55000:
                    if (!TPlayerPrefs.GetBool("gem_fb_1300", false))
                    {
                        this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_1300).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                        return;
                    }
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_1300).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 110000:
                    if (!TPlayerPrefs.GetBool("gem_fb_2600", false))
                    {
                        this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_2600).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                        return;
                    }
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_2600).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                default:
                    return;
            }
        }
        else if (eItemType == eItemShop.ENTER_KEY)
        {
            // Keys, soul cracks, mana, potions and stones follow the same pattern, each with two
            // or three known prices and the ABLITY title.
            switch (price)
            {
                case 20:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_SOUL_ENTER_10EA).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 100:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_SOUL_ENTER_50EA).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                default:
                    return;
            }
        }
        else if (eItemType == eItemShop.MONSTER_SOULS_CRACK)
        {
            switch (price)
            {
                case 20:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CRACK_MONSTER_SOUL_7EA).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 200:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CRACK_MONSTER_SOUL_70EA).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                default:
                    return;
            }
        }
        else if (eItemType == eItemShop.MANA_BUY)
        {
            switch (price)
            {
                case 3:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_MANA_10EA).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 15:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_MANA_50EA).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                default:
                    return;
            }
        }
        else if (eItemType == eItemShop.POTION_BUY)
        {
            switch (price)
            {
                case 3:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_HP_10EA).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 15:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_HP_50EA).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                // Price 1200 shows the same ten-potion text as price 3.
                case 1200:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_HP_10EA).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                default:
                    return;
            }
        }
        else if (eItemType == eItemShop.STONE_BUY)
        {
            switch (price)
            {
                case 30:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GREEN_STONE_10).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                case 150:
                    this.objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GREEN_STONE_50).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                    return;
                default:
                    return;
            }
        }
    }

    /// <summary>
    /// Opens the three-item premium weapon box. strGemVlue is parsed with int.Parse, so non-numeric
    /// text throws FormatException, and it is compared with the saved gem balance. If there are too
    /// few gems, the no-gem popup opens instead. The check uses the event's value, while the
    /// coroutine later charges iSpendGemPrice, set to 80 here. For example, 70 gems against a value
    /// of 80 shows the no-gem popup and changes nothing else.
    /// </summary>
    private void OnPremiumRndBox_WP(string strGemVlue)
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        int num = int.Parse(strGemVlue);
        // The balance is only read here; nothing is spent until the opening coroutine runs.
        int encryptGem = TPlayerPrefs.GetEncryptGem();
        if (encryptGem < num)
        {
            this.objNoLessGem.SetActive(true);
            this.objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        // m_eParts and iSpendGemPrice must be set before the popup's OK raises OnRndEqipItemOk,
        // because RotateBoxToSmallFor3EA reads both when it runs.
        this.objRndEquipPopUp.SetActive(true);
        DHEquipChoicePopup component = this.objRndEquipPopUp.GetComponent<DHEquipChoicePopup>();
        DHItemShopPopUpManager dHItemShopPopUpManager = this;
        eParts eParts = eParts.WEAPON;
        dHItemShopPopUpManager.m_eParts = eParts.WEAPON;
        component.OnShowRndBosList(eParts, this.iSpendGemPrice = 80, this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_WP_3EA), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.DOYOUBUY_WP3EA), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY));
    }

    /// <summary>
    /// Same flow for the three-item armor box. HELMET stands for the whole armor box, and the
    /// coroutine draws from helmet, shoulder, armor, shield and foot.
    /// </summary>
    private void OnPremRndBox_Armor(string strGemVlue)
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        int num = int.Parse(strGemVlue);
        int encryptGem = TPlayerPrefs.GetEncryptGem();
        if (encryptGem < num)
        {
            this.objNoLessGem.SetActive(true);
            this.objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        this.objRndEquipPopUp.SetActive(true);
        DHEquipChoicePopup component = this.objRndEquipPopUp.GetComponent<DHEquipChoicePopup>();
        DHItemShopPopUpManager dHItemShopPopUpManager = this;
        eParts eParts = eParts.HELMET;
        dHItemShopPopUpManager.m_eParts = eParts.HELMET;
        component.OnShowRndBosList(eParts, this.iSpendGemPrice = 80, this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ARMOR_3EA), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.DOYOUBUY_ARMOR3EA), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY));
    }

    /// <summary>
    /// Pick-one weapon box for 30 gems. RotateBoxToSmallForOne, started from OnRndSelecOneEquip,
    /// later reads WEAPON and charges the stored 30.
    /// </summary>
    private void OnRndSelectOneBox_WP(string strGemVlue)
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        int num = int.Parse(strGemVlue);
        int encryptGem = TPlayerPrefs.GetEncryptGem();
        if (encryptGem < num)
        {
            this.objNoLessGem.SetActive(true);
            this.objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        this.objRndEquipOneSelectPopup.SetActive(true);
        DHOneEquipChoicePopUp component = this.objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>();
        DHItemShopPopUpManager dHItemShopPopUpManager = this;
        eParts eParts = eParts.WEAPON;
        dHItemShopPopUpManager.m_eParts = eParts.WEAPON;
        component.OnShowRndOneSelectList(eParts, this.iSpendGemPrice = 30, this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_WP), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CHOICE_ONE));
    }

    /// <summary>
    /// Wing pick-one box for 15 gems. Its result always shows three wings from atlas slot 8.
    /// </summary>
    private void RndSelectOneBox_Wing(string strGemVlue)
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        int num = int.Parse(strGemVlue);
        int encryptGem = TPlayerPrefs.GetEncryptGem();
        if (encryptGem < num)
        {
            this.objNoLessGem.SetActive(true);
            this.objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        this.objRndEquipOneSelectPopup.SetActive(true);
        DHOneEquipChoicePopUp component = this.objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>();
        DHItemShopPopUpManager dHItemShopPopUpManager = this;
        eParts eParts = eParts.WING;
        dHItemShopPopUpManager.m_eParts = eParts.WING;
        component.OnShowRndOneSelectList(eParts, this.iSpendGemPrice = 15, this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.RND_WING_SELECT), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CHOICE_ONE));
    }

    /// <summary>
    /// Armor pick-one box for 30 gems. HELMET makes the result draw from atlas slots 1 to 5.
    /// </summary>
    private void RndSelectOneBox_Armor(string strGemVlue)
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        int num = int.Parse(strGemVlue);
        int encryptGem = TPlayerPrefs.GetEncryptGem();
        if (encryptGem < num)
        {
            this.objNoLessGem.SetActive(true);
            this.objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        this.objRndEquipOneSelectPopup.SetActive(true);
        DHOneEquipChoicePopUp component = this.objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>();
        DHItemShopPopUpManager dHItemShopPopUpManager = this;
        eParts eParts = eParts.HELMET;
        dHItemShopPopUpManager.m_eParts = eParts.HELMET;
        component.OnShowRndOneSelectList(eParts, this.iSpendGemPrice = 30, this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ARMOR), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CHOICE_ONE));
    }

    /// <summary>
    /// Accessory pick-one box for 30 gems. RING makes the result draw from atlas slots 6 and 7.
    /// </summary>
    private void RndSeltOneBox_Acesry(string strGemVlue)
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        int num = int.Parse(strGemVlue);
        int encryptGem = TPlayerPrefs.GetEncryptGem();
        if (encryptGem < num)
        {
            this.objNoLessGem.SetActive(true);
            this.objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        this.objRndEquipOneSelectPopup.SetActive(true);
        DHOneEquipChoicePopUp component = this.objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>();
        DHItemShopPopUpManager dHItemShopPopUpManager = this;
        eParts eParts = eParts.RING;
        dHItemShopPopUpManager.m_eParts = eParts.RING;
        component.OnShowRndOneSelectList(eParts, this.iSpendGemPrice = 30, this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ACCESSORY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CHOICE_ONE));
    }

    /// <summary>
    /// General box paid in gold. The check reads the gold balance, and the no-gold popup takes the
    /// place of the no-gem one. TOTAL tells RotateBoxToSmallForOne to deduct 2500 from gold and to
    /// draw from all eight slots.
    /// </summary>
    private void OnRndNormalequip(string strGemVlue)
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        int num = int.Parse(strGemVlue);
        int encryptGold = TPlayerPrefs.GetEncryptGold();
        if (encryptGold < num)
        {
            this.objNoLessGold.SetActive(true);
            this.objNoLessGold.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GOLD_CONTENT).Replace("\\n", "\n"), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GOLD), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
            return;
        }
        this.objRndEquipOneSelectPopup.SetActive(true);
        DHOneEquipChoicePopUp component = this.objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>();
        DHItemShopPopUpManager dHItemShopPopUpManager = this;
        eParts eParts = eParts.TOTAL;
        dHItemShopPopUpManager.m_eParts = eParts.TOTAL;
        component.OnShowRndOneSelectList(eParts, this.iSpendGemPrice = 2500, this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GENERAL_EQUIPMENT), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.DOYOUBUY_GENERAL_EQUIPMENT));
    }

    /// <summary>
    /// num becomes InSelectedItem and is passed unchanged to the result popup.
    /// </summary>
    private void OnRndSelecOneEquip(string num)
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        int num2 = int.Parse(num);
        this.m_objFXGacharStart.SetActive(true);
        // The string form of StartCoroutine carries a single argument, and the coroutine can be
        // stopped by the same name.
        base.StartCoroutine("RotateBoxToSmallForOne", num2);
    }

    /// <summary>
    /// Sets the free coupon sprite to a quarter alpha and turns off its collider, so taps no longer
    /// reach it.
    /// </summary>
    public void NoAdsBought()
    {
        this.m_obj_FreeCoupon.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0.25f);
        this.m_obj_FreeCoupon.GetComponent<Collider>().enabled = false;
    }

    /// <summary>
    /// Closes both box popups at once, whichever of them was open.
    /// </summary>
    private void OnBoxPopupExit()
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        this.objRndEquipPopUp.SetActive(false);
        this.objRndEquipOneSelectPopup.SetActive(false);
    }

    /// <summary>
    /// OK on a three-item box. It starts the gacha effect and the opening coroutine, which charges
    /// iSpendGemPrice once its animation wait is over.
    /// </summary>
    private void OnRndEqipItemOk()
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        this.m_objFXGacharStart.SetActive(true);
        base.StartCoroutine("RotateBoxToSmallFor3EA");
    }

    /// <summary>
    /// Fills m_InpartArr with three parts drawn from AtlasSlotParts[min] to AtlasSlotParts[max -
    /// 1], since the int form of Random.Range excludes max. For example, (1, 6) yields helmet,
    /// shoulder, armor, shield or foot, (6, 8) yields necklace or ring, and (0, 8) yields any of
    /// the eight. A slot equal to its m_InPreVpartArr entry is redrawn until it differs, so a range
    /// must hold at least two parts whenever a reference entry is set.
    /// </summary>
    private void GetRandomEquipment(int min, int max)
    {
        // A fresh array on each call, so a new result never shares storage with the one before.
        this.m_InpartArr = new eParts[3];
        if (this.m_InPreVpartArr == null)
        {
            this.m_InPreVpartArr = new eParts[3];
            for (int i = 0; i < 3; i++)
            {
                this.m_InPreVpartArr[i] = eParts.NONE;
            }
        }
        for (int j = 0; j < 4; j++)
        {
            this.m_InpartArr[0] = AtlasSlotParts[UnityEngine.Random.Range(min, max)];
            this.m_InpartArr[1] = AtlasSlotParts[UnityEngine.Random.Range(min, max)];
            this.m_InpartArr[2] = AtlasSlotParts[UnityEngine.Random.Range(min, max)];
        }
        // NONE entries skip the redraw, so with the all-NONE array created above the draw stands
        // as it was made.
        for (int k = 0; k < 3; k++)
        {
            if (this.m_InPreVpartArr[k] != eParts.NONE && this.m_InPreVpartArr[k] == this.m_InpartArr[k])
            {
                while (this.m_InPreVpartArr[k] == this.m_InpartArr[k])
                {
                    this.m_InpartArr[k] = AtlasSlotParts[UnityEngine.Random.Range(min, max)];
                }
            }
        }
    }

    /// <summary>
    /// Draws each of the three slots on its own roll from 0 to 99. A roll of 80 to 99 gives WEAPON
    /// (20%), 70 to 79 RING (10%), 60 to 69 NECKLARE (10%) and 0 to 59 SHIELD (60%). For example,
    /// rolls of 85, 72 and 10 give weapon, ring and shield. m_InPreVpartArr is created if missing
    /// but is not consulted.
    /// </summary>
    private void GetRandomEquipmentMore10Chapter()
    {
        this.m_InpartArr = new eParts[3];
        if (this.m_InPreVpartArr == null)
        {
            this.m_InPreVpartArr = new eParts[3];
            for (int i = 0; i < 3; i++)
            {
                this.m_InPreVpartArr[i] = eParts.NONE;
            }
        }
        int num = UnityEngine.Random.Range(0, 100);
        int num2 = UnityEngine.Random.Range(0, 100);
        int num3 = UnityEngine.Random.Range(0, 100);
        if (num >= 80)
        {
            this.m_InpartArr[0] = eParts.WEAPON;
        }
        else if (num < 80 && num >= 70)
        {
            this.m_InpartArr[0] = eParts.RING;
        }
        else if (num < 70 && num >= 60)
        {
            this.m_InpartArr[0] = eParts.NECKLARE;
        }
        else
        {
            this.m_InpartArr[0] = eParts.SHIELD;
        }
        if (num2 >= 80)
        {
            this.m_InpartArr[1] = eParts.WEAPON;
        }
        else if (num2 < 80 && num2 >= 70)
        {
            this.m_InpartArr[1] = eParts.RING;
        }
        else if (num2 < 70 && num2 >= 60)
        {
            this.m_InpartArr[1] = eParts.NECKLARE;
        }
        else
        {
            this.m_InpartArr[1] = eParts.SHIELD;
        }
        // The third slot returns from each branch; the outcome matches the if-else chains used for
        // the first two slots.
        if (num3 >= 80)
        {
            this.m_InpartArr[2] = eParts.WEAPON;
            return;
        }
        if (num3 < 80 && num3 >= 70)
        {
            this.m_InpartArr[2] = eParts.RING;
            return;
        }
        if (num3 < 70 && num3 >= 60)
        {
            this.m_InpartArr[2] = eParts.NECKLARE;
            return;
        }
        this.m_InpartArr[2] = eParts.SHIELD;
    }

    /// <summary>
    /// Decides the A-class flag for a three-item result from how many such boxes were opened in
    /// this visit, counting the one just opened. A count of 0 or 1 gives true unless fewer than 200
    /// gems remain after the charge. A count of 3 to 7 gives false. A count of 2, or 8 and over,
    /// gives true when a roll from 0 to 99 exceeds 20, a 79-in-100 chance. For example, the first
    /// armor box with 250 gems left gives true, and with 150 left gives false.
    /// </summary>
    private bool GetPercent_AClass(int ichecCount)
    {
        bool flag = false;
        int num = UnityEngine.Random.Range(0, 100);
        if (num > 20)
        {
            flag = true;
        }
        else
        {
            flag = false;
        }
        // The low-count rule replaces the roll above, and the gem test can still turn it false.
        if (ichecCount == 1 || ichecCount == 0)
        {
            flag = true;
            int encryptGem = TPlayerPrefs.GetEncryptGem();
            if (encryptGem < 200)
            {
                flag = false;
            }
        }
        // Checked last, so for counts 3 to 7 neither the roll nor the gem balance matters.
        if (ichecCount >= 3 && ichecCount <= 7)
        {
            flag = false;
        }
        return flag;
    }

    /// <summary>
    /// Plays the pick-one opening. It runs the shrink-rotate animation and waits two timed stages
    /// of 0.5 s and 0.65 s, then hides the choice popup, charges the price and shows the result
    /// popup with the celebration effect. m_eParts, set by the opening handler, selects both the
    /// currency and the draw. A final 0.25 s wait comes before the last event.
    /// </summary>
    private IEnumerator RotateBoxToSmallForOne(int InSelectedItem)
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS);
        this.objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>().AnimOffset.GetComponent<Animation>().Play("PopupBigToSmallRotate");
        // WaitForSeconds runs on scaled time, so with Time.timeScale at 0 the opening would not
        // advance.
        yield return new WaitForSeconds(0.5f);
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_Pet);
        yield return new WaitForSeconds(0.65f);
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        this.objRndEquipOneSelectPopup.SetActive(false);
        // TOTAL is the gold-priced general box, so only gold is reduced. The "checkgem" counter
        // follows gems and keeps its value. For example, 2500 gold spent lowers gold by 2500.
        if (this.m_eParts == eParts.TOTAL)
        {
            int encryptGold = TPlayerPrefs.GetEncryptGold();
            int value = encryptGold - this.iSpendGemPrice;
            TPlayerPrefs.SetEncryptGold(value);
            int checkGem = TPlayerPrefs.GetInt("checkgem", 0);
            int value2 = checkGem;
            TPlayerPrefs.SetInt("checkgem", value2);
        }
        else
        {
            // Gem boxes lower the gem balance and checkgem by the same price. For example, a
            // 30-gem box with 100 gems and checkgem at 100 leaves 70 and 70.
            int encryptGem = TPlayerPrefs.GetEncryptGem();
            int value3 = encryptGem - this.iSpendGemPrice;
            int checkGem2 = TPlayerPrefs.GetInt("checkgem", 0);
            int value4 = checkGem2 - this.iSpendGemPrice;
            TPlayerPrefs.SetInt("checkgem", value4);
            TPlayerPrefs.SetEncryptGem(value3);
        }
        // The result popup and its effect are shown only after the balance has been saved.
        this.objRndEquipPopUpDone.SetActive(true);
        this.m_objFXCelebrate.SetActive(true);
        // Highest normal chapter for the current character. The warrior uses the key without a
        // suffix, and other characters append their PLAYER index; the value is only logged here.
        int num = 1;
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            num = TPlayerPrefs.GetInt("max_chap_normal", 0);
        }
        else
        {
            num = TPlayerPrefs.GetInt("max_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }
        UnityEngine.Debug.Log("m_eParts>>>>" + this.m_eParts + "ichapterlv:" + num);
        switch (this.m_eParts)
        {
            // Weapon box. The archer's three cards hold one weapon and two shields, with the
            // weapon's place set by a roll from 0 to 99: 1 to 30 puts it last, 31 to 65 in the
            // middle, and 0 or 66 to 99 first. Other characters see three weapons from slot 0.
            case eParts.WEAPON:
                this.check_e_wp1++;
                if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
                {
                    int num2 = UnityEngine.Random.Range(0, 100);
                    if (num2 > 0 && num2 <= 30)
                    {
                        this.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnShowPreminumOneResult(InSelectedItem, eParts.SHIELD, eParts.SHIELD, eParts.WEAPON, this.m_uiatlas[4], this.m_uiatlas[4], this.m_uiatlas[0], this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_WP), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), false);
                    }
                    else if (num2 > 30 && num2 <= 65)
                    {
                        this.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnShowPreminumOneResult(InSelectedItem, eParts.SHIELD, eParts.WEAPON, eParts.SHIELD, this.m_uiatlas[4], this.m_uiatlas[0], this.m_uiatlas[4], this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_WP), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), false);
                    }
                    else
                    {
                        this.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnShowPreminumOneResult(InSelectedItem, eParts.WEAPON, eParts.SHIELD, eParts.SHIELD, this.m_uiatlas[0], this.m_uiatlas[4], this.m_uiatlas[4], this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_WP), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), false);
                    }
                }
                else
                {
                    this.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnShowPreminumOneResult(InSelectedItem, eParts.WEAPON, eParts.WEAPON, eParts.WEAPON, this.m_uiatlas[0], this.m_uiatlas[0], this.m_uiatlas[0], this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_WP), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), false);
                }
                break;
            case eParts.HELMET:
                this.check_e_amor1++;
                UnityEngine.Debug.Log("addLevel>>>>>>>>>>>>>>>>>>>>>>>>>" + num);
                // Armor draws from atlas slots 1 to 5. For the archer, each drawn shield is
                // replaced: a roll above 40 (59 in 100) gives enum value 1, 2 or 3 picked at
                // random, and any lower roll gives FOOT.
                this.GetRandomEquipment(1, 6);
                {
                    if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
                    {
                        // Drawn for every slot, even when that slot is not a shield and the value
                        // goes unused.
                        eParts InParts = (eParts)UnityEngine.Random.Range(1, 4);
                        if (this.m_InpartArr[0] == eParts.SHIELD)
                        {
                            int num3 = UnityEngine.Random.Range(0, 100);
                            if (num3 > 40)
                            {
                                this.m_InpartArr[0] = InParts;
                            }
                            else if (this.m_InpartArr[0] == eParts.SHIELD)
                            {
                                this.m_InpartArr[0] = eParts.FOOT;
                            }
                            UnityEngine.Debug.Log(string.Concat(new object[]
                            {
                                " 111   m_InpartArr[0] :",
                                this.m_InpartArr[0],
                                "InParts :",
                                InParts
                            }));
                        }
                        eParts InParts2 = (eParts)UnityEngine.Random.Range(1, 4);
                        if (this.m_InpartArr[1] == eParts.SHIELD)
                        {
                            int num4 = UnityEngine.Random.Range(0, 100);
                            if (num4 > 40)
                            {
                                this.m_InpartArr[1] = InParts2;
                            }
                            else if (this.m_InpartArr[1] == eParts.SHIELD)
                            {
                                this.m_InpartArr[1] = eParts.FOOT;
                            }
                            UnityEngine.Debug.Log(string.Concat(new object[]
                            {
                                " 111   m_InpartArr[0] :",
                                this.m_InpartArr[1],
                                "InParts2 :",
                                InParts2
                            }));
                        }
                        eParts InParts3 = (eParts)UnityEngine.Random.Range(1, 4);
                        UnityEngine.Debug.Log("InParts 33 >>>" + InParts3);
                        if (this.m_InpartArr[2] == eParts.SHIELD)
                        {
                            int num5 = UnityEngine.Random.Range(0, 100);
                            if (num5 > 40)
                            {
                                this.m_InpartArr[2] = InParts3;
                            }
                            else if (this.m_InpartArr[2] == eParts.SHIELD)
                            {
                                this.m_InpartArr[2] = eParts.FOOT;
                            }
                            UnityEngine.Debug.Log(string.Concat(new object[]
                            {
                                " 111   m_InpartArr[2] :",
                                this.m_InpartArr[2],
                                "InParts3 :",
                                InParts3
                            }));
                        }
                    }
                    // Each image comes from m_uiatlas at the part's integer value, so every part
                    // drawn above has to map onto a loaded slot.
                    this.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnShowPreminumOneResult(InSelectedItem, this.m_InpartArr[0], this.m_InpartArr[1], this.m_InpartArr[2], this.m_uiatlas[(int)this.m_InpartArr[0]], this.m_uiatlas[(int)this.m_InpartArr[1]], this.m_uiatlas[(int)this.m_InpartArr[2]], this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_ARMOR), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), false);
                    break;
                }
            case eParts.RING:
                this.check_e_ring1++;
                // Accessory box: each of the three slots becomes a necklace or a ring.
                this.GetRandomEquipment(6, 8);
                this.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnShowPreminumOneResult(InSelectedItem, this.m_InpartArr[0], this.m_InpartArr[1], this.m_InpartArr[2], this.m_uiatlas[(int)this.m_InpartArr[0]], this.m_uiatlas[(int)this.m_InpartArr[1]], this.m_uiatlas[(int)this.m_InpartArr[2]], this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_ACCESY), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), false);
                break;
            case eParts.WING:
                // Counted before the test, so the first and second wing boxes in a visit pass true
                // and any later ones pass false.
                this.check_g_normal_wing++;
                {
                    bool bClaaA = false;
                    if (this.check_g_normal_wing < 3)
                    {
                        bClaaA = true;
                    }
                    this.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnShowPreminumOneResult(InSelectedItem, eParts.WING, eParts.WING, eParts.WING, this.m_uiatlas[8], this.m_uiatlas[8], this.m_uiatlas[8], this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_WING), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), bClaaA);
                    break;
                }
            case eParts.TOTAL:
                this.check_g_normal++;
                // General box: any of the eight parts per slot, shown through the general result
                // layout, which takes no class flag.
                this.GetRandomEquipment(0, 8);
                this.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnGeneralEquipOneResult(InSelectedItem, this.m_InpartArr[0], this.m_InpartArr[1], this.m_InpartArr[2], this.m_uiatlas[(int)this.m_InpartArr[0]], this.m_uiatlas[(int)this.m_InpartArr[1]], this.m_uiatlas[(int)this.m_InpartArr[2]], this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_GENERAL_EQUIP), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
                break;
        }
        // Refreshes the shop display after the balance change saved above.
        this.m_ItemShopManager.UpdateUIAsset();
        yield return new WaitForSeconds(0.25f);
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        yield break;
    }

    /// <summary>
    /// Three-item version of the opening, with the same animation and the same 0.5 s and 0.65 s
    /// waits. It then charges iSpendGemPrice in gems and lowers checkgem by the same amount; for
    /// example, 300 gems and checkgem at 300 both become 220. HELMET draws three armor parts, and
    /// any other m_eParts is handled as the weapon box. The class flag comes from GetPercent_AClass
    /// with the counter already incremented.
    /// </summary>
    private IEnumerator RotateBoxToSmallFor3EA()
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS);
        this.objRndEquipPopUp.GetComponent<DHEquipChoicePopup>().OffSetAnim.GetComponent<Animation>().Play("PopupBigToSmallRotate");
        yield return new WaitForSeconds(0.5f);
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_Pet);
        yield return new WaitForSeconds(0.65f);
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        this.objRndEquipPopUp.SetActive(false);
        // The charge is saved before the parts are drawn, so GetPercent_AClass sees the balance
        // after payment.
        int encryptGem = TPlayerPrefs.GetEncryptGem();
        int value = encryptGem - this.iSpendGemPrice;
        TPlayerPrefs.SetEncryptGem(value);
        int checkGem = TPlayerPrefs.GetInt("checkgem", 0);
        int value2 = checkGem - this.iSpendGemPrice;
        TPlayerPrefs.SetInt("checkgem", value2);
        this.objRndEquipPopUpDone.SetActive(true);
        this.m_objFXCelebrate.SetActive(true);
        int num = 1;
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            num = TPlayerPrefs.GetInt("max_chap_normal", 0);
        }
        else
        {
            num = TPlayerPrefs.GetInt("max_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }
        // HELMET comes only from OnPremRndBox_Armor; OnPremiumRndBox_WP leaves WEAPON and takes
        // the else branch.
        if (this.m_eParts == eParts.HELMET)
        {
            this.check_e_amor3++;
            // A local array that shadows the field of the same name, so this draw leaves
            // m_InpartArr untouched.
            eParts[] m_InpartArr = new eParts[3];
            if (this.m_InPreVpartArr == null)
            {
                this.m_InPreVpartArr = new eParts[3];
                for (int i = 0; i < 3; i++)
                {
                    this.m_InPreVpartArr[i] = eParts.NONE;
                }
            }
            for (int j = 0; j < 4; j++)
            {
                m_InpartArr[0] = AtlasSlotParts[UnityEngine.Random.Range(1, 6)];
                m_InpartArr[1] = AtlasSlotParts[UnityEngine.Random.Range(1, 6)];
                m_InpartArr[2] = AtlasSlotParts[UnityEngine.Random.Range(1, 6)];
            }
            for (int k = 0; k < 3; k++)
            {
                if (this.m_InPreVpartArr[k] != eParts.NONE && this.m_InPreVpartArr[k] == m_InpartArr[k])
                {
                    // Each redraw waits a frame, so a run of matches is spread across frames.
                    while (this.m_InPreVpartArr[k] == m_InpartArr[k])
                    {
                        m_InpartArr[k] = AtlasSlotParts[UnityEngine.Random.Range(1, 6)];
                        yield return new WaitForEndOfFrame();
                    }
                }
            }
            // Same archer shield replacement as the pick-one box: a roll above 40 gives enum value
            // 1 to 3, and a lower roll gives FOOT.
            if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
            {
                eParts InParts = (eParts)UnityEngine.Random.Range(1, 4);
                if (m_InpartArr[0] == eParts.SHIELD)
                {
                    int num2 = UnityEngine.Random.Range(0, 100);
                    if (num2 > 40)
                    {
                        m_InpartArr[0] = InParts;
                    }
                    else if (m_InpartArr[0] == eParts.SHIELD)
                    {
                        m_InpartArr[0] = eParts.FOOT;
                    }
                }
                eParts InParts2 = (eParts)UnityEngine.Random.Range(1, 4);
                if (m_InpartArr[1] == eParts.SHIELD)
                {
                    int num3 = UnityEngine.Random.Range(0, 100);
                    if (num3 > 40)
                    {
                        m_InpartArr[1] = InParts2;
                    }
                    else if (m_InpartArr[1] == eParts.SHIELD)
                    {
                        m_InpartArr[1] = eParts.FOOT;
                    }
                }
                eParts InParts3 = (eParts)UnityEngine.Random.Range(1, 4);
                UnityEngine.Debug.Log("InParts 33 >>>" + InParts3);
                if (m_InpartArr[2] == eParts.SHIELD)
                {
                    int num4 = UnityEngine.Random.Range(0, 100);
                    if (num4 > 40)
                    {
                        m_InpartArr[2] = InParts3;
                    }
                    else if (m_InpartArr[2] == eParts.SHIELD)
                    {
                        m_InpartArr[2] = eParts.FOOT;
                    }
                }
            }
            // One frame passes before the result popup receives its parts.
            yield return new WaitForEndOfFrame();
            this.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().ShowPreminumArmorFor3EAResult(m_InpartArr[0], m_InpartArr[1], m_InpartArr[2], this.m_uiatlas[(int)m_InpartArr[0]], this.m_uiatlas[(int)m_InpartArr[1]], this.m_uiatlas[(int)m_InpartArr[2]], this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_ARMOR), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), this.GetPercent_AClass(this.check_e_amor3));
        }
        else
        {
            // Weapon box counter; its incremented value feeds GetPercent_AClass below.
            this.check_e_wp3++;
            if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
            {
                // Archer weapon box: one weapon placed among two shields by a roll from 0 to 2. A
                // roll of 0 puts it in the middle, 1 first, and 2 last.
                int rnd_where_wp = UnityEngine.Random.Range(0, 3);
                eParts[] m_InpartArr = new eParts[3];
                for (int j = 0; j < 3; j++)
                {
                    m_InpartArr[j] = eParts.NONE;
                }
                if (rnd_where_wp == 0)
                {
                    m_InpartArr[0] = eParts.SHIELD;
                    m_InpartArr[1] = eParts.WEAPON;
                    m_InpartArr[2] = eParts.SHIELD;
                }
                else if (rnd_where_wp == 1)
                {
                    m_InpartArr[0] = eParts.WEAPON;
                    m_InpartArr[1] = eParts.SHIELD;
                    m_InpartArr[2] = eParts.SHIELD;
                }
                else
                {
                    m_InpartArr[0] = eParts.SHIELD;
                    m_InpartArr[1] = eParts.SHIELD;
                    m_InpartArr[2] = eParts.WEAPON;
                }
                this.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().ShowPreminumArmorFor3EAResult(m_InpartArr[0], m_InpartArr[1], m_InpartArr[2], this.m_uiatlas[(int)m_InpartArr[0]], this.m_uiatlas[(int)m_InpartArr[1]], this.m_uiatlas[(int)m_InpartArr[2]], this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_WP), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), this.GetPercent_AClass(this.check_e_wp3));
            }
            else
            {
                // Other characters get the weapon layout, given m_eParts and the atlas slot at its
                // integer value.
                this.objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().ShowPreminumFor3EAWeponResult(this.m_eParts, this.m_uiatlas[(int)this.m_eParts], this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_WP), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION), this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), this.GetPercent_AClass(this.check_e_wp3));
            }
        }
        // The display is refreshed after the result is shown, then the final event follows a 0.25
        // s wait.
        this.m_ItemShopManager.UpdateUIAsset();
        yield return new WaitForSeconds(0.25f);
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        yield break;
    }

    private void OnRndItemResultDone()
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        // Hides the result popup; m_objFXCelebrate is left in its current state.
        this.objRndEquipPopUpDone.SetActive(false);
    }

    private void OnLessGemPopupExit()
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        this.objNoLessGem.SetActive(false);
    }

    private void OnLessGoldPopupExit()
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        this.objNoLessGold.SetActive(false);
    }

    private void OnItemPopupExit()
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        // Closing the confirm popup brings back the wing effects that OnCanYouBuy hid.
        this.objCanYouBuy_PopUp.SetActive(false);
        if (this.m_FxWing != null)
        {
            int num = this.m_FxWing.Length;
            for (int i = 0; i < num; i++)
            {
                this.m_FxWing[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Escape closes popups in a fixed order: the network check, the no-gem notice, the purchase
    /// confirm, then the fail notice. When none of them is open, it raises the exit popup and sets
    /// m_bGameExit, and if the exit popup is already open it cancels it. Each step returns, so one
    /// press closes one layer.
    /// </summary>
    private void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The network-check object is hidden directly, without the BUTTON_PRESS event the
            // other closers post.
            if (this.m_WIFICHECK.activeInHierarchy)
            {
                UnityEngine.Debug.Log("================");
                this.m_WIFICHECK.SetActive(false);
                return;
            }
            if (this.objNoLessGem.activeInHierarchy)
            {
                this.OnLessGemPopupExit();
                return;
            }
            if (this.objCanYouBuy_PopUp.activeInHierarchy)
            {
                this.OnItemPopupExit();
                return;
            }
            if (this.objItemBuyFail.activeInHierarchy)
            {
                this.OnBuyItemFailDone();
                return;
            }
            if (!this.m_objExitGamePopUp.activeInHierarchy)
            {
                // m_bGameExit is set before the popup opens; OnCancelExit clears it again.
                SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
                this.OnExitGgmePopup();
                return;
            }
            // Escape while the exit popup is open cancels it instead of leaving the shop.
            this.OnCancelExit();
        }
    }

    private void OnBuyItemFailDone()
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        this.objItemBuyFail.SetActive(false);
    }

    /// <summary>
    /// True when any purchase counter here or on DHGlobal is above zero. A visit where every
    /// counter is zero sends no report.
    /// </summary>
    private bool bExstCheck()
    {
        return SingltonBase<DHGlobal>.Instance.check_gold_1 > 0 || SingltonBase<DHGlobal>.Instance.check_gold_2 > 0 ||
               SingltonBase<DHGlobal>.Instance.check_gold_3 > 0 || SingltonBase<DHGlobal>.Instance.check_gold_4 > 0 ||
               SingltonBase<DHGlobal>.Instance.check_ston_10 > 0 || SingltonBase<DHGlobal>.Instance.check_ston_55 > 0 || SingltonBase<DHGlobal>.Instance.check_hp_10 > 0 ||
               SingltonBase<DHGlobal>.Instance.check_hp_55 > 0 || SingltonBase<DHGlobal>.Instance.check_mp_10 > 0 || SingltonBase<DHGlobal>.Instance.check_mp_55 > 0 ||
               SingltonBase<DHGlobal>.Instance.check_soul_7 > 0 || SingltonBase<DHGlobal>.Instance.check_soul_77 > 0 || SingltonBase<DHGlobal>.Instance.check_key_10 > 0 ||
               SingltonBase<DHGlobal>.Instance.check_key_55 > 0 || this.check_e_amor3 > 0 || this.check_e_wp3 > 0 || this.check_e_wp1 > 0 || this.check_e_amor1 > 0 || this.check_e_ring1 > 0 || this.check_g_normal > 0 || this.check_g_normal_wing > 0;
    }

    /// <summary>
    /// Reports purchases, if any were counted, and then loads the short loader scene with the
    /// previous scene as its target. Nothing happens while DHGlobal.g_bSceneLoading is set. The
    /// report coroutine runs on DHGlobal, which outlives the scene change.
    /// </summary>
    private void OnExitItemShop()
    {
        this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        // While another scene load is under way, the exit does nothing, including the report.
        if (DHGlobal.g_bSceneLoading)
        {
            return;
        }
        if (this.bExstCheck())
        {
            SingltonBase<DHGlobal>.Instance.StartCoroutine(this.IESendSeverBuyItem());
        }
        // Returns to the scene the shop was entered from. It goes through DHShortLoaderScene with
        // m_LoadingSceneName as the target and records DHItemShop as the previous scene. Town also
        // sets m_bJustBackOut. An unknown previous scene goes to town and leaves
        // m_PrevLoadingSceneName as it was.
        switch (DHGlobal.m_PrevLoadingSceneName)
        {
            case "DHTown_":
                DHGlobal.m_bJustBackOut = true;
                DHGlobal.m_PrevLoadingSceneName = "DHItemShop";
                DHGlobal.m_LoadingSceneName = "DHTown_";
                SceneManager.LoadScene("DHShortLoaderScene", LoadSceneMode.Single);
                break;
            case "DHInventoryScene":
                DHGlobal.m_PrevLoadingSceneName = "DHItemShop";
                DHGlobal.m_LoadingSceneName = "DHInventoryScene";
                SceneManager.LoadScene("DHShortLoaderScene", LoadSceneMode.Single);
                break;
            case "DHWorldMap":
                DHGlobal.m_PrevLoadingSceneName = "DHItemShop";
                DHGlobal.m_LoadingSceneName = "DHWorldMap";
                SceneManager.LoadScene("DHShortLoaderScene", LoadSceneMode.Single);
                break;
            case "BWPetStoreScene":
                DHGlobal.m_PrevLoadingSceneName = "DHItemShop";
                DHGlobal.m_LoadingSceneName = "BWPetStoreScene";
                SceneManager.LoadScene("DHShortLoaderScene", LoadSceneMode.Single);
                break;
            case "SkillScene":
                DHGlobal.m_PrevLoadingSceneName = "DHItemShop";
                DHGlobal.m_LoadingSceneName = "SkillScene";
                SceneManager.LoadScene("DHShortLoaderScene", LoadSceneMode.Single);
                break;
            default:
                DHGlobal.m_LoadingSceneName = "DHTown_";
                SceneManager.LoadScene("DHShortLoaderScene", LoadSceneMode.Single);
                break;
        }
    }

    /// <summary>
    /// Posts the visit's counters, together with uuid, the character's name and mem_id, to the
    /// item-shop URL from DHGlobal. The first yield makes the values be read a frame after the
    /// caller has requested the scene load. The result is only logged and the request disposed; no
    /// retry follows a failure.
    /// </summary>
    private IEnumerator IESendSeverBuyItem()
    {
        yield return new WaitForEndOfFrame();
        WWWForm wwwform = new WWWForm();
        string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
        string s;
        // The warrior's name is stored under PlayerName, and other characters use curPlayername_
        // plus their PLAYER index.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            s = TPlayerPrefs.GetString("PlayerName", string.Empty);
        }
        else
        {
            s = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
        }
        // mem_id falls back to 0 when it was never saved.
        int memId = TPlayerPrefs.GetInt("mem_id", 0);
        wwwform.AddField("uuid", uuid);
        wwwform.AddField("name", s);
        wwwform.AddField("imem_id", memId);
        // Each counter travels under a fixed one-letter key, so renaming a key changes the field
        // name in the posted form.
        wwwform.AddField("a", this.check_e_amor3);
        wwwform.AddField("b", this.check_e_wp3);
        wwwform.AddField("c", this.check_e_wp1);
        wwwform.AddField("d", this.check_e_amor1);
        wwwform.AddField("e", this.check_e_ring1);
        wwwform.AddField("f", this.check_g_normal);
        wwwform.AddField("g", SingltonBase<DHGlobal>.Instance.check_gold_1);
        wwwform.AddField("h", SingltonBase<DHGlobal>.Instance.check_gold_2);
        wwwform.AddField("i", SingltonBase<DHGlobal>.Instance.check_gold_3);
        wwwform.AddField("j", SingltonBase<DHGlobal>.Instance.check_gold_4);
        wwwform.AddField("k", SingltonBase<DHGlobal>.Instance.check_hp_10);
        wwwform.AddField("l", SingltonBase<DHGlobal>.Instance.check_hp_55);
        wwwform.AddField("m", SingltonBase<DHGlobal>.Instance.check_mp_10);
        wwwform.AddField("n", SingltonBase<DHGlobal>.Instance.check_mp_55);
        wwwform.AddField("o", SingltonBase<DHGlobal>.Instance.check_soul_7);
        wwwform.AddField("p", SingltonBase<DHGlobal>.Instance.check_soul_77);
        wwwform.AddField("q", SingltonBase<DHGlobal>.Instance.check_key_10);
        wwwform.AddField("r", SingltonBase<DHGlobal>.Instance.check_key_55);
        wwwform.AddField("s", SingltonBase<DHGlobal>.Instance.check_ston_10);
        wwwform.AddField("t", SingltonBase<DHGlobal>.Instance.check_ston_55);
        wwwform.AddField("t", this.check_g_normal_wing);
        yield return new WaitForEndOfFrame();
        WWW www = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.SEND_TO_ITEM_SHOP), wwwform);
        // Yielding the WWW suspends the coroutine until the request ends; error is non-null when
        // it failed.
        yield return www;
        if (www.error != null)
        {
            UnityEngine.Debug.Log("Add Rank Error: " + www.error);
        }
        else
        {
            UnityEngine.Debug.Log("Success:" + www.text);
        }
        // Frees the request once the response has been logged.
        www.Dispose();
        yield break;
    }

    /// <summary>
    /// Resets the time scale to 1 and unpauses audio before leaving, so the next scene does not
    /// start frozen or muted.
    /// </summary>
    private void OnExitGame()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        this.OnExitItemShop();
    }

    /// <summary>
    /// Clears the m_bGameExit flag that LateUpdate set and hides the exit popup.
    /// </summary>
    private void OnCancelExit()
    {
        SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
        this.m_objExitGamePopUp.SetActive(false);
        UnityEngine.Debug.Log("OnCancelExit");
    }

    /// <summary>
    /// Started by name, so the popup coroutine can be stopped the same way.
    /// </summary>
    private void OnExitGgmePopup()
    {
        base.StartCoroutine("OnPausePopupShow");
    }

    /// <summary>
    /// Shows the exit popup with a body naming where leaving will go. The body is chosen by the
    /// previous scene name with the same cases as OnExitItemShop, and an unknown scene gets the
    /// town text. The coroutine then waits while the popup animation plays.
    /// </summary>
    private IEnumerator OnPausePopupShow()
    {
        this.m_objExitGamePopUp.SetActive(true);
        string strContent;
        if (!(DHGlobal.m_PrevLoadingSceneName == "DHTown_"))
        {
            if (!(DHGlobal.m_PrevLoadingSceneName == "DHInventoryScene"))
            {
                if (!(DHGlobal.m_PrevLoadingSceneName == "DHWorldMap"))
                {
                    if (DHGlobal.m_PrevLoadingSceneName == "BWPetStoreScene")
                    {
                        strContent = this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PET_SHOP).Replace("\\n", "\n");
                    }
                    else if (DHGlobal.m_PrevLoadingSceneName == "SkillScene")
                    {
                        strContent = this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.SKILL_SHOP).Replace("\\n", "\n");
                    }
                    else
                    {
                        strContent = this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GOTO_TOWN).Replace("\\n", "\n");
                    }
                }
                else
                {
                    strContent = this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GOTO_WORLD_MAP).Replace("\\n", "\n");
                }
            }
            else
            {
                strContent = this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GOTO_INVENTORY).Replace("\\n", "\n");
            }
        }
        else
        {
            strContent = this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GOTO_TOWN).Replace("\\n", "\n");
        }
        this.m_objExitGamePopUp.GetComponent<DHPausePopUp>().OnSetText(this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), strContent, this.m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
        // The deadline uses Time.time, so the wait is capped at 0.6 s even if the animation keeps
        // playing; the loop checks once per frame.
        float fTime = Time.time + 0.6f;
        while (this.m_objExitGamePopUp.GetComponent<DHPausePopUp>().m_animation.isPlaying && fTime - Time.time > 0f)
        {
            yield return new WaitForEndOfFrame();
        }
        yield break;
    }
}
