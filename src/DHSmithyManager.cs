/*
 * Runs an equipment upgrade screen. The player picks one of nine gear parts and pays gold, plus
 * one stone above level 10; a coroutine then rolls a whole-number bonus percent that can be
 * applied to or discarded from that part's stored stat. Item data, per-part counts, gold and
 * stones all live in TPlayerPrefs: warrior keys are written in capitals, and other classes use
 * lower-case keys suffixed with the player index. Start must run first. A slot event calls an
 * OnRefresh method that sets m_ePartsSelected, Ok_StartStrong validates the request and launches
 * IEStartUpgrade, which fills fFinalPercent, and Ok_StartApply or Cancel_Strong closes the result
 * panel.
 */
using System;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using UnityEngine;

public class DHSmithyManager : MonoBehaviour
{
    /// <summary>
    /// Result-panel label for the selected part's base stat with no bonus. IEStartUpgrade writes it
    /// from the same base key it uses for the Before and After values.
    /// </summary>
    public UILabel m_uiOrigianlValue;

    /// <summary>
    /// Must carry a DHTownManager component. OnGotoSmith reads that component's m_GacharPoint
    /// transform as the navigation target when the player is not yet at the gacha spot.
    /// </summary>
    public GameObject m_objTownManager;
    /// <summary>
    /// Before shows base plus the currently stored bonus. After shows base plus the bonus just
    /// rolled. Both are written by IEStartUpgrade as plain float ToString output.
    /// </summary>
    public UILabel m_uiResultBefore;
    public UILabel m_uiResultAfter;
    /// <summary>
    /// IEStartUpgrade sets this to "damage" when the attack stat was rolled and to "armor" when the
    /// defense stat was rolled, so the icon matches the Before/After numbers.
    /// </summary>
    public UISprite m_sprAtkDef;
    /// <summary>
    /// The result title, apply and cancel captions are filled once by UpdateText from the town text
    /// table. Nothing else in this class changes them.
    /// </summary>
    public UILabel m_uiGearResultTitle;
    public UILabel m_uiApply;
    public UILabel m_Cancel;

    /// <summary>
    /// Result-panel item icon and grade background. Ok_StartStrong sets both from the chosen part's
    /// stored item name and grade before the coroutine opens the panel.
    /// </summary>
    public UISprite m_TargetResult;
    public UISprite m_TargetResultBG;
    /// <summary>
    /// Fixed index map used by every GetAtals call: 0 weapon, 1 helmet, 2 shoulder, 3 armor, 4
    /// shield, 5 foot, 6 ring, 7 neck, 8 wing. LoadAtlas fills every index; changing the order
    /// means changing every caller's index.
    /// </summary>
    public UIAtlas[] m_uiAtlas;
    /// <summary>
    /// Result panel root. It is shown only at the end of IEStartUpgrade and hidden by
    /// Ok_StartApply, Cancel_Strong, EXIT_StartStrong and the gacha branch of OnGotoSmith.
    /// </summary>
    public GameObject m_objSmithy_Result;

    /// <summary>
    /// Assigned only in UpdateText, through GetComponent on this same GameObject. Every handler
    /// that plays a sound or reads text goes through it, so UpdateText must have run first; Start
    /// guarantees that before any event can arrive.
    /// </summary>
    DHTownUIManager m_DHTownUIManager;
    /// <summary>
    /// Grid sprites, one per part. Start refreshes them with the default background style
    /// (InbBgType true), and LoadAtlas later re-points each one at its loaded atlas.
    /// </summary>
    public UISprite m_sprHelmet;
    public UISprite m_sprShoulder;
    public UISprite m_sprWp;
    public UISprite m_sprSheild;
    public UISprite m_sprNeck;
    public UISprite m_sprArmor;
    public UISprite m_sprRing;
    public UISprite m_sprFoot;
    public UISprite m_sprWing;


    /// <summary>
    /// Grade backgrounds for the grid sprites. They are set from the stored grade through
    /// DHReInforce.GetSprClassName, or to class C when the part holds no item.
    /// </summary>
    public UISprite m_sprHelmet_LvBG;
    public UISprite m_sprShoulder_LvBG;
    public UISprite m_sprWp_LvBG;
    public UISprite m_sprSheild_LvBG;
    public UISprite m_sprNeck_LvBG;
    public UISprite m_sprArmor_LvBG;
    public UISprite m_sprRing_LvBG;
    public UISprite m_sprFoot_LvBG;
    public UISprite m_sprWing_LvBG;


    /// <summary>
    /// Target slot for the part being upgraded. A spriteName of "Exit" is the marker Ok_StartStrong
    /// tests for "nothing selected". UpdateText, OnGotoSmith and any OnRefresh call for an empty
    /// part set that marker.
    /// </summary>
    public UISprite m_sprTargetEquip;
    public UISprite m_sprTargetEquop_LVBG;

    /// <summary>
    /// Gold cost label for the selected part. It shows "x -" or "x  -" when there is no target, and
    /// otherwise GetFinalPrice of the part's count.
    /// </summary>
    public UILabel m_uiTargetGold;
    /// <summary>
    /// Stone cost label. It shows a dash at level 10 or below and "x 1" above level 10, matching
    /// the one-stone charge in IEStartUpgrade.
    /// </summary>
    public UILabel m_uiTagegetStone;

    /// <summary>
    /// Feedback line for refused requests: no target, not enough gold, no stone. Each slot
    /// selection clears it, and so do UpdateText and OnGotoSmith.
    /// </summary>
    public UILabel m_uiResultMes;

    /// <summary>
    /// Static captions filled by UpdateText from the town text table through eTownTxt keys.
    /// </summary>
    public UILabel m_uiSelectEuqipTItle;
    public UILabel m_uiUpgradeStartTitle;
    public UILabel m_uiStartUPgrade;

    /// <summary>
    /// Current attack and defense of the selected item. OnRefresh methods format them through
    /// DHReInforce.GetLimitDot; Ok_StartApply rewrites one of them with raw ToString output after
    /// applying a bonus.
    /// </summary>
    public UILabel m_uiCurrentAtk;
    public UILabel m_uiCurrentDef;

    /// <summary>
    /// Effect object active only while an attempt is running. IEStartUpgrade turns it on first and
    /// off again when the result panel appears.
    /// </summary>
    public GameObject m_objFxStart;


    /// <summary>
    /// Redrawn by UpdateMyAsset from the "mystone" key, which defaults to 0 when unset.
    /// </summary>
    public UILabel m_CurrentStone; //소유하고 있는 강화석


    /// <summary>
    /// Part the next upgrade acts on. Only the OnRefresh methods set it, and Start resets it to
    /// NONE. Every switch in UpdateWorkingPrice, Ok_StartStrong, IEStartUpgrade and Ok_StartApply
    /// branches on it, and NONE matches none of their cases.
    /// </summary>
    private eParts m_ePartsSelected;
    /// <summary>
    /// Display price written by UpdateWorkingPrice. For NONE no case assigns it, so it keeps its
    /// previous value, which is 0 on the very first call.
    /// </summary>
    private int iFinalPrice;
    /// <summary>
    /// Gold actually charged. Ok_StartStrong computes and checks it, and IEStartUpgrade subtracts
    /// it after its delay. No other method writes it, so the coroutine must be started only through
    /// Ok_StartStrong.
    /// </summary>
    private int iUpgradePrice;
    /// <summary>
    /// Lock against overlapping attempts. Ok_StartStrong returns at once while it is true and sets
    /// it just before starting the coroutine, which clears it as its last step.
    /// </summary>
    private bool m_bUpgrading;

    /// <summary>
    /// Bonus percent from the last roll, a whole number from 1 to 50 once rolled. IEStartUpgrade
    /// writes it and Ok_StartApply reads it, so an apply always uses the latest completed roll.
    /// Before any roll it stays 1.
    /// </summary>
    private float fFinalPercent = 1f;
    /// <summary>
    /// Player level, read from ObscuredPrefs by Start and GetDefaultGold. The OnRefresh calls in
    /// Start run before that read, so they still see this default of 1.
    /// </summary>
    private int myLv = 1; //기본레벨 1로 셋팅
    /// <summary>
    /// Base price for the player's level band. GetDefaultGold sets it, and GetFinalPrice scales it
    /// by the part's count.
    /// </summary>
    private int iCurrentPrice = 50; //나의기본 단가값

    /// <summary>
    /// Scratch list of ten boxed ints, refilled on every roll in IEStartUpgrade. Clear runs before
    /// each refill, so it only ever holds the latest draw.
    /// </summary>
    public ArrayList m_RndBoxArrList10;

