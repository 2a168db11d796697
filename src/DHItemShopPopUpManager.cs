using UnityEngine;

using DungeonDLL;


public class DHItemShopPopUpManager : DHUIManagerBase,ISoundMessage {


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
		LVEventListener.AddListener("OnNo", this);

		LVEventListener.AddListener("OnWiewDetail", this);

		LVEventListener.AddListener("OnSuccessMessageOk",this);

		LVEventListener.AddListener("OnNogoldButtonOk", this);

		LVEventListener.AddListener("OnFailFreeMessageOk",this);
		LVEventListener.AddListener("OnSuccessFreeMessageOk",this);


        DHNotificationCenter.instance.AddObserver(this, OnPostChangeSummonCost, "OnPostChangeSummonCost") ;

		Language ();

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


		if(SingltonBase<DHGlobal>.Instance.g_bPlayFlurry == true)
		{
			SingltonBase<DHGlobal>.Instance.g_bPlayFlurry  = false;
		}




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
		objItemShopManager.GetComponent<DHItemShopManager>().OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
	}
	void OnNogoldButtonOk()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		objNoLessGold.SetActive(false);
	}

	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player notiPlayer = new Noti_Player();
		notiPlayer.player = this.gameObject;
		notiPlayer.playerEvent = DHPlayerEvent.Create(EventType);

		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", notiPlayer); // 상태 메세지를 전달함.

	}

	public void OnPostChangeSummonCost(object objInValue)
	{
		int GetValue 													= (int)objInValue;
	}

	public void NoAdsBought()
	{
		objCanYouBuy_PopUp.SetActive(false);
		
		objNetWork_Loading.SetActive(false);
		objItemBuyDone.SetActive(false);
		objItemBuyFail.SetActive(false);
		objItemShopManager.GetComponent<DHItemShopManager>().OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);

		objNetWork_Loading.SetActive(true);


		StartCoroutine(SingltonBase<DHGlobal>.Instance.Co_NetworkErrorHandling("OnNoAdsBought"));
	}

	public void OnShowNetWorking_LoadingMsg(int n)
	{
		objNetWork_Loading.SetActive(true);
		if(n == 0)
			objNetWork_Loading_Msg.text 								= "............";
		else if(n == 1)
			objNetWork_Loading_Msg.text 								= "...........";
		else if(n == 2)
			objNetWork_Loading_Msg.text 								= "..........";
		else if(n == 3)
			objNetWork_Loading_Msg.text 								= "............";
		else if(n == 4)
			objNetWork_Loading_Msg.text 								= "...........";
		else if(n == 5)
			objNetWork_Loading_Msg.text 								= "..........";
	}

	public void OnCanYouBuy(eItemShop InItem, int InValue)
	{
		m_uiExplainRemoveAds.enabled									= false;
		m_uiCanYouBuyItem.enabled										= false;
		objCanYouBuy_PopUp.SetActive(true);
		
		if(InItem == eItemShop.NO_ADS)
		{
			m_uiCanYouBuyItem.enabled									= false;
			m_uiExplainRemoveAds.enabled								= true;

			uiBuyItem_Value1_Title.transform.parent.gameObject.SetActive(false);
			uiBuyItem_Need.gameObject.SetActive(false);
			m_uiBuyItem_Value1_Sprite.gameObject.SetActive(false);
			uiBuyItem_Value2.text 										= SingltonBase<DHGlobal>.Instance.g_ValuePrice.ToString();
			
			
		}
		else
		{
			m_uiCanYouBuyItem.enabled									= true;
			m_uiExplainRemoveAds.enabled								= false;
			
			int iTemp 											= (int)InItem;
			
			// @ 텍스처 파일과 반드시! 연결 되 어 있어야 함.
			m_uiBuyItem_Value1_Sprite.spriteName 						= "i"+ iTemp;
			
			uiBuyItem_Value1_Title.transform.parent.gameObject.SetActive(false);
			uiBuyItem_Need.gameObject.SetActive(false);
			m_uiBuyItem_Value1_Sprite.gameObject.SetActive(false);
			uiBuyItem_Value2.text 										= SingltonBase<DHGlobal>.Instance.g_ValuePrice.ToString();
			
		}
		
		switch(InItem)
		{


			case eItemShop.POTION_BUY : uiBuyItem_Title.text 			= "hp potion";	break;
			case eItemShop.MANA_BUY :   uiBuyItem_Title.text 			= "mp potion";	break;
			case eItemShop.GOLD_BUY : 	uiBuyItem_Title.text 			= "gold";	break;
			case eItemShop.STONE_BUY :  uiBuyItem_Title.text 			= "stone";	break;
			case eItemShop.GEM_BUY : 	uiBuyItem_Title.text 			= "gem";	break;
			case eItemShop.NO_ADS : 	uiBuyItem_Title.text 			= "no ads";	break;
			case eItemShop.MONSTER_SOULS_CRACK : uiBuyItem_Title.text 	= "monster's soul's crack";	break;

		}
	}

	public void BuyDoneMessage(bool bInValue)
	{
		uiBuyItem_Title.text 											= uiBuyItem_Value1_Title.text;

		if(bInValue == true)
		{
			objBuyDoneBuyMessage.SetActive(true);
		}
		else
			objBuyDoneBuyMessage.SetActive(false);


	}
	public void BuyFailMessage()
	{
		objItemBuyFail.SetActive(true);
	}


	public void OnGetFreeChargeSucssess()
	{
		objGetFreeChargeSucssess.SetActive(true);
	}
	public void OnGetFreeChargeFail(string msg)
	{
		objGetFreeChargeFail.SetActive(true);
	}

	public void OnGetFreeCouponSucssess()
	{
		objGetCoupon_Success.SetActive(true);
	}
	
	public void OnGetFreeCouponFail(string msg)
	{
		uiFailFreeCoupon.text 										= msg; 
		objGetCoupon_Fail.SetActive(true);
	}



}
