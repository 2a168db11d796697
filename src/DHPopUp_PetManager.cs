/*
 * Runs the pet screen's popups and the actions behind them: equipping and removing pet gear,
 * reinforcing, selling, the one-time "learn rider" purchase, and creating new pets from
 * "crackdiamond". UI events arrive by name through LVEventListener, and item and pet choices
 * arrive through DHNotificationCenter observers. Each handler finds the selected pet by matching
 * order_Id against DHGlobal.Instance.g_CurrentSelectedPetID in the shared
 * DHGlobal.Instance.PetStoreSlot list, then edits that Pet or the TPlayerPrefs balances. It
 * finishes by asking DHPetStoreManager to redraw. Every sound or effect goes out as a
 * PLAYER_NOTIFICATION built by OnSendMessageToEventProcess.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHPopUp_PetManager : MonoBehaviour, ISoundMessage {
	
	public GameObject m_LearPopUp;
	public GameObject m_LearRIderBtn;
	public GameObject m_LearDone;
	public UILabel m_uiPetlistTitle;
	public UILabel m_uiHealthUp_Title;
	public UILabel m_uiAtkUp_Title;
	public UILabel m_uiDef_Title;
	/// <summary>
	/// Start writes the create-pet label into indices 0, 1 and 2, so the inspector must fill at
	/// least three entries.
	/// </summary>
	public UILabel[] m_uiBuyOk;
	
	public GameObject m_popUp_CreatePetList;
	public GameObject m_PopUp_LessCrackOfDia;
	public GameObject m_PopUp_CreatePet_Ready;
	public GameObject m_PopUp_CreatePet_Done;
	
	/// <summary>
	/// Looked up on this same GameObject in Start, and it supplies every localized string set
	/// there.
	/// </summary>
	DHPetStoreLoadText m_PetStoreLoadText;
	/// <summary>
	/// Counts pet creations since the last OnEnable. OnStartMakePet uses it to force the rolls once
	/// it passes 5 and then 10.
	/// </summary>
	int nCountCreat;
	
	PartsItem m_PartsItem;
	public GameObject m_PetManager;
	/// <summary>
	/// Whatever the inspector assigns here is replaced in Start by the DHPetStoreManager's own
	/// m_DHText.
	/// </summary>
	public DHLoadInventroyText m_DHText;
	
	public GameObject m_LeftAttachedInfo;
	public GameObject m_RIghtAttachedInfo;
	public GameObject FinalWarningInfo;
	public GameObject m_PopUpReinforce;
	public GameObject m_PopupReinforceDone;
	public GameObject m_PopUp_GotoShop;
	public GameObject m_PopUp_Sell_Pet;
	
	public UIButton m_uibtn_PetWP;
	public UIButton m_uibtn_PetRing;
	public UIButton m_uibtn_PetNecklare;
	public UIButton m_uibtn_PetShield;
	
	public UISprite m_WpLevelOfBG;
	public UISprite m_ShieldLevelOfBG;
	public UISprite m_NeckLevelOfBG;
	public UISprite m_RingLevelOfBG;

	public UILabel m_uiSell;
	public UILabel m_uiMakePetx7;
	public UILabel m_uiBreakParty;
	public UILabel m_uiJoinParty;
	public UILabel m_uiPetTitle;

	/// <summary>
	/// Written by the four OnPet_Slot_* button handlers and read by OnDetachSubChrPart_Slot to
	/// decide which slot to clear. Before any slot button is pressed, it holds the enum's default
	/// value.
	/// </summary>
	eParts m_SelectedSlotParts;
	
	//Learn *********************************
	public UILabel m_uiTitle_Celebrate;
	public UILabel m_uiLearnDone;
	public UILabel m_uiLearnTrain;
	public UILabel m_uiLearnReQuire;
	public UILabel m_uiLearBtn;
	
	
	/// <summary>
	/// Set by the three OnRnd_Pet*Style handlers and reset to NONE when the create list closes.
	/// OnStartMakePet uses it to choose the roll ranges and the tables for the new pet.
	/// </summary>
	ePetProperty m_iSelectectType;
	/// <summary>
	/// Removes every observer and listener that Awake and Start add. A name registered there but
	/// missing here would stay attached after this object is gone.
	/// </summary>
	void OnDestroy() 
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnChangePetItem");
		DHNotificationCenter.instance.RemoveObserver(this, "OnChangePet");
		
		LVEventListener.RemoveListener("OnExit_ShowInfo", this);
		LVEventListener.RemoveListener("OnAttachedWeapon", this);
		LVEventListener.RemoveListener("OnExitLearn", this);
		LVEventListener.RemoveListener("OnLearnOk", this);
		LVEventListener.RemoveListener("Learn_RiderDone", this);
		LVEventListener.RemoveListener("Learn_Rider", this);
		
		LVEventListener.RemoveListener("LevelUp_Reinforce", this);
		LVEventListener.RemoveListener("SellingPet", this);
		LVEventListener.RemoveListener("OnCanel_Reinforce", this);
		LVEventListener.RemoveListener("OnReinforce_Pet", this);
		LVEventListener.RemoveListener("OnDetachSubChrPart_Slot", this);
		LVEventListener.RemoveListener("Pet_OnReInfoceDone", this);
		
		LVEventListener.RemoveListener("OnPet_Slot_WPBTN", this);
		LVEventListener.RemoveListener("OnPet_Slot_NeckBTN", this);
		LVEventListener.RemoveListener("OnPet_Slot_RingBTN", this);
		LVEventListener.RemoveListener("OnPet_Slot_ShieldBTN", this);

		LVEventListener.RemoveListener("OnCancel_SubGotoShop", this);
		LVEventListener.RemoveListener("OnSubChrSellingCancel", this);
		LVEventListener.RemoveListener("OnSubChrSellingDone", this);
		
		LVEventListener.RemoveListener("CreatePet", this);
		LVEventListener.RemoveListener("OnExitLessCrackOfDia", this);
		LVEventListener.RemoveListener("OnGotoShop", this);
		LVEventListener.RemoveListener("OnExitReay_CratePet", this);
		LVEventListener.RemoveListener("OnMakeNewPet", this);
		LVEventListener.RemoveListener("OnMakeNewPetDone", this);
		
		LVEventListener.RemoveListener("OnRnd_PetHpStyle", this);
		LVEventListener.RemoveListener("OnRnd_PetDefStyle", this);
		LVEventListener.RemoveListener("OnRnd_PetAtkStyle", this);
		LVEventListener.RemoveListener("OnExitCreatePetPp", this);


	}
	
	
	/// <summary>
	/// Runs on every activation, so all popups start hidden and the creation counter starts again
	/// from zero each time the screen opens.
	/// </summary>
	void OnEnable()
	{
		m_LeftAttachedInfo.SetActive(false);
		m_RIghtAttachedInfo.SetActive(false);
		FinalWarningInfo.SetActive(false);
		m_PopUpReinforce.SetActive(false);
		m_PopupReinforceDone.SetActive(false);
		m_PopUp_GotoShop.SetActive(false);
		m_PopUp_Sell_Pet.SetActive(false);
		m_popUp_CreatePetList.SetActive(false);
		m_LearPopUp.SetActive(false);
		m_LearDone.SetActive(false);
		nCountCreat = 0;
		
		// The rider button shows only while "learn_rider" is unset, that is, before OnLearnOk has
		// succeeded.
		if(TPlayerPrefs.GetBool("learn_rider", false))
		{
			m_LearRIderBtn.SetActive(false);
		}
		else
			m_LearRIderBtn.SetActive(true);
		
		// This check overrides the one above: without the "StartPet" flag, the button stays hidden
		// even if rider learning has not been done.
		if(!TPlayerPrefs.GetBool("StartPet", false))
		{
			m_LearRIderBtn.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// OnChangePet is registered here, earlier than the observers and listeners in Start.
	/// </summary>
	void Awake () 
	{
		DHNotificationCenter.instance.AddObserver(this, OnChangePet, "OnChangePet");
	}
	
	/// <summary>
	/// Runs once per object lifetime, after Awake, so these registrations are not repeated when the
	/// screen is re-enabled.
	/// </summary>
	void Start () 
	{
		DHNotificationCenter.instance.AddObserver(this, OnChangePetItem, "OnChangePetItem");
		
		LVEventListener.AddListener("OnExit_ShowInfo", this);
		LVEventListener.AddListener("OnAttachedWeapon", this);
		
		LVEventListener.AddListener("OnExitLearn", this);
		LVEventListener.AddListener("OnLearnOk", this);
		LVEventListener.AddListener("Learn_RiderDone", this);
		LVEventListener.AddListener("Learn_Rider", this);
		
		LVEventListener.AddListener("LevelUp_Reinforce", this);
		LVEventListener.AddListener("SellingPet", this);
		LVEventListener.AddListener("OnCanel_Reinforce", this);
		LVEventListener.AddListener("OnReinforce_Pet", this);
		LVEventListener.AddListener("OnDetachSubChrPart_Slot", this);
		
		LVEventListener.AddListener("Pet_OnReInfoceDone", this);
		
		LVEventListener.AddListener("OnPet_Slot_WPBTN", this);
		LVEventListener.AddListener("OnPet_Slot_NeckBTN", this);
		LVEventListener.AddListener("OnPet_Slot_RingBTN", this);
		LVEventListener.AddListener("OnPet_Slot_ShieldBTN", this);

		LVEventListener.AddListener("OnCancel_SubGotoShop", this);
		

		LVEventListener.AddListener("OnSubChrSellingCancel", this);
		LVEventListener.AddListener("OnSubChrSellingDone", this);
		
		LVEventListener.AddListener("CreatePet", this);
		LVEventListener.AddListener("OnExitLessCrackOfDia", this);
		LVEventListener.AddListener("OnGotoShop", this);
		
		LVEventListener.AddListener("OnExitReay_CratePet", this);
		LVEventListener.AddListener("OnMakeNewPet", this);
		LVEventListener.AddListener("OnMakeNewPetDone", this);

		LVEventListener.AddListener("OnRnd_PetHpStyle", this);
		LVEventListener.AddListener("OnRnd_PetDefStyle", this);
		LVEventListener.AddListener("OnRnd_PetAtkStyle", this);
		LVEventListener.AddListener("OnExitCreatePetPp", this);

		
		// These two lookups must run before the label assignments below, which call
		// m_PetStoreLoadText.
		m_PetStoreLoadText = GetComponent<DHPetStoreLoadText>();
		m_DHText = m_PetManager.GetComponent<DHPetStoreManager>().m_DHText;

		// Copies the selected pet's four attached item names onto the slot buttons. With an empty
		// list, the buttons keep their inspector sprites.
		if(DHGlobal.Instance.PetStoreSlot.Count > 0)
		{
			foreach ( Pet pet in DHGlobal.Instance.PetStoreSlot)
			{
				if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
				{
					m_uibtn_PetWP.normalSprite = pet.Attached_ItemWP_Name;
					
					m_uibtn_PetRing.normalSprite = pet.Attached_ItemRING_Name;	
					
					m_uibtn_PetNecklare.normalSprite = pet.Attached_ItemNeckle_Name;					
					m_uibtn_PetShield.normalSprite = pet.Attached_ItemShield_Name;
				}
			}
			
			// With no pet selected (-1), the first stored pet's gear is shown instead.
			if(DHGlobal.Instance.g_CurrentSelectedPetID == -1)
			{
				m_uibtn_PetWP.normalSprite = DHGlobal.Instance.PetStoreSlot[0].Attached_ItemWP_Name;
				m_uibtn_PetRing.normalSprite = DHGlobal.Instance.PetStoreSlot[0].Attached_ItemRING_Name;
				m_uibtn_PetNecklare.normalSprite = DHGlobal.Instance.PetStoreSlot[0].Attached_ItemNeckle_Name;					
				m_uibtn_PetShield.normalSprite = DHGlobal.Instance.PetStoreSlot[0].Attached_ItemShield_Name;
			}
		}
		
		
		m_PopUp_LessCrackOfDia.SetActive(false);
		m_PopUp_CreatePet_Ready.SetActive(false);
		m_PopUp_CreatePet_Done.SetActive(false);
		
		m_uiSell.text 		 = m_PetStoreLoadText.GetList(ePetStore.SELL_PET);
		m_uiMakePetx7.text  = m_PetStoreLoadText.GetList(ePetStore.CREATE_PET);
		m_uiBreakParty.text = m_PetStoreLoadText.GetList(ePetStore.PARTY_REMOVE);
		m_uiJoinParty.text  = m_PetStoreLoadText.GetList(ePetStore.PARTY_JOIN);
		m_uiPetTitle.text	= m_PetStoreLoadText.GetList(ePetStore.PET_TITLE);


		m_uiPetlistTitle.text 	= m_PetStoreLoadText.GetList(ePetStore.SELECT_TPYE_PET_TITLE);
		m_uiHealthUp_Title.text = m_PetStoreLoadText.GetList(ePetStore.HEALTH_UP);
		m_uiAtkUp_Title.text 	= m_PetStoreLoadText.GetList(ePetStore.ATK_UP);
		m_uiDef_Title.text 		= m_PetStoreLoadText.GetList(ePetStore.DEF_UP);

		m_uiBuyOk[0].text = m_PetStoreLoadText.GetList(ePetStore.CREATE_PET);
		m_uiBuyOk[1].text = m_PetStoreLoadText.GetList(ePetStore.CREATE_PET);
		m_uiBuyOk[2].text = m_PetStoreLoadText.GetList(ePetStore.CREATE_PET);

		m_uiTitle_Celebrate.text = m_PetStoreLoadText.GetList(ePetStore.CELEBRATE);
		m_uiLearnDone.text = m_PetStoreLoadText.GetList(ePetStore.DONE_TRAIN_RIDER);
		m_uiLearnTrain.text = m_PetStoreLoadText.GetList(ePetStore.DO_YOU_LEARN_RIDER);
		m_uiLearnReQuire.text = m_PetStoreLoadText.GetList(ePetStore.REQUIER);

		OnUpdateUIPetInfo();
	}
	
	/// <summary>
	/// The argument is cast to GameObject before the null check, so any other object type throws at
	/// the cast. A null returns only after the button sound has already been posted.
	/// </summary>
	void OnChangePet(object n )
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		GameObject obj = (GameObject)n;

		if(obj == null)
			return;

		DHPetItem targetObj = obj.GetComponent<DHPetItem>(); 

		m_uibtn_PetWP.normalSprite = targetObj.m_Pet.Attached_ItemWP_Name;
		m_uibtn_PetRing.normalSprite = targetObj.m_Pet.Attached_ItemRING_Name;	
		m_uibtn_PetNecklare.normalSprite = targetObj.m_Pet.Attached_ItemNeckle_Name;	
		m_uibtn_PetShield.normalSprite = targetObj.m_Pet.Attached_ItemShield_Name;
		// Each grade background takes its sprite from the pet's stored item class for that slot,
		// through DHReInforce.GetSprClassName.
		m_WpLevelOfBG.spriteName = DHReInforce.GetSprClassName(targetObj.m_Pet.m_eItemClass_WP ,true);
		m_RingLevelOfBG.spriteName = DHReInforce.GetSprClassName(targetObj.m_Pet.m_eItemClass_Ring ,true);
		m_NeckLevelOfBG.spriteName = DHReInforce.GetSprClassName(targetObj.m_Pet.m_eItemClass_Neck ,true);
		m_ShieldLevelOfBG.spriteName = DHReInforce.GetSprClassName(targetObj.m_Pet.m_eItemClass_Shield,true);
	}

	/// <summary>
	/// Opens the reinforce popup and passes it every pet whose order_Id equals the selection.
	/// </summary>
	void LevelUp_Reinforce()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUpReinforce.SetActive(true);
		
		foreach(Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
				m_PopUpReinforce.GetComponent<DHPopUp_Reinforc_Pet>().SendPet(pet);
		}
	}
	
	void OnCanel_Reinforce()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUpReinforce.SetActive(false);
	}

	void Learn_RiderDone()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_LearDone.SetActive(false);
	}
	void Learn_Rider()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS);
		m_LearPopUp.SetActive(true);
	}
	/// <summary>
	/// Learning the rider costs one "mystone" and 5000 encrypted gold. For example, 1 stone and
	/// 4999 gold fails on the gold test, plays only the requirement label's ScaleInOutAnim, and
	/// changes nothing.
	/// </summary>
	void OnLearnOk()
	{
		int iStrongStone = TPlayerPrefs.GetInt("mystone", 0);
		int iMyGold = TPlayerPrefs.GetEncryptGold();
		if(iStrongStone <= 0 || iMyGold < 5000)
		{
			OnSendMessageToEventProcess (DHPlayerEvent.Type.BUTTON_PRESS);
			m_uiLearnReQuire.GetComponent<Animation>().Play("ScaleInOutAnim");

			return;
		}
			
		// With the check above already passed, these floors at zero only protect against the
		// stored values changing between read and write.
		iMyGold -= 5000;
		if(iMyGold < 0)
			iMyGold = 0;
		TPlayerPrefs.SetEncryptGold(iMyGold);
		iStrongStone--;
		if(iStrongStone < 0)
			iStrongStone = 0;
		TPlayerPrefs.SetInt("mystone", iStrongStone);
		
		m_LearPopUp.SetActive(false);
		// The persisted flag is what keeps the rider button hidden in OnEnable from now on.
		TPlayerPrefs.SetBool("learn_rider", true);
		m_LearRIderBtn.SetActive(false);
		m_LearDone.SetActive(true);
				
		OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVEL_UP);
		// Refreshes the manager's balance display after both currencies are written.
		m_PetManager.GetComponent<DHPetStoreManager>().OnUpdateMyAsset();
	}
	
	void OnExitLearn()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_LearPopUp.SetActive(false);
	}
	
	/// <summary>
	/// Opens the sell popup for the first pet that matches the selection. With no match, nothing
	/// opens.
	/// </summary>
	void SellingPet()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		foreach(Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				m_PopUp_Sell_Pet.SetActive(true);
				m_PopUp_Sell_Pet.GetComponent<DHPopUp_SellPet>().OnSellPetInfo(pet);
				break;
			}
		}
	}
	
	void OnSubChrSellingCancel()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp_Sell_Pet.SetActive(false);
	}
	
	/// <summary>
	/// Handles the confirm button of the sell popup, which SellingPet opens.
	/// </summary>
	void OnSubChrSellingDone()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		// If several pets shared the selected order_Id, the last one in the list would be sold.
		Pet InPet = null;
		foreach(Pet pet in DHGlobal.Instance.PetStoreSlot)	
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
				InPet = pet;
		}
		
		
		// Sale price: the current gold plus the pet's Selling_NeedCoin, written back through the
		// encrypted setter.
		int iMyGold = TPlayerPrefs.GetEncryptGold();
		TPlayerPrefs.SetEncryptGold(iMyGold + InPet.Selling_NeedCoin);
		m_PopUp_Sell_Pet.SetActive(false);
		DHGlobal.Instance.PetStoreSlot.Remove(InPet);
		// Clears the selection, so later lookups by order_Id match no pet until another one is
		// chosen.
		DHGlobal.Instance.g_CurrentSelectedPetID = -1;
		
		DHNotificationCenter.instance.PostNotification("OnRefreshPetInfo", gameObject);
		DHNotificationCenter.instance.PostNotification("OnUpdatePetAB", gameObject);
		OnUpdateUIPetInfo();
		m_PetManager.GetComponent<DHPetStoreManager>().OnUpdateMyAsset();
		
		// When the last pet is sold, the manager resets the model. Otherwise the remaining pets
		// are renumbered 0..n-1, so order_Id equals the list index again.
		if(DHGlobal.Instance.PetStoreSlot.Count <= 0)
		{
			DHPetStoreManager Pet = m_PetManager.GetComponent<DHPetStoreManager>();
			Pet.ResetPetModel();
		}
		else
		{
			for(int i = 0; i <  DHGlobal.Instance.PetStoreSlot.Count; ++i)
				DHGlobal.Instance.PetStoreSlot[i].order_Id = i;
		}
		
	}
	
	/// <summary>
	/// Looks up the selected pet and compares the gold and strong-stone balances against this
	/// method's required amounts. A shortfall swaps the reinforce popup for the shop prompt with
	/// the matching message. Otherwise the timed coroutine runs.
	/// </summary>
	void OnReinforce_Pet()
	{
		Pet InPet = null;
		int iNeedGold = 0;
		int iNeedSt = 0;
		
		int iMyGold = TPlayerPrefs.GetEncryptGold();
		int iMyST = TPlayerPrefs.GetEncryptGem(); 
		
		
		foreach(Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
				InPet = pet;
		}
		
		// With no selected pet, it logs and returns without touching any popup.
		if(InPet == null)
		{
			Debug.LogError("ERROR InPet ");
			return;
		}
		
		if((iMyGold - iNeedGold) < 0)
		{
			Debug.Log("GOLD:" + (iMyGold - iNeedGold));
			m_PopUpReinforce.SetActive(false);
			m_PopUp_GotoShop.SetActive(true);
			m_PopUp_GotoShop.GetComponent<DHPopUp_GotoShop>().SetContentTxt(eTXT.NEED_GOLD, new Color(1, 1, 1, 1));
		}
		else if((iMyST - iNeedSt) < 0)
		{
			Debug.Log("ST:" + (iMyST - iNeedSt));
			m_PopUpReinforce.SetActive(false);
			m_PopUp_GotoShop.SetActive(true);
			m_PopUp_GotoShop.GetComponent<DHPopUp_GotoShop>().SetContentTxt(eTXT.NEED_STRONG_STONE, new Color(1, 1, 1, 1));
		}
		else
			StartCoroutine("OnProcessReinforce", InPet);
	}
	
	void OnCancel_SubGotoShop()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp_GotoShop.SetActive(false);
	}
	 
	
	/// <summary>
	/// Runs one second in total: the press effect, 0.5 s, then the done popup and the level-up
	/// effect, then 0.5 s more, then the done effect. The done popup receives the same Pet instance
	/// for display.
	/// </summary>
	IEnumerator OnProcessReinforce(Pet InPet)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS);
		yield return new WaitForSeconds(0.5f);
		m_PopUpReinforce.SetActive(false);
		m_PopupReinforceDone.SetActive(true);
		
		m_PopupReinforceDone.GetComponent<DHPopUp_STGradeDone_Pet>().SetPetInfo(InPet); 
		OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_Pet);
		yield return new WaitForSeconds(0.5f);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_PET_DONE);
	}
	
	
	void Pet_OnReInfoceDone()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopupReinforceDone.SetActive(false);
	}
	
	
	/// <summary>
	/// Observer for "OnChangePetItem". The posted object must be a GameObject that carries a
	/// DHItem_Pet component.
	/// </summary>
	void OnChangePetItem(object n )
	{
		GameObject obj = (GameObject)n;
		OnChangePetEquipment(obj);
	}
	
	
	void OnChangePetEquipment(GameObject targetObj)
	{
		eParts InPart= targetObj.GetComponent<DHItem_Pet>().m_Parts;
		// The chosen item is the one the equip button (OnAttachedWeapon) attaches.
		m_PartsItem = targetObj.GetComponent<DHItem_Pet>().m_PartsItem;
		
		// Only the sound differs by part: weapon, necklace and shield post a button press, and
		// ring posts nothing.
		switch (InPart)
		{
			case eParts.WEAPON:
				OnWeapon(targetObj);
				break;
			case eParts.RING:
				OnRing(targetObj);
				break;
			case eParts.NECKLARE:
				OnNecklare(targetObj);
				break;
			case eParts.SHIELD:
				OnShield(targetObj);
				break;
		}
	}
	
	
	void GetPetInfo()
	{
		foreach ( Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
			}
		}
	}
	
	
	/// <summary>
	/// The four slot buttons only record which slot is targeted. The separate detach event acts on
	/// that choice later.
	/// </summary>
	void OnPet_Slot_WPBTN()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_SelectedSlotParts = eParts.WEAPON;
	}
	
	void OnPet_Slot_NeckBTN()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_SelectedSlotParts = eParts.NECKLARE;
	}
	
	void OnPet_Slot_RingBTN()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_SelectedSlotParts = eParts.RING;
	}
	
	void OnPet_Slot_ShieldBTN()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_SelectedSlotParts = eParts.SHIELD;

	}
	
	
	/// <summary>
	/// If the recorded part is none of these four, the detach event does nothing.
	/// </summary>
	void OnDetachSubChrPart_Slot()
	{
		switch (m_SelectedSlotParts)
		{
			case eParts.NECKLARE:
				OnDetached_Necklare();
				break;
			case eParts.RING:
				OnDetached_Ring();
				break;
			case eParts.WEAPON:
				OnDetached_WP();
				break;
			case eParts.SHIELD:
				OnDetached_Shield();
				break;
		}
	}
	
	/// <summary>
	/// Detaching sets the slot's stats and level to zero and its name to "NONE", the same value the
	/// slot button sprite is set to. It also hides the left info panel, then asks the manager to
	/// recompute the pet.
	/// </summary>
	void OnDetached_Necklare()
	{
		foreach ( Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				pet.ItemNecklare_Atk = 0;
				pet.ItemNecklare_Def = 0;
				pet.ItemNecklareLV = 0;
				pet.Attached_ItemNeckle_Name = "NONE";
		
				m_LeftAttachedInfo.SetActive(false);
				m_uibtn_PetNecklare.normalSprite = "NONE";			
			}
		}
		
		m_PetManager.GetComponent<DHPetStoreManager>().UpdatePetInfo();
	}
		
	void OnDetached_Ring()
	{
		foreach ( Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				pet.ItemRing_Atk = 0;
				pet.ItemRing_Def = 0;
				pet.ItemRingLV = 0;
				pet.Attached_ItemRING_Name = "NONE";
		
				m_LeftAttachedInfo.SetActive(false);
				m_uibtn_PetRing.normalSprite = "NONE";
			}
		}
		
		m_PetManager.GetComponent<DHPetStoreManager>().UpdatePetInfo();
	}

	void OnDetached_WP()
	{
		foreach ( Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				pet.ItemWP_Atk = 0;
				pet.ItemWP_Def = 0;
				pet.ItemWP_LV = 0;
				pet.Attached_ItemWP_Name = "NONE";
		
				m_LeftAttachedInfo.SetActive(false);
				m_uibtn_PetWP.normalSprite = "NONE";
			}
		}
		
		m_PetManager.GetComponent<DHPetStoreManager>().UpdatePetInfo();
	}
	
	void OnDetached_Shield()
	{
		Debug.Log("=======OnDetached_Shield=====");
		foreach ( Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				pet.ItemRing_Atk = 0;
				pet.ItemShield_Def = 0;
				pet.ItemShieldLV = 0;
				pet.Attached_ItemShield_Name = "NONE";
		
				m_LeftAttachedInfo.SetActive(false);
				m_uibtn_PetShield.normalSprite = "NONE";
			}
		}
		
		m_PetManager.GetComponent<DHPetStoreManager>().UpdatePetInfo();
	}
	
	
	void OnWeapon(GameObject obj)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
	}
	
	void OnRing(GameObject obj)
	{
	}
	
	void OnNecklare(GameObject obj)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
	}
	
	void OnShield(GameObject obj)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
	}
	
	void Update () 
	{
	}
	
	
	/// <summary>
	/// Closes both attached-item info panels together.
	/// </summary>
	void OnExit_ShowInfo()
	{
		m_LeftAttachedInfo.SetActive(false);
		m_RIghtAttachedInfo.SetActive(false);
	}
	
	/// <summary>
	/// Attaches whatever item OnChangePetEquipment stored last, so an item notification has to
	/// arrive before this button is used.
	/// </summary>
	public void OnAttachedWeapon()
	{
		SetChangePetWP(m_PartsItem);
	}
	
	/// <summary>
	/// Resets all four grade backgrounds to class C first. The per-part method then sets only its
	/// own slot's grade. For example, after attaching a ring, the ring shows its grade and the
	/// other three show C until OnChangePet redraws them.
	/// </summary>
	public void SetChangePetWP(PartsItem InPartsItem)
	{
		m_WpLevelOfBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C,true);
		m_RingLevelOfBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C,true);
		m_NeckLevelOfBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C,true);
		m_ShieldLevelOfBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C,true);

		Debug.Log("==============");

		switch (InPartsItem.InPart)
		{
			case eParts.WEAPON:
				OnChangeSubChrWP(InPartsItem);
				break;
			case eParts.NECKLARE:
				OnChangeSubChrNecklare(InPartsItem);
				break;
			case eParts.RING:
				OnChangeSubChrRing(InPartsItem);
				break;
			case eParts.SHIELD:
				OnChangePetShield(InPartsItem);
				break;
		}
	}
	
	/// <summary>
	/// Sends the new weapon to every child Transform of the manager's current pet model. Each child
	/// must have a DHPetEquipment component, or the call fails on a null reference.
	/// </summary>
	void OnChangeSubChrWP(PartsItem InPartsItem)
	{
		foreach(Transform obj in m_PetManager.GetComponent<DHPetStoreManager>().m_CurrentPet)
			obj.GetComponent<DHPetEquipment>().OnChangeParts(eParts.WEAPON, InPartsItem.Item_Name, "NONE", true, 0, 0, (int)DHGlobal.g_CurrentPlayerIndex);
		
		m_uibtn_PetWP.normalSprite = InPartsItem.Item_Name;

		m_WpLevelOfBG.spriteName = DHReInforce.GetSprClassName(InPartsItem.item_Grade,true);
	
		// The item's Item_Atk and Item_Def are cast to int when stored on the pet.
		foreach ( Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				pet.Attached_ItemWP_Name = InPartsItem.Item_Name;
				pet.ItemWP_Atk = (int)InPartsItem.Item_Atk;
				pet.ItemWP_Def = (int)InPartsItem.Item_Def;
				pet.ItemWP_LV = InPartsItem.Item_StrongLv;
				pet.m_eItemClass_WP = InPartsItem.item_Grade;
			}
		}
		
		 // Attaching removes the item from the acquired weapon list, so one item cannot sit in the
		 // inventory and on a pet at once.
		 DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP.Remove(InPartsItem);
		DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo", gameObject);
		OnUpdateUIPetInfo();
	}
	
	/// <summary>
	/// Works the same way as the weapon case, but the ring stores Item_AddHP as the pet's ring HP
	/// where the weapon stores attack.
	/// </summary>
	void OnChangeSubChrRing(PartsItem InPartsItem)
	{
		foreach(Transform obj in m_PetManager.GetComponent<DHPetStoreManager>().m_CurrentPet)
			obj.GetComponent<DHPetEquipment>().OnChangeParts(eParts.RING, InPartsItem.Item_Name, "NONE", true, 0, 0, (int)DHGlobal.g_CurrentPlayerIndex);
	
		m_uibtn_PetRing.normalSprite = InPartsItem.Item_Name;	

		m_RingLevelOfBG.spriteName = DHReInforce.GetSprClassName(InPartsItem.item_Grade,true);

		foreach ( Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				pet.Attached_ItemRING_Name = InPartsItem.Item_Name;
				pet.Item_Ring_HP = (int)InPartsItem.Item_AddHP;
				pet.ItemRing_Def = (int)InPartsItem.Item_Def;
				pet.ItemRingLV = InPartsItem.Item_StrongLv;
				pet.m_eItemClass_Ring = InPartsItem.item_Grade;
			}
		}
		
		DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Remove(InPartsItem);
		DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo", gameObject);
		OnUpdateUIPetInfo();
	}
	
	/// <summary>
	/// Necklace version: it stores Item_AddHP and Item_Def and removes the item from the acquired
	/// necklace list.
	/// </summary>
	void OnChangeSubChrNecklare(PartsItem InPartsItem)
	{
		foreach(Transform obj in m_PetManager.GetComponent<DHPetStoreManager>().m_CurrentPet)
			obj.GetComponent<DHPetEquipment>().OnChangeParts(eParts.NECKLARE, InPartsItem.Item_Name, "NONE", true, 0, 0, (int)DHGlobal.g_CurrentPlayerIndex);

		
		m_uibtn_PetNecklare.normalSprite = InPartsItem.Item_Name;	
		
		m_NeckLevelOfBG.spriteName = DHReInforce.GetSprClassName(InPartsItem.item_Grade,true);

		foreach ( Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				pet.Attached_ItemNeckle_Name = InPartsItem.Item_Name;
				pet.Item_Neck_HP = (int)InPartsItem.Item_AddHP;
				pet.ItemNecklare_Def = (int)InPartsItem.Item_Def;
				pet.ItemNecklareLV = InPartsItem.Item_StrongLv;
				pet.m_eItemClass_Neck = InPartsItem.item_Grade;
			}
		}
		
		DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Remove(InPartsItem);
		DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo", gameObject);
		OnUpdateUIPetInfo();
	}
	
	
	/// <summary>
	/// Shield version: it stores Item_AddHP as shield HP together with its defence and level, then
	/// removes the item from the acquired shield list.
	/// </summary>
	void OnChangePetShield(PartsItem InPartsItem)
	{

		foreach(Transform obj in m_PetManager.GetComponent<DHPetStoreManager>().m_CurrentPet)
			obj.GetComponent<DHPetEquipment>().OnChangeParts(eParts.SHIELD, InPartsItem.Item_Name, "NONE", true, 0, 0, (int)DHGlobal.g_CurrentPlayerIndex);
	
		m_uibtn_PetShield.normalSprite = InPartsItem.Item_Name;	
		
		m_ShieldLevelOfBG.spriteName = DHReInforce.GetSprClassName(InPartsItem.item_Grade,true);
		
		foreach ( Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				pet.Attached_ItemShield_Name = InPartsItem.Item_Name;
				pet.Item_SD_HP = (int)InPartsItem.Item_AddHP;
				pet.ItemShield_Def = (int)InPartsItem.Item_Def;
				pet.ItemShieldLV = InPartsItem.Item_StrongLv;
				pet.m_eItemClass_Shield = InPartsItem.item_Grade;
			}
		}
		
		DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Remove(InPartsItem);
		DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo", gameObject);
		OnUpdateUIPetInfo();
	}
	
	
	
	/// <summary>
	/// Wraps an event type in a Noti_Player tagged with this GameObject and posts it on
	/// PLAYER_NOTIFICATION. Every sound and effect cue in this class goes through here.
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player __Noti_Player = new Noti_Player();
		__Noti_Player.player = gameObject;
		__Noti_Player.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION",__Noti_Player);
	}
	
	/// <summary>
	/// All redraws pass through the manager's UpdatePetInfo, which reads the shared PetStoreSlot
	/// data.
	/// </summary>
	public void OnUpdateUIPetInfo()
	{
		m_PetManager.GetComponent<DHPetStoreManager>().UpdatePetInfo();
	}
	
	/// <summary>
	/// Each of the three style buttons records its property and opens the "ready" popup.
	/// OnMakeNewPet then reads that property.
	/// </summary>
	void OnRnd_PetHpStyle()
	{		
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_iSelectectType = ePetProperty.HP;
		m_PopUp_CreatePet_Ready.SetActive(true);
		
	}
	
	void OnRnd_PetDefStyle()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);		
		m_iSelectectType = ePetProperty.DEF;
		m_PopUp_CreatePet_Ready.SetActive(true);
	}
	
	void OnRnd_PetAtkStyle()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_iSelectectType = ePetProperty.ATK;
		m_PopUp_CreatePet_Ready.SetActive(true);
	}
	
	/// <summary>
	/// Clearing to NONE means a creation started afterwards matches none of the roll or table
	/// branches in OnStartMakePet.
	/// </summary>
	void OnExitCreatePetPp()
	{		
		m_iSelectectType = ePetProperty.NONE;
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_popUp_CreatePetList.SetActive(false);
	}
	
	/// <summary>
	/// Opening the create list needs at least 7 "crackdiamond". With 6, the shortage popup opens
	/// instead. Nothing is spent at this step.
	/// </summary>
	void CreatePet()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int iCrackOfDia = TPlayerPrefs.GetInt("crackdiamond", 0);
		if(iCrackOfDia >= 7)
			m_popUp_CreatePetList.SetActive(true);
		else
			m_PopUp_LessCrackOfDia.SetActive(true);
	}
	
	void OnMakeNewPet()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		StartCoroutine("OnStartMakePet");
	}
	
	/// <summary>
	/// Plays the ready animation, waits 0.5 s, and shows the done popup. It then spends 7
	/// "crackdiamond", rolls the pet's index, waits 0.5 s more, and builds and stores the pet.
	/// </summary>
	IEnumerator OnStartMakePet()
	{
		nCountCreat++;
		m_popUp_CreatePetList.SetActive(false);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_Pet);
		m_PopUp_CreatePet_Ready.GetComponent<DHMakePetReady>().m_animation.GetComponent<Animation>().enabled = true;
		m_PopUp_CreatePet_Ready.GetComponent<DHMakePetReady>().m_animation.GetComponent<Animation>().Play("PopupBigToSmallRotate");
		
		
		yield return new WaitForSeconds(0.5f);
		
		m_PopUp_CreatePet_Ready.SetActive(false);
		m_PopUp_CreatePet_Done.SetActive(true);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_PET_DONE);
		
		// The balance is read again from prefs at this point and written without a floor, so it
		// follows whatever value is stored when the coroutine gets here.
		int iCrackOfDia = TPlayerPrefs.GetInt("crackdiamond", 0);
		iCrackOfDia -= 7;
		TPlayerPrefs.SetInt("crackdiamond", iCrackOfDia);
		
		// Unity's integer Random.Range excludes its upper bound, so this gives 1..99. From the
		// sixth creation since the screen opened, the roll is forced to 40, which always takes the
		// else branch below.
		int rand = Random.Range(1, 100);
		if(nCountCreat > 5)
			rand = 40;
		// A roll above 50 picks an index in 1..4. Otherwise a second roll (forced to 40 after ten
		// creations) of 50 or less widens the range: DEF to 1..5, ATK to 1..8, HP to 1..7. Each of
		// the five loop passes overwrites rand.
		if(m_iSelectectType == ePetProperty.DEF)
		{
		
			if(rand > 50)
			{
				for(int n = 0; n < 5; n++)
					rand = Random.Range(1, 5);
			}
				else
			{
			
				int irand = Random.Range(1, 100);
				if(nCountCreat > 10)
					irand = 40;
				
				for(int n = 0; n < 5; n++)
				if(irand <= 50)
					rand = Random.Range(1, 6);
				else
					rand = Random.Range(1, 5);
			}
		}
		else if(m_iSelectectType == ePetProperty.ATK)
		{
			
			if(rand > 50)
			{
				for(int n = 0; n < 5; n++)
					rand = Random.Range(1, 5);
			}
			
			else
			{
				int irand = Random.Range(1, 100);
				if(nCountCreat > 10)
					irand = 40;
				
				for(int n = 0; n < 5; n++)
					if(irand <= 50)
						rand = Random.Range(1, 9); 
					else
						rand = Random.Range(1, 5); 
			}
		}
		else if(m_iSelectectType == ePetProperty.HP)
		{
			
			if(rand > 50)
			{
				for(int n = 0; n < 5; n++)
					rand = Random.Range(1, 5);	
			}
			
			else
			{
				int irand = Random.Range(1, 100);
				if(nCountCreat > 10)
					irand = 40;
				
				for(int n = 0; n < 5; n++)
					if(irand <= 50)
						rand = Random.Range(1, 8); 
					else
						rand = Random.Range(1, 5); 
			}		
		}
		
		yield return new WaitForSeconds(0.5f);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
		// The same rand indexes both the prefab table and the name table of the chosen property.
		// Base stats always come from the level-1 row (lv = 1).
		Pet mpet = new Pet();
		int lv = 1;
		
		mpet.m_ePetProperty = m_iSelectectType;
		switch(mpet.m_ePetProperty)
		{
			case ePetProperty.ATK:
				mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[rand].Ui_Prefabe_Name;
				mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNamAtkTable[rand].strPetName;
				// Only the chosen property gets a bonus for the player. Integer Random.Range with
				// an exclusive top gives 5..49 here and 5..54 for HP.
				mpet.AtkUpToPlayer = Random.Range(5, 50);
				mpet.DefUpToPlayer = 0;
				mpet.HPUpToPlayer = 0;
				mpet.bnew = true;
				mpet.Pet_Health =  DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Hp;
				mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].m_AddCriti;
				mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Atk;
				mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Def;
				break;				
			case ePetProperty.DEF:
				mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[rand].Ui_Prefabe_Name;
				mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNameDefTable[rand].strPetName;
				mpet.AtkUpToPlayer = 0;
				mpet.DefUpToPlayer = Random.Range(5, 50);
				mpet.HPUpToPlayer = 0;
				mpet.bnew = true;
				mpet.Pet_Health = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[lv].Hp;
				mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[lv].m_AddCriti;
				mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[lv].Atk;
				mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[lv].Def;
				break;
			case ePetProperty.HP:
				mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[rand].Ui_Prefabe_Name;
				mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNameHpTable[rand].strPetName;
				mpet.AtkUpToPlayer = 0;
				mpet.DefUpToPlayer = 0;
				mpet.HPUpToPlayer = Random.Range(5, 55);
				mpet.bnew = true;
				mpet.Pet_Health = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Hp;
				mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].m_AddCriti;
				mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Atk;
				mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Def;
				break;
		}
		
		// Whatever value is given here is overwritten by the renumbering loop just below, which
		// gives every pet its list index as order_Id.
		mpet.order_Id = (DHGlobal.Instance.PetStoreSlot.Count + 1);
		DHGlobal.Instance.PetStoreSlot.Add(mpet); 
		int nCountPet = DHGlobal.Instance.PetStoreSlot.Count;
		for(int i=0;i<nCountPet;i++)
			DHGlobal.Instance.PetStoreSlot[i].order_Id = i;
		
		string name = mpet.PetName;
		// The done popup receives the prefab name, the name and the base stats of the pet that was
		// just stored.
		m_PopUp_CreatePet_Done.GetComponent<DHPopUp_NewPetDone>().OnShowInfo(
		mpet.Ui_Prefabe_Name, name, mpet.BasicAtk, mpet.BasicDef, mpet.Pet_Health);
		
		DHNotificationCenter.instance.PostNotification("OnRefreshPetInfo", gameObject);
		
		OnUpdateUIPetInfo();		
		m_PetManager.GetComponent<DHPetStoreManager>().OnUpdateMyAsset();
	}
	
	void OnExitLessCrackOfDia()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp_LessCrackOfDia.SetActive(false);
	}
	
	void OnExitReay_CratePet()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp_CreatePet_Ready.SetActive(false);
	}
	
	void OnMakeNewPetDone()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp_CreatePet_Done.SetActive(false);
	}

	/// <summary>
	/// Escape closes the topmost open popup among sell, create list, ready and done, checked in
	/// that order, with one popup per key press. When none of them is open, Escape toggles
	/// DHGlobal's m_bGameExit and either opens the manager's pause menu or cancels it.
	/// </summary>
	void LateUpdate () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{		 
			if(m_PopUp_Sell_Pet.activeInHierarchy)
			{
				OnSubChrSellingCancel();
				return;
			}
			
			if(m_popUp_CreatePetList.activeInHierarchy)
			{
				OnExitCreatePetPp();
				return;
			}
			
			if(m_PopUp_CreatePet_Ready.activeInHierarchy)
			{
				OnExitReay_CratePet();
				return;
			}
			
			if(m_PopUp_CreatePet_Done.activeInHierarchy)
			{
				OnMakeNewPetDone();
				return;
			}
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(DHGlobal.Instance.m_bGameExit == false)
				{
					DHGlobal.Instance.m_bGameExit = true;
					m_PetManager.GetComponent<DHPetStoreManager>().SetOnPauseMenu();	
				}
				else
				{
					DHGlobal.Instance.m_bGameExit = false;
					m_PetManager.GetComponent<DHPetStoreManager>().OnCancel();
				}
			}
		}
	}
	
}