    /// <summary>
    /// Unregisters the same fourteen event names that Start registers. Each name matches a private
    /// handler method in this class, so adding a handler means editing both lists.
    /// </summary>
    private void OnDestroy()
    {
        LVEventListener.RemoveListener("OnGotoSmith", this);
        LVEventListener.RemoveListener("EXIT_StartStrong", this);


        LVEventListener.RemoveListener("OnSlot_Ring", this); //완료
        LVEventListener.RemoveListener("OnSlot_Pants", this); //완료
        LVEventListener.RemoveListener("OnSlot_Neck", this); //완료
        LVEventListener.RemoveListener("OnSlot_Foot", this); //완료
        LVEventListener.RemoveListener("OnSlot_Wing", this); //완료
        LVEventListener.RemoveListener("OnSlot_Shoulder", this); //완료
        LVEventListener.RemoveListener("OnSlot_WP", this); //완료
        LVEventListener.RemoveListener("OnSlot_Helmet", this); //완료
        LVEventListener.RemoveListener("OnSlot_Shield", this); //완료


        LVEventListener.RemoveListener("Ok_StartStrong", this);
        LVEventListener.RemoveListener("Ok_StartApply", this);
        LVEventListener.RemoveListener("Cancel_Strong", this);
    }

    private void OnEnable()
    {
        // Unity stops a coroutine when its GameObject is deactivated, so the final reset in
        // IEStartUpgrade may never run. Clearing the lock on re-enable keeps Ok_StartStrong usable
        // afterwards.
        m_bUpgrading = false;
    }

    /// <summary>
    /// Order matters here. Listeners are registered first, then the nine OnRefresh calls fill the
    /// grid. Level, price and text are set up next, and atlases are loaded last.
    /// </summary>
    private void Start()
    {
        LVEventListener.AddListener("OnGotoSmith", this);
        LVEventListener.AddListener("EXIT_StartStrong", this);


        LVEventListener.AddListener("OnSlot_Ring", this); //완료
        LVEventListener.AddListener("OnSlot_Pants", this); //완료
        LVEventListener.AddListener("OnSlot_Neck", this); //완료
        LVEventListener.AddListener("OnSlot_Foot", this); //완료
        LVEventListener.AddListener("OnSlot_Wing", this); //완료
        LVEventListener.AddListener("OnSlot_Shoulder", this); //완료
        LVEventListener.AddListener("OnSlot_WP", this); //완료
        LVEventListener.AddListener("OnSlot_Helmet", this); //완료
        LVEventListener.AddListener("OnSlot_Shield", this); //완료


        LVEventListener.AddListener("Ok_StartStrong", this);
        LVEventListener.AddListener("Ok_StartApply", this);
        LVEventListener.AddListener("Cancel_Strong", this);

        // Each refresh also overwrites the shared labels and m_ePartsSelected, and for an owned
        // item it may persist a count of 1. These calls run before myLv is read and before
        // LoadAtlas, so they see level 1 and whatever m_uiAtlas holds from the Inspector.
        OnRefresh_HM_Warrior(m_sprHelmet, m_sprHelmet_LvBG);
        OnRefresh_SH_Warrior(m_sprShoulder, m_sprShoulder_LvBG);
        OnRefresh_WP_Warrior(m_sprWp, m_sprWp_LvBG);
        OnRefresh_PT_Warrior(m_sprArmor, m_sprArmor_LvBG);
        OnRefresh_NK_Warrior(m_sprNeck, m_sprNeck_LvBG);
        OnRefresh_SD_Warrior(m_sprSheild, m_sprSheild_LvBG);
        OnRefresh_RG_Warrior(m_sprRing, m_sprRing_LvBG);
        OnRefresh_FT_Warrior(m_sprFoot, m_sprFoot_LvBG);
        OnRefresh_WG_Warrior(m_sprWing, m_sprWing_LvBG);

        // The nine refresh calls leave WING selected, the last one called. Resetting to NONE means
        // no part is targeted until a slot event arrives.
        m_ePartsSelected = eParts.NONE;
        myLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        // GetDefaultGold rereads the level itself and returns the band price. For example, level
        // 22 gives 180.
        iCurrentPrice = GetDefaultGold();
        // With NONE selected no case matches, so iFinalPrice stays 0 and the gold label briefly
        // reads "x 0". UpdateText replaces it with the dash just after.
        UpdateWorkingPrice();
        // Posts the asset-refresh notification and draws the stone count once at startup.
        UpdateMyAsset();

        //강화석10개 사용중... 반복문돌지 않게 미리 만들어 두자
        if (m_RndBoxArrList10 == null)
            m_RndBoxArrList10 = new ArrayList();

        // Must come before any event handler runs, because this is where m_DHTownUIManager and its
        // text source get assigned.
        UpdateText();

        // The grid sprites only receive their final atlases here, after the earlier refresh calls
        // have already set their sprite names.
        LoadAtlas();

    }


    /// <summary>
    /// Instantiates nine atlas prefabs loaded by path through PNGResourceLoader and stores each
    /// clone's UIAtlas at its fixed index. Helmet, shoulder, armor and foot (indices 1, 2, 3 and 5)
    /// load separate _AW prefabs for FEMALE_ARCHER. Weapon, shield, ring, neck and wing are shared
    /// by every class.
    /// </summary>
    private void LoadAtlas()
    {
        // An empty Inspector array is replaced with a nine-slot one so that indices 0 to 8 can be
        // written.
        if (m_uiAtlas.Length <= 0)
        {
            m_uiAtlas = new UIAtlas[9];
        }


        // Instantiate returns a plain Object, so the cast to GameObject is needed before
        // GetComponent can fetch the UIAtlas from the clone.
        m_uiAtlas[0] =
            ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WPAtlas"))).GetComponent<UIAtlas>();
        m_uiAtlas[4] =
            ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_SHieldAtlas"))).GetComponent<UIAtlas>();
        m_uiAtlas[6] =
            ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_RingAtlas"))).GetComponent<UIAtlas>();
        m_uiAtlas[7] =
            ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_NeckAtlas"))).GetComponent<UIAtlas>();
        m_uiAtlas[8] =
            ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WingAtlas"))).GetComponent<UIAtlas>();

        // Only FEMALE_ARCHER gets the _AW set; every other class falls to the else branch.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            m_uiAtlas[1] =
                ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_HelmetAtlas_AW"))).GetComponent
                <UIAtlas>();
            m_uiAtlas[2] =
                ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ShoulerAtals_AW")))
                .GetComponent<UIAtlas>();
            m_uiAtlas[3] =
                ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ArmorAtlas_AW"))).GetComponent<UIAtlas>
                ();
            m_uiAtlas[5] =
                ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_FootAtlas_AW"))).GetComponent
                <UIAtlas>();
        }
        else
        {
            m_uiAtlas[1] =
                ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_HelmetAtlas"))).GetComponent<UIAtlas>();
            m_uiAtlas[2] =
                ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ShoulerAtals"))).GetComponent<UIAtlas>();
            m_uiAtlas[3] =
                ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ArmorAtlas"))).GetComponent<UIAtlas>();
            m_uiAtlas[5] =
                ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_FootAtlas"))).GetComponent<UIAtlas>();
        }

        //+ 로딩하기 시작...
        m_sprWp.atlas = GetAtals(0);

