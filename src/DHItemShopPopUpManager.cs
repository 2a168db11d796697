/*
 * Drives the item shop's popup layer, showing and hiding its confirmation, warning, reward and
 * loading panels in response to named button events. OnStart registers this component with
 * LVEventListener under each handler name and with DHNotificationCenter for summon cost changes,
 * and OnExitGameObject removes those same registrations. Each button handler first sends a
 * BUTTON_PRESS event through OnSendMessageToEventProcess, then hides one panel or, for OnNo, the
 * whole popup. OnNo and OnWiewDetail also reach into the DHItemShopManager on objItemShopManager.
 * Awake sets the global game mode to ITEM_SHOP_POPUP.
 */
using UnityEngine;

using DungeonDLL;


public partial class DHItemShopPopUpManager : DHUIManagerBase,ISoundMessage {


	/// <summary>
	/// OnNo and OnWiewDetail call GetComponent&lt;DHItemShopManager&gt; on this object and use the
	/// result directly, so it must carry that component or those handlers throw.
	/// </summary>
	public GameObject objItemShopManager							= null;

	//------------------------------------
	// 경고. Asset 부족
	//------------------------------------
	public GameObject objNoLessGem									= null;
	public GameObject objNoLessGold									= null;

	//------------------------------------
	// 구입 여부 
	//------------------------------------
	public GameObject objCanYouBuy_PopUp							= null;
	public UILabel uiBuyItem_Value1_Title							= null;
	public UILabel uiBuyItem_Need									= null;
	public UISprite m_uiBuyItem_Value1_Sprite						= null;
	public UILabel uiBuyItem_Value2									= null;
	public UILabel uiBuyItem_Title										= null;
	public UILabel m_uiExplainRemoveAds								= null;
	public UISprite 						m_uiCanYouBuyItem 		= null;
	public UILabel 							uiCanIbuyLastMessage	= null;


	//------------------------------------
	// 구입 완료 여부
	//------------------------------------
	public GameObject objItemBuyDone								= null;
	public GameObject objItemBuyFail								= null;
	public GameObject objBuyDoneBuyMessage							= null;

	

	//------------------------------------
	// 무료 데이터 수령 
	//------------------------------------
	public GameObject objGetFreeChargeSucssess						= null;
	public GameObject objGetFreeChargeFail							= null;

	public GameObject objGetCoupon_Success							= null;
	public GameObject objGetCoupon_Fail								= null;



	//------------------------------------
	// 통신 대기
	//------------------------------------
	public GameObject objNetWork_Loading							= null;
	public UILabel objNetWork_Loading_Msg							= null;
	
	public UILabel uiFailFreeCoupon									= null;

	public UILabel uiSuccessFreeCoupon								= null;


	void Awake()
	{
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.ITEM_SHOP_POPUP;
	}
     

    protected override void OnStart()
    {
		// Every name added here is removed in OnExitGameObject; a new handler name needs a
		// matching RemoveListener there.
		LVEventListener.AddListener("OnNo", this);

		LVEventListener.AddListener("OnWiewDetail", this);

		LVEventListener.AddListener("OnSuccessMessageOk",this);

		LVEventListener.AddListener("OnNogoldButtonOk", this);

		LVEventListener.AddListener("OnFailFreeMessageOk",this);
		LVEventListener.AddListener("OnSuccessFreeMessageOk",this);


        DHNotificationCenter.instance.AddObserver(this, OnPostChangeSummonCost, "OnPostChangeSummonCost") ;

		Language ();

		// Both banners are hidden on entry and again on exit.
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
    }
	
    protected override void OnExitGameObject()
    {
        LVEventListener.RemoveListener("OnNo", this);
		LVEventListener.RemoveListener("OnWiewDetail", this);
	
		LVEventListener.RemoveListener("OnSuccessMessageOk",this);

		LVEventListener.RemoveListener("OnNogoldButtonOk", this);

		LVEventListener.RemoveListener("OnSuccessFreeMessageOk",this);
		LVEventListener.RemoveListener("OnFailFreeMessageOk",this);

        DHNotificationCenter.instance.RemoveObserver(this, "OnPostChangeSummonCost");

		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
    }

	void Language()
	{

	}
	
	void OnNo()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);


		// Cancelling the popup clears the flag; the check only skips the write when it is already
		// false.
		if(SingltonBase<DHGlobal>.Instance.g_bPlayFlurry == true)
		{
			SingltonBase<DHGlobal>.Instance.g_bPlayFlurry  = false;
		}




		// Deactivating this object closes the popup, and the shop's ads price label is then
		// enabled again.
		this.gameObject.SetActive(false);
		objItemShopManager.GetComponent<DHItemShopManager>().m_uiadsPrice.enabled = true;
	}


	void OnSuccessMessageOk()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		objGetFreeChargeSucssess.SetActive(false);
	}

	void OnSuccessFreeMessageOk()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		objGetCoupon_Success.SetActive(false);
	}

	void OnFailFreeMessageOk()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		objGetCoupon_Fail.SetActive(false);
	}
	
	void OnWiewDetail()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		objCanYouBuy_PopUp.SetActive(false);
		// The confirm panel is closed before EQUIPMENT_CHANGE_PRESS goes to the shop manager's own
		// event process.
		objItemShopManager.GetComponent<DHItemShopManager>().OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
	}
	void OnNogoldButtonOk()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		objNoLessGold.SetActive(false);
	}

	public void OnPostChangeSummonCost(object objInValue)
	{
		int GetValue 													= (int)objInValue;
	}

	/// <summary>
	/// Shows the free charge failure panel whatever msg contains.
	/// </summary>
	public void OnGetFreeChargeFail(string msg)
	{
		objGetFreeChargeFail.SetActive(true);
	}




}
