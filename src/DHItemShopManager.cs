/*
 * Runs the item-shop screen. It shows balances kept in TPlayerPrefs, turns button events received
 * through LVEventListener into purchases, and writes the resulting gem, gold, stone, potion, key,
 * equipment and pet changes back to local storage. For gem-priced goods, a click handler checks
 * the balance, stores the item and price in m_eCurrentItem and DHGlobal.g_ValuePrice, and opens a
 * confirm popup. OnBuyItemOk then either starts OnNetWork_ItemShop directly or starts a GoogleIAB
 * purchase, whose result comes back as "OnCheckInApp". Free-charge buttons start an ad;
 * GiveReward_* later grant a reward tier and arm countdowns that LateUpdate redraws.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using DungeonDLL;
using Prime31;



/// <summary>
/// Shop controller built on DHUIManagerBase. Everything it grants goes to the current player's
/// TPlayerPrefs keys and to SingltonBase&lt;DHGlobal&gt; lists, so the lifetime of this object only
/// limits event handling, not the saved results.
/// </summary>
public class DHItemShopManager : DHUIManagerBase,ISoundMessage {

    /// <summary>
    /// Banner label. OnStart fills it with a fixed Korean sale line when g_eLangugage is HANGLE and
    /// with an English line otherwise.
    /// </summary>
    public UILabel m_uicelebrate;
	public GameObject				m_StoreInAppManager			= null;

	/// <summary>
	/// Per-offer objects that UpdateBoughtEvent hides once the matching "buy_*", "b_pvp_*" or
	/// "ride_*" flag is set. Slots 0–6 and 9–19 are checked there; slots 7 and 8 are not touched in
	/// this class.
	/// </summary>
	public GameObject[]				m_objBuyOnceTime			= null;


	/// <summary>
	/// Offer title labels. UpdateBoughtEvent writes indices 0–33, so the array needs at least 34
	/// entries. Indices 14–23 also act as lock warnings: they are colored red or hidden, and
	/// OnWarnTextScale pulses them.
	/// </summary>
	public UILabel[]                m_Title_Event			    = null;

	/// <summary>
	/// Deactivated at the end of Language whatever the purchase state, so the remove-ads button
	/// does not show on this screen.
	/// </summary>
	public GameObject				m_objRemoveAdsBtn			= null;
	public UILabel                  m_uiExplainRemoveAds		= null;
	public UILabel                  m_uiRemoveAdsBtn			= null;
	/// <summary>
	/// Label for the ads limit message and label for the remove-ads price. Language fills both; the
	/// price label is disabled instead once "noadsok" is set.
	/// </summary>
	public UILabel 					m_uilimitAdsMsg				= null;
	public UILabel 					m_uiadsPrice				= null;

	/// <summary>
	/// Localized text source for every label that GetList fills. OnStart looks it up on the same
	/// GameObject, so the component must sit beside this one, or every text method fails on a null
	/// reference.
	/// </summary>
	public DHItemShopLoadText		m_DHItemShopLoadText		= null;


	//============================================================
	// @ 테스트 루틴
	//============================================================
	public UILabel 					m_UITestCoponS				= null;
	/// <summary>
	/// Debug labels. The coupon pair shows raw coupon server messages, and the reward pair shows
	/// the reward callbacks' parsed values and result strings.
	/// </summary>
	public UILabel 					m_UITestCoponF				= null;

	public UILabel 					m_UITestRewardS				= null;
	public UILabel 					m_UITestRewardF				= null;

	//============================================================

	public GameObject Selected_ItemReCharge_Btn					= null;
	/// <summary>
	/// Tab toggles. OnStart turns on one of them from g_ItemShop_Type, and GotoGemShop and
	/// GotoGoldShop switch them later.
	/// </summary>
	public GameObject Selected_ItemEquip_Btn					= null;
	public GameObject Selected_ItemGem_Btn						= null;
	public GameObject Selected_ItemGold_Btn						= null;
	public GameObject Selected_ItemPoison_Btn					= null;
	public GameObject Selected_ItemEvent_Btn					= null;

	/// <summary>
	/// Holds the DHItemShopPopUpManager used for every confirm, fail, done and loading popup. Each
	/// use fetches the component again with GetComponent.
	/// </summary>
	public GameObject objPopUpManager							= null; // @ 연동 객체


	public UILabel m_CurrentGoldCoin							= null; // 현재 유저가 소지하고 있는 골드코인 머니
	public UILabel m_CurrentGem									= null; // 현재 유저가 소지하고 있는 게임 머니
	public UILabel m_CurrentStone								= null; // 현재 유저가 소지하고 있는 강화석 수량
	public UILabel m_ManaPotion									= null; // 현재 유저가 소지하고 있는 마력포션 갯수
	public UILabel m_HealingPotion								= null; // 현재 유저가 소지하고 있는 체력포션 갯수
	public UILabel m_CrackOnMonserStone							= null; // 현재 유저가 소지하고 있는 몬스터의 영혼 파편 갯수
	public UILabel m_EnterCard									= null; // 몬스터 카드 게임 하기위해 필요

	/// <summary>
	/// The item being bought right now. Click handlers and OnStoreCurrentItem set it; OnBuyItemOk,
	/// OnNetWork_ItemShop, OnNetWorkd_ItemGem and OnUpdateMyAsset read it later. A second click
	/// before the grant finishes changes what gets granted.
	/// </summary>
	public eItemShop 								m_eCurrentItem; // @ 최근 처리하는 객체 

	/// <summary>
	/// Each free-charge label shows either the next-charge countdown or the ready text; the
	/// Free*_State and OnDrawFree*Text methods pick which one.
	/// </summary>
	public UILabel 					m_uiFreeEnterKey			= null; // 무료로 주는 캐릭터 입장권
	public UILabel 					m_uiFreeGem					= null; // 무료로 주는 Gem 
	public UILabel 					m_uiFreeGold				= null; // 무료로 주는 Gold
	public UILabel 					m_uiFreeStone				= null; // 무료로 주는 강화석 

	/// <summary>
	/// All four labels get the same FREE_CHARGING text in Language.
	/// </summary>
	public UILabel 					m_keyValue					= null;
	public UILabel 					m_GemValue					= null;
	public UILabel 					m_GoldValue					= null;
	public UILabel 					m_StoneValue				= null;

	/// <summary>
	/// Free-charge buttons. The m_OnClickParam of each one carries the reward tier (1 or 2) that
	/// the matching OnFreeBtn_* handler receives. GiveReward_* and OnStart keep that parameter in
	/// step with the "OnclickParam_*" prefs.
	/// </summary>
	public GameObject 				m_keyEventBtn				= null;
	public GameObject 				m_GemEventBtn				= null;
	public GameObject 				m_GoldEventBtn				= null;
	public GameObject 				m_StoneEventBtn				= null;


	/// <summary>
	/// Countdown label for the next key recovery. LateUpdate hides it once the stamina timer
	/// reports full recovery.
	/// </summary>
	public UILabel            		m_KeyLastTime				= null;
	public UILabel            		m_uiCoupon					= null;
	public UILabel            		m_uiFreeChargingStore		= null;
	public UILabel            		m_uiFreeChargeTitle			= null;

	/// <summary>
	/// Reward_datas with key-value pairs.
	/// </summary>
	Dictionary<string,string>		RewardList					= null; // @ 사본 데이터를 가지고 있어야 함. 
	bool							m_bCanMakePayments			= false;

	public GameObject[]				m_EventButton				= null;


	/// <summary>
	/// Campaign data stored by mOnGetRewardInfo. mOnDidGiveRewardItemRequestResult compares
	/// strRewardKeyStore with the server reply and credits nQuanterty gems, so the info callback
	/// must arrive before the result callback.
	/// </summary>
	int nQuanterty												= 0;
	string ck													= null;
	string cn													= null;
	string qt													= null;
	string strRewardKeyStore									= null;

	/// <summary>
	/// Time.time at which LateUpdate next redraws the free-charge texts. Starting at 0 makes the
	/// first LateUpdate redraw at once, and each redraw pushes it one second ahead.
	/// </summary>
	private float 					fItemShop_Time				= 0.0f;

	protected string piece1 = "#YOUR_GOOGLE_PLAY_LICENSE_KEY_PART_1";
	protected string piece2 = "YOUR_GOOGLE_PLAY_LICENSE_KEY_PART_2#";
	protected string piece3 = "#YOUR_GOOGLE_PLAY_LICENSE_KEY_PART_3";
	protected string piece4 = "YOUR_GOOGLE_PLAY_LICENSE_KEY_PART_4##";
	protected string piece5 = "#YOUR_GOOGLE_PLAY_LICENSE_KEY_PART_5";
	protected string piece6 = "YOUR_GOOGLE_PLAY_LICENSE_KEY_PART_6#";
	protected string piece7 = "#YOUR_GOOGLE_PLAY_LICENSE_KEY_PART_7";
    // 
    protected override void OnAwake()
    {

		if(SingltonBase<DHGlobal>.Instance.g_bMenuScene == false)
			OnCreateSound ();

		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.ITEM_SHOP;
    }

    /// <summary>
    /// Sets up the screen in this order: register handlers, pick the tab, load the text component,
    /// show balances, restore free-button tiers, decide free-button visibility, then fill the
    /// localized texts. Language and the Free*_State calls read m_DHItemShopLoadText, so the
    /// GetComponent step must stay before them.
    /// </summary>
    protected override void OnStart()
    {
		// Each name must match a method on this class and appear again in OnExitGameObject. A
		// handler left registered there would keep receiving events after the shop closes.
		LVEventListener.AddListener ("OnEventBuy", this);
		LVEventListener.AddListener ("OnFreeCharge", this);

		LVEventListener.AddListener("OnCoupon",this);
		LVEventListener.AddListener("OnFreeBtn_EnterKey",this);
		LVEventListener.AddListener("OnFreeBtn_Gem",this);
		LVEventListener.AddListener("OnFreeBtn_Gold",this);
		LVEventListener.AddListener("OnFreeBtn_Stone",this);

		LVEventListener.AddListener("OnEnterSoul", this);
		LVEventListener.AddListener("OnCrackOfMonsterSton",this);
		LVEventListener.AddListener("OnBuyManaItem",this);
		LVEventListener.AddListener("OnBuyStoneItem", this);
		LVEventListener.AddListener("OnBuyPotionItem", this);

		LVEventListener.AddListener("OnBuyPotionGold", this);
		LVEventListener.AddListener("OnBuyNoAds",this);

		LVEventListener.AddListener("OnBuyGoldItem",this);
		LVEventListener.AddListener("OnBuyGemItem",this);


		LVEventListener.AddListener("OnBuyItemOk", this);
		LVEventListener.AddListener("OnBuyItemDone",this);

		LVEventListener.AddListener("GotoGemShop",this);
		LVEventListener.AddListener("GotoGoldShop",this);





		// Observers for ad-reward state changes and for the store purchase result. Both are
		// removed in OnExitGameObject.
		DHNotificationCenter.instance.AddObserver(this, OnMessageToItemShop, "OnMessageToItemShop");
        DHNotificationCenter.instance.AddObserver(this, OnCheckInApp, "OnCheckInApp") ;



		// @
		switch (SingltonBase<DHGlobal>.Instance.g_ItemShop_Type)
		{
			// EQUIP, GEM, GOLD, ETC and EVENT each select their own toggle; any other value opens
			// the recharge tab.
			case ITEM_SHOP_TYPE.EQUIP :	Selected_ItemEquip_Btn.GetComponent<UIToggle>().value = true; 	break;
			case ITEM_SHOP_TYPE.GEM :  	Selected_ItemGem_Btn.GetComponent<UIToggle>().value = true; 	break;
			case ITEM_SHOP_TYPE.GOLD : 	Selected_ItemGold_Btn.GetComponent<UIToggle>().value = true; 	break;
			case ITEM_SHOP_TYPE.ETC :  	Selected_ItemPoison_Btn.GetComponent<UIToggle>().value = true; 	break;
			case ITEM_SHOP_TYPE.EVENT : Selected_ItemEvent_Btn.GetComponent<UIToggle>().value = true; 	break;
			default : Selected_ItemReCharge_Btn.GetComponent<UIToggle>().value = true; 	break;
		}

		// Must run before Language and the Free*_State calls below, since they all read texts from
		// this component.
		m_DHItemShopLoadText									= GetComponent<DHItemShopLoadText>() as DHItemShopLoadText;

		// @ 핸드폰 내에 가지고 있는 데이터를 읽어 들이기
		m_CurrentGoldCoin.text 									= TPlayerPrefs.GetEncryptGold().ToString();
		// Gem and gold go through the encrypted getters, while stones, potions and shards are
		// plain ints with a default of 0 when the key is missing.
		m_CurrentGem.text 					                    = TPlayerPrefs.GetEncryptGem().ToString();
		m_CurrentStone.text 									= TPlayerPrefs.GetInt("mystone", 0).ToString(); 								// 현재 유저가 소지하고 있는 강화석 수량
		m_ManaPotion.text 										= TPlayerPrefs.GetInt("m_potion", 0).ToString();								// 현재 유저가 소지하고 있는 마력포션 갯수
		m_HealingPotion.text 									= TPlayerPrefs.GetInt("h_potion", 0).ToString(); 								// 현재 유저가 소지하고 있는 체력포션 갯수
		m_CrackOnMonserStone.text 								= TPlayerPrefs.GetInt("crackdiamond", 0).ToString();							// 현재 유저가 소지하고 있는 몬스터의 영혼 파편 갯수


		// The warrior's key count is stored under "enterkey". Every other player uses
		// "enterkey_<index>", so the label must be read through the matching method.
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
			UpdateEnterKey ();
		else
			UpdateEnterKey_arch();

		// Restores the reward tier each free button will send. A missing key gives 0, which falls
		// to the default branch in GiveReward_key, GiveReward_Gem and GiveReward_Gold.
		int a = TPlayerPrefs.GetInt("OnclickParam_key",0);
		int b = TPlayerPrefs.GetInt("OnclickParam_gold",0);
		int c = TPlayerPrefs.GetInt("OnclickParam_gem",0);
		int d = TPlayerPrefs.GetInt("OnclickParam_stone",0);
		m_GemEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam = c.ToString();
		m_GoldEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam = b.ToString();
		m_keyEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam = a.ToString();
		m_StoneEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam = d.ToString();

		// Shows or hides each free button and sets the DHStaminaTimer finish flags, depending on
		// whether a delay is still stored.
		FreeKey_State ();
		FreeGem_State ();
		FreeGold_State ();
		FreeStone_State ();


		Language ();
		SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
		// Created here after Language. mOnSendCouponSucceed also creates it if null, but
		// mOnDidGiveRewardItemRequestResult does not, so a reward result arriving before OnStart
		// would fail.
		RewardList = new Dictionary<string, string>();

		// One flag shows or hides all four event buttons together, so m_EventButton needs at least
		// four entries.
		if(TPlayerPrefs.GetBool("event_1_plus_1",false) == true){
			m_EventButton[0].SetActive(true);
			m_EventButton[1].SetActive(true);
			m_EventButton[2].SetActive(true);
			m_EventButton[3].SetActive(true);

		}else{
			m_EventButton[0].SetActive(false);
			m_EventButton[1].SetActive(false);
			m_EventButton[2].SetActive(false);
			m_EventButton[3].SetActive(false);
		}

		// Both banner calls are repeated in OnExitGameObject, so banners are hidden on entry and
		// on exit.
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();

		// Only HANGLE gets the Korean line; every other language gets the English one.
		if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE){
			m_uicelebrate.text = "글로벌 50만 다운로드 기념 할인 행사 진행 중입니다.";
		}else{
			m_uicelebrate.text = "Big sale celebration for 500000th download!";
		}




      
    }

	void OnTime()
	{


	}

	void mOnClosedOfferwallPage(){
	}
	
	/// <summary>
	/// Stores one reward notice. All four strings are assigned before int.Parse runs, so a
	/// non-numeric quantity throws FormatException after they change, while nQuanterty stays at 0.
	/// </summary>
	void mOnGetRewardInfo(string campaignkey, string campaignname, string quantity, string cv, string rewardkey){

		nQuanterty 												= 0;
		ck 														= null;
		cn 														= null;
		qt 														= null;
		strRewardKeyStore 										= null;

		ck 														= campaignkey;
		cn 														= campaignname;
		qt 														= quantity;
		strRewardKeyStore 										= rewardkey;

		// For example, a quantity of "50" gives nQuanterty = 50, which the result callback later
		// adds to the gem balance.
		nQuanterty 												= int.Parse(qt);	// @ 수령한 cash


		m_UITestRewardF.text 									= "nQuanterty:" + nQuanterty + "strRewardKeyStore:" +strRewardKeyStore;

	}
	
	/// <summary>
	/// Parses the server reply into RewardList and credits nQuanterty gems only when its
	/// "completedRewardKey" equals the key stored by mOnGetRewardInfo. On any mismatch it shows a
	/// localized "Fail".
	/// </summary>
	void mOnDidGiveRewardItemRequestResult(string resultMessage){

		m_UITestRewardS.text 									= "mOnDidGiveRewardItemRequestResult:" + resultMessage;

		/// Reward_datas with key-value pairs.
		RewardList.Clear();

		string a = resultMessage;
		// Splitting on both '&' and '=' gives alternating key and value tokens. For example,
		// "a=1&completedRewardKey=K" becomes [a, 1, completedRewardKey, K], which then pairs up
		// two by two.
		string[] resultData = a.Split( new char[] { '&', '=' } );
		for(int i=0; i<resultData.Length; i+=2){
			// A trailing key with no value ends the loop, and an empty value skips its pair. A key
			// that appears twice makes Dictionary.Add throw ArgumentException.
			if(i+1 >= resultData.Length){
				break;
			}else if(string.IsNullOrEmpty(resultData[i+1])){
				continue;
			}else{
				RewardList.Add(resultData[i], resultData[i+1]);
			}
		}

		// The indexer throws KeyNotFoundException when the reply has no "completedRewardKey"
		// entry, or when its value was empty and so skipped.
		if(string.Equals(strRewardKeyStore, RewardList["completedRewardKey"] ))
		{
			// The amount is added to the encrypted balance and also to the "checkgem" counter.
			// Every gem change in this class updates both stores together.
			int nGem 										= nQuanterty;
			int Slot_Gem 									= TPlayerPrefs.GetEncryptGem();
				
				
				
          	Slot_Gem 										+= nGem;
			TPlayerPrefs.SetEncryptGem(Slot_Gem);
			int m_checkgem 									= TPlayerPrefs.GetInt("checkgem", 0);
		    int check_AddTotal 								= m_checkgem + nGem;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				
			// OnUpdateMyAsset still switches on whatever m_eCurrentItem holds from an earlier
			// click before it refreshes the labels.
			OnUpdateMyAsset();
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnGetFreeChargeSucssess();
		}
		else
		{
			// Only the HANGLE language gets the Korean failure word.
			string FailStirng 										= "Fail";

			if( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
				FailStirng 											= "실패";
			
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnGetFreeCouponFail(FailStirng);
		}
	}
	


	/// <summary>
	/// Coupon success callback. It URL-decodes the message, parses it into RewardList the same way
	/// the reward result is parsed, and credits the "Quantity" value in gems to both gem stores.
	/// </summary>
	void mOnSendCouponSucceed(string msg){

		Debug.Log("msg:"+msg);

		if (RewardList == null)
			RewardList 												= new Dictionary<string, string>();
			
		RewardList.Clear();
		// Percent-escapes are decoded before splitting. The reward-result parser does not do this.
		string a 													= WWW.UnEscapeURL(msg);
		string[] resultData 										= a.Split( new char[] { '&', '=' } );
		for(int i=0; i<resultData.Length; i+=2){
			if(i+1 >= resultData.Length){
				break;
			}else if(string.IsNullOrEmpty(resultData[i+1])){
				continue;
			}else{
				RewardList.Add(resultData[i], resultData[i+1]);
			}
		}

		m_UITestCoponS.text 										= msg;


		// Throws KeyNotFoundException if the reply has no "Quantity" field, and FormatException if
		// it is not an integer. In either case no gems are added.
		int nGem 													= int.Parse(RewardList["Quantity"]);
		int Slot_Gem 												= TPlayerPrefs.GetEncryptGem();



		Slot_Gem 													+= nGem;
		TPlayerPrefs.SetEncryptGem(Slot_Gem);
		int m_checkgem 												= TPlayerPrefs.GetInt("checkgem", 0);
		int check_AddTotal 											= m_checkgem + nGem;
		TPlayerPrefs.SetInt("checkgem", check_AddTotal);


		// As in the reward path, this runs the m_eCurrentItem switch before the labels refresh.
		OnUpdateMyAsset();
		objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnGetFreeCouponSucssess();

	}
	
	/// <summary>
	/// The failure text goes to the popup unchanged, so it shows in whatever language the server
	/// used.
	/// </summary>
	void mOnSendCouponFailed(string msg){

		m_UITestCoponF.text 										= msg;
		objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnGetFreeCouponFail(msg);
	}










	/// <summary>
	/// Free-charge and coupon buttons only play the button-press event here; the matching popups
	/// are driven elsewhere.
	/// </summary>
	void OnFreeCharge()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
	}

	void OnCoupon()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
	}
	/// <summary>
	/// Fills the offer titles, then marks locked offers, then hides offers already bought. It runs
	/// from Language at start and again after each grant in OnNetWork_ItemShop, so a purchase hides
	/// its own offer straight away.
	/// </summary>
	void UpdateBoughtEvent()
	{

		m_Title_Event[0].text									= m_DHItemShopLoadText.GetList(eItemShoptxt.SET_WP_DEF);
		m_Title_Event[1].text									= m_DHItemShopLoadText.GetList(eItemShoptxt.SET_WP_DEF_TOP);

		m_Title_Event[2].text									= m_DHItemShopLoadText.GetList(eItemShoptxt.LEGEND_SWORD);
		m_Title_Event[3].text									= m_DHItemShopLoadText.GetList(eItemShoptxt.LEGEN_SHIELD);

		m_Title_Event[4].text									= m_DHItemShopLoadText.GetList(eItemShoptxt.LEGEND_SWORD);
		m_Title_Event[5].text									= m_DHItemShopLoadText.GetList(eItemShoptxt.LEGEN_SHIELD);

		m_Title_Event[6].text									= m_DHItemShopLoadText.GetList(eItemShoptxt.LEGEND_FULL_SET);

		m_Title_Event[7].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.PVP_SWORD_1);
		m_Title_Event[8].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.PVP_SWORD_2);

		m_Title_Event[9].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.PVP_EQUIPMENTS_1);
		m_Title_Event[10].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.PVP_EQUIPMENTS_2);

		m_Title_Event[11].text									= m_DHItemShopLoadText.GetList(eItemShoptxt.HERO_WING);
		m_Title_Event[12].text									= m_DHItemShopLoadText.GetList(eItemShoptxt.DARK_WING);

		m_Title_Event[13].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.MINI_TYANNO);
		m_Title_Event[14].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.CLEAR_CHAPTER2);

		m_Title_Event[15].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.CLEAR_CHAPTER2);
		m_Title_Event[16].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.CLEAR_CHAPTER2);
		m_Title_Event[17].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.CLEAR_CHAPTER2);
		m_Title_Event[18].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.CLEAR_CHAPTER2);
		m_Title_Event[19].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.CLEAR_CHAPTER2);

		m_Title_Event[20].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.LV_35);
		m_Title_Event[21].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.LV_35);
		m_Title_Event[22].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.LV_35);
		m_Title_Event[23].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.LV_35);

		m_Title_Event[24].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.HERO_RAPTER);
		m_Title_Event[25].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.INTREPID_BOAR);
		m_Title_Event[26].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.INTREPID_RHINO);
		m_Title_Event[27].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.INTREPID_HORSE);
		m_Title_Event[28].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.INTREPID_WOLF);
		m_Title_Event[29].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.INTEPID_TIGER);

		m_Title_Event[30].text									= m_DHItemShopLoadText.GetList(eItemShoptxt.MICHAEL_WING);

		m_Title_Event[31].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.RND_WING_SELECT);

		m_Title_Event[32].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.GET_C_A_WING);

		m_Title_Event[32].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.GET_C_A_WING);

		m_Title_Event[33].text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.BETRAYER_WINGS);
		
		




		// Labels 14–19 depend on the "chap_normal_2_9" flag. They are red while the flag is unset
		// and hidden once it is set. OnEventBuy uses the same flag to refuse those six offers.
		if(TPlayerPrefs.GetBool("chap_normal_2_9", false) == false)
		{
			m_Title_Event[14].color = new Color(1f, 0f, 0f, 1f);
			m_Title_Event[15].color = new Color(1f, 0f, 0f, 1f);
			m_Title_Event[16].color = new Color(1f, 0f, 0f, 1f);
			m_Title_Event[17].color = new Color(1f, 0f, 0f, 1f);
			m_Title_Event[18].color = new Color(1f, 0f, 0f, 1f);
			m_Title_Event[19].color = new Color(1f, 0f, 0f, 1f);
		}
		else
		{
			m_Title_Event[14].gameObject.SetActive(false);
			m_Title_Event[15].gameObject.SetActive(false);
			m_Title_Event[16].gameObject.SetActive(false);
			m_Title_Event[17].gameObject.SetActive(false);
			m_Title_Event[18].gameObject.SetActive(false);
			m_Title_Event[19].gameObject.SetActive(false);
		}

		// Reads the level through ObscuredPrefs under the key "p_lv_" plus the player index. For
		// example, index 1 reads "p_lv_1".
		int lv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_" + (int) DHGlobal.g_CurrentPlayerIndex);
		// Labels 20–23 turn red below level 35 and are hidden from 35 on.
		if(lv < 35)
		{
			m_Title_Event[20].color = new Color(1f, 0f, 0f, 1f);
			m_Title_Event[21].color = new Color(1f, 0f, 0f, 1f);
			m_Title_Event[22].color = new Color(1f, 0f, 0f, 1f);
			m_Title_Event[23].color = new Color(1f, 0f, 0f, 1f);
		}
		else
		{
			m_Title_Event[20].gameObject.SetActive(false);
			m_Title_Event[21].gameObject.SetActive(false);
			m_Title_Event[22].gameObject.SetActive(false);
			m_Title_Event[23].gameObject.SetActive(false);
		}

		// Each flag read here is written by the matching branch of OnNetWork_ItemShop, so every
		// bought-once offer hides on its next refresh.
		if(TPlayerPrefs.GetBool("buy_equip_low", false) == true)
			m_objBuyOnceTime[0].SetActive(false);

		if(TPlayerPrefs.GetBool("buy_equip_high", false) == true)
			m_objBuyOnceTime[1].SetActive(false);


		if(TPlayerPrefs.GetBool("buy_equip_wp1", false) == true)
			m_objBuyOnceTime[2].SetActive(false);

		if (TPlayerPrefs.GetBool("buy_equip_sd1", false) == true)
			m_objBuyOnceTime[3].SetActive(false);


		if (TPlayerPrefs.GetBool("buy_equip_wp2", false) == true)
			m_objBuyOnceTime[4].SetActive(false);


		if (TPlayerPrefs.GetBool("buy_equip_sd2", false) == true)
			m_objBuyOnceTime[5].SetActive(false);


		if (TPlayerPrefs.GetBool("buy_equip_cod", false) == true)
			m_objBuyOnceTime[6].SetActive(false);



		if ( TPlayerPrefs.GetBool("b_pvp_wp1", false) == true)
			m_objBuyOnceTime[9].SetActive(false);

		if ( TPlayerPrefs.GetBool("b_pvp_wp2", false) == true)
			m_objBuyOnceTime[10].SetActive(false);

		if ( TPlayerPrefs.GetBool("b_pvp_fullset1", false) == true)
			m_objBuyOnceTime[11].SetActive(false);

		if( TPlayerPrefs.GetBool("b_pvp_fullset2", false) == true)
			m_objBuyOnceTime[12].SetActive(false);

		if(TPlayerPrefs.GetBool("b_pvp_tyano", false) == true)
			m_objBuyOnceTime[13].SetActive(false);







		if(TPlayerPrefs.GetBool("ride_raptor", false) == true)
			m_objBuyOnceTime[14].SetActive(false);

		if(TPlayerPrefs.GetBool("ride_boar", false) == true)
			m_objBuyOnceTime[15].SetActive(false);

		if(TPlayerPrefs.GetBool("ride_rhino", false) == true)
			m_objBuyOnceTime[16].SetActive(false);

		if(TPlayerPrefs.GetBool("ride_horse", false) == true)
			m_objBuyOnceTime[17].SetActive(false);

		if(TPlayerPrefs.GetBool("ride_wolf", false) == true)
			m_objBuyOnceTime[18].SetActive(false);

		if(TPlayerPrefs.GetBool("ride_tiger", false) == true)
			m_objBuyOnceTime[19].SetActive(false);
		
	}
	
	/// <summary>
	/// Runs UpdateBoughtEvent first, then fills the free-charge, coupon and ads texts. For the ads
	/// price, the label is disabled when "noadsok" is set, and otherwise gets the ADS_PRICE text.
	/// </summary>
	void Language()
	{
		// @ 이벤트 확률 표
		UpdateBoughtEvent ();


		m_keyValue.text 											= m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_CHARGING);
		m_GemValue.text 											= m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_CHARGING);
		m_GoldValue.text 											= m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_CHARGING);
		m_StoneValue.text 											= m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_CHARGING);

		m_uiFreeChargingStore.text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.SELECT_FREE_CHARGE);


		m_uiFreeChargeTitle.text 									= m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_CHARGE_STORE);

		m_uiCoupon.text 											= m_DHItemShopLoadText.GetList(eItemShoptxt.COUPON);

		m_uilimitAdsMsg.text 										= m_DHItemShopLoadText.GetList(eItemShoptxt.LIMIT_ADS_MSG);



		// @ 광고 제거 완료, 상점 현재 광고 지우기.
		if(TPlayerPrefs.GetBool("noadsok", false)
		   == true)
			m_uiadsPrice.enabled									= false;
		else
			m_uiadsPrice.text 										= m_DHItemShopLoadText.GetList(eItemShoptxt.ADS_PRICE);

		
		
		// Runs after the price logic, so the remove-ads button ends up inactive whatever "noadsok"
		// holds.
		m_objRemoveAdsBtn.SetActive(false);


	}

	/// <summary>
	/// Unity calls OnEnable on each activation, so GoogleIAB.init and queryInventory run again
	/// every time this object is enabled.
	/// </summary>
	void OnEnable()
	{
		InAppInitialize();
	}
	
    /// <summary>
    /// Undoes the OnStart setup: every listener name and both notification observers must be
    /// removed here using the same strings that registered them.
    /// </summary>
    protected override void OnExitGameObject()
    {
        LVEventListener.RemoveListener("OnEventBuy", this);
		LVEventListener.RemoveListener("OnFreeCharge", this);

		LVEventListener.RemoveListener("OnCoupon",this);
		LVEventListener.RemoveListener("OnFreeBtn_EnterKey",this);
		LVEventListener.RemoveListener("OnFreeBtn_Gem",this);
		LVEventListener.RemoveListener("OnFreeBtn_Gold",this);
		LVEventListener.RemoveListener("OnFreeBtn_Stone",this);

		LVEventListener.RemoveListener("OnEnterSoul", this);
		LVEventListener.RemoveListener("OnCrackOfMonsterSton",this);
		LVEventListener.RemoveListener("OnBuyManaItem",this);
		LVEventListener.RemoveListener("OnBuyStoneItem", this);
		LVEventListener.RemoveListener("OnBuyPotionItem", this);

		LVEventListener.RemoveListener("OnBuyPotionGold", this);
		LVEventListener.RemoveListener("OnBuyNoAds",this);

		LVEventListener.RemoveListener("OnBuyGoldItem",this);
		LVEventListener.RemoveListener("OnBuyGemItem",this);


		LVEventListener.RemoveListener("OnBuyItemOk", this);
		LVEventListener.RemoveListener("OnBuyItemDone", this);

		LVEventListener.RemoveListener("GotoGemShop",this);
		LVEventListener.RemoveListener("GotoGoldShop",this);


		DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToItemShop");
		DHNotificationCenter.instance.RemoveObserver (this, "OnCheckInApp");

		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
    }

	/// <summary>
	/// Switches to the gem tab and closes the "not enough gems" popup. Storing GEM in
	/// g_ItemShop_Type also makes the next OnStart open this tab.
	/// </summary>
	void GotoGemShop()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		SingltonBase<DHGlobal>.Instance.g_ItemShop_Type 			= ITEM_SHOP_TYPE.GEM ;
		Selected_ItemGem_Btn.GetComponent<UIToggle>().value 		= true; 
		objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.SetActive(false);

	}
	/// <summary>
	/// Same as GotoGemShop for the gold tab, closing the "not enough gold" popup.
	/// </summary>
	void GotoGoldShop()
	{

		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		SingltonBase<DHGlobal>.Instance.g_ItemShop_Type 			= ITEM_SHOP_TYPE.GOLD;
		Selected_ItemGold_Btn.GetComponent<UIToggle>().value 		= true; 
		objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGold.SetActive(false);
	}



	/// <summary>
	/// Button parameter n is the gem price, and int.Parse throws on a non-numeric value. For
	/// example, with 15 gems and n = "20", the shortage popup opens; with 25 gems, the confirm
	/// popup opens. Gems are spent only later, in OnBuyCrackOfMonsterSoul, which handles prices 20
	/// and 200.
	/// </summary>
	void OnCrackOfMonsterSton(string n)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		int iValue = int.Parse(n);
		int checkPlayGem = TPlayerPrefs.GetEncryptGem();

		if(checkPlayGem < iValue)
		{
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.SetActive(true);
			// Text tables keep line breaks as a literal backslash followed by n, so each string is
			// unescaped before display.
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp
				(m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			// Records the item and price before the popup opens, because OnBuyItemOk reads them
			// back from m_eCurrentItem and g_ValuePrice.
			OnStoreCurrentItem(eItemShop.MONSTER_SOULS_CRACK, iValue);
			objPopUpManager.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnCanYouBuy(eItemShop.MONSTER_SOULS_CRACK, iValue);
		}

	}

	/// <summary>
	/// Same check-then-confirm flow for entry keys. OnBuyEnterKey later accepts the prices 20 and
	/// 100.
	/// </summary>
	void OnEnterSoul(string n)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		int iValue = int.Parse(n);
		int checkPlayGem = TPlayerPrefs.GetEncryptGem();
		
		if(checkPlayGem < iValue)
		{
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			OnStoreCurrentItem(eItemShop.ENTER_KEY, iValue);
			objPopUpManager.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnCanYouBuy(eItemShop.ENTER_KEY, iValue);
		}



	}

	// @ 자신 마나를 체력으로 전환해 주는 도구 
	void OnBuyManaItem(string n)
	{

		// Same flow for mana potions. OnBuyMana later acts on the prices 3 and 15.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		int iValue = int.Parse(n);
		int checkPlayGem = TPlayerPrefs.GetEncryptGem();
		
		if(checkPlayGem < iValue)
		{
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{

			OnStoreCurrentItem(eItemShop.MANA_BUY, iValue);
			objPopUpManager.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnCanYouBuy(eItemShop.MANA_BUY, iValue);
		}


	}

	/// <summary>
	/// Lets other components set the pending item without going through a click handler.
	/// </summary>
	public void SetStateItem(eItemShop IneItemShop)
	{

		m_eCurrentItem 												= IneItemShop;
	}

	/// <summary>
	/// Skips the confirm popup and starts the store purchase right away. The assignment inside the
	/// call stores "no_ads_99" in strProductId and passes that same string. g_ValuePrice is set to
	/// 2300 for the later server report.
	/// </summary>
	void OnBuyNoAds()
	{

		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		 m_eCurrentItem 													= eItemShop.NO_ADS; 
         SingltonBase<DHGlobal>.Instance.g_ValuePrice					= 2300;


        GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId      = "no_ads_99");



	}

	// @ 자신 강화석을 증가해 주는 도구 
	void OnBuyStoneItem(string n)
	{

		// Same flow for enhancement stones. OnBuyStone later acts on the prices 30 and 150.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		int iValue = int.Parse(n);
		int checkPlayGem = TPlayerPrefs.GetEncryptGem();

		if(checkPlayGem < iValue)
		{
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{

			OnStoreCurrentItem(eItemShop.STONE_BUY, iValue);
			objPopUpManager.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnCanYouBuy(eItemShop.STONE_BUY, iValue);
		}



	}

	// @ 자신 포션을 증가해 주는 도구 
	void OnBuyPotionItem(string n)
	{

		// Same flow for healing potions paid in gems. OnBuyPotion later acts on the prices 3 and
		// 15.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		int iValue = int.Parse(n);
		int checkPlayGem = TPlayerPrefs.GetEncryptGem();

		if(checkPlayGem < iValue)
		{
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			OnStoreCurrentItem(eItemShop.POTION_BUY, iValue);
			objPopUpManager.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnCanYouBuy(eItemShop.POTION_BUY, iValue);
		}
	}

	/// <summary>
	/// Checks the gold balance instead of gems but reuses the gem-shortage popup with gold texts.
	/// The item is stored as POTION_BUY, so a price of 1200 reaches the gold-spending case of
	/// OnBuyPotion.
	/// </summary>
	void OnBuyPotionGold(string n)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		int iValue = int.Parse(n);
		int checkPlayGold = TPlayerPrefs.GetEncryptGold();

		if(checkPlayGold < iValue)
		{
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GOLD_CONTENT).Replace("\\n", "\n"),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GOLD),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			OnStoreCurrentItem(eItemShop.POTION_BUY, iValue);
			objPopUpManager.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnCanYouBuy(eItemShop.POTION_BUY, iValue);
		}
	}


	// @ Gold 구입 
	void OnBuyGoldItem(string n)
	{
		// Same flow for buying gold with gems. OnBuyGold later turns 20, 40, 100 or 200 gems into
		// 5000, 11000, 30000 or 60000 gold.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		int iValue = int.Parse(n);
		int checkPlayGem = TPlayerPrefs.GetEncryptGem();

		Debug.Log("m_CurrentGem:"+checkPlayGem);
		Debug.Log("iValue:"+iValue);


		if(checkPlayGem < iValue)
		{
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
			                                                                                                                      m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			OnStoreCurrentItem(eItemShop.GOLD_BUY, iValue);
			objPopUpManager.SetActive(true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnCanYouBuy(eItemShop.GOLD_BUY, iValue);
		}
	}


	/// <summary>
	/// strValue must match an eItemShop member name exactly, or Enum.Parse throws ArgumentException
	/// before any check. Six equipment offers need the chapter flag and the four PVP offers need
	/// level 30. A refused offer pulses its title label and returns without opening the confirm
	/// popup.
	/// </summary>
	void OnEventBuy(string strValue)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_eCurrentItem 												= ((eItemShop)System.Enum.Parse(typeof(eItemShop), strValue));

		// Read for every call, although only the PVP branches compare it.
		int lv 														= CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_" + (int) DHGlobal.g_CurrentPlayerIndex);

		// @ 특정한 조건에 의해서만 방문할 수 있음.
		if(m_eCurrentItem == eItemShop.EVENT_EQUIP_LV_HIGHT)
		{
			if(TPlayerPrefs.GetBool("chap_normal_2_9", false) == false)
			{
				// Started by name so the coroutine gets its int argument. Warning index 1 maps to
				// label 14; in general label = index + 13, up to index 10 on label 23.
				StartCoroutine("OnWarnTextScale",1);
				return;
			}
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_WP1)
		{
			if(TPlayerPrefs.GetBool("chap_normal_2_9", false) == false)
			{
				StartCoroutine("OnWarnTextScale",2);
				return;
			}

		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_SD1)
		{
			if(TPlayerPrefs.GetBool("chap_normal_2_9", false) == false)
			{
				StartCoroutine("OnWarnTextScale",3);
				return;
			}
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_WP2)
		{
			if(TPlayerPrefs.GetBool("chap_normal_2_9", false) == false)
			{
				StartCoroutine("OnWarnTextScale",4);
				return;
			}
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_SD2)
		{
			if(TPlayerPrefs.GetBool("chap_normal_2_9", false) == false)
			{
				StartCoroutine("OnWarnTextScale",5);
				return;
			}

		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_LV_COD)
		{
			if(TPlayerPrefs.GetBool("chap_normal_2_9", false) == false)
			{
				StartCoroutine("OnWarnTextScale",6);
				return;
			}
		}
		else if(m_eCurrentItem == eItemShop.PVP_ONLY_WP1)
		{
			// The PVP weapon and set offers are refused below level 30.
			if(lv < 30)
			{
				StartCoroutine("OnWarnTextScale",7);
				return;
			}
		}
		else if(m_eCurrentItem == eItemShop.PVP_ONLY_WP2)
		{
			if(lv < 30)
			{
				StartCoroutine("OnWarnTextScale",8);
				return;
			}
		}
		else if(m_eCurrentItem == eItemShop.PVP_EQUIPSET_1)
		{
			if(lv < 30)
			{
				StartCoroutine("OnWarnTextScale",9);
				return;
			}
		}
		else if(m_eCurrentItem == eItemShop.PVP_EQUIPSET_2)
		{
			if(lv < 30)
			{
				StartCoroutine("OnWarnTextScale",10);
				return;
			}
		}
		// Passes 0 as the price, because for these items OnBuyItemOk picks a fixed store product
		// from the item alone.
		objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnCanYouBuy(m_eCurrentItem, 0);

	}


	/// <summary>
	/// strValue is a price tier such as "5500", and int.Parse throws on anything else. No balance
	/// check runs, since the purchase goes through the store. OnBuyItemOk maps the tier to a
	/// product id, and OnBuyGem maps it to a gem amount.
	/// </summary>
	void OnBuyGemItem(string strValue)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int iValue													= int.Parse(strValue);
		m_eCurrentItem 												= eItemShop.GEM_BUY;
		SingltonBase<DHGlobal>.Instance.g_ValuePrice				= iValue;
		OnStoreCurrentItem(eItemShop.GEM_BUY, iValue);
		objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnCanYouBuy(eItemShop.GEM_BUY, iValue);

	}

	/// <summary>
	/// The one shared write of the pending item and price that later steps read back.
	/// </summary>
	void OnStoreCurrentItem(eItemShop InItem, int InValue)
	{
		m_eCurrentItem 			= InItem;
		SingltonBase<DHGlobal>.Instance.g_ValuePrice	= InValue;
	}

	/// <summary>
	/// Wraps this GameObject and a freshly created DHPlayerEvent in a Noti_Player and posts it as
	/// "PLAYER_NOTIFICATION". Click handlers use BUTTON_PRESS, and the purchase flow sends
	/// EQUIPMENT_CHANGE_PRESS at its start and end.
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player notiPlayer 	= new Noti_Player();
		notiPlayer.player 		= this.gameObject;
		notiPlayer.playerEvent 		= DHPlayerEvent.Create(EventType);

		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", notiPlayer); // 상태 메세지를 전달함.

	}

	void InAppInitialize()
	{
		string key;

		key 														= "your public key from the Android developer portal here";

		// The second assignment replaces the first, so only this value reaches GoogleIAB.init.
		key  														= "YOUR_GOOGLE_PLAY_LICENSE_KEY";


		GoogleIAB.init(key);

		// Every product id that this class passes to purchaseProduct is in this list. It also
		// holds three "_sale" ids that no code path here buys.
		string[] skus 												= new string[] {
			"gem_30_sell", "gem_60_sell", "gem_110_sell", "gem_240_sell", "gem_720_sell", "gem_1300_sell", "gem_2600_sell",
			"gem_2000_sale", "gem_1000_sale", "gem_200_sale", "no_ads_99", "equip_s_55000", "equip_s_5500", "equip_s_2900",
			"wing_101", "one_plus_one_60", "one_plus_one_220", "one_plus_one_1440", "wing_102",
			"equip_hard_wp_101", "equip_hard_sd_101", "equip_hard_wp_102", "equip_hard_sd_102",
			"pvp_only_wp1", "pvp_only_wp2", "pvp_equipset_1", "pvp_equipset_2", "pvp_tyano",
			"ride_raptor", "ride_boar_50", "ride_rhino_50", "ride_horse_50", "ride_wolf_50", "ride_tiger_50",
			"wing_103", "wing_104" };

		// Asks the store about all listed products right after init; no result is read in this
		// class.
		GoogleIAB.queryInventory(skus);
	}
	/// <summary>
	/// Pulses one warning label for about half a second. The scale starts at 1.5 and eases to 1,
	/// then is set to exactly 1. Index 1–10 selects label 14–23; any other index changes nothing.
	/// </summary>
	private IEnumerator OnWarnTextScale(int index)
	{
		// Deadline 0.5 s from now. The loop runs while time remains before it.
		float fTime 												= Time.time + 0.5f;
		float fscale 												= 1.5f;
		float fT 													= 0;
		
		while (fTime - Time.time > 0.0f)
		{
			if(index == 1)
				m_Title_Event[14].transform.localScale					= new Vector3(fscale, fscale, fscale);
			else if(index == 2)
				m_Title_Event[15].transform.localScale					= new Vector3(fscale, fscale, fscale);
			else if(index == 3)
				m_Title_Event[16].transform.localScale					= new Vector3(fscale, fscale, fscale);
			else if(index == 4)
				m_Title_Event[17].transform.localScale					= new Vector3(fscale, fscale, fscale);
			else if(index == 5)
				m_Title_Event[18].transform.localScale					= new Vector3(fscale, fscale, fscale);
			else if(index == 6)
				m_Title_Event[19].transform.localScale					= new Vector3(fscale, fscale, fscale);
			else if(index == 7)
				m_Title_Event[20].transform.localScale					= new Vector3(fscale, fscale, fscale);
			else if(index == 8)
				m_Title_Event[21].transform.localScale					= new Vector3(fscale, fscale, fscale);
			else if(index == 9)
				m_Title_Event[22].transform.localScale					= new Vector3(fscale, fscale, fscale);
			else if(index == 10)
				m_Title_Event[23].transform.localScale					= new Vector3(fscale, fscale, fscale);


			
			// fT grows by 2 per second, so the Lerp reaches 1 after 0.5 s. For example, after 0.25
			// s, fT = 0.5 and the scale is 1.25. Mathf.Lerp clamps t, so a slow frame cannot push
			// the scale below 1.
			fscale 														= Mathf.Lerp(1.5f, 1, fT += (Time.deltaTime * 2.0f));
			
			// Waits one frame, so the scale changes once per rendered frame.
			yield return new WaitForEndOfFrame();
		}

		// Sets the scale to exactly 1, since the loop can end while the Lerp is still just above
		// 1.
		if(index == 1)
			m_Title_Event[14].transform.localScale						= new Vector3(1f, 1f, 1f);
		else if(index == 2)
			m_Title_Event[15].transform.localScale						= new Vector3(1f, 1f, 1f);
		else if(index == 3)
			m_Title_Event[16].transform.localScale						= new Vector3(1f, 1f, 1f);
		else if(index == 4)
			m_Title_Event[17].transform.localScale						= new Vector3(1f, 1f, 1f);
		else if(index == 5)
			m_Title_Event[18].transform.localScale						= new Vector3(1f, 1f, 1f);
		else if(index == 6)
			m_Title_Event[19].transform.localScale						= new Vector3(1f, 1f, 1f);
		else if(index == 7)
			m_Title_Event[20].transform.localScale						= new Vector3(1f, 1f, 1f);
		else if(index == 8)
			m_Title_Event[21].transform.localScale						= new Vector3(1f, 1f, 1f);
		else if(index == 9)
			m_Title_Event[22].transform.localScale						= new Vector3(1f, 1f, 1f);
		else if(index == 10)
			m_Title_Event[23].transform.localScale						= new Vector3(1f, 1f, 1f);
	}

	/// <summary>
	/// Handler for the confirm button. NO_ADS spends 20 gems from both stores, sets "noadsok" and
	/// updates the popup without a store call. Paid event items start a GoogleIAB purchase, and
	/// their grant waits for OnCheckInApp. GEM_BUY maps the price tier to a product. Every other
	/// item goes straight to OnNetWork_ItemShop.
	/// </summary>
	void OnBuyItemOk()
	{
		Debug.Log("m_eCurrentItem>>>"+ m_eCurrentItem +"gem number:" + SingltonBase<DHGlobal>.Instance.g_ValuePrice + "m_bCanMakePayments:" + m_bCanMakePayments);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);


       
		// Subtracts directly without comparing the balance here; the gem check for this item is
		// not made in this method.
		if(m_eCurrentItem == eItemShop.NO_ADS)
		{
			int checkPlayGem = TPlayerPrefs.GetEncryptGem();
			checkPlayGem -= 20;
			TPlayerPrefs.SetEncryptGem(checkPlayGem);
			int m_checkgem = TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal = m_checkgem - 20;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);


			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objCanYouBuy_PopUp.SetActive(false);
			TPlayerPrefs.SetBool("noadsok", true);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().NoAdsBought();

			OnUpdateMyAsset();
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_LV_LOW)
		{

			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objCanYouBuy_PopUp.SetActive(false);
			// From here on, each event branch stores its product id in strProductId and starts the
			// purchase. Some branches also close the confirm popup first, while others leave it
			// for OnNetWork_ItemShop to close.
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "equip_s_2900");

		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_LV_HIGHT)
		{
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objCanYouBuy_PopUp.SetActive(false);
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "equip_s_5500");
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_WP1)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "equip_hard_wp_101");
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_SD1)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "equip_hard_sd_101");
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_WP2)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "equip_hard_wp_102");
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_SD2)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "equip_hard_sd_102");
		}
		else if(m_eCurrentItem == eItemShop.EVENT_WING_DARK)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "wing_102");
		}
		else if(m_eCurrentItem == eItemShop.MICHAEL_WING)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "wing_103");
		}
		else if(m_eCurrentItem == eItemShop.BETRAYER_WINGS)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "wing_104");
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_LV_COD)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "equip_s_55000");
		}
		else if(m_eCurrentItem == eItemShop.PVP_ONLY_WP1)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "pvp_only_wp1");
		}
		else if(m_eCurrentItem == eItemShop.PVP_ONLY_WP2)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "pvp_only_wp2");
		}
		else if(m_eCurrentItem == eItemShop.PVP_EQUIPSET_1)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "pvp_equipset_1");
		}
		else if(m_eCurrentItem == eItemShop.PVP_EQUIPSET_2)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "pvp_equipset_2");
		}
		else if(m_eCurrentItem == eItemShop.PVP_TYANO)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "pvp_tyano");
		}

		// @ 말
		else if(m_eCurrentItem == eItemShop.RINDING_VELOCI_RAPTER)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "ride_raptor");
		}
		else if(m_eCurrentItem == eItemShop.RIDING_BOAR)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "ride_boar_50");
		}
		else if(m_eCurrentItem == eItemShop.RIDING_RIHO)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "ride_rhino_50");
		}
		else if(m_eCurrentItem == eItemShop.RIDING_HORSE)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "ride_horse_50");
		}
		else if(m_eCurrentItem == eItemShop.RIDING_WOLF)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "ride_wolf_50");
		}
		else if(m_eCurrentItem == eItemShop.RIDING_TIGER)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "ride_tiger_50");
		}




		// @ 이벤트
		else if(m_eCurrentItem == eItemShop.EVENT_ONE_PLUS_ONE_1000)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "one_plus_one_60");
		}
		else if(m_eCurrentItem == eItemShop.EVENT_ONE_PLUS_ONE_5500)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "one_plus_one_220");
		}
		else if(m_eCurrentItem == eItemShop.EVENT_ONE_PLUS_ONE_33000)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "one_plus_one_1440");
		}
		else if(m_eCurrentItem == eItemShop.EVENT_WING_HERO)
		{
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "wing_101");
		}
		else if(m_eCurrentItem == eItemShop.GEM_BUY)
		{

		
			// This gem value is read but not used. The switch below chooses the product from
			// g_ValuePrice alone.
			int checkPlayGem = TPlayerPrefs.GetEncryptGem();


			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objCanYouBuy_PopUp.SetActive(false);
			// Maps price tier to product. For example, 5500 starts "gem_110_sell". A tier not
			// listed starts no purchase, and the confirm popup is already closed.
			switch(SingltonBase<DHGlobal>.Instance.g_ValuePrice)
			{
				case 1000:GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "gem_30_sell");break;
				case 3300:GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "gem_60_sell");break;
				case 5500:GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "gem_110_sell");break;
				case 11000:GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "gem_240_sell");break;
				case 33000:GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "gem_720_sell");break;
				case 55000:GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "gem_1300_sell");break;
				case 110000:GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "gem_2600_sell");break;
			}
		}
		else
		{
			// Gem- or gold-priced goods (gold, stone, potion, mana, keys, shards) skip the store.
			// OnNetWork_ItemShop spends the balance locally through OnUpdateMyAsset.
			StartCoroutine("OnNetWork_ItemShop");
			Debug.Log("ERROR MESSAGE 띄어 준다.");
		}
	}


	/// <summary>
	/// Purchase result posted as "OnCheckInApp". The payload must be a boxed bool, or the cast
	/// throws InvalidCastException. True starts the grant coroutine for the item still held in
	/// m_eCurrentItem. False closes the confirm popup and shows the fail message.
	/// </summary>
	void OnCheckInApp(object InSucess)
	{
		bool bSucess = (bool)InSucess;


		if(bSucess == true)
		{
			StartCoroutine("OnNetWork_ItemShop");

			return;
		}
		else
		{
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objCanYouBuy_PopUp.SetActive(false);
			OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().BuyFailMessage();
			return;
		}
	}


	/// <summary>
	/// Closes both result popups so the next purchase starts with neither showing.
	/// </summary>
	void OnBuyItemDone()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		objPopUpManager.GetComponent<DHItemShopPopUpManager>().objItemBuyDone.SetActive(false);
		objPopUpManager.GetComponent<DHItemShopPopUpManager>().objItemBuyFail.SetActive(false);
	}
	/// <summary>
	/// Reports a purchase to the item-shop server URL as a form with uuid, player name, a
	/// gem_number code and storetype "ANDROID". The reply is only logged, and nothing granted
	/// depends on it.
	/// </summary>
	IEnumerator OnNetWorkd_ItemGem()
	{
		WWWForm form 												= new WWWForm();

		string name = null;

		// The warrior's name is stored under "PlayerName"; other players use
		// "curPlayername_<index>".
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		else
			name = TPlayerPrefs.GetString("curPlayername_"+ (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);



		string uuid =  TPlayerPrefs.GetString("uuid", string.Empty);


		Debug.Log("uuid:"+uuid);
		Debug.Log("PlayerName:"+name);
		
		form.AddField("uuid",uuid);
		form.AddField("name",name);


		
		// @ 유료
		if(m_eCurrentItem == eItemShop.EVENT_EQUIP_LV_LOW) // 준 전설 레벨 낮음 2,900
		{
			// Each paid item sends its own fixed code. Items without a branch send g_ValuePrice,
			// such as the gem price tier.
			form.AddField("gem_number",2900);
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_LV_HIGHT) // 전설 레벨 높은 것 5,600
		{
			form.AddField("gem_number",5600);
		}

		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_WP1)
		{
			form.AddField("gem_number",9901);
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_SD1)
		{
			form.AddField("gem_number",8901);
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_WP2)
		{
			form.AddField("gem_number",9902);
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_SD2)
		{
			form.AddField("gem_number",8902);
		}
		else if(m_eCurrentItem == eItemShop.EVENT_WING_DARK)
		{
			form.AddField("gem_number",1003);
		}
		else if(m_eCurrentItem == eItemShop.MICHAEL_WING)
		{
			form.AddField("gem_number",1004);
		}
		else if(m_eCurrentItem == eItemShop.BETRAYER_WINGS)
		{
			form.AddField("gem_number",1005);
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_LV_COD) // 전체 장비
		{
			form.AddField("gem_number",55001);
		}
		else if(m_eCurrentItem == eItemShop.EVENT_ONE_PLUS_ONE_1000) // 1,000
		{
			form.AddField("gem_number",1001);
		}
		else if(m_eCurrentItem == eItemShop.EVENT_ONE_PLUS_ONE_5500) // 5,500
		{
			form.AddField("gem_number",6001);
		}
		else if(m_eCurrentItem == eItemShop.EVENT_ONE_PLUS_ONE_33000) // 33,000
		{
			form.AddField("gem_number",33001);
		}

		else if(m_eCurrentItem == eItemShop.EVENT_WING_HERO) // 날개
		{
			form.AddField("gem_number",1002);
		}
		else if(m_eCurrentItem == eItemShop.PVP_ONLY_WP1)
		{
			form.AddField("gem_number",15001);
		}
		else if(m_eCurrentItem == eItemShop.PVP_ONLY_WP2)
		{
			form.AddField("gem_number",15002);
		}
		else if(m_eCurrentItem == eItemShop.PVP_EQUIPSET_1)
		{
			form.AddField("gem_number",65001);
		}
		else if(m_eCurrentItem == eItemShop.PVP_EQUIPSET_2)
		{
			form.AddField("gem_number",65002);
		}

		else if(m_eCurrentItem == eItemShop.PVP_TYANO)
		{
			form.AddField("gem_number",3003);
		}

		else if(m_eCurrentItem == eItemShop.RINDING_VELOCI_RAPTER)
		{
			form.AddField("gem_number",3004);
		}
		else if(m_eCurrentItem == eItemShop.RIDING_BOAR)
		{
			form.AddField("gem_number",12501);
		}
		else if(m_eCurrentItem == eItemShop.RIDING_RIHO)
		{
			form.AddField("gem_number",12502);
		}
		else if(m_eCurrentItem == eItemShop.RIDING_HORSE)
		{
			form.AddField("gem_number",12503);
		}
		else if(m_eCurrentItem == eItemShop.RIDING_WOLF)
		{
			form.AddField("gem_number",12504);
		}
		else if(m_eCurrentItem == eItemShop.RIDING_TIGER)
		{
			form.AddField("gem_number",25001);
		}


		else
		{
			form.AddField("gem_number",SingltonBase<DHGlobal>.Instance.g_ValuePrice);
		}

		form.AddField("storetype","ANDROID");

		// Posts the form using the URL that DHGlobal returns for ITEM_SHOP_MODE.
		WWW webRequest 												= new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.ITEM_SHOP_MODE),form);

		int na 														= 0;

		float elapsedTime 											= 0.0f;
		// Each pass yields twice (end of frame, then next frame) while the loading message
		// animates.
		while (!webRequest.isDone)
		{
			elapsedTime 											+= Time.deltaTime;
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnShowNetWorking_LoadingMsg(na);
			yield return new WaitForEndOfFrame();
			na++;
			// na cycles 0..5, picking the loading message frame: 0,1,2,3,4,5,0,…
			if(na > 5) na = 0;
			
			// After 10 s of elapsed frame time, only the animation loop stops.
			if (elapsedTime >= 10){
				break;
			}
			
			
			yield return null;
		}

		
		// Yielding the WWW object waits until the request completes, so a slow request still holds
		// this coroutine here after the 10 s loop ends.
		yield return webRequest;
		
		if(webRequest.error != null){
			// ERROR
			Debug.Log(" Error: " + webRequest.error);
		}else{
			//SUCCESS
			Debug.Log("Success:" + webRequest.text);
		}	
		// Releases the request after logging, on both the error and the success path.
		webRequest.Dispose(); 
	}

	/// <summary>
	/// Starts the server report and DHGlobal's total-gem coroutine with g_ValuePrice. Both run on
	/// their own, and the local grant that follows does not wait for either.
	/// </summary>
	void SendToServerInformation()
	{
		StartCoroutine("OnNetWorkd_ItemGem");
		StartCoroutine(SingltonBase<DHGlobal>.Instance.IEAddGemToTotalGem(SingltonBase<DHGlobal>.Instance.g_ValuePrice, 0));
	}
	
	/// <summary>
	/// Grants the pending item. It closes the confirm popup and reads the gem balance once, then
	/// runs one branch per item: report, add parts or a pet, add stones and bonus gems, set the
	/// bought flag and refresh. Gem-priced goods go through OnUpdateMyAsset. Finally it shows the
	/// done popup.
	/// </summary>
	IEnumerator OnNetWork_ItemShop()
	{

		// Sent both at the start and the end of the grant.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
		int na 														= 0;

		objPopUpManager.GetComponent<DHItemShopPopUpManager>().objCanYouBuy_PopUp.SetActive(false);



		// This local int hides the m_CurrentGem UILabel field inside the coroutine. Each branch
		// writes this snapshot plus its bonus as the new gem balance.
		int m_CurrentGem 											= TPlayerPrefs.GetEncryptGem();



		if(m_eCurrentItem == eItemShop.EVENT_EQUIP_LV_LOW) // 준 전설 레벨 낮음 2,900
		{

			// For example, EVENT_EQUIP_LV_LOW adds part 296 as weapon and shield, adds 15 stones,
			// adds 100 gems to both gem stores, and sets "buy_equip_low".
			SendToServerInformation();
			PartsItem parts 										= null;
			
			// Each new part has bNewOne set and is appended to the DHGlobal slot list for its
			// equipment type.
			parts 													= DHUtility.OnCreateBasicPartsItem(296, eParts.WEAPON, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(296, eParts.SHIELD, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
			
			int nEnfore 											= TPlayerPrefs.GetInt("mystone", 0);
			TPlayerPrefs.SetInt("mystone", nEnfore + 15);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 100);
			TPlayerPrefs.SetBool("buy_equip_low", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 100;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);

			// Refreshing the offers hides the one just bought, and refreshing the labels shows the
			// new balances.
			UpdateBoughtEvent();
			UpdateUIAsset();


		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_LV_HIGHT) // 전설 레벨 높은 것 5,600
		{
			
			SendToServerInformation();
			
			int nEnfore 											= TPlayerPrefs.GetInt("mystone", 0);
			TPlayerPrefs.SetInt("mystone", nEnfore + 30);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 200);
			TPlayerPrefs.SetBool("buy_equip_high", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 200;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			PartsItem parts 										= null;
			
			parts 													= DHUtility.OnCreateBasicPartsItem(579, eParts.WEAPON, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(579, eParts.SHIELD, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
			
			UpdateBoughtEvent();
			UpdateUIAsset();


		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_WP1)
		{
			SendToServerInformation();

			int nEnfore 											= TPlayerPrefs.GetInt("mystone", 0);
			TPlayerPrefs.SetInt("mystone", nEnfore + 30);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 300);
			TPlayerPrefs.SetBool("buy_equip_wp1", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 300;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			PartsItem parts 										= null;
			
			parts 													= DHUtility.OnCreateBasicPartsItem(887, eParts.WEAPON, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_SD1)
		{

			SendToServerInformation();

			int nEnfore 											= TPlayerPrefs.GetInt("mystone", 0);
			TPlayerPrefs.SetInt("mystone", nEnfore + 30);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 300);
			TPlayerPrefs.SetBool("buy_equip_sd1", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 300;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			PartsItem parts 										= null;
			
			parts 													= DHUtility.OnCreateBasicPartsItem(887, eParts.SHIELD, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_WP2)
		{
			SendToServerInformation();
			
			int nEnfore 											= TPlayerPrefs.GetInt("mystone", 0);
			TPlayerPrefs.SetInt("mystone", nEnfore + 30);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 300);
			TPlayerPrefs.SetBool("buy_equip_wp2", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 300;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			PartsItem parts 										= null;
			
			parts 													= DHUtility.OnCreateBasicPartsItem(899, eParts.WEAPON, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_ONLY_SD2)
		{

			SendToServerInformation();
			int nEnfore 											= TPlayerPrefs.GetInt("mystone", 0);
			TPlayerPrefs.SetInt("mystone", nEnfore + 30);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 300);
			TPlayerPrefs.SetBool("buy_equip_sd2", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 300;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			PartsItem parts 										= null;
			
			parts 													= DHUtility.OnCreateBasicPartsItem(899, eParts.SHIELD, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.EVENT_WING_DARK)
		{
			SendToServerInformation();
			PartsItem parts 										= null;
			parts 													= DHUtility.OnCreateBasicPartsItem(24, eParts.WING, true, false);
			parts.bNewOne 											= true;
			
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 30);
			TPlayerPrefs.SetBool("buy_wing_n2", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 30;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);


			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.EVENT_EQUIP_LV_COD) // 전체 장비
		{
		


			SendToServerInformation();
			PartsItem parts 										= null;
			
			parts 													= DHUtility.OnCreateBasicPartsItem(899, eParts.WEAPON, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(899, eParts.SHIELD, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(899, eParts.FOOT, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(899, eParts.SHOULDER, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(899, eParts.HELMET, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(899, eParts.ARMOR, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(parts);
			
			int nEnfore 											= TPlayerPrefs.GetInt("mystone", 0);
			TPlayerPrefs.SetInt("mystone", nEnfore + 100);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 1000);
			TPlayerPrefs.SetBool("buy_equip_cod", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 1000;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);

			UpdateBoughtEvent();
			UpdateUIAsset();
			

		}
		else if(m_eCurrentItem == eItemShop.EVENT_ONE_PLUS_ONE_1000) // 1,000
		{
			
			SendToServerInformation();
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 60);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 60;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.EVENT_ONE_PLUS_ONE_5500) // 5,500
		{
			SendToServerInformation();
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 220);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 220;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.EVENT_ONE_PLUS_ONE_33000) // 33,000
		{

			SendToServerInformation();
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 1440);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 1440;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		
		
		else if(m_eCurrentItem == eItemShop.EVENT_WING_HERO)
		{
			
			SendToServerInformation();
			PartsItem parts 										= null;
			parts 													= DHUtility.OnCreateBasicPartsItem(21, eParts.WING, true, true);
			parts.bNewOne 											= true;
			
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 30);
			TPlayerPrefs.SetBool("buy_wing_n1", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 30;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.MICHAEL_WING)
		{
			SendToServerInformation();

			PartsItem parts 										= null;
			// Random.Range with int arguments excludes the maximum, so the wing id is 60–64.
			parts 													= DHUtility.OnCreateBasicPartsItem(Random.Range(60, 65), eParts.WING, true, true);
			parts.bNewOne 											= true;

			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);

			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 100);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 100;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.BETRAYER_WINGS)
		{
			SendToServerInformation();
			PartsItem parts 												= null;
			// The wing id is 66–70 for the same reason.
			parts 													= DHUtility.OnCreateBasicPartsItem(Random.Range(66, 71), eParts.WING, true, true);
			parts.bNewOne 											= true;

			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 100);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 100;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.PVP_ONLY_WP1)
		{
			SendToServerInformation();
			PartsItem parts 										= null;
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1080, eParts.WEAPON, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);

			int nEnfore 											= TPlayerPrefs.GetInt("mystone", 0);
			TPlayerPrefs.SetInt("mystone", nEnfore + 50);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 360);
			TPlayerPrefs.SetBool("b_pvp_wp1", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 360;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			UpdateBoughtEvent();
			UpdateUIAsset();

		}
		else if(m_eCurrentItem == eItemShop.PVP_ONLY_WP2)
		{
			SendToServerInformation();
			PartsItem parts 										= null;
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1090, eParts.WEAPON, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
			
			int nEnfore 											= TPlayerPrefs.GetInt("mystone", 0);
			TPlayerPrefs.SetInt("mystone", nEnfore + 50);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 360);
			TPlayerPrefs.SetBool("b_pvp_wp2", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 360;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.PVP_EQUIPSET_1)
		{
			SendToServerInformation();
			
			
			
			PartsItem parts 										= null;
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1080, eParts.WEAPON, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1080, eParts.SHIELD, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1080, eParts.FOOT, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1080, eParts.SHOULDER, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1080, eParts.HELMET, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1080, eParts.ARMOR, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(parts);
			
			int nEnfore 											= TPlayerPrefs.GetInt("mystone", 0);
			TPlayerPrefs.SetInt("mystone", nEnfore + 200);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 1500);
			TPlayerPrefs.SetBool("b_pvp_fullset1", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 1500;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);

			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.PVP_EQUIPSET_2)
		{
			SendToServerInformation();
			
			
			
			PartsItem parts 										= null;
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1090, eParts.WEAPON, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1090, eParts.SHIELD, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1090, eParts.FOOT, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1090, eParts.SHOULDER, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1090, eParts.HELMET, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(parts);
			
			parts 													= DHUtility.OnCreateBasicPartsItem(1090, eParts.ARMOR, true, true);
			parts.bNewOne 											= true;
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(parts);
			
			int nEnfore 											= TPlayerPrefs.GetInt("mystone", 0);
			TPlayerPrefs.SetInt("mystone", nEnfore + 200);
			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 1500);
			TPlayerPrefs.SetBool("b_pvp_fullset2", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 1500;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.PVP_TYANO)
		{
			SendToServerInformation();

			// Builds an attack pet from CSV table row 5 and the level-1 row. Its stats are the
			// table value plus one fifth of it, and its player attack bonus is 20–59.
			Pet mpet = new Pet();
			mpet.m_ePetProperty = ePetProperty.ATK;
			int rand = 5;
			int lv = 1;
			mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[rand].Ui_Prefabe_Name;
			mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNamAtkTable[rand].strPetName;
			mpet.AtkUpToPlayer = Random.Range(20, 60);
			mpet.DefUpToPlayer = 0f;
			mpet.HPUpToPlayer = 0f;
			
			mpet.bnew = true;
			
			// Base-plus-fifth scaling, applied the same way to health, attack and defence.
			mpet.Pet_Health = (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Hp + (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Hp / 5));
			mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].m_AddCriti;
			mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Atk + (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Atk / 5);
			mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Def + (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Def / 5);
			
			// The temporary id Count+1 is replaced by the renumbering below, which sets order_Id
			// to each pet's list index. For example, with 3 pets stored, the new one ends at 3.
			mpet.order_Id = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count + 1;
			
			SingltonBase<DHGlobal>.Instance.PetStoreSlot.Add(mpet);
			
			int nCountPet = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count;
			for(int i =0; i < nCountPet; i++)
			{
				SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].order_Id = i;
			}

			
			// Uses the gem snapshot from the start of the coroutine, and sets the flag that
			// UpdateBoughtEvent uses to hide slot 13.
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 100);
			TPlayerPrefs.SetBool("b_pvp_tyano", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 100;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		//==================================================
		// @ 말
		//==================================================
		
		// @ 초고 인기 종류 HP 쪽 20 ~ 50 랜덤
		else if(m_eCurrentItem == eItemShop.RINDING_VELOCI_RAPTER)
		{
			SendToServerInformation();
			
			Pet mpet = new Pet();
			mpet.m_ePetProperty = ePetProperty.HP;
			int rand = 5;
			int lv = 1;
			mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[rand].Ui_Prefabe_Name;
			mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNameHpTable[rand].strPetName;
			mpet.AtkUpToPlayer = 0f;
			mpet.DefUpToPlayer = 0f;
			// HP mount: its player HP bonus is 30–65, the upper bound being excluded.
			mpet.HPUpToPlayer = Random.Range(30, 66);

			mpet.bnew = true;

			mpet.Pet_Health = (DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Hp + (DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Hp / 5));
			mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].m_AddCriti;
			mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Atk + (DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Atk / 5);
			mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Def + (DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Def / 5);
		
			mpet.order_Id = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count + 1;
			SingltonBase<DHGlobal>.Instance.PetStoreSlot.Add(mpet);

			int nCountPet = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count;
			for(int i =0; i < nCountPet; i++)
			{
				SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].order_Id = i;
			}


			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 100);
			TPlayerPrefs.SetBool("ride_raptor", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 100;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		
		else if(m_eCurrentItem == eItemShop.RIDING_BOAR)
		{
			
			SendToServerInformation();
			
			Pet mpet = new Pet();
			mpet.m_ePetProperty = ePetProperty.ATK;
			int rand = 8;
			int lv = 1;
			
			mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[rand].Ui_Prefabe_Name;
			mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNamAtkTable[rand].strPetName;
			mpet.AtkUpToPlayer = Random.Range(20, 60);
			mpet.DefUpToPlayer = 0f;
			mpet.HPUpToPlayer = 0f;
			
			mpet.bnew = true;
			
			mpet.Pet_Health = (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Hp + (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Hp / 5));
			mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].m_AddCriti;
			mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Atk + (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Atk / 5);
			mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Def + (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Def / 5);
		
			mpet.order_Id = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count + 1;
			SingltonBase<DHGlobal>.Instance.PetStoreSlot.Add(mpet);
		
			int nCountPet = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count;
			for(int i =0; i < nCountPet; i++)
			{
				SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].order_Id = i;
			}

			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 240);
			TPlayerPrefs.SetBool("ride_boar", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 240;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		
		
		else if(m_eCurrentItem == eItemShop.RIDING_RIHO)
		{

			SendToServerInformation();
			
			Pet mpet = new Pet();
			mpet.m_ePetProperty = ePetProperty.HP;
			int rand = 6;
			int lv = 1;
			mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[rand].Ui_Prefabe_Name;
			mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNameHpTable[rand].strPetName;
			mpet.AtkUpToPlayer = 0f;
			mpet.DefUpToPlayer = 0f;
			mpet.HPUpToPlayer = Random.Range(20, 66);
			
			mpet.bnew = true;
			
			mpet.Pet_Health = (DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Hp + (DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Hp / 5));
			mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].m_AddCriti;
			mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Atk + (DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Atk / 5);
			mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Def + (DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Def / 5);
			
			mpet.order_Id = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count + 1;
			SingltonBase<DHGlobal>.Instance.PetStoreSlot.Add(mpet);
			
			int nCountPet = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count;
			for(int i =0; i < nCountPet; i++)
			{
				SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].order_Id = i;
			}

			
			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 240);
			TPlayerPrefs.SetBool("ride_rhino", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 240;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		
		
		else if(m_eCurrentItem == eItemShop.RIDING_HORSE)
		{

			SendToServerInformation();
		
			Pet mpet = new Pet();
			mpet.m_ePetProperty = ePetProperty.HP;
			int rand = 7;
			int lv = 1;
			mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[rand].Ui_Prefabe_Name;
			mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNameHpTable[rand].strPetName;
			mpet.AtkUpToPlayer = 0f;
			mpet.DefUpToPlayer = 0f;
			mpet.HPUpToPlayer = Random.Range(20, 66);
			
			mpet.bnew = true;
			
			mpet.Pet_Health = (DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Hp + (DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Hp / 5));
			mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].m_AddCriti;
			// This mount takes the table attack value without adding the fifth.
			mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Atk;
			mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Def + (DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Def / 5);
			
			mpet.order_Id = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count + 1;
			SingltonBase<DHGlobal>.Instance.PetStoreSlot.Add(mpet);
			
			int nCountPet = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count;
			for(int i =0; i < nCountPet; i++)
			{
				SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].order_Id = i;
			}

			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 240);
			TPlayerPrefs.SetBool("ride_horse", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 240;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		
		else if(m_eCurrentItem == eItemShop.RIDING_WOLF)
		{
			
			SendToServerInformation();

			Pet mpet 												= new Pet();
			mpet.m_ePetProperty 									= ePetProperty.ATK;
			int rand 												= 6;
			int lv 													= 1;
			mpet.Ui_Prefabe_Name 									= DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[rand].Ui_Prefabe_Name;
			mpet.PetName 											= DHGlobal.s_ScriptCSVPool.PetNamAtkTable[rand].strPetName;
			mpet.AtkUpToPlayer 										= Random.Range(20, 60);
			mpet.DefUpToPlayer 										= 0f;
			mpet.HPUpToPlayer 										= 0f;
			
			mpet.bnew 												= true;
			
			mpet.Pet_Health 										= (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Hp + (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Hp / 5));
			mpet.BaseCritirate 										= DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].m_AddCriti;
			mpet.BasicAtk 											= DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Atk + (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Atk / 5);
			mpet.BasicDef 											= DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Def + (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Def / 5);
			
			mpet.order_Id 											= SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count + 1;
			SingltonBase<DHGlobal>.Instance.PetStoreSlot.Add(mpet);
			
			int nCountPet 											= SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count;
			for(int i =0; i < nCountPet; i++)
			{
				SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].order_Id = i;
			}


			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 240);
			TPlayerPrefs.SetBool("ride_wolf", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 240;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);

			UpdateBoughtEvent();
			UpdateUIAsset();
		}
		else if(m_eCurrentItem == eItemShop.RIDING_TIGER)
		{

			SendToServerInformation();

			Pet mpet = new Pet();
			mpet.m_ePetProperty = ePetProperty.ATK;
			int rand = 7;
			int lv = 1;
			mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[rand].Ui_Prefabe_Name;
			mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNamAtkTable[rand].strPetName;
			// The tiger's attack bonus is 40–79. Its health is the plain table value, its attack
			// is doubled and its defence gets half added.
			mpet.AtkUpToPlayer = Random.Range(40, 80);
			mpet.DefUpToPlayer = 0f;
			mpet.HPUpToPlayer = 0f;
			
			mpet.bnew = true;
			
			mpet.Pet_Health = (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Hp);
			mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].m_AddCriti;
			mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Atk * 2;
			mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Def + (DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Def / 2);
			
			mpet.order_Id = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count + 1;
			SingltonBase<DHGlobal>.Instance.PetStoreSlot.Add(mpet);
			
			int nCountPet = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count;
			for(int i =0; i < nCountPet; i++)
			{
				SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].order_Id = i;
			}

			TPlayerPrefs.SetEncryptGem(m_CurrentGem + 420);
			TPlayerPrefs.SetBool("ride_tiger", true);
			int m_checkgem 											= TPlayerPrefs.GetInt("checkgem", 0);
			int check_AddTotal 										= m_checkgem + 420;
			TPlayerPrefs.SetInt("checkgem", check_AddTotal);
			
			UpdateBoughtEvent();
			UpdateUIAsset();
		}

		else if(m_eCurrentItem == eItemShop.GEM_BUY)
		{
			// Reports the gem purchase, then OnUpdateMyAsset routes GEM_BUY to OnBuyGem, which
			// adds the gems for the tier.
			SendToServerInformation();
			OnUpdateMyAsset();
		}
		else
		{
			// Gem- or gold-priced goods show the loading popup. NO_ADS sets and saves its flag.
			// Stone, potion, mana and key purchases show one loading frame and call SaveDataAll.
			// GOLD_BUY and shard purchases skip the save.
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNetWork_Loading.SetActive(true);
			
			Debug.Log("m_eCurrentItem>>>"+ m_eCurrentItem );
			switch(m_eCurrentItem)
			{
				case eItemShop.GOLD_BUY : break;
				case eItemShop.NO_ADS: // @ 추가 광고 삭제.
					
					TPlayerPrefs.SetBool("noadsok", true);
					TPlayerPrefs.Save();
					
					objPopUpManager.GetComponent<DHItemShopPopUpManager>().NoAdsBought();
					
					SingltonBase<DHGlobal>.Instance.SaveDataAll();
					
					break;
				case eItemShop.STONE_BUY :
					objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnShowNetWorking_LoadingMsg(na);
					yield return new WaitForEndOfFrame();
					na++;
					if(na > 5) na = 0;
					
					
					
					// @ 클라우드에 저장
					SingltonBase<DHGlobal>.Instance.SaveDataAll();
					
					break;
					
				case eItemShop.POTION_BUY :
					
					
					objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnShowNetWorking_LoadingMsg(na);
					yield return new WaitForEndOfFrame();
					na++;
					if(na > 5) na = 0;
					
					// @ 클라우드에 저장
					SingltonBase<DHGlobal>.Instance.SaveDataAll();
					
					break;
				case eItemShop.MANA_BUY :
					
					objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnShowNetWorking_LoadingMsg(na);
					yield return new WaitForEndOfFrame();
					na++;
					if(na > 5) na = 0;
					
					// @ 클라우드에 저장
					SingltonBase<DHGlobal>.Instance.SaveDataAll();
					
					break;
				
				case eItemShop.ENTER_KEY :
					objPopUpManager.GetComponent<DHItemShopPopUpManager>().OnShowNetWorking_LoadingMsg(na);
					yield return new WaitForEndOfFrame();
					na++;
					if(na > 5) na = 0;
					
					// @ 클라우드에 저장
					SingltonBase<DHGlobal>.Instance.SaveDataAll();
					
					break;
			}
			
			
			
			// The balance changes for these goods happen here, after any SaveDataAll call in the
			// switch above.
			OnUpdateMyAsset();
			
		}


		// Shared tail for every branch: hide the loading popup, play the event, and show the done
		// popup.
		objPopUpManager.GetComponent<DHItemShopPopUpManager>().objNetWork_Loading.SetActive(false);
		
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
		objPopUpManager.GetComponent<DHItemShopPopUpManager>().objItemBuyDone.SetActive(true);


		// Equipment and wing items show the done message with true; pets, gems and consumables
		// show it with false.
		switch(m_eCurrentItem)
		{
			case eItemShop.EVENT_EQUIP_LV_LOW: case eItemShop.EVENT_EQUIP_LV_HIGHT: case eItemShop.EVENT_EQUIP_LV_COD: case eItemShop.EVENT_WING_HERO: case eItemShop.EVENT_WING_DARK:
	case eItemShop.EVENT_EQUIP_ONLY_WP1: case eItemShop.EVENT_EQUIP_ONLY_SD1: case eItemShop.EVENT_EQUIP_ONLY_WP2: case eItemShop.EVENT_EQUIP_ONLY_SD2:case eItemShop.MICHAEL_WING :case eItemShop.BETRAYER_WINGS:
			objPopUpManager.GetComponent<DHItemShopPopUpManager>().BuyDoneMessage(true);break;
			default  : objPopUpManager.GetComponent<DHItemShopPopUpManager>().BuyDoneMessage(false); break;
		}
	}

	/// <summary>
	/// Routes the pending item to its spending method with g_ValuePrice as the price, then
	/// refreshes every balance label. Items without a case, such as event items, get only the
	/// refresh.
	/// </summary>
	void OnUpdateMyAsset()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		switch(m_eCurrentItem)
		{
			case eItemShop.GOLD_BUY :
				OnBuyGold(SingltonBase<DHGlobal>.Instance.g_ValuePrice);
				break;
				
			case eItemShop.GEM_BUY :
				OnBuyGem(SingltonBase<DHGlobal>.Instance.g_ValuePrice);
				break;
			case eItemShop.STONE_BUY :
				OnBuyStone(SingltonBase<DHGlobal>.Instance.g_ValuePrice);
				break;
			case eItemShop.POTION_BUY :
				OnBuyPotion(SingltonBase<DHGlobal>.Instance.g_ValuePrice);
				break;
				
			case eItemShop.MANA_BUY :
				OnBuyMana(SingltonBase<DHGlobal>.Instance.g_ValuePrice);
				break;
			
			case eItemShop.MONSTER_SOULS_CRACK :
				OnBuyCrackOfMonsterSoul(SingltonBase<DHGlobal>.Instance.g_ValuePrice);
				break;
				
			case eItemShop.ENTER_KEY :
				OnBuyEnterKey(SingltonBase<DHGlobal>.Instance.g_ValuePrice);
				break;
		}
		
		UpdateUIAsset();
	}

	/// <summary>
	/// Reloads all balance labels from storage. The key count comes from the warrior or the
	/// per-player key, matching the current player.
	/// </summary>
	public void UpdateUIAsset()
	{
		m_CurrentGoldCoin.text 										= TPlayerPrefs.GetEncryptGold().ToString();
		m_CurrentGem.text 											= TPlayerPrefs.GetEncryptGem().ToString(); // 현재 유저가 소지하고 있는 게임 머니
		
		m_CurrentStone.text 										= TPlayerPrefs.GetInt("mystone", 0).ToString(); // 현재 유저가 소지하고 있는 강화석 수량
		
		m_ManaPotion.text 											= TPlayerPrefs.GetInt("m_potion", 0).ToString(); // 현재 유저가 소지하고 있는 마력포션 갯수
		
		m_HealingPotion.text 										= TPlayerPrefs.GetInt("h_potion", 0).ToString(); // 현재 유저가 소지하고 있는 체력포션 갯수
		
		m_CrackOnMonserStone.text 									= TPlayerPrefs.GetInt("crackdiamond", 0).ToString(); // 현재 유저가 소지하고 있는 몬스터의 영혼 파편 갯수
		
		
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
			UpdateEnterKey();
		else
			UpdateEnterKey_arch();
	}

	/// <summary>
	/// Price 20 gives 7 shards for 20 gems, and price 200 gives 77 shards for 200 gems. Each
	/// purchase also bumps a DHGlobal counter. Any other price changes nothing.
	/// </summary>
	void OnBuyCrackOfMonsterSoul(int InValue)
	{
		
		int check_AddTotal;
		int check_gem;

		int crackdiamond 											= TPlayerPrefs.GetInt("crackdiamond", 0);
		int myGem 													= TPlayerPrefs.GetEncryptGem();
		int nValue_nGem 											= 0;
		switch(InValue)
		{
			case 20:
				SingltonBase<DHGlobal>.Instance.check_soul_7++;
				TPlayerPrefs.SetInt("crackdiamond", crackdiamond + 7);
				nValue_nGem 											= myGem - 20;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				
				check_gem                                              = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                         = check_gem - 20;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				
				break;
				
			case 200:
				SingltonBase<DHGlobal>.Instance.check_soul_77++;
				TPlayerPrefs.SetInt("crackdiamond", crackdiamond + 77);
				nValue_nGem 											= myGem - 200;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				
				check_gem                                              = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                         = check_gem - 200;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				break;
		}
	}

	void OnBuyEnterKey(int InValue)
	{
		
		int check_AddTotal;
		int check_gem;

		int enterkey 												= 0;

		// The warrior's keys are under "enterkey", other players' under "enterkey_<index>"; reads
		// and writes both use the same choice.
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
			enterkey												= TPlayerPrefs.GetInt("enterkey", 0);
		else
			enterkey												= TPlayerPrefs.GetInt("enterkey"+ "_"+ (int)DHGlobal.g_CurrentPlayerIndex, 0);

		int myGem 													= TPlayerPrefs.GetEncryptGem();
		int nValue_nGem 											= 0;
		
		
		// Price 20 gives 10 keys and price 100 gives 55 keys. Each deducts the price from both gem
		// stores.
		switch(InValue)
		{
			case 20:
				
				SingltonBase<DHGlobal>.Instance.check_key_10++;


				if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
					TPlayerPrefs.SetInt("enterkey",enterkey + 10);
				else
					TPlayerPrefs.SetInt("enterkey"+ "_"+ (int)DHGlobal.g_CurrentPlayerIndex,enterkey + 10);


				nValue_nGem 											= myGem - 20;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				
				check_gem                                              = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                         = check_gem - 20;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				
				break;
				
			case 100:
					
				SingltonBase<DHGlobal>.Instance.check_key_55++;

				if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
					TPlayerPrefs.SetInt("enterkey",enterkey + 55);
				else
					TPlayerPrefs.SetInt("enterkey"+ "_"+ (int)DHGlobal.g_CurrentPlayerIndex,enterkey + 55);


				nValue_nGem 											= myGem - 100;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem - 100;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				break;
		}
	}

	void OnBuyMana(int InValue)
	{
		// @ 자신 마나를 지급
		
		int check_AddTotal;
		int check_gem;

		int m_potion 												= TPlayerPrefs.GetInt("m_potion", 0);
		int myGem 													= TPlayerPrefs.GetEncryptGem();
		int nValue_nGem 											= 0;
		
		
		// Price 3 gives 10 mana potions and price 15 gives 55. Any other price changes nothing.
		switch(InValue)
		{
			case 3:
				
				SingltonBase<DHGlobal>.Instance.check_mp_10++;
				
				TPlayerPrefs.SetInt("m_potion", m_potion + 10);
				nValue_nGem 											= myGem - 3;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem - 3;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				
				break;
				
			case 15:
				
				SingltonBase<DHGlobal>.Instance.check_mp_55++;
				
				TPlayerPrefs.SetInt("m_potion", m_potion + 55);
				nValue_nGem 											= myGem - 15;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem - 15;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				break;
		}
	}
	/// <summary>
	/// Price 3 gives 10 healing potions and price 15 gives 55, both paid in gems. Price 1200 gives
	/// 10 potions for 1200 gold.
	/// </summary>
	void OnBuyPotion(int InValue)
	{
		// @ 자신 포션을 지급
		int check_AddTotal;
		int check_gem;

		int h_potion 												= TPlayerPrefs.GetInt("h_potion", 0);
		int myGem 													= TPlayerPrefs.GetEncryptGem();
		int nValue_nGem 											= 0;
		
		
		switch(InValue)
		{
			case 3:
				
				SingltonBase<DHGlobal>.Instance.check_hp_10++;
				
				TPlayerPrefs.SetInt("h_potion", h_potion + 10);
				nValue_nGem 											= myGem - 3;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem - 3;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				
				break;
				
			case 15:
				
				SingltonBase<DHGlobal>.Instance.check_hp_55++;
				TPlayerPrefs.SetInt("h_potion", h_potion + 55);
				nValue_nGem 											= myGem - 15;
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem - 15;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				break;
			// Gold-paid case: the nValue_nGem variable holds the new gold amount here, and
			// "checkgem" is written back unchanged.
			case 1200:
				
				SingltonBase<DHGlobal>.Instance.check_hp_10++;
				TPlayerPrefs.SetInt("h_potion", h_potion + 10);
				
				int Slot_Gold 												= TPlayerPrefs.GetEncryptGold();
				nValue_nGem 											= Slot_Gold - 1200;
				TPlayerPrefs.SetEncryptGold(nValue_nGem);
				
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				break;
		}
	}

	/// <summary>
	/// Price 30 gives 10 stones and price 150 gives 55. Both gem stores lose the price.
	/// </summary>
	void OnBuyStone(int InValue)
	{
		// @ 자신 강화석 지급
		int check_AddTotal;
		int check_gem;

		int mystone 												= TPlayerPrefs.GetInt("mystone", 0);
		int myGem 													= TPlayerPrefs.GetEncryptGem();
		int nValue_nGem 											= 0;
		
		switch(InValue)
		{
			case 30:
				SingltonBase<DHGlobal>.Instance.check_ston_10++;
				TPlayerPrefs.SetInt("mystone", mystone + 10);
				nValue_nGem 											= myGem - 30;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem - 30;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				
				break;
				
			case 150:
				SingltonBase<DHGlobal>.Instance.check_ston_55++;
				TPlayerPrefs.SetInt("mystone", mystone + 55);
				nValue_nGem 											= myGem - 150;
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem - 150;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				break;
		}
	}

	void OnBuyGold(int InValue)
	{
		// @ 골드 지금
		int check_AddTotal;
		int check_gem;

		int nGold 													= TPlayerPrefs.GetEncryptGold();
		
		int nGem 													= TPlayerPrefs.GetEncryptGem();
		
		int nValue_nGem 											= 0;
		
		// Gem price to gold: 20→5000, 40→11000, 100→30000, 200→60000. Each case bumps its own
		// DHGlobal counter, and any other price changes nothing.
		switch(InValue)
		{
				
			case 20:
				
				SingltonBase<DHGlobal>.Instance.check_gold_1++;
				TPlayerPrefs.SetEncryptGold(nGold + 5000);
				nValue_nGem 											= nGem - 20;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem - 20;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				
				
				
				break;
				
			case 40:
				
				SingltonBase<DHGlobal>.Instance.check_gold_2++;
				
				TPlayerPrefs.SetEncryptGold(nGold + 11000);
				nValue_nGem 											= nGem - 40;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem - 40;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				
				break;
				
			case 100:
				
				SingltonBase<DHGlobal>.Instance.check_gold_3++;
				TPlayerPrefs.SetEncryptGold(nGold + 30000);
				nValue_nGem 											= nGem - 100;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem - 100;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				
				
				break;
				
			case 200:
				
				SingltonBase<DHGlobal>.Instance.check_gold_4++;
				TPlayerPrefs.SetEncryptGold(nGold + 60000);
				nValue_nGem 											= nGem - 200;
				TPlayerPrefs.SetEncryptGem(nValue_nGem);
				
				check_gem                                               = TPlayerPrefs.GetInt("checkgem", 0);
				
				check_AddTotal                                          = check_gem - 200;
				TPlayerPrefs.SetInt("checkgem", check_AddTotal);
				
				
				break;
		}
	}

	/// <summary>
	/// Credits a real-money gem tier. The first purchase of each tier, tracked by a "gem_fb_*"
	/// flag, gives a larger amount. For example, 5500 gives 210 gems the first time and 110 after
	/// that, plus 50 stones and 3 shards either way. The method ends with SaveDataAll.
	/// </summary>
	void OnBuyGem(int InValue)
	{
		
		// Here nGem holds the "checkgem" counter, not the balance; Slot_Gem holds the balance.
		int nGem 													= TPlayerPrefs.GetInt("checkgem", 0);
		
		int Slot_Gem 												= TPlayerPrefs.GetEncryptGem();
		int nValue_nGem 											= 0;
		
		
		int mystone 												= TPlayerPrefs.GetInt("mystone", 0);
		int diamond 												= TPlayerPrefs.GetInt("crackdiamond", 0);
		
		// The switch matches the same price tiers that OnBuyItemOk maps to products. An unmatched
		// tier adds nothing, but the data is still saved.
		switch(InValue)
		{
			case 1000:
				if( TPlayerPrefs.GetBool("gem_fb_30", false) ==  false){
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 50);
					TPlayerPrefs.SetBool("gem_fb_30", true);
					
					nValue_nGem 												= nGem + 50;
					
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}else{
					Debug.Log("30:"+30);
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 30);
					nValue_nGem 												= nGem + 30;
					
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}
				
				TPlayerPrefs.SetInt("mystone", mystone + 10);
				TPlayerPrefs.SetInt("crackdiamond",diamond+1);
				
				;break;
			case 3300:
				
				
				if( TPlayerPrefs.GetBool("gem_fb_60",  false) == false){
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 100);
					TPlayerPrefs.SetBool("gem_fb_60", true);
					
					nValue_nGem 												= nGem + 100;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}else{
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 60);
					nValue_nGem 												= nGem + 60;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
				}
				
				
				
				
				TPlayerPrefs.SetInt("mystone", mystone + 20);
				TPlayerPrefs.SetInt("crackdiamond",diamond+2);
				
				;break;
				
			case 5500:
				
				
				if( TPlayerPrefs.GetBool("gem_fb_110", false) == false){
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 210);
					TPlayerPrefs.SetBool("gem_fb_110", true);
					
					nValue_nGem 												= nGem + 210;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}else{
					
					
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 110);
					
					nValue_nGem 												= nGem + 110;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}
				
				TPlayerPrefs.SetInt("mystone", mystone + 50);
				TPlayerPrefs.SetInt("crackdiamond",diamond+3);
				
				;break;
			case 11000:
				if( TPlayerPrefs.GetBool("gem_fb_240", false) ==false){
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 440);
					TPlayerPrefs.SetBool("gem_fb_240", true);
					nValue_nGem 												= nGem + 440;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}else{
					
					
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 240);
					nValue_nGem 												= nGem + 240;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}
				
				TPlayerPrefs.SetInt("mystone", mystone + 100);
				
				TPlayerPrefs.SetInt("crackdiamond",diamond+4);
				;break;
			case 33000:
				
				if( TPlayerPrefs.GetBool("gem_fb_720", false) ==false){
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 980);
					TPlayerPrefs.SetBool("gem_fb_720", true);
					
					nValue_nGem 												= nGem + 980;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}else{
					
					
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 720);
					nValue_nGem 												= nGem + 720;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}
				
				TPlayerPrefs.SetInt("mystone", mystone + 250);
				
				TPlayerPrefs.SetInt("crackdiamond",diamond+7);
				;break;
				
			case 55000:
				
				if( TPlayerPrefs.GetBool("gem_fb_1300", false) ==false){
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 1700);
					TPlayerPrefs.SetBool("gem_fb_1300", true);
					
					nValue_nGem 												= nGem + 1700;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}else{
					
					
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 1300);
					nValue_nGem 												= nGem + 1300;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}
				
				TPlayerPrefs.SetInt("mystone", mystone + 500);
				TPlayerPrefs.SetInt("crackdiamond",diamond+70);
				;break;
				
			case 110000:
				
				
				if( TPlayerPrefs.GetBool("gem_fb_2600", false) ==false){
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 4600);
					TPlayerPrefs.SetBool("gem_fb_2600", true);
					nValue_nGem 												= nGem + 4600;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}else{
					TPlayerPrefs.SetEncryptGem(Slot_Gem + 2600);
					nValue_nGem 												= nGem + 2600;
					TPlayerPrefs.SetInt("checkgem", nValue_nGem);
					
				}
				
				TPlayerPrefs.SetInt("mystone", mystone + 1000);
				
				TPlayerPrefs.SetInt("crackdiamond",diamond+140);
				;break;
		}
		
		SingltonBase<DHGlobal>.Instance.SaveDataAll();
	}

	/// <summary>
	/// Every frame, updates the key-recovery countdown and refreshes the key label when the stamina
	/// timer flags a tick. Once a second it redraws the four free-charge texts.
	/// </summary>
	void LateUpdate()
	{
		// Remaining seconds for the warrior and the archer timers. Both are read on every frame,
		// whichever player is active.
		float fRestTimeKey 											= DHStaminaTimer.GetCurrentSeconde();
		float fRestTimeKey_arch 									= DHStaminaTimer.GetCurrentSecond_Archer();

		if( DHStaminaTimer.OnUpdateTimer() == true ) // @  true 20개 모두 회복 
		{
			m_KeyLastTime.gameObject.SetActive(false);
		}
		else
		{
			
			// Whole minutes and seconds. For example, 125.7 s becomes 2 and 5, and the zero
			// padding below turns that into "02:05".
			float		iTempMin		= (int)(fRestTimeKey ) / 60;
			float		iTempSecond		= (int)(fRestTimeKey ) % 60;

			float		iTempMin_arch	= (int)(fRestTimeKey_arch ) / 60;
			float		iTempSecond_arch = (int)(fRestTimeKey_arch) % 60;

			string strText , strText_a, strText_arch, strText_arch_a;
			
			// Adds a leading "0" to values under 10 so each field shows two digits.
			if(iTempMin < 10)
				strText													= "0";
			else
				strText													= null;
			
			if(iTempSecond < 10)
				strText_a												= "0";
			else
				strText_a												= null;

			if(iTempMin_arch < 10)
				strText_arch											= "0";
			else
				strText_arch											= null;
			
			if(iTempSecond_arch < 10)
				strText_arch_a											= "0";
			else
				strText_arch_a											= null;
			
			
			if(m_KeyLastTime.gameObject.activeInHierarchy == false)
				m_KeyLastTime.gameObject.SetActive(true);

			// Only the warrior and FEMALE_ARCHER write the label; for any other player it keeps
			// its last text.
			if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
				m_KeyLastTime.text 										= strText + iTempMin + ":" + strText_a + iTempSecond;
			else if( DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER )
				m_KeyLastTime.text 										= strText_arch + iTempMin_arch + ":" + strText_arch_a + iTempSecond_arch;
			
			
			// @ ==============================================================================
			// @ Enter Key 행동 한다.
			if(DHStaminaTimer.m_bUpdateTime == true)
			{
				// Each flag is cleared right after it is handled, so each timer tick refreshes the
				// key label once.
				UpdateEnterKey();
				DHStaminaTimer.m_bUpdateTime 							= false;
			}
			if(DHStaminaTimer.m_bUpdateTime_arch == true)
			{
				UpdateEnterKey_arch();
				DHStaminaTimer.m_bUpdateTime_arch 						= false;
			}
			
			
			
			
			
		}

		// Throttles the four text redraws to once per second of game time.
		if(fItemShop_Time - Time.time < 0.0f)
		{
			OnDrawFreeKeyText();
			OnDrawFreeGemText();
			OnDrawFreeGoldText();
			OnDrawFreeStoneText();


			fItemShop_Time 												= 		Time.time + 1.0f;
		}
	}

	/// <summary>
	/// Shows the warrior's stored key count against the timer maximum, for example "7/20" if
	/// MAX_COUNT_20 is 20.
	/// </summary>
	void UpdateEnterKey()
	{
		int Slot 											= TPlayerPrefs.GetInt("enterkey", 0);

		m_EnterCard.text 											= Slot.ToString() + "/" + DHStaminaTimer.MAX_COUNT_20;
	}

	/// <summary>
	/// Same display for the current non-warrior player, read from "enterkey_&lt;index&gt;".
	/// </summary>
	void UpdateEnterKey_arch()
	{
		int Slot 											= TPlayerPrefs.GetInt("enterkey"+ "_"+ ((int)DHGlobal.g_CurrentPlayerIndex), 0);

		
		m_EnterCard.text 											= Slot.ToString() + "/" + DHStaminaTimer.MAX_COUNT_20;
	}
	
	// 무료 캐릭터 입장권
	void OnFreeBtn_EnterKey(string nMessage)
	{
		
		// nMessage is the tier from the button, and a non-numeric value throws. The handler asks
		// for an ad and stores the tier for GiveReward_key; no keys are granted here.
		int iValue = int.Parse(nMessage);
		
		DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.ADS_ITEMSHOP_KEY_REWARD);
		TPlayerPrefs.SetInt("OnclickParam_key",iValue);
		
		
		
	}

	// 무료 캐릭터 현상금
	void OnFreeBtn_Gem(string nMessage)
	{
		// Same ad request for gems; the tier goes to "OnclickParam_gem" for GiveReward_Gem.
		int iValue = int.Parse(nMessage);
		DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.ADS_ITEMSHOP_GEM_REWARD);
		TPlayerPrefs.SetInt("OnclickParam_gem",iValue);
	}

	// 무료 돌
	void OnFreeBtn_Stone(string nMessage)
	{
		// Same ad request for stones. GiveReward_GreenSton ignores the stored tier.
		int iValue = int.Parse(nMessage);
		
		DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.ADS_ITEMSHOP_GREEN_STON_REWARD);
		TPlayerPrefs.SetInt("OnclickParam_stone",iValue);
	}

	// 무료 골드
	void OnFreeBtn_Gold(string nMessage)
	{
		// Same ad request for gold; the tier goes to "OnclickParam_gold" for GiveReward_Gold.
		int iValue = int.Parse(nMessage);
		DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.ADS_ITEMSHOP_GOLD_REWARD);
		TPlayerPrefs.SetInt("OnclickParam_gold",iValue);
	}

	
	/// <summary>
	/// Grants keys for the stored tier, then switches the tier. Tier 1 uses table row 1 and next
	/// offers tier 2. Tier 2 and any other value use row 2 and next offer tier 1. It also stores
	/// the row's delay and arms the key timer.
	/// </summary>
	public void  GiveReward_key()
	{
		int iValue = TPlayerPrefs.GetInt("OnclickParam_key",0);
		
		int Slot = 0;

		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
			Slot													= TPlayerPrefs.GetInt("enterkey", 0);
		else
			Slot													= TPlayerPrefs.GetInt("enterkey"+ "_"+ ((int)DHGlobal.g_CurrentPlayerIndex), 0);
		
		int iKey = 0;
		
		
		// Hides the button until FreeKey_State shows it again after the delay.
		m_keyEventBtn.SetActive(false);
		//  현재 제품
		OnDrawFreeKeyText();
		// Redraws the text before the new delay is written below, so it reflects the stored delay
		// from before this reward.
		StartCoroutine(SingltonBase<DHGlobal>.Instance.OnNetwork_Ads(1));
		
		switch(iValue)
		{
			case 1:
				
				tagRewardRow rewardTable_Key =  DHGlobal.s_ScriptCSVPool.RewardTable[1];
				iKey = rewardTable_Key.iEnterkey_Value ;
				Slot += iKey;



				if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
					TPlayerPrefs.SetInt("enterkey",Slot);
				else
					TPlayerPrefs.SetInt("enterkey"+ "_"+ ((int)DHGlobal.g_CurrentPlayerIndex),Slot);



				// Keeps the saved tier and the button parameter in step, so the next click sends
				// the new tier.
				TPlayerPrefs.SetInt("OnclickParam_key",2);
				m_keyEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam 		= TPlayerPrefs.GetInt("OnclickParam_key",0).ToString();
				TPlayerPrefs.SetInt("Free_Key_DelayTime", DHGlobal.s_ScriptCSVPool.RewardTable[1].iEnterkey_DelayTime);
				DHStaminaTimer.SetRewardItemKeyTime();

				break;
				
			case 2:
				
				tagRewardRow rewardTable_Key2 =  DHGlobal.s_ScriptCSVPool.RewardTable[2];

				iKey = rewardTable_Key2.iEnterkey_Value ;

				Slot += iKey;

				if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
					TPlayerPrefs.SetInt("enterkey",Slot);
				else
					TPlayerPrefs.SetInt("enterkey"+ "_"+ ((int)DHGlobal.g_CurrentPlayerIndex),Slot);

				TPlayerPrefs.SetInt("OnclickParam_key",1);

				m_keyEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam 		= TPlayerPrefs.GetInt("OnclickParam_key",0).ToString();

				TPlayerPrefs.SetInt("Free_Key_DelayTime", DHGlobal.s_ScriptCSVPool.RewardTable[2].iEnterkey_DelayTime);

				DHStaminaTimer.SetRewardItemKeyTime();
				
				break;
				
			default :
				// A tier of 0 or any unexpected value takes row 2's key amount and then continues
				// as tier 1.
				iKey = DHGlobal.s_ScriptCSVPool.RewardTable[2].iEnterkey_Value;
				Slot += iKey;

				if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
					TPlayerPrefs.SetInt("enterkey",Slot);
				else
					TPlayerPrefs.SetInt("enterkey"+ "_"+ ((int)DHGlobal.g_CurrentPlayerIndex),Slot);
				
				TPlayerPrefs.SetInt("OnclickParam_key",1);
				
				m_keyEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam 		= TPlayerPrefs.GetInt("OnclickParam_key",0).ToString();
				
				TPlayerPrefs.SetInt("Free_Key_DelayTime", DHGlobal.s_ScriptCSVPool.RewardTable[2].iEnterkey_DelayTime);
				
				DHStaminaTimer.SetRewardItemKeyTime();

				break;
		}
		
		
		UpdateUIAsset();
	}

	/// <summary>
	/// Adds 2 stones and sets a 900-second delay whatever tier was stored; it also stores tier 2
	/// for the button.
	/// </summary>
	public void GiveReward_GreenSton()
	{
		int Slot 													= TPlayerPrefs.GetInt("mystone", 0);

		
		m_StoneEventBtn.SetActive(false);
		
		//  현재 제품
		OnDrawFreeStoneText();
		StartCoroutine(SingltonBase<DHGlobal>.Instance.OnNetwork_Ads(8));
		
		
		
		Slot += 2;
		TPlayerPrefs.SetInt("mystone",Slot);
		
		
		TPlayerPrefs.SetInt("OnclickParam_stone",2);
		
		m_StoneEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam 	= TPlayerPrefs.GetInt("OnclickParam_stone",0).ToString();
		
		TPlayerPrefs.SetInt("Free_Stone_DelayTime", 900);


		UpdateUIAsset();
		
		DHStaminaTimer.SetRewardItemStoneTime();
	}

	/// <summary>
	/// Grants gems by the stored tier. The tier is read before it is overwritten with 2 at the top
	/// of the method, and the switch then sets the final tier and delay. For example, tier 2 grants
	/// row 2's gems, next offers tier 1 and uses row 2's delay.
	/// </summary>
	public void GiveReward_Gem()
	{
		int free_value = TPlayerPrefs.GetInt("checkgem", 0);
		
		int iValue = TPlayerPrefs.GetInt("OnclickParam_gem",0);
		
		int Slot = TPlayerPrefs.GetEncryptGem();
		int iGem = 0;
		
		m_GemEventBtn.SetActive(false);
		//  현재 제품
		OnDrawFreeGemText();
		StartCoroutine(SingltonBase<DHGlobal>.Instance.OnNetwork_Ads(2));
		// Defaults written before the switch. Tier 1 and the default branch keep them, and tier 2
		// replaces them.
		TPlayerPrefs.SetInt("OnclickParam_gem",2);
		
		m_GemEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam 		= TPlayerPrefs.GetInt("OnclickParam_gem",0).ToString();
		
		TPlayerPrefs.SetInt("Free_Gem_DelayTime", DHGlobal.s_ScriptCSVPool.RewardTable[1].iGem_DelayTime);
		
		DHStaminaTimer.SetRewardItemGemTime();

		switch(iValue)
		{
			case 1: // @ 무료로 증정하는 1
				
				tagRewardRow rewardTable_Gem =  DHGlobal.s_ScriptCSVPool.RewardTable[1];
				iGem = rewardTable_Gem.iGem_Value ;
				Slot += iGem;
				TPlayerPrefs.SetEncryptGem(Slot); 
				
				int check_free = free_value + iGem;
				TPlayerPrefs.SetInt("checkgem", check_free);
				
				
				TPlayerPrefs.SetInt("OnclickParam_gem",2);
				
				m_GemEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam 		= TPlayerPrefs.GetInt("OnclickParam_gem",0).ToString();
				
				TPlayerPrefs.SetInt("Free_Gem_DelayTime", DHGlobal.s_ScriptCSVPool.RewardTable[1].iGem_DelayTime);
				
				DHStaminaTimer.SetRewardItemGemTime();
				
				
				break;
				
				
				
			case 2: // @ 무료로 증정하는 2
				
				tagRewardRow rewardTable_Gem2 =  DHGlobal.s_ScriptCSVPool.RewardTable[2];
				
				iGem = rewardTable_Gem2.iGem_Value;

				Slot += iGem;

				TPlayerPrefs.SetEncryptGem(Slot);

				int check_free2 = free_value + iGem;

				TPlayerPrefs.SetInt("checkgem", check_free2);
				
				
				
				
				
				
				
				TPlayerPrefs.SetInt("OnclickParam_gem",1);
				
				m_GemEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam 		= TPlayerPrefs.GetInt("OnclickParam_gem",0).ToString();
				
				TPlayerPrefs.SetInt("Free_Gem_DelayTime", DHGlobal.s_ScriptCSVPool.RewardTable[2].iGem_DelayTime);
				
				DHStaminaTimer.SetRewardItemGemTime();
				
				
				break;
				
			default :
				
				
				// An unexpected tier grants row 1's gem amount and continues as tier 1.
				iGem = DHGlobal.s_ScriptCSVPool.RewardTable[1].iGem_Value ;
				Slot += iGem;
				TPlayerPrefs.SetEncryptGem(Slot); 
				
				int check_free3 = free_value + iGem;
				TPlayerPrefs.SetInt("checkgem", check_free3);
				
				TPlayerPrefs.SetInt("OnclickParam_gem",2);
				
				m_GemEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam 		= TPlayerPrefs.GetInt("OnclickParam_gem",0).ToString();
				
				TPlayerPrefs.SetInt("Free_Gem_DelayTime", DHGlobal.s_ScriptCSVPool.RewardTable[1].iGem_DelayTime);
				
				DHStaminaTimer.SetRewardItemGemTime();
				
				break;
		}




		UpdateUIAsset();
		
	}

	/// <summary>
	/// Grants gold by the stored tier with the same alternation as keys and gems. Tier 1 uses row 1
	/// and moves to 2; tier 2 uses row 2 and moves to 1; any other value uses row 1 and moves to 2.
	/// </summary>
	public void GiveReward_Gold()
	{
		int iValue = TPlayerPrefs.GetInt("OnclickParam_gold",0);
		
		int Slot = TPlayerPrefs.GetEncryptGold();
		
		int iGold = 0;
		
		
		m_GoldEventBtn.SetActive(false);
		//  현재 제품
		OnDrawFreeGoldText();
		StartCoroutine(SingltonBase<DHGlobal>.Instance.OnNetwork_Ads(3));
		
		
		switch(iValue)
		{
			case 1:
				
				tagRewardRow rewardTable_gold =  DHGlobal.s_ScriptCSVPool.RewardTable[1];
				
				iGold = rewardTable_gold.iGold_Value ;
				
				Slot += iGold;
				
				TPlayerPrefs.SetEncryptGold(Slot);
				
				TPlayerPrefs.SetInt("OnclickParam_gold",2);
				
				m_GoldEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam 		= TPlayerPrefs.GetInt("OnclickParam_gold",0).ToString();
				
				TPlayerPrefs.SetInt("Free_Gold_DelayTime", DHGlobal.s_ScriptCSVPool.RewardTable[1].iGold_DelayTime);
				
				DHStaminaTimer.SetRewardItemGoldTime();
				
				
				
				break;
				
			case 2:
				
				tagRewardRow rewardTable_gold1 =  DHGlobal.s_ScriptCSVPool.RewardTable[2];
				iGold = rewardTable_gold1.iGold_Value ;


				Slot += iGold;

				TPlayerPrefs.SetEncryptGold(Slot);
				TPlayerPrefs.SetInt("OnclickParam_gold",1);
				
				m_GoldEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam 	= TPlayerPrefs.GetInt("OnclickParam_gold",0).ToString();
				
				TPlayerPrefs.SetInt("Free_Gold_DelayTime", DHGlobal.s_ScriptCSVPool.RewardTable[2].iGold_DelayTime);
				
				DHStaminaTimer.SetRewardItemGoldTime();
				
				break;
				
			default :
				
				// An unexpected tier takes row 1's gold amount.
				iGold = DHGlobal.s_ScriptCSVPool.RewardTable[1].iGold_Value ;
				Slot += iGold;
				
				TPlayerPrefs.SetEncryptGold(Slot);
				TPlayerPrefs.SetInt("OnclickParam_gold",2);
				
				
				
				m_GoldEventBtn.GetComponent<LVUIEventListener>().m_OnClickParam 	= TPlayerPrefs.GetInt("OnclickParam_gold",0).ToString();
				
				TPlayerPrefs.SetInt("Free_Gold_DelayTime", DHGlobal.s_ScriptCSVPool.RewardTable[1].iGold_DelayTime);
				
				DHStaminaTimer.SetRewardItemGoldTime();
				
				break;
		}
		
		UpdateUIAsset();
	}

	/// <summary>
	/// Shows the remaining gold delay or the ready text. Unlike the gem, stone and key texts, this
	/// one does not clamp the delay to 900.
	/// </summary>
	private void OnDrawFreeGoldText()
	{
		if(TPlayerPrefs.GetInt( "Free_Gold_DelayTime", 0) > 0)
		{
			int iTemp 												= TPlayerPrefs.GetInt( "Free_Gold_DelayTime", 0);
			// Minutes and seconds without padding. For example, 605 shows as "10:5" in place of
			// the "@" mark in the localized text.
			int nMin 												= iTemp / 60;
			int nSecond 											= iTemp % 60;
			string sText 											= null;
			
			sText 													= nMin + ":" + nSecond;
			
			string sRsult 											= m_DHItemShopLoadText.GetList(eItemShoptxt.NEXT_CHARGING_TIME).Replace("@", sText);
			
			m_uiFreeGold.text 										= 	sRsult.Replace("\\n", "\n");
		}
		else
		{
			m_uiFreeGold.text 										= 	m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_GOLD_CHARGING).Replace("\\n", "\n");
		}
	}
	/// <summary>
	/// Like OnDrawFreeGoldText, but it also shows or hides the gold button and sets the matching
	/// DHStaminaTimer finish flag: false while waiting, true when ready.
	/// </summary>
	private void FreeGold_State()
	{
		if(TPlayerPrefs.GetInt( "Free_Gold_DelayTime", 0) > 0)
		{
			m_GoldEventBtn.SetActive(false);
			DHStaminaTimer.m_Finish_ItemGoldWaitingTime 			= false;
			
			int iTemp 												= TPlayerPrefs.GetInt( "Free_Gold_DelayTime", 0);
			int nMin 												= iTemp / 60;
			int nSecond 											= iTemp % 60;
			string sText 											= null;
			
			sText 													= nMin + ":" + nSecond;
			
			string sRsult 											= m_DHItemShopLoadText.GetList(eItemShoptxt.NEXT_CHARGING_TIME).Replace("@", sText);
			
			m_uiFreeGold.text 										= 	sRsult.Replace("\\n", "\n");
		}
		else
		{
			m_uiFreeGold.text 										= 	m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_GOLD_CHARGING).Replace("\\n", "\n");
			
			DHStaminaTimer.m_Finish_ItemGoldWaitingTime 			= true;
			m_GoldEventBtn.SetActive(true);
			
		}
	}
	/// <summary>
	/// A stored delay above 900 is cut to 900 in storage before display. For example, 1200 becomes
	/// 900 and shows "15:0".
	/// </summary>
	private void OnDrawFreeGemText()
	{
		if(TPlayerPrefs.GetInt( "Free_Gem_DelayTime", 0) > 0)
		{
			int iTemp 												= TPlayerPrefs.GetInt( "Free_Gem_DelayTime", 0);
			if(iTemp > 900)
			{
				TPlayerPrefs.SetInt("Free_Gem_DelayTime", 900);
				iTemp 												= TPlayerPrefs.GetInt( "Free_Gem_DelayTime", 0);
			}
			int nMin 												= iTemp / 60;
			int nSecond 											= iTemp % 60;
			string sText 											= null;
			
			sText 													= nMin + ":" + nSecond;
			
			string sRsult 											= m_DHItemShopLoadText.GetList(eItemShoptxt.NEXT_CHARGING_TIME).Replace("@", sText);
			
			m_uiFreeGem.text 										= 	sRsult.Replace("\\n", "\n");
		}
		else
		{
			m_uiFreeGem.text 										= 	m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_GEM_CHARGING).Replace("\\n", "\n");
		}
	}

	/// <summary>
	/// Gem version of the state update: it clamps the delay, toggles the button and sets the finish
	/// flag.
	/// </summary>
	private void FreeGem_State()
	{
		if(TPlayerPrefs.GetInt( "Free_Gem_DelayTime", 0) > 0)
		{
			m_GemEventBtn.SetActive(false);
			DHStaminaTimer.m_Finish_ItemGemWaitingTime 				= false;
			
			int iTemp 												= TPlayerPrefs.GetInt( "Free_Gem_DelayTime", 0);
			if(iTemp > 900)
			{
				TPlayerPrefs.SetInt("Free_Gem_DelayTime", 900);
				iTemp 												= TPlayerPrefs.GetInt( "Free_Gem_DelayTime", 0);
			}
			int nMin 												= iTemp / 60;
			int nSecond 											= iTemp % 60;
			string sText 											= null;
			
			sText 													= nMin + ":" + nSecond;
			
			string sRsult 											= m_DHItemShopLoadText.GetList(eItemShoptxt.NEXT_CHARGING_TIME).Replace("@", sText);
			
			m_uiFreeGem.text 										= 	sRsult.Replace("\\n", "\n");
		}
		else
		{
			m_uiFreeGem.text 										= 	m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_GEM_CHARGING).Replace("\\n", "\n");
			DHStaminaTimer.m_Finish_ItemGemWaitingTime 				= true;
			m_GemEventBtn.SetActive(true);
			
		}
	}

	/// <summary>
	/// Same clamp and format as the gem text; the ready text for stones is UPGRADE_STONE_TITLE.
	/// </summary>
	private void OnDrawFreeStoneText()
	{
		if(TPlayerPrefs.GetInt( "Free_Stone_DelayTime", 0) > 0)
		{
			int iTemp 												= TPlayerPrefs.GetInt( "Free_Stone_DelayTime", 0);
			if(iTemp > 900)
			{
				TPlayerPrefs.SetInt("Free_Stone_DelayTime", 900);
				iTemp 												= TPlayerPrefs.GetInt( "Free_Stone_DelayTime", 0);
			}
			int nMin 												= iTemp / 60;
			int nSecond 											= iTemp % 60;
			string sText 											= null;
			
			sText 													= nMin + ":" + nSecond;
			
			string sRsult 											= m_DHItemShopLoadText.GetList(eItemShoptxt.NEXT_CHARGING_TIME).Replace("@", sText);
			
			m_uiFreeStone.text 										= 	sRsult.Replace("\\n", "\n");
		}
		else
		{
			m_uiFreeStone.text 										= 	m_DHItemShopLoadText.GetList(eItemShoptxt.UPGRADE_STONE_TITLE).Replace("\\n", "\n");
		}
	}
	/// <summary>
	/// Stone version of the state update: it clamps the delay, toggles the button and sets the
	/// finish flag.
	/// </summary>
	private void FreeStone_State()
	{
		if(TPlayerPrefs.GetInt( "Free_Stone_DelayTime", 0) > 0)
		{
			m_StoneEventBtn.SetActive(false);
			DHStaminaTimer.m_Finish_ItemStoneWaitingTime 			= false;
			
			int iTemp 												= TPlayerPrefs.GetInt( "Free_Stone_DelayTime", 0);
			if(iTemp > 900)
			{
				TPlayerPrefs.SetInt("Free_Stone_DelayTime", 900);
				iTemp 												= TPlayerPrefs.GetInt( "Free_Stone_DelayTime", 0);
			}
			int nMin 												= iTemp / 60;
			int nSecond 											= iTemp % 60;
			string sText 											= null;
			
			sText 													= nMin + ":" + nSecond;
			
			string sRsult 											= m_DHItemShopLoadText.GetList(eItemShoptxt.NEXT_CHARGING_TIME).Replace("@", sText);
			
			m_uiFreeStone.text 										= 	sRsult.Replace("\\n", "\n");
		}
		else
		{
			m_uiFreeStone.text 										= 	m_DHItemShopLoadText.GetList(eItemShoptxt.UPGRADE_STONE_TITLE).Replace("\\n", "\n");
			DHStaminaTimer.m_Finish_ItemStoneWaitingTime 			= true;
			m_StoneEventBtn.SetActive(true);
		}
	}
	/// <summary>
	/// The warrior reads "Free_Key_DelayTime"; FEMALE_ARCHER reads "Free_key_dtime_&lt;index&gt;".
	/// Both clamp to 900 and share the same label. Any other player leaves the label unchanged.
	/// </summary>
	private void OnDrawFreeKeyText()
	{
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
		{

			if(TPlayerPrefs.GetInt( "Free_Key_DelayTime", 0) > 0)
			{
				int iTemp 												= TPlayerPrefs.GetInt( "Free_Key_DelayTime", 0);
				if(iTemp > 900)
				{
					TPlayerPrefs.SetInt("Free_Key_DelayTime", 900);
					iTemp 												= TPlayerPrefs.GetInt( "Free_Key_DelayTime", 0);
				}
				int nMin 												= iTemp / 60;
				int nSecond 											= iTemp % 60;
				string sText 											= null;
				
				sText 													= nMin + ":" + nSecond;
				
				string sRsult 											= m_DHItemShopLoadText.GetList(eItemShoptxt.NEXT_CHARGING_TIME).Replace("@", sText);
				
				m_uiFreeEnterKey.text 									= 	sRsult.Replace("\\n", "\n");
			}
			else
			{
				m_uiFreeEnterKey.text 									= 	m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_ENTER_KEY_CHARGING).Replace("\\n", "\n");
			}
		}
		else if( DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER )
		{
			
			if(TPlayerPrefs.GetInt( "Free_key_dtime" + "_"+ ((int)DHGlobal.g_CurrentPlayerIndex), 0) > 0)
			{
				int iTemp 												= TPlayerPrefs.GetInt( "Free_key_dtime"+ "_"+ ((int)DHGlobal.g_CurrentPlayerIndex), 0);
				if(iTemp > 900)
				{
					TPlayerPrefs.SetInt("Free_key_dtime"+ "_"+ ((int)DHGlobal.g_CurrentPlayerIndex), 900);
					iTemp 												= TPlayerPrefs.GetInt( "Free_key_dtime"+ "_"+ ((int)DHGlobal.g_CurrentPlayerIndex), 0);
				}
				int nMin 												= iTemp / 60;
				int nSecond 											= iTemp % 60;
				string sText 											= null;
				
				sText 													= nMin + ":" + nSecond;
				
				string sRsult 											= m_DHItemShopLoadText.GetList(eItemShoptxt.NEXT_CHARGING_TIME).Replace("@", sText);
				
				m_uiFreeEnterKey.text 									= 	sRsult.Replace("\\n", "\n");
			}
			else
			{
				m_uiFreeEnterKey.text 									= 	m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_ENTER_KEY_CHARGING).Replace("\\n", "\n");
			}
		}


	}
	/// <summary>
	/// Key version of the state update, split by player in the same way as OnDrawFreeKeyText. While
	/// waiting, the archer branch clears m_Finish_ItemKeyWaitingTime_arch.
	/// </summary>
	private void FreeKey_State()
	{
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
		{
			if(TPlayerPrefs.GetInt( "Free_Key_DelayTime", 0) > 0)
			{
				m_keyEventBtn.SetActive(false);
				DHStaminaTimer.m_Finish_ItemKeyWaitingTime 				= false;
				
				int iTemp 												= TPlayerPrefs.GetInt( "Free_Key_DelayTime", 0);
				if(iTemp > 900)
				{
					TPlayerPrefs.SetInt("Free_Key_DelayTime", 900);
					iTemp 												= TPlayerPrefs.GetInt( "Free_Key_DelayTime", 0);
				}
				int nMin 												= iTemp / 60;
				int nSecond 											= iTemp % 60;
				string sText 											= null;
				
				sText 													= nMin + ":" + nSecond;
				
				string sRsult 											= m_DHItemShopLoadText.GetList(eItemShoptxt.NEXT_CHARGING_TIME).Replace("@", sText);
				
				m_uiFreeEnterKey.text 									= 	sRsult.Replace("\\n", "\n");
			}
			else
			{
				m_uiFreeEnterKey.text 									= 	m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_ENTER_KEY_CHARGING).Replace("\\n", "\n");
				DHStaminaTimer.m_Finish_ItemKeyWaitingTime 				= true;
				m_keyEventBtn.SetActive(true);
				
			}
		}
		else if( DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER )
		{
			if(TPlayerPrefs.GetInt( "Free_key_dtime" + "_"+ ((int)DHGlobal.g_CurrentPlayerIndex), 0) > 0)
			{
				m_keyEventBtn.SetActive(false);
				DHStaminaTimer.m_Finish_ItemKeyWaitingTime_arch 				= false;
				
				int iTemp 												= TPlayerPrefs.GetInt( "Free_key_dtime"+ "_"+ ((int)DHGlobal.g_CurrentPlayerIndex), 0);
				if(iTemp > 900)
				{
					TPlayerPrefs.SetInt("Free_key_dtime"+ "_"+ ((int)DHGlobal.g_CurrentPlayerIndex), 900);
					iTemp 												= TPlayerPrefs.GetInt( "Free_key_dtime"+ "_"+ ((int)DHGlobal.g_CurrentPlayerIndex), 0);
				}
				int nMin 												= iTemp / 60;
				int nSecond 											= iTemp % 60;
				string sText 											= null;
				
				sText 													= nMin + ":" + nSecond;
				
				string sRsult 											= m_DHItemShopLoadText.GetList(eItemShoptxt.NEXT_CHARGING_TIME).Replace("@", sText);
				
				m_uiFreeEnterKey.text 									= 	sRsult.Replace("\\n", "\n");
			}
			else
			{
				m_uiFreeEnterKey.text 									= 	m_DHItemShopLoadText.GetList(eItemShoptxt.FREE_ENTER_KEY_CHARGING).Replace("\\n", "\n");
				DHStaminaTimer.m_Finish_ItemKeyWaitingTime 				= true;
				m_keyEventBtn.SetActive(true);
				
			}
		}
	
		
	}

	void OnMessageToItemShop(object obj)
	{
		// The payload is unboxed to int and then cast to eID, so it must carry an int value.
		eID eMode 														= (eID)(int) obj;
		
		// Each ad reward id re-runs its own *_State method so the button and text update after the
		// ad; BUTTON_PRESS only plays the button event.
		if(eMode == eID.ADS_ITEMSHOP_KEY_REWARD)
		{
			FreeKey_State();
		}
		else if(eMode == eID.ADS_ITEMSHOP_GEM_REWARD)
		{
			FreeGem_State();
		}
		else if(eMode == eID.ADS_ITEMSHOP_GOLD_REWARD)
		{
			FreeGold_State();
		}
		else if(eMode == eID.ADS_ITEMSHOP_GREEN_STON_REWARD)
		{
			FreeStone_State();
		}
		else if(eMode == eID.BUTTON_PRESS)
		{
			OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		}
	}







}