        // Each grid sprite takes the atlas at its index in the map, replacing whatever it got
        // during the refresh calls in Start.
        m_sprSheild.atlas = GetAtals(4);
        m_sprRing.atlas = GetAtals(6);
        m_sprNeck.atlas = GetAtals(7);
        m_sprWing.atlas = GetAtals(8);
        m_sprHelmet.atlas = GetAtals(1);
        m_sprShoulder.atlas = GetAtals(2);
        m_sprArmor.atlas = GetAtals(3);
        m_sprFoot.atlas = GetAtals(5);
    }

    /// <summary>
    /// Puts the target slot into its empty state: hidden, class C background, "Exit" sprite, effect
    /// off, cost labels dashed. It then fills the static captions from the town text table. Called
    /// from Start; it is also where the town UI manager and its text source are obtained.
    /// </summary>
    public void UpdateText()
    {
        m_sprTargetEquip.enabled = false;
        // "ClassC" and "Exit" are the placeholder sprite names. Ok_StartStrong recognises an empty
        // target by the "Exit" name.
        m_sprTargetEquop_LVBG.spriteName = "ClassC";
        m_sprTargetEquip.spriteName = "Exit";
        m_objFxStart.SetActive(false);

        m_uiResultMes.text = string.Empty;
        // Both branches write the same dash. The level-dependent "x 1" appears only once a slot
        // refresh runs.
        if (myLv <= 10)
            m_uiTagegetStone.text = "x  -";
        else
            m_uiTagegetStone.text = "x  -";

        m_uiTargetGold.text = "x  -";

        // DHTownUIManager and DHTownLoadText must both be components on this GameObject. The text
        // source is only filled in when the manager has none yet.
        m_DHTownUIManager = GetComponent<DHTownUIManager>();
        if (m_DHTownUIManager.m_LoadTextBase == null)
            m_DHTownUIManager.m_LoadTextBase = GetComponent<DHTownLoadText>();
        // Each caption comes from GetList with its eTownTxt key.
        m_uiUpgradeStartTitle.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.STRENGTH_TITLE);
        m_uiSelectEuqipTItle.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.SELECT_EQUIPMENT);
        m_uiStartUPgrade.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.START_UPGRADE);
        m_uiResultMes.text = String.Empty;

        m_uiGearResultTitle.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.SUCCES_GEAR_UPGRADE_TITLE); //OK
        m_uiApply.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.APPLY); //OK
        m_Cancel.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.REMOVE); //OK
    }

    /// <summary>
    /// Price is the base plus the count times floor(base * 1.12); the multiplication binds only to
    /// the floored term. With base 50, count 0 gives 50, count 1 gives 50 + 56 = 106, and count 2
    /// gives 162. With base 180 and count 3: floor(201.6) = 201, and 180 + 603 = 783.
    /// </summary>
    private int GetFinalPrice(int iSelectedPartsCount)
    {
        int Temp = iCurrentPrice + Mathf.FloorToInt(iCurrentPrice + (iCurrentPrice * 0.12f)) * iSelectedPartsCount;
        return Temp;
    }

    /// <summary>
    /// Reprices the selected part from its count key, using the capital key for WARRIOR and the
    /// index-suffixed lower-case key for any other class. It then rewrites the gold and stone
    /// labels. Called after a roll, an apply and a cancel, so the label follows the count
    /// incremented by the roll.
    /// </summary>
    private void UpdateWorkingPrice()
    {
        switch (m_ePartsSelected)
        {
            case eParts.HELMET:
                // Every case follows the same warrior versus other-class split. Only the key names
                // differ.
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                    iFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_HM_GY", 0));
                else
                    iFinalPrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_hm_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                break;
            case eParts.SHOULDER:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    iFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_SH_GY", 0));
                }
                else
                {
                    iFinalPrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_sh_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                }
                break;
            // For non-warriors the shield part uses the "bow" key family throughout, here for the
            // count and elsewhere for stats, name and grade.
            case eParts.SHIELD:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                    iFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_SD_GY", 0));
                else

                    iFinalPrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_bow_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                break;
            case eParts.ARMOR:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                    iFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_PT_GY", 0));
                else
                    iFinalPrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_pt_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                break;
            case eParts.FOOT:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                    iFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_FT_GY", 0));
                else
                    iFinalPrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_ft_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                break;
            case eParts.WING:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                    iFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_WG_GY", 0));
                else
                    iFinalPrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_wg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                break;
            case eParts.NECKLARE:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                    iFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_NK_GY", 0));
                else
                    iFinalPrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_nk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                break;
            case eParts.RING:

                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                    iFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_RG_GY", 0));
                else
                    iFinalPrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_rg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                break;

            case eParts.WEAPON:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                    iFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_WP_GY", 0));
                else
                    iFinalPrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_wp_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                break;
        }

        // The label is rewritten even for NONE, showing whatever iFinalPrice held before.
        m_uiTargetGold.text = "x " + iFinalPrice; //OK
        // Same level rule as the stone check in Ok_StartStrong: a stone is listed only above level
        // 10.
        if (myLv <= 10)
            m_uiTagegetStone.text = "x  -";
        else
            m_uiTagegetStone.text = "x 1";
    }


    /// <summary>
    /// Posts UPDATEA_MYASSET to the player object so it can redraw gold, then redraws the stone
    /// count directly from TPlayerPrefs.
    /// </summary>
    private void UpdateMyAsset()
    {
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", global::eID.UPDATEA_MYASSET); //소지금 업데이트,
        m_CurrentStone.text = "x " + TPlayerPrefs.GetInt("mystone", 0);
    }

    /// <summary>
    /// Validates one upgrade request for m_ePartsSelected and starts IEStartUpgrade. Refusals come
    /// in this order: already running, no target, price above gold, and level above 10 with no
    /// stone. Each refusal sets m_uiResultMes and returns before anything is charged.
    /// </summary>
    private void Ok_StartStrong()
    {
        // Ignores clicks while an attempt is in progress; see m_bUpgrading.
        if (m_bUpgrading) return;
        //성공서버씬을 뿌려주고.OK
        if (m_sprTargetEquip.spriteName == "Exit")
        {
            // Refusals play SND_LEVEL_UP, while a successful start plays BUTTON_PRESS further
            // down.
            m_DHTownUIManager.OnEventSound(gameObject, eID.SND_LEVEL_UP);
            m_uiResultMes.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.MSG_NEED_TARGET);

            return;
        }


        // Gold goes through the encrypted accessor and stones through the plain "mystone" key.
        // These values only feed the checks; IEStartUpgrade rereads both before charging.
        int my_gold = TPlayerPrefs.GetEncryptGold();
        int my_upgrade_stone = TPlayerPrefs.GetInt("mystone", 0);
        // Count for the chosen part, passed to the coroutine to cap the roll. It stays 0 if no
        // case matched.
        int itrycount = 0;

        // Each case sets three things: the charged price, the count, and the result-panel icon and
        // background, the latter in the part's atlas from the item name and grade keys.
        switch (m_ePartsSelected)
        {
            case eParts.HELMET:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    // Price and count read the same key, so iUpgradePrice always equals
                    // GetFinalPrice(itrycount) here.
                    iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_HM_GY", 0));
                    itrycount = TPlayerPrefs.GetInt("CN_HM_GY", 0);
                    // The result icon uses the same atlas index as the part's grid sprite.
                    m_TargetResult.atlas = GetAtals(1);
                    m_TargetResult.spriteName = TPlayerPrefs.GetString("W_HM_ItemName", string.Empty);
                    // Passes false for the background style, as the target slot does, while the
                    // grid uses true.
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0), false);
                }
                else
                {
                    iUpgradePrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_hm_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    itrycount = TPlayerPrefs.GetInt("cn_hm_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                    m_TargetResult.atlas = GetAtals(1);
                    m_TargetResult.spriteName =
                        TPlayerPrefs.GetString("hm_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName(
                            (eItemClass)
                            TPlayerPrefs.GetInt("hm_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), false);
                }
                break;


            // Shoulder case: atlas 2 with the "sh" / "W_SH" keys, otherwise identical to helmet.
            case eParts.SHOULDER:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_SH_GY", 0));
                    itrycount = TPlayerPrefs.GetInt("CN_SH_GY", 0);
                    m_TargetResult.atlas = GetAtals(2);
                    m_TargetResult.spriteName = TPlayerPrefs.GetString("W_SH_ItemName", string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_SH_Grade", 0), false);
                }
                else
                {
                    iUpgradePrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_sh_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    itrycount = TPlayerPrefs.GetInt("cn_sh_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    m_TargetResult.atlas = GetAtals(2);
                    m_TargetResult.spriteName =
                        TPlayerPrefs.GetString("sh_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName(
                            (eItemClass)
                            TPlayerPrefs.GetInt("sh_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), false);
                }
                break;
            // Shield case: atlas 4. Non-warriors read the "bow" family of keys.
            case eParts.SHIELD:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_SD_GY", 0));


                    itrycount = TPlayerPrefs.GetInt("CN_SD_GY", 0);
                    m_TargetResult.atlas = GetAtals(4);
                    m_TargetResult.spriteName = TPlayerPrefs.GetString("W_SD_ItemName", string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_SD_Grade", 0), false);
                }
                else
                {
                    iUpgradePrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_bow_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    itrycount = TPlayerPrefs.GetInt("cn_bow_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    m_TargetResult.atlas = GetAtals(4);
                    m_TargetResult.spriteName =
                        TPlayerPrefs.GetString("bow_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName(
                            (eItemClass)
                            TPlayerPrefs.GetInt("bow_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), false);
                }
                break;
            // Armor case: atlas 3 with the "pt" / "W_PT" keys.
            case eParts.ARMOR:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_PT_GY", 0));
                    itrycount = TPlayerPrefs.GetInt("CN_PT_GY", 0);
                    m_TargetResult.atlas = GetAtals(3);
                    m_TargetResult.spriteName = TPlayerPrefs.GetString("W_PT_ItemName", string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0), false);
                }
                else
                {
                    iUpgradePrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_pt_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    itrycount = TPlayerPrefs.GetInt("cn_pt_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    m_TargetResult.atlas = GetAtals(3);
                    m_TargetResult.spriteName =
                        TPlayerPrefs.GetString("pt_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName(
                            (eItemClass)
                            TPlayerPrefs.GetInt("pt_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), false);
                }
                break;
            // Foot case: atlas 5 with the "ft" / "W_FT" keys.
            case eParts.FOOT:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_FT_GY", 0));
                    itrycount = TPlayerPrefs.GetInt("CN_FT_GY", 0);
                    m_TargetResult.atlas = GetAtals(5);
                    m_TargetResult.spriteName = TPlayerPrefs.GetString("W_FT_ItemName", string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0), false);
                }
                else
                {
                    iUpgradePrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_ft_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    itrycount = TPlayerPrefs.GetInt("cn_ft_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    m_TargetResult.atlas = GetAtals(5);
                    m_TargetResult.spriteName =
                        TPlayerPrefs.GetString("ft_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName(
                            (eItemClass)
                            TPlayerPrefs.GetInt("ft_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), false);
                }
                break;
            // Wing case: atlas 8 with the "wg" / "W_WG" keys.
            case eParts.WING:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_WG_GY", 0));
                    itrycount = TPlayerPrefs.GetInt("CN_WG_GY", 0);
                    m_TargetResult.atlas = GetAtals(8);
                    m_TargetResult.spriteName = TPlayerPrefs.GetString("W_WG_ItemName", string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_WG_Grade", 0), false);
                }
                else
                {
                    iUpgradePrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_wg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    itrycount = TPlayerPrefs.GetInt("cn_wg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    m_TargetResult.atlas = GetAtals(8);
                    m_TargetResult.spriteName =
                        TPlayerPrefs.GetString("wg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName(
                            (eItemClass)
                            TPlayerPrefs.GetInt("wg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), false);
                }
                break;
            // Necklace case: atlas 7 with the "nk" / "W_NK" keys.
            case eParts.NECKLARE:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_NK_GY", 0));
                    itrycount = TPlayerPrefs.GetInt("CN_NK_GY", 0);
                    m_TargetResult.atlas = GetAtals(7);
                    m_TargetResult.spriteName = TPlayerPrefs.GetString("W_NK_ItemName", string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_NK_Grade", 0), false);
                }
                else
                {
                    iUpgradePrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_nk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    itrycount = TPlayerPrefs.GetInt("cn_nk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    m_TargetResult.atlas = GetAtals(7);
                    m_TargetResult.spriteName =
                        TPlayerPrefs.GetString("nk_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName(
                            (eItemClass)
                            TPlayerPrefs.GetInt("nk_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), false);
                }
                break;
            // Ring case: atlas 6 with the "rg" / "W_RG" keys.
            case eParts.RING:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_RG_GY", 0));
                    itrycount = TPlayerPrefs.GetInt("CN_RG_GY", 0);
                    m_TargetResult.atlas = GetAtals(6);
                    m_TargetResult.spriteName = TPlayerPrefs.GetString("W_RG_ItemName", string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_RG_Grade", 0), false);
                }
                else
                {
                    iUpgradePrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_rg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    itrycount = TPlayerPrefs.GetInt("cn_rg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    m_TargetResult.atlas = GetAtals(6);
                    m_TargetResult.spriteName =
                        TPlayerPrefs.GetString("rg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName(
                            (eItemClass)
                            TPlayerPrefs.GetInt("rg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), false);

                }
                break;

            // Weapon case: atlas 0 with the "wp" / "W_WP" keys.
            case eParts.WEAPON:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_WP_GY", 0));
                    itrycount = TPlayerPrefs.GetInt("CN_WP_GY", 0);
                    m_TargetResult.atlas = GetAtals(0);
                    m_TargetResult.spriteName = TPlayerPrefs.GetString("W_WP_ItemName", string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_WP_Grade", 0), false);
                }
                else
                {
                    iUpgradePrice = GetFinalPrice(
                        TPlayerPrefs.GetInt("cn_wp_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    itrycount = TPlayerPrefs.GetInt("cn_wp_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    m_TargetResult.atlas = GetAtals(0);
                    m_TargetResult.spriteName =
                        TPlayerPrefs.GetString("wp_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                    m_TargetResultBG.spriteName =
                        DHReInforce.GetSprClassName(
                            (eItemClass)
                            TPlayerPrefs.GetInt("wp_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), false);
                }
                break;
        }

        // Strict comparison, so gold exactly equal to the price is enough.
        if (iUpgradePrice > my_gold)
        {
            //돈없음
            m_DHTownUIManager.OnEventSound(gameObject, eID.SND_LEVEL_UP);
            m_uiResultMes.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.NEED_GOLD);
            return;
        }

        // Levels 10 and below ignore stones entirely; above 10 at least one is needed.
        if (myLv > 10 && my_upgrade_stone <= 0) //돌이 넘 적어
        {
            m_DHTownUIManager.OnEventSound(gameObject, eID.SND_LEVEL_UP);
            m_uiResultMes.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.NEED_UPGRADE_STONE);
            return;
        }

        // iUpgradePrice is a field and starts at 0, so a part that matched no case can reach here
        // with 0 or a stale value. A non-positive price is replaced by 50 and logged; this happens
        // after the gold check has run.
        if (iUpgradePrice <= 0)
        {
            iUpgradePrice = 50;
            Debug.LogError("nPrice = 0; bug up");
        }

        //정상진행~데이터 차감후, 강화시도 하면됨
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        // A count of 0 is passed as 1, which puts the roll under the strictest cap in
        // IEStartUpgrade.
        if (itrycount <= 0) itrycount = 1;
        m_bUpgrading = true;
        // Starts the coroutine by its string name, passing itrycount as Count. The lock was set
        // just before so that repeated clicks are ignored.
        StartCoroutine("IEStartUpgrade", itrycount);
    }

    /// <summary>
    /// Runs one attempt in this order. It shows the effect and waits half a second. It charges
    /// gold, plus one stone above level 10. It rolls Final in 0..100, caps it by Count, and maps it
    /// to a percent. It then increments the part's count and fills the result panel. It writes no
    /// stat bonus; only Ok_StartApply does that.
    /// </summary>
    IEnumerator IEStartUpgrade(int Count)
    {
        m_objFxStart.SetActive(true);

        m_DHTownUIManager.OnEventSound(gameObject, eID.SND_LEVEL_UP);

        // If the GameObject is deactivated during this wait, the coroutine stops before anything
        // is charged, and OnEnable releases the lock.
        yield return new WaitForSeconds(0.5f);
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);

        // Reread after the delay so the charge uses the current balances, not the values
        // Ok_StartStrong checked.
        int my_gold = TPlayerPrefs.GetEncryptGold();
        int my_upgrade_stone = TPlayerPrefs.GetInt("mystone", 0);

        //재료를 청구
        my_gold -= iUpgradePrice;
        // Gold is saved before the roll, so the cost is spent whether the result is later applied
        // or cancelled.
        TPlayerPrefs.SetEncryptGold(my_gold);

        // Same level threshold as the check in Ok_StartStrong: exactly one stone per attempt above
        // level 10.
        if (myLv > 10)
        {
            my_upgrade_stone--;
            TPlayerPrefs.SetInt("mystone", my_upgrade_stone);
        }

        // Lazily created again in case Start has not created it, since the field is public and can
        // be reset from outside.
        if (m_RndBoxArrList10 == null)
            m_RndBoxArrList10 = new ArrayList();


        // The loop fills indices 0 to 99 with values from 0 to 100. Integer Random.Range excludes
        // its upper bound, so 101 itself never appears.
        int[] m_RndArrBox = new int[102];
        for (int i = 0; i < 100; i++)
            m_RndArrBox[i] = UnityEngine.Random.Range(0, 101);
        // Yields a frame between filling the box and drawing from it.
        yield return new WaitForEndOfFrame();
        m_RndBoxArrList10.Clear();
        // Ten entries are picked from the box at random indices and stored boxed in the list.
        for (int i = 0; i < 10; i++)
            m_RndBoxArrList10.Add(m_RndArrBox[UnityEngine.Random.Range(0, 101)]);

        // Only the last of the ten draws survives, leaving irnd as a random index 0..9 into the
        // ten-entry list.
        int irnd = 1;
        for (int i = 0; i < 10; i++)
            irnd = UnityEngine.Random.Range(0, 10);
        // Unboxes the chosen entry. Final is now a value in 0..100 before the cap is applied.
        int Final = (int)m_RndBoxArrList10[irnd];

        // The cap depends on the count. Count 1 or less rerolls anything above 72 into 1..74.
        // Count 2 rerolls above 82 into 1..79, and count 3 rerolls above 92 into 1..79. Count 4
        // and up keeps the raw value. A first attempt therefore tops out at 74, the 61..80 band,
        // which is at most 20 percent.
        if (Count <= 1 && Final > 72)
        {
            Final = UnityEngine.Random.Range(1, 75);
        }

        else if (Count > 1 && Count <= 2 && Final > 82)
        {
            Final = UnityEngine.Random.Range(1, 80);
        }

        else if (Count > 2 && Count <= 3 && Final > 92)
        {
            Final = UnityEngine.Random.Range(1, 80);
        }

        // Yields another frame before the percent is derived.
        yield return new WaitForEndOfFrame();


        // Bands of Final map to percent ranges: 1..60 gives 1..10, 61..80 gives 10..20, 81..92
        // gives 20..29, 93..97 gives 30..40, and 98 and up gives 40..50. Final 0 matches no band
        // and leaves 1. The loop redraws within the same band three times, and the last pass wins;
        // for example, Final 85 yields a whole number from 20 to 29.
        fFinalPercent = 1.0f;
        for (int i = 0; i < 3; i++)
        {
            if (Final > 0 && Final <= 60)
            {
                fFinalPercent = UnityEngine.Random.Range(1, 11);
            }
            else if (Final > 60 && Final <= 80)
            {
                fFinalPercent = UnityEngine.Random.Range(10, 21);
            }
            else if (Final > 80 && Final <= 92)
            {
                fFinalPercent = UnityEngine.Random.Range(20, 30);
            }

            else if (Final > 92 && Final <= 97)
            {
                fFinalPercent = UnityEngine.Random.Range(30, 41);
            }

            else if (Final > 97)
            {
                fFinalPercent = UnityEngine.Random.Range(40, 51); // 강화만
            }
        }

        // New local, separate from Count, reused to read and bump the part's count key.
        int itrycount = 1;

        //강화 사정거리 체크
        switch (m_ePartsSelected)
        {
            // Every case bumps the part's count key by one, which raises the next price. It then
            // shows Before as base plus stored bonus, After as base plus base times percent over
            // 100, and the base alone. Helmet, shoulder, armor, foot and necklace always use
            // defense.
            case eParts.HELMET:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    itrycount = TPlayerPrefs.GetInt("CN_HM_GY", 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("CN_HM_GY", itrycount);
                    m_sprAtkDef.spriteName = "armor"; //OK
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("W_HM_Def", 0) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0)).ToString();
                    // RoundToInt(fFinalPercent * 0.01 / 0.01) gives back the whole percent, and
                    // the trailing 0.01 turns it into a fraction. With base 40 and percent 15,
                    // After is 40 + 40 * 15 * 0.01 = 46.
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("W_HM_Def", 0) +
                         TPlayerPrefs.GetFloat("W_HM_Def", 0) * Mathf.RoundToInt(
                             fFinalPercent * 0.01f / 0.01f) *
                         0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("W_HM_Def", 0).ToString();
                }
                else
                {
                    itrycount = TPlayerPrefs.GetInt("cn_hm_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("cn_hm_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, itrycount);
                    m_sprAtkDef.spriteName = "armor"; //OK
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) * Mathf.RoundToInt
                         (fFinalPercent * 0.01f / 0.01f) * 0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                }
                break; //HELMET
            case eParts.SHOULDER:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    itrycount = TPlayerPrefs.GetInt("CN_SH_GY", 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("CN_SH_GY", itrycount);
                    m_sprAtkDef.spriteName = "armor"; //OK
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("W_SH_Def", 0) + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("W_SH_Def", 0) +
                         TPlayerPrefs.GetFloat("W_SH_Def", 0) * Mathf.RoundToInt(
                             fFinalPercent * 0.01f / 0.01f) *
                         0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("W_SH_Def", 0).ToString();
                }
                else
                {
                    itrycount = TPlayerPrefs.GetInt("cn_sh_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("cn_sh_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, itrycount);
                    m_sprAtkDef.spriteName = "armor"; //OK
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) * Mathf.RoundToInt
                         (fFinalPercent * 0.01f / 0.01f) * 0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                }
                break; //SHOULDER

            case eParts.SHIELD:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    itrycount = TPlayerPrefs.GetInt("CN_SD_GY", 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("CN_SD_GY", itrycount);

                    m_sprAtkDef.spriteName = "armor"; //OK
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("W_SD_Def", 0) + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("W_SD_Def", 0) +
                         TPlayerPrefs.GetFloat("W_SD_Def", 0) * Mathf.RoundToInt(
                             fFinalPercent * 0.01f / 0.01f) *
                         0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("W_SD_Def", 0).ToString();
                }
                else
                {
                    itrycount = TPlayerPrefs.GetInt("cn_bow_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("cn_bow_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, itrycount);
                    // Non-warrior shield: attack is shown only when it is strictly greater than
                    // defense; otherwise defense is shown.
                    if (TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) >
                        TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0))
                    {
                        //공격속성
                        m_sprAtkDef.spriteName = "damage"; //d
                        m_uiResultBefore.text =
                            (TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                        m_uiResultAfter.text =
                            (TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) * Mathf.RoundToInt
                             (fFinalPercent *
                              0.01f / 0.01f) * 0.01f).ToString();
                        m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                    }
                    else
                    {
                        //방어
                        m_sprAtkDef.spriteName = "armor"; //OK
                        m_uiResultBefore.text =
                            (TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                        m_uiResultAfter.text =
                            (TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) * Mathf.RoundToInt
                             (fFinalPercent *
                              0.01f / 0.01f) * 0.01f).ToString();
                        m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                    }
                }
                break; //SHIELD
            case eParts.ARMOR:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    itrycount = TPlayerPrefs.GetInt("CN_PT_GY", 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("CN_PT_GY", itrycount);

                    m_sprAtkDef.spriteName = "armor"; //OK
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("W_PT_Def", 0) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("W_PT_Def", 0) +
                         TPlayerPrefs.GetFloat("W_PT_Def", 0) * Mathf.RoundToInt(
                             fFinalPercent * 0.01f / 0.01f) *
                         0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("W_PT_Def", 0).ToString();
                }
                else
                {
                    itrycount = TPlayerPrefs.GetInt("cn_pt_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("cn_pt_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, itrycount);
                    m_sprAtkDef.spriteName = "armor"; //OK
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) * Mathf.RoundToInt
                         (fFinalPercent * 0.01f / 0.01f) * 0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                }
                break; //ARMOR  
            case eParts.FOOT:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    itrycount = TPlayerPrefs.GetInt("CN_FT_GY", 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("CN_FT_GY", itrycount);

                    m_sprAtkDef.spriteName = "armor"; //OK
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("W_FT_Def", 0) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("W_FT_Def", 0) +
                         TPlayerPrefs.GetFloat("W_FT_Def", 0) * Mathf.RoundToInt(
                             fFinalPercent * 0.01f / 0.01f) *
                         0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("W_FT_Def", 0).ToString();
                }
                else
                {
                    itrycount = TPlayerPrefs.GetInt("cn_ft_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("cn_ft_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, itrycount);
                    m_sprAtkDef.spriteName = "armor";
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) * Mathf.RoundToInt
                         (fFinalPercent * 0.01f / 0.01f) * 0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                }
                break; //FOOT

            case eParts.NECKLARE:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    itrycount = TPlayerPrefs.GetInt("CN_NK_GY", 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("CN_NK_GY", itrycount);

                    m_sprAtkDef.spriteName = "armor"; //OK
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("W_NK_Def", 0) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("W_NK_Def", 0) +
                         TPlayerPrefs.GetFloat("W_NK_Def", 0) * Mathf.RoundToInt(
                             fFinalPercent * 0.01f / 0.01f) *
                         0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("W_NK_Def", 0).ToString();
                }
                else
                {
                    itrycount = TPlayerPrefs.GetInt("cn_nk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("cn_nk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, itrycount);
                    m_sprAtkDef.spriteName = "armor"; //OK
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("nk_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                         Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                }
                break;
            case eParts.RING:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    itrycount = TPlayerPrefs.GetInt("CN_RG_GY", 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("CN_RG_GY", itrycount);
                    // Warrior ring uses the same rule: attack when strictly greater, otherwise
                    // defense.
                    if (TPlayerPrefs.GetFloat("W_RG_Atk", 0) > TPlayerPrefs.GetFloat("W_RG_Def", 0))
                    {
                        //공격속성
                        m_sprAtkDef.spriteName = "damage"; //d
                        m_uiResultBefore.text =
                            (TPlayerPrefs.GetFloat("W_RG_Atk", 0) + TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0))
                                .ToString();
                        m_uiResultAfter.text =
                            (TPlayerPrefs.GetFloat("W_RG_Atk", 0) + TPlayerPrefs.GetFloat("W_RG_Atk", 0) *
                             Mathf.RoundToInt
                             (fFinalPercent * 0.01f / 0.01f) * 0.01f).ToString();
                        m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("W_RG_Atk", 0).ToString();
                    }
                    else
                    {
                        //방어
                        m_sprAtkDef.spriteName = "armor"; //OK
                        m_uiResultBefore.text =
                            (TPlayerPrefs.GetFloat("W_RG_Def", 0) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0))
                                .ToString();
                        m_uiResultAfter.text =
                            (TPlayerPrefs.GetFloat("W_RG_Def", 0) +
                             TPlayerPrefs.GetFloat("W_RG_Def", 0) * Mathf.RoundToInt(
                                 fFinalPercent * 0.01f / 0.01f) *
                             0.01f).ToString();
                        m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("W_RG_Def", 0).ToString();
                    }
                }
                else
                {
                    itrycount = TPlayerPrefs.GetInt("cn_rg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("cn_rg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, itrycount);

                    if (TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) >
                        TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0))
                    {
                        //공격속성
                        m_sprAtkDef.spriteName = "damage"; //d
                        m_uiResultBefore.text =
                            (TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("rg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                        m_uiResultAfter.text =
                            (TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                             Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f).ToString();
                        m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                    }
                    else
                    {
                        //방어
                        m_sprAtkDef.spriteName = "armor"; //OK
                        m_uiResultBefore.text =
                            (TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("rg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                        m_uiResultAfter.text =
                            (TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                             Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f).ToString();
                        m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                    }

                }
                break; //RING
            case eParts.WEAPON:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    itrycount = TPlayerPrefs.GetInt("CN_WP_GY", 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("CN_WP_GY", itrycount);
                    // Weapon always uses the attack stat, for every class.
                    m_sprAtkDef.spriteName = "damage"; //d
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("W_WP_Atk", 0) + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("W_WP_Atk", 0) +
                         TPlayerPrefs.GetFloat("W_WP_Atk", 0) * Mathf.RoundToInt(
                             fFinalPercent * 0.01f / 0.01f) *
                         0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("W_WP_Atk", 0).ToString();
                }
                else
                {
                    itrycount = TPlayerPrefs.GetInt("cn_wp_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("cn_wp_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, itrycount);
                    m_sprAtkDef.spriteName = "damage"; //d
                    m_uiResultBefore.text =
                        (TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                    m_uiResultAfter.text =
                        (TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) * Mathf.RoundToInt
                         (fFinalPercent * 0.01f / 0.01f) * 0.01f).ToString();
                    m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                }
                break;
            case eParts.WING:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    itrycount = TPlayerPrefs.GetInt("CN_WG_GY", 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("CN_WG_GY", itrycount);
                    // Warrior wing uses the same attack-versus-defense comparison as the ring.
                    if (TPlayerPrefs.GetFloat("W_WG_Atk", 0) > TPlayerPrefs.GetFloat("W_WG_Def", 0))
                    {
                        //공격속성
                        m_sprAtkDef.spriteName = "damage"; //d
                        m_uiResultBefore.text =
                            (TPlayerPrefs.GetFloat("W_WG_Atk", 0) + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0))
                                .ToString();
                        m_uiResultAfter.text =
                            (TPlayerPrefs.GetFloat("W_WG_Atk", 0) +
                             TPlayerPrefs.GetFloat("W_WG_Atk", 0) * Mathf.RoundToInt(
                                 fFinalPercent * 0.01f / 0.01f) *
                             0.01f).ToString();
                        m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("W_WG_Atk", 0).ToString();
                    }
                    else
                    {
                        //방어
                        m_sprAtkDef.spriteName = "armor"; //OK
                        m_uiResultBefore.text =
                            (TPlayerPrefs.GetFloat("W_WG_Def", 0) + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0))
                                .ToString();
                        m_uiResultAfter.text =
                            (TPlayerPrefs.GetFloat("W_WG_Def", 0) +
                             TPlayerPrefs.GetFloat("W_WG_Def", 0) * Mathf.RoundToInt(
                                 fFinalPercent * 0.01f / 0.01f) *
                             0.01f).ToString();
                        m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("W_WG_Def", 0).ToString();
                    }
                }
                else
                {
                    itrycount = TPlayerPrefs.GetInt("cn_wg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    itrycount = itrycount + 1;
                    TPlayerPrefs.SetInt("cn_wg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, itrycount);
                    // Non-warrior wing applies the same comparison to its index-suffixed keys.
                    if (TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) >
                        TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0))
                    {
                        //공격속성
                        m_sprAtkDef.spriteName = "damage"; //d
                        m_uiResultBefore.text =
                            (TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                        m_uiResultAfter.text =
                            (TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) * Mathf.RoundToInt
                             (fFinalPercent * 0.01f / 0.01f) * 0.01f).ToString();
                        m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                    }
                    else
                    {
                        //방어
                        m_sprAtkDef.spriteName = "armor"; //OK
                        m_uiResultBefore.text =
                            (TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                        m_uiResultAfter.text =
                            (TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                             TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) * Mathf.RoundToInt
                             (fFinalPercent * 0.01f / 0.01f) * 0.01f).ToString();
                        m_uiOrigianlValue.text = TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
                    }
                }
                break;
            // NONE changes no count key and leaves the result labels as they were.
            default:
                break;
        }

        // Shows the result, hides the effect, and reprices with the incremented count. It then
        // refreshes assets here and in the town manager. The lock is released last, so no new
        // attempt can start mid-update.
        m_objSmithy_Result.SetActive(true);
        m_objFxStart.SetActive(false);
        UpdateWorkingPrice();
        UpdateMyAsset();
        m_DHTownUIManager.UpdateMyAsset();
        m_bUpgrading = false;
    }

    /// <summary>
    /// Rereads the level, also updating myLv, and maps it to a band price: 0-9 gives 50, 10-14
    /// gives 80, 15-19 gives 120, 20-29 gives 180, 30-34 gives 300, and 35 and up gives 600. A
    /// negative level matches no band and returns iCurrentPrice unchanged.
    /// </summary>
    private int GetDefaultGold()
    {
        myLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        if (myLv >= 0 && myLv < 10)
        {
            iCurrentPrice = 50;
        }
        else if (myLv >= 10 && myLv < 15)
        {
            iCurrentPrice = 80;
        }
        else if (myLv >= 15 && myLv < 20)
        {
            iCurrentPrice = 120;
        }
        else if (myLv >= 20 && myLv < 30)
        {
            iCurrentPrice = 180;
        }
        else if (myLv >= 30 && myLv < 35)
        {
            iCurrentPrice = 300;
        }
        else if (myLv >= 35)
        {
            iCurrentPrice = 600;
        }
        return iCurrentPrice;
    }

    /// <summary>
    /// Lookup with bounds checks. A null or empty array, or an index outside it, returns null
    /// instead of throwing, and callers assign the result straight to a sprite's atlas.
    /// </summary>
    public UIAtlas GetAtals(int Order)
    {
        if (m_uiAtlas == null) return null;
        if (m_uiAtlas.Length <= 0) return null;
        if (Order < 0 || Order >= m_uiAtlas.Length) return null;
        return m_uiAtlas[Order];
    }


    /// <summary>
    /// When g_bInsideGachar is set, it clears the other location flags, posts OPEN_GACHA_POPUP to
    /// both the UI manager and the player, and resets the result panel and target slot to empty.
    /// Otherwise it sets auto-navigation to the GACHAR town position and posts OnUseNavTown with
    /// the gacha point's transform.
    /// </summary>
    private void OnGotoSmith()
    {
        if (SingltonBase<DHGlobal>.Instance.g_bInsideGachar)
        {
            SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = false;
            SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = false; //펫상점
            SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMode = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMission = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = false;
            DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.OPEN_GACHA_POPUP);
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.OPEN_GACHA_POPUP);

            // Same empty-target reset as UpdateText, plus clearing the current attack and defense
            // labels.
            m_objSmithy_Result.SetActive(false);
            m_sprTargetEquip.enabled = false;
            m_sprTargetEquop_LVBG.spriteName = "ClassC";
            m_sprTargetEquip.spriteName = "Exit";
            m_objFxStart.SetActive(false);

            m_uiResultMes.text = string.Empty;
            Debug.Log("==========================OnEnable==========================");
            // Both branches write the same dash; the level-specific text comes from a later slot
            // refresh.
            if (myLv <= 10)
                m_uiTagegetStone.text = "x  -";
            else
                m_uiTagegetStone.text = "x  -";

            m_uiTargetGold.text = "x  -";
            m_uiCurrentAtk.text = string.Empty;
            m_uiCurrentDef.text = string.Empty;
        }
        else
        {
            // Navigation only: neither the popup nor this screen's labels are touched on this
            // path.
            SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
            SingltonBase<DHGlobal>.Instance.m_eTownPos = TOWN_POS.GACHAR;
            DHNotificationCenter.instance.PostNotification("OnUseNavTown",
                m_objTownManager.GetComponent<DHTownManager>().m_GacharPoint.transform);
        }
    }

    /// <summary>
    /// Closes the popup through a notification and hides the result panel. The selection, the
    /// charge and the stored bonus are left as they were.
    /// </summary>
    private void EXIT_StartStrong()
    {
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.CLOSE_GACHA_POPUP);
        m_objSmithy_Result.SetActive(false);
    }





    /// <summary>
    /// All nine OnRefresh methods share this pattern for one part. They select the part, point
    /// sprMain at its atlas, zero the stat labels and set the stone label. A positive index key
    /// means an item is present: show attack and defense as base plus bonus, ensure the count is at
    /// least 1, and show price, sprite and grade. Otherwise show the "Exit" placeholder with class
    /// C.
    /// </summary>
    public void OnRefresh_HM_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";

        if (myLv <= 10)
            m_uiTagegetStone.text = "x  -";
        else
            m_uiTagegetStone.text = "x 1";

        m_ePartsSelected = eParts.HELMET;
        sprMain.atlas = GetAtals(1);
        float iAtk = 0;
        float iDef = 0;

        // Branches on FEMALE_ARCHER. Every other class, not only the warrior, reads the capital
        // "W_" keys in the else branch.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            if (TPlayerPrefs.GetInt("hm_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("hm_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                       TPlayerPrefs.GetFloat("hm_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                iDef = TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                       TPlayerPrefs.GetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                // Raising a count of 0 to 1 is persisted, so an owned item never shows the count-0
                // price. With base 50 it shows 106 rather than 50.
                if (TPlayerPrefs.GetInt("cn_hm_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    TPlayerPrefs.SetInt("cn_hm_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("cn_hm_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("hm_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("hm_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), InbBgType);
            }
            else
            {
                // Empty part: gold shows a dash, and the "Exit" sprite name is what later makes
                // Ok_StartStrong refuse.
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
        else
        {
            if (TPlayerPrefs.GetInt("W_HM_Index", 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("W_HM_Atk", 0) + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0);
                iDef = TPlayerPrefs.GetFloat("W_HM_Def", 0) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("CN_HM_GY", 0) <= 0)
                    TPlayerPrefs.SetInt("CN_HM_GY", 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_HM_GY", 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("W_HM_ItemName", string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }


    }
    /// <summary>
    /// Shoulder version of the shared pattern: atlas 2 with the "sh" / "W_SH" keys.
    /// </summary>
    public void OnRefresh_SH_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";

        if (myLv <= 10)
            m_uiTagegetStone.text = "x  -";
        else
            m_uiTagegetStone.text = "x 1";

        float iAtk = 0;
        float iDef = 0;
        m_ePartsSelected = eParts.SHOULDER;
        sprMain.atlas = GetAtals(2);

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            if (TPlayerPrefs.GetInt("sh_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("sh_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("sh_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                iDef = TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("cn_sh_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    TPlayerPrefs.SetInt("cn_sh_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("cn_sh_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("sh_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("sh_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
        else
        {
            if (TPlayerPrefs.GetInt("W_SH_Index", 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("W_SH_Atk", 0) + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0);
                iDef = TPlayerPrefs.GetFloat("W_SH_Def", 0) + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("CN_SH_GY", 0) <= 0)
                    TPlayerPrefs.SetInt("CN_SH_GY", 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_SH_GY", 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("W_SH_ItemName", string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_SH_Grade", 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }



    }
    /// <summary>
    /// Weapon version: atlas 0 with the "wp" / "W_WP" keys. The part is selected before the labels
    /// are reset, but the result is the same.
    /// </summary>
    public void OnRefresh_WP_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.WEAPON;
        sprMain.atlas = GetAtals(0);

        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";

        if (myLv <= 10)
            m_uiTagegetStone.text = "x  -";
        else
            m_uiTagegetStone.text = "x 1";

        float iAtk = 0;
        float iDef = 0;
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            if (TPlayerPrefs.GetInt("wp_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                iDef = TPlayerPrefs.GetFloat("wp_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("wp_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("cn_wp_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    TPlayerPrefs.SetInt("cn_wp_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("cn_wp_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("wp_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("wp_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), InbBgType);
            }
            else
            {
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
                m_uiTargetGold.text = "x -"; //OK  
            }
        }
        else
        {
            if (TPlayerPrefs.GetInt("W_WP_Index", 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("W_WP_Atk", 0) + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0);
                iDef = TPlayerPrefs.GetFloat("W_WP_Def", 0) + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("CN_WP_GY", 0) <= 0)
                    TPlayerPrefs.SetInt("CN_WP_GY", 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_WP_GY", 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("W_WP_ItemName", string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_WP_Grade", 0), InbBgType);
            }
            else
            {
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
                m_uiTargetGold.text = "x -"; //OK  
            }
        }
    }
    /// <summary>
    /// Armor version: atlas 3 with the "pt" / "W_PT" keys. This is the method the "OnSlot_Pants"
    /// event reaches.
    /// </summary>
    public void OnRefresh_PT_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.ARMOR;
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";

        if (myLv <= 10)
            m_uiTagegetStone.text = "x  -";
        else
            m_uiTagegetStone.text = "x 1";

        float iAtk = 0; float iDef = 0;
        sprMain.atlas = GetAtals(3);

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            if (TPlayerPrefs.GetInt("pt_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("pt_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("pt_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                iDef = TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("cn_pt_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    TPlayerPrefs.SetInt("cn_pt_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("cn_pt_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("pt_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("pt_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
        else
        {
            if (TPlayerPrefs.GetInt("W_PT_Index", 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("W_PT_Atk", 0) + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0);
                iDef = TPlayerPrefs.GetFloat("W_PT_Def", 0) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("CN_PT_GY", 0) <= 0)
                    TPlayerPrefs.SetInt("CN_PT_GY", 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_PT_GY", 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("W_PT_ItemName", string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
    }
    /// <summary>
    /// Necklace version: atlas 7 with the "nk" / "W_NK" keys.
    /// </summary>
    public void OnRefresh_NK_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.NECKLARE;
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";

        if (myLv <= 10)
            m_uiTagegetStone.text = "x  -";
        else
            m_uiTagegetStone.text = "x 1";

        float iAtk = 0; float iDef = 0;
        sprMain.atlas = GetAtals(7);

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            if (TPlayerPrefs.GetInt("nk_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("nk_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("nk_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                iDef = TPlayerPrefs.GetFloat("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("nk_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("cn_nk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    TPlayerPrefs.SetInt("cn_nk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("cn_nk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("nk_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("nk_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), InbBgType);

            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
        else
        {
            if (TPlayerPrefs.GetInt("W_NK_Index", 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("W_NK_Atk", 0) + TPlayerPrefs.GetFloat("W_NK_Atk_GY", 0);
                iDef = TPlayerPrefs.GetFloat("W_NK_Def", 0) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("CN_NK_GY", 0) <= 0)
                    TPlayerPrefs.SetInt("CN_NK_GY", 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_NK_GY", 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("W_NK_ItemName", string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_NK_Grade", 0), InbBgType);

            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
    }
    /// <summary>
    /// Shield version: atlas 4. FEMALE_ARCHER uses the "bow" key family.
    /// </summary>
    public void OnRefresh_SD_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.SHIELD;
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";

        if (myLv <= 10)
            m_uiTagegetStone.text = "x  -";
        else
            m_uiTagegetStone.text = "x 1";

        float iAtk = 0; float iDef = 0;
        sprMain.atlas = GetAtals(4);
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            if (TPlayerPrefs.GetInt("bow_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                iDef = TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("cn_bow_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    TPlayerPrefs.SetInt("cn_bow_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("cn_bow_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("bow_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("bow_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
        else
        {
            if (TPlayerPrefs.GetInt("W_SD_Index", 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("W_SD_Atk", 0) + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0);
                iDef = TPlayerPrefs.GetFloat("W_SD_Def", 0) + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("CN_SD_GY", 0) <= 0)
                    TPlayerPrefs.SetInt("CN_SD_GY", 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_SD_GY", 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("W_SD_ItemName", string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_SD_Grade", 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
    }
    /// <summary>
    /// Ring version: atlas 6 with the "rg" / "W_RG" keys.
    /// </summary>
    public void OnRefresh_RG_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.RING;
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";

        if (myLv <= 10)
            m_uiTagegetStone.text = "x  -";
        else
            m_uiTagegetStone.text = "x 1";

        float iAtk = 0; float iDef = 0;
        sprMain.atlas = GetAtals(6);
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            if (TPlayerPrefs.GetInt("rg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("rg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                iDef = TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("rg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("cn_rg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    TPlayerPrefs.SetInt("cn_rg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("cn_rg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("rg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("rg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
        else
        {
            if (TPlayerPrefs.GetInt("W_RG_Index", 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("W_RG_Atk", 0) + TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0);
                iDef = TPlayerPrefs.GetFloat("W_RG_Def", 0) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("CN_RG_GY", 0) <= 0)
                    TPlayerPrefs.SetInt("CN_RG_GY", 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_RG_GY", 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("W_RG_ItemName", string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_RG_Grade", 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
    }
    /// <summary>
    /// Foot version: atlas 5 with the "ft" / "W_FT" keys.
    /// </summary>
    public void OnRefresh_FT_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.FOOT;
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";

        if (myLv <= 10)
            m_uiTagegetStone.text = "x  -";
        else
            m_uiTagegetStone.text = "x 1";

        float iAtk = 0; float iDef = 0;
        sprMain.atlas = GetAtals(5);

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            if (TPlayerPrefs.GetInt("ft_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("ft_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("ft_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                iDef = TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("cn_ft_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    TPlayerPrefs.SetInt("cn_ft_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("cn_ft_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("ft_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("ft_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
        else
        {
            if (TPlayerPrefs.GetInt("W_FT_Index", 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("W_FT_Atk", 0) + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0);
                iDef = TPlayerPrefs.GetFloat("W_FT_Def", 0) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("CN_FT_GY", 0) <= 0)
                    TPlayerPrefs.SetInt("CN_FT_GY", 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_FT_GY", 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("W_FT_ItemName", string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
    }
    /// <summary>
    /// Wing version: atlas 8 with the "wg" / "W_WG" keys.
    /// </summary>
    public void OnRefresh_WG_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.WING;
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";

        if (myLv <= 10)
            m_uiTagegetStone.text = "x  -";
        else
            m_uiTagegetStone.text = "x 1";

        float iAtk = 0;
        float iDef = 0;
        sprMain.atlas = GetAtals(8);
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            if (TPlayerPrefs.GetInt("wg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                iDef = TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + TPlayerPrefs.GetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("cn_wg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
                    TPlayerPrefs.SetInt("cn_wg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("cn_wg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("wg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("wg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
        else
        {
            if (TPlayerPrefs.GetInt("W_WG_Index", 0) > 0)
            {
                iAtk = TPlayerPrefs.GetFloat("W_WG_Atk", 0) + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0);
                iDef = TPlayerPrefs.GetFloat("W_WG_Def", 0) + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0);
                m_uiCurrentAtk.text = DHReInforce.GetLimitDot(iAtk);
                m_uiCurrentDef.text = DHReInforce.GetLimitDot(iDef);
                if (TPlayerPrefs.GetInt("CN_WG_GY", 0) <= 0)
                    TPlayerPrefs.SetInt("CN_WG_GY", 1);

                m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_WG_GY", 0)); //OK
                sprMain.spriteName = TPlayerPrefs.GetString("W_WG_ItemName", string.Empty);
                sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_WG_Grade", 0), InbBgType);
            }
            else
            {
                m_uiTargetGold.text = "x -"; //OK  
                sprMain.spriteName = "Exit";
                sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            }
        }
    }

    /// <summary>
    /// Commits the last roll. For the selected part it stores base times fFinalPercent over 100 in
    /// the part's bonus key, replacing the earlier bonus rather than adding to it, and redraws the
    /// matching current label. Nothing is charged and no count changes here; the roll already did
    /// both. It relies on fFinalPercent, so it only makes sense after IEStartUpgrade.
    /// </summary>
    private void Ok_StartApply()
    {
        m_DHTownUIManager.OnEventSound(gameObject, eID.WORLDMAP_POPUP_OPEN);
        float myReupt = 1.0f;

        switch (m_ePartsSelected)
        {
            case eParts.HELMET:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    // Example: with W_HM_Def 40 and percent 15, W_HM_Def_GY becomes 40 * 15 * 0.01
                    // = 6 and the label shows 46. A later apply at 5 percent stores 2, and the
                    // label drops to 42.
                    myReupt = TPlayerPrefs.GetFloat("W_HM_Def", 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;

                    TPlayerPrefs.SetFloat("W_HM_Def_GY", myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("W_HM_Def", 0) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0)).ToString();
                }
                else //HELMET
                {
                    myReupt = TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                }

                break;
            case eParts.SHOULDER:

                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    myReupt = TPlayerPrefs.GetFloat("W_SH_Def", 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("W_SH_Def_GY", myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("W_SH_Def", 0) + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0)).ToString();
                }
                else //SHOULDER
                {
                    myReupt = TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                }

                break;
            case eParts.WING:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    // Wing applies to defense only when defense is strictly greater than attack;
                    // otherwise the bonus goes to attack.
                    if (TPlayerPrefs.GetFloat("W_WG_Def", 0) > TPlayerPrefs.GetFloat("W_WG_Atk", 0))
                    {
                        myReupt = TPlayerPrefs.GetFloat("W_WG_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) *
                                  0.01f;
                        TPlayerPrefs.SetFloat("W_WG_Def_GY", myReupt);
                        m_uiCurrentDef.text =
                            (TPlayerPrefs.GetFloat("W_WG_Def", 0) + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0)).ToString();
                    }
                    else
                    {
                        myReupt = TPlayerPrefs.GetFloat("W_WG_Atk", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) *
                                  0.01f;
                        TPlayerPrefs.SetFloat("W_WG_Atk_GY", myReupt);
                        m_uiCurrentAtk.text =
                            (TPlayerPrefs.GetFloat("W_WG_Atk", 0) + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0)).ToString();
                    }
                }
                else if (TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) >
                         TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0))
                {
                    myReupt = TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                }
                else
                {
                    myReupt = TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);
                    m_uiCurrentAtk.text =
                        (TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                }

                break;
            case eParts.SHIELD:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    myReupt = TPlayerPrefs.GetFloat("W_SD_Def", 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("W_SD_Def_GY", myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("W_SD_Def", 0) + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0)).ToString();
                }
                else if (TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) >
                         TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0))
                {
                    myReupt = TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                }
                else
                {
                    myReupt = TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);
                    m_uiCurrentAtk.text =
                        (TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                }

                break;
            case eParts.ARMOR:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    myReupt = TPlayerPrefs.GetFloat("W_PT_Def", 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("W_PT_Def_GY", myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("W_PT_Def", 0) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0)).ToString();
                }
                else
                {
                    myReupt = TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                }
                break;
            case eParts.FOOT:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    myReupt = TPlayerPrefs.GetFloat("W_FT_Def", 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("W_FT_Def_GY", myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("W_FT_Def", 0) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0)).ToString();
                }
                else
                {
                    myReupt = TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                }

                break;

            case eParts.NECKLARE:

                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    myReupt = TPlayerPrefs.GetFloat("W_NK_Def", 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("W_NK_Def_GY", myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("W_NK_Def", 0) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0)).ToString();
                }
                else
                {
                    myReupt = TPlayerPrefs.GetFloat("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("nk_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("nk_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                }
                break;
            case eParts.RING:
                // Ring writes both the defense and the attack bonus at the same percent, reusing
                // myReupt for each.
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    myReupt = TPlayerPrefs.GetFloat("W_RG_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("W_RG_Def_GY", myReupt);
                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("W_RG_Def", 0) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0)).ToString();

                    myReupt = TPlayerPrefs.GetFloat("W_RG_Atk", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("W_RG_Atk_GY", myReupt);
                    m_uiCurrentAtk.text =
                        (TPlayerPrefs.GetFloat("W_RG_Atk", 0) + TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0)).ToString();
                }
                else
                {
                    myReupt = TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("rg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);

                    m_uiCurrentDef.text =
                        (TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("rg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();

                    myReupt = TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("rg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);

                    m_uiCurrentAtk.text =
                        (TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("rg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();

                }

                break;
            case eParts.WEAPON:
                if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                {
                    myReupt = TPlayerPrefs.GetFloat("W_WP_Atk", 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("W_WP_Atk_GY", myReupt);
                    m_uiCurrentAtk.text =
                        (TPlayerPrefs.GetFloat("W_WP_Atk", 0) + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0)).ToString();
                }
                else
                {
                    myReupt = TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) *
                              Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, myReupt);
                    m_uiCurrentAtk.text =
                        (TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) +
                         TPlayerPrefs.GetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0)).ToString();
                }
                break;
            default:
                break;
        }


        // Closes the panel, reprices the part and refreshes the town manager's asset display.
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        m_objSmithy_Result.SetActive(false);
        UpdateWorkingPrice();


        m_DHTownUIManager.UpdateMyAsset();
    }



    /// <summary>
    /// Discards the roll: it hides the panel and reprices. The spent gold and stone and the
    /// incremented count remain, and the stored bonus is unchanged.
    /// </summary>
    private void Cancel_Strong()
    {
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        m_objSmithy_Result.SetActive(false);
        UpdateWorkingPrice();
    }

    /// <summary>
    /// Each slot handler clears the message, shows the target sprite, plays a click and refreshes
    /// the target slot with the non-grid background style. The refresh sets m_ePartsSelected, so
    /// the next Ok_StartStrong acts on this part.
    /// </summary>
    private void OnSlot_Ring()
    {
        m_uiResultMes.text = string.Empty;
        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        OnRefresh_RG_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    /// <summary>
    /// The "Pants" event selects the ARMOR part through OnRefresh_PT_Warrior.
    /// </summary>
    private void OnSlot_Pants()
    {
        m_uiResultMes.text = string.Empty;

        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        OnRefresh_PT_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    /// <summary>
    /// Necklace slot, refreshed through OnRefresh_NK_Warrior.
    /// </summary>
    private void OnSlot_Neck()
    {
        m_uiResultMes.text = string.Empty;
        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        OnRefresh_NK_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    /// <summary>
    /// Foot slot, refreshed through OnRefresh_FT_Warrior.
    /// </summary>
    private void OnSlot_Foot()
    {
        m_uiResultMes.text = string.Empty;

        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        OnRefresh_FT_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    /// <summary>
    /// Wing slot, refreshed through OnRefresh_WG_Warrior.
    /// </summary>
    private void OnSlot_Wing()
    {
        m_uiResultMes.text = string.Empty;

        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        OnRefresh_WG_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    /// <summary>
    /// Shoulder slot, refreshed through OnRefresh_SH_Warrior.
    /// </summary>
    private void OnSlot_Shoulder()
    {
        m_uiResultMes.text = string.Empty;

        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        OnRefresh_SH_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    /// <summary>
    /// Weapon slot, refreshed through OnRefresh_WP_Warrior.
    /// </summary>
    private void OnSlot_WP()
    {
        m_uiResultMes.text = string.Empty;

        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        OnRefresh_WP_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    /// <summary>
    /// Helmet slot, refreshed through OnRefresh_HM_Warrior.
    /// </summary>
    private void OnSlot_Helmet()
    {
        m_uiResultMes.text = string.Empty;

        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        OnRefresh_HM_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    /// <summary>
    /// Shield slot, refreshed through OnRefresh_SD_Warrior, which reads the "bow" keys for
    /// FEMALE_ARCHER.
    /// </summary>
    private void OnSlot_Shield()
    {
        m_uiResultMes.text = string.Empty;

        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(gameObject, eID.BUTTON_PRESS);
        OnRefresh_SD_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }
}
