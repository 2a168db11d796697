/*
 * Runs the pet store screen. OnAwake sets the game mode and subscribes to the pet ability
 * notification, and OnStart registers the named UI event handlers, fills the currency labels,
 * builds the page scroll offsets and shows or hides the pet tutorial. Button events then page the
 * pet grid, switch between the pet list and the equipment list, set or clear a pet's party flag,
 * or leave for another scene through a shared loader scene. Pet slots and the current selection
 * live in the global instance, and changes are broadcast through the notification center so the
 * labels refresh.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHPetStoreManager : DHUIManagerBase, ISoundMessage
{

	public GameObject m_BackPopUp;
	public UILabel  m_iuMaxGearCount;
	public GameObject m_UIGridPannel;
	public GameObject objPopUpManager;
	public DHPetStoreLoadText	m_PetStoreLoadText;

	
	
	public GameObject	m_PetInventory;
	public DHLoadInventroyText m_DHText;
	
	public Transform m_PlayerWarrior;
	public Transform m_CurrentPet;

	public GameObject m_Pettutormanager;
	
	public GameObject m_RingTouch;
	public GameObject m_RingTouch_Exit;

	public UILabel m_Diamond     ;
	public UILabel m_Gold        ;
	public UILabel m_StrongStone;
	public UILabel m_CrackOfDiamond;

	//PetStoreUIManager
	public UILabel m_Pet_Level;
	public UILabel m_Pet_Atk;
	public UILabel m_Pet_Def;
	public UILabel m_Pet_HP;
	public UILabel m_Pet_AtkUpToPlayer;
	public UILabel m_PetDefUpToPlayer;
	public UILabel m_PeHPUpToPlayer;

	public Transform m_panelDetail_Infomation;
	public Transform m_panel_Infomation;
	public Transform m_pannelPetEquipMentList;
	public Transform m_pannelPetList;
	public Transform m_pannelPetRelateButtons;

	/// <summary>
	/// Vertical scroll offset for each grid page, indexed by page number minus one.
	/// </summary>
	private	int[]	ChapterPosition;
	/// <summary>
	/// Current grid page, counted from 1 and shown as "(page/total)".
	/// </summary>
	private int		Chapter_Index = 1;
	
	protected override void OnExitGameObject()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnUpdatePetAB");
		LVEventListener.RemoveListener("OnShowMyPet",this);
		LVEventListener.RemoveListener("OnExit_PetList",this);
		LVEventListener.RemoveListener("OnCancelExit",this);
		LVEventListener.RemoveListener("OnExitPetStore",this);
		LVEventListener.RemoveListener("OnShowPetInventory",this);
		LVEventListener.RemoveListener("PartyJoin",this);			
		LVEventListener.RemoveListener("PartyBreak",this);
		LVEventListener.RemoveListener("OnGotoItemShop",this);
		LVEventListener.RemoveListener("OnLeftMove",this);
		LVEventListener.RemoveListener("OnRightMove",this);
		
		// Empties the shared experience list and total when the screen closes.
		DHGlobal.Instance.fMountOfExpArr.Clear();
		DHGlobal.Instance.nTotalExp	= 0F;
		
	}

	protected override void OnAwake()
	{	
		// The store-entry sound plays only while the global menu-scene flag is false.
		if(false == DHGlobal.Instance.g_bMenuScene)
		{
			//상점에 들어온 사운드 플레이
			OnCreateSound();			
		}

		DHGlobal.Instance.g_eGameMode = eGameMode.PET_STORE;
		// UpdatePetInfo is reached through this observer, which OnfirstSelectedPet triggers by
		// posting OnUpdatePetAB.
		DHNotificationCenter.instance.AddObserver(this,OnUpdatePetAB,"OnUpdatePetAB");			
	}
	
	protected override void OnStart()
	{	

		// Loads the CSV data here when global setup has not finished, so the lookups below have
		// data to read.
		if(!DHGlobal.Instance.isSetUpFinish)
		{
			Debug.LogWarning("Global.instance not Create");

			DHGlobal.Instance.LoadCSVData();
		}
		
		LVEventListener.AddListener("OnShowMyPet",this);
		LVEventListener.AddListener("OnExit_PetList",this);
		LVEventListener.AddListener("OnExitPetStore",this);
		LVEventListener.AddListener("OnShowPetInventory",this);
		LVEventListener.AddListener("OnSkill",this);
		LVEventListener.AddListener("PartyJoin",this);			
		LVEventListener.AddListener("PartyBreak",this);
		LVEventListener.AddListener("OnGotoItemShop",this);
		LVEventListener.AddListener("OnLeftMove",this);
		LVEventListener.AddListener("OnRightMove",this);
		LVEventListener.AddListener("OnCancelExit",this);
		
		OnLoadInventoryText();

		OnUpdateMyAsset();
		m_BackPopUp.SetActive(false);

		// Holds offsets for 30 pages; page index minus one reads this array, so the page count
		// must stay within 30.
		ChapterPosition = new int[30];
		
		for(int i =0; i <30; i++)
		{
			// Offsets are 150 + 450 × i, so page 1 sits at 150 and page 3 at 1050.
			ChapterPosition[i] = 150+(450 * i	);
		}
	
		m_iuMaxGearCount.text = "("+Chapter_Index+"/"+DHGlobal.Instance.g_iUIGridCount+")";
		Vector3 targetPoint		=		new Vector3(0,ChapterPosition[Chapter_Index-1],0);
		// Springs the grid panel to the current page's offset with strength 5.
		SpringPanel.Begin(m_UIGridPannel, targetPoint, 5f);	
		
		
		// A false StartPet preference means the tutorial is unfinished; PartyJoin sets it to true.
		if(TPlayerPrefs.GetBool("StartPet", false) == false)
		{
			m_Pettutormanager.SetActive(true);
			m_RingTouch.SetActive(true);
		}
		else
		{
			m_Pettutormanager.SetActive(false);
			m_RingTouch.SetActive(false);
		}
	}		
	
	/// <summary>
	/// Works out the page count as pet slots divided by three, rounded up, with a minimum of 1. For
	/// example, 7 pets gives 7/3 = 2 with remainder 1, so 3 pages, and 0 pets is clamped to 1. It
	/// resets the page to 1 without scrolling the panel.
	/// </summary>
	public void UpdatePetUIGrid()
	{
		int itotalCount =DHGlobal.Instance.PetStoreSlot.Count;
		DHGlobal.Instance.g_iUIGridCount = itotalCount/3;


		Chapter_Index = 1;
		
		if(itotalCount % 3 > 0)
		{
			DHGlobal.Instance.g_iUIGridCount = DHGlobal.Instance.g_iUIGridCount+1;
		}
		
		if(DHGlobal.Instance.g_iUIGridCount <=0)
		{
			DHGlobal.Instance.g_iUIGridCount =1;
		}
		
		m_iuMaxGearCount.text = "("+Chapter_Index+"/"+DHGlobal.Instance.g_iUIGridCount+")";
	}
	

	
	public void OnLeftMove()
	{
		Chapter_Index--;
		
		// Clamps at page 1, so pressing left on page 1 still posts the drag event and springs back
		// to 150.
		if(Chapter_Index<=1)
		{
			Chapter_Index = 1;
		}
		
		OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);		
		
		m_iuMaxGearCount.text = "("+Chapter_Index+"/"+DHGlobal.Instance.g_iUIGridCount+")";
		
		Vector3 targetPoint		=		new Vector3(0,ChapterPosition[Chapter_Index-1],0);
		SpringPanel.Begin(m_UIGridPannel, targetPoint, 5f);	
	}
	
	public	void OnRightMove()
	{
		Chapter_Index++;
		
		// Clamps at the page count; with a single page the index stays 1.
		if(Chapter_Index >= DHGlobal.Instance.g_iUIGridCount)
		{
			Chapter_Index = DHGlobal.Instance.g_iUIGridCount;
		}
		
		OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);		
		m_iuMaxGearCount.text = "("+Chapter_Index+"/"+DHGlobal.Instance.g_iUIGridCount+")";
		
		Vector3 targetPoint		=		new Vector3(0,ChapterPosition[Chapter_Index-1],0);
		SpringPanel.Begin(m_UIGridPannel, targetPoint, 5f);	
	}
	



	//펫 인벤 UI in
	private void OnShowPetInventory()
	{
		// The press event is posted before the empty check, so it is reported even when there are
		// no pets.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		if(DHGlobal.Instance.PetStoreSlot.Count <= 0)
		{
			return;
		}
		
		// The inventory type is set before the panel becomes active.
		DHGlobal.Instance.g_Inventory_Type = INVENTORY_TYPE.PET_EQUIPMENT;
		m_PetInventory.SetActive(true);
		
		OnShowMyPet();
	}


	
	private void OnLoadInventoryText()
	{
		
		m_PetStoreLoadText = objPopUpManager.GetComponent<DHPetStoreLoadText>();
		m_DHText 		 = GetComponent<DHLoadInventroyText>();
	}


	
	//파티조인
	private void PartyJoin()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		// Clears every party flag first. The loop below then marks only the slots whose order_Id
		// equals the selected id, and marks none if no slot matches.
		foreach(Pet item in DHGlobal.Instance.PetStoreSlot)
		{
			item.bSelectedParty = false;
		}
						
		foreach(Pet item in DHGlobal.Instance.PetStoreSlot)
		{
			if(item.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				item.bSelectedParty = true;
			}	
		}
		
		
		// Lets listeners redraw pet info after the flags change.
		DHNotificationCenter.instance.PostNotification("OnRefreshPetInfo",this.gameObject);	
		
		
		
		// The first party join completes the tutorial: it saves the flag, hides the tutorial and
		// touch ring, and shows the exit ring.
		if(TPlayerPrefs.GetBool("StartPet", false) == false)
		{
			TPlayerPrefs.SetBool("StartPet",true);
			m_Pettutormanager.SetActive(false);
			m_RingTouch.SetActive(false);
			m_RingTouch_Exit.SetActive(true);
		}
	}
	
	//파티 탈퇴
	private void PartyBreak()
	{
			// Clears only the selected pet's flag and posts no button-press event.
			foreach(Pet item in DHGlobal.Instance.PetStoreSlot)
			{
				if(item.order_Id == DHGlobal.Instance.g_CurrentSelectedPetID)
				{
					item.bSelectedParty = false;
				}	
			}
		DHNotificationCenter.instance.PostNotification("OnRefreshPetInfo",this.gameObject);	
	}
	
	/// <summary>
	/// Clears the "new" mark on every pet slot; OnExitPetStore calls this before leaving.
	/// </summary>
	void ItemNewMarkReset()
	{
		if(DHGlobal.Instance.PetStoreSlot != null)
		{
			int i_Count 	= DHGlobal.Instance.PetStoreSlot.Count;
		
		
			for(int j=0; j< i_Count; j++)
			{
				DHGlobal.Instance.PetStoreSlot[j].bnew = false;
			}
		}
	}
	
	void LateUpdate()
	{		
	}
	
	
	

	void OnCancelExit()
	{
		// Clears the global exit flag before hiding the back popup.
		DHGlobal.Instance.m_bGameExit = false;
		
		OnCancel();
	}
	
	public void OnCancel()
	{
		m_BackPopUp.SetActive(false);
	}
	
	public void SetOnPauseMenu()
	{		
		StartCoroutine("OnPausePopupShow");
	}
	
	
	/// <summary>
	/// Shows the back popup with a return-to-world-map or return-to-town message, chosen by the
	/// previous scene name. It then waits while the popup animation plays, for at most 0.6 seconds.
	/// </summary>
	IEnumerator OnPausePopupShow()
	{
		m_BackPopUp.SetActive(true);
		
		if(DHGlobal.m_PrevLoadingSceneName =="DHWorldMap")
		{
			m_BackPopUp.GetComponent<DHPausePopUp>().OnSetText(m_DHText.GetList(eTXT.NOTICS),m_DHText.GetList(eTXT.BACK_TO_WORLDMAP), m_DHText.GetList(eTXT.SLOT_OPEN_OK) );
		}
		else
		{
			m_BackPopUp.GetComponent<DHPausePopUp>().OnSetText(m_DHText.GetList(eTXT.NOTICS),m_DHText.GetList(eTXT.BACK_TO_TOWN), m_DHText.GetList(eTXT.SLOT_OPEN_OK) );
		}
		
		
		
		// The 0.6-second deadline stops the loop even if the animation keeps playing.
		float		fTime = Time.time + 0.6f;
		while (m_BackPopUp.GetComponent<DHPausePopUp>().m_animation.isPlaying && fTime - Time.time > 0.0f){			
			yield return new WaitForEndOfFrame();
		}
		
	}
	

	
	/// <summary>
	/// Returns to the world map if that was the previous scene, and to the town otherwise.
	/// </summary>
	private void OnExitPetStore()
	{
		ItemNewMarkReset();	
		DHGlobal.m_bJustBackOut = true;

		if(DHGlobal.m_PrevLoadingSceneName =="DHWorldMap")
		{
			MoveScene("DHWorldMap");
		}
		else
		{
			MoveScene("DHTown_");		
		}
	}

	void OnGotoItemShop()
	{
		MoveScene("DHItemShop");
	}

	/// <summary>
	/// Does nothing while a scene load is in progress. Otherwise it records this store as the
	/// previous scene, stores the target name in the global, and adds the short loader scene
	/// additively.
	/// </summary>
	void MoveScene(string SceneName)
	{
		if(DHGlobal.g_bSceneLoading == true)
		 return;
		 
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		DHGlobal.m_PrevLoadingSceneName = "BWPetStoreScene";
		DHGlobal.m_LoadingSceneName = SceneName;
		UnityEngine.SceneManagement.SceneManager.LoadScene("DHShortLoaderScene",UnityEngine.SceneManagement.LoadSceneMode.Additive);

	}

	//메시지를 묶어서 보낸다
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		// Wraps this object and a newly created event into Noti_Player for the PLAYER_NOTIFICATION
		// channel.
		Noti_Player   noti_playyer = new Noti_Player();
		noti_playyer.player = this.gameObject;
		noti_playyer.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION",noti_playyer);
	}	

	public UIAtlas GetAtals(int Order)
	{
		return null;
	}


	public void OnUpdateMyAsset()
	{
		// Gold and gems come from the encrypted getters, while stones and cracked diamonds are
		// plain integer preferences that default to 0.
		m_Gold.text    = TPlayerPrefs.GetEncryptGold().ToString(); 
		m_Diamond.text = TPlayerPrefs.GetEncryptGem().ToString(); 
		m_StrongStone.text = TPlayerPrefs.GetInt("mystone",0).ToString();
		m_CrackOfDiamond.text = TPlayerPrefs.GetInt("crackdiamond",0).ToString();

	}
	
	public void UpdateCharacterSimpleInfo()
	{
	}
	
	public void UpdateCharaterInfo()
	{
		UpdateCharacterSimpleInfo();
	}

	public void UpdatePetInfo()
	{
		// Recomputes the selected pet's ability values before reading them below. An id of -1 or
		// less means no selection and shows dash placeholders.
		DHPetInfo.Pet_UpdateAbility(DHGlobal.Instance.g_CurrentSelectedPetID);	

		if(DHGlobal.Instance.g_CurrentSelectedPetID <= -1)
		{
			// The bracketed hex codes are NGUI label color tags.
			m_Pet_Level.text 		= m_PetStoreLoadText.GetList(ePetStore.LV)+"[7e84ff]-";
			m_Pet_Atk.text 			= "[ffffff]"+m_PetStoreLoadText.GetList(ePetStore.ATK)+"\n[ffffff]+-";
			m_Pet_Def.text 			= "[ffffff]"+m_PetStoreLoadText.GetList(ePetStore.DEF)+"\n[ffffff]+-";
			m_Pet_HP.text 			= "[ffffff]"+m_PetStoreLoadText.GetList(ePetStore.HEALTH)+"\n[ffffff]+-";
			m_Pet_AtkUpToPlayer.text = "-";
			m_PetDefUpToPlayer.text  = "-";
			m_PeHPUpToPlayer.text    = "-";
		}
		else
		{
			m_Pet_Level.text 		= m_PetStoreLoadText.GetList(ePetStore.LV)+    "[7e84ff] "+DHPetInfo.PetLv;
			m_Pet_Atk.text 			= "[9fd9ff]"+m_PetStoreLoadText.GetList(ePetStore.ATK)+    "\n[ffffff]+"+DHPetInfo.iAtk;
			m_Pet_Def.text 			= "[9fd9ff]"+m_PetStoreLoadText.GetList(ePetStore.DEF)+    "\n[ffffff]+"+DHPetInfo.iDef;
			m_Pet_HP.text 			= "[9fd9ff]"+m_PetStoreLoadText.GetList(ePetStore.HEALTH) +"\n[ffffff]+"  +DHPetInfo.iHealth;
			
			// Fills the JOIN_PARTY template: @, $ and & become the attack, defense and HP bonuses,
			// and a literal backslash-n becomes a real line break.
			string text=m_PetStoreLoadText.GetList(ePetStore.JOIN_PARTY).Replace("@",DHPetInfo.fAtkUpToPlayer.ToString());
			text = text.Replace("$",DHPetInfo.fDefUpToPlayer.ToString());
			text = text.Replace("&",DHPetInfo.fHpUpToPlayer.ToString());
			text = text.Replace("\\n","\n");
		
			
			m_Pet_AtkUpToPlayer.text = text;
			m_PetDefUpToPlayer.text  = m_PetStoreLoadText.GetList(ePetStore.NOTI_DIE_PET);
			// The HP label is left empty because all three bonuses share the attack label's text.
			m_PeHPUpToPlayer.text    = string.Empty;
		}
	}	
	
	
	private void OnUpdatePetAB(object n)
	{
		UpdatePetInfo();	
	}

	private	void SetEquipment()
	{
	}
	
	private	void OnShowMyPet()
	{	
		// With no pets, the equipment list is shown instead of an empty pet list.
		if(DHGlobal.Instance.PetStoreSlot.Count <=0)
		{
			OnExit_PetList();
		}
		else
		{
			m_pannelPetEquipMentList.gameObject.SetActive(false);
			m_pannelPetList.gameObject.SetActive(true);
			
			OnfirstSelectedPet();
		}
	}

	
	
	private void OnExit_PetList()
	{
		m_pannelPetEquipMentList.gameObject.SetActive(true);
		m_pannelPetList.gameObject.SetActive(false);
	}
	
	
	public void ResetPetModel()
	{
		// Destroys every model parented under m_CurrentPet so only the newly spawned pet remains.
		foreach(Transform item in m_CurrentPet)
		{
			if(item != null)
			{	
				GameObject.Destroy(item.gameObject);
			}	
		}	
		
	}
	
	private void OnfirstSelectedPet()
	{
		ResetPetModel();
		
		// A selection of -1 or less falls back to the first slot.
		if(-1  >= DHGlobal.Instance.g_CurrentSelectedPetID)
		{
			DHGlobal.Instance.g_CurrentSelectedPetID = 0;
				
		}

		
		// The selected id is used directly as a list index here, not matched against order_Id.
		string strPrefabName = DHGlobal.Instance.PetStoreSlot[DHGlobal.Instance.g_CurrentSelectedPetID].Ui_Prefabe_Name;
		
		GameObject pet = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Pets/"+ strPrefabName),Vector3.zero,Quaternion.identity);	
		pet.transform.parent =(Transform)m_CurrentPet;
	
		
		// Prefabs whose names contain eagle, owl or crow are lowered by 1.24 and turned 45° about
		// Y; all other prefabs sit at the origin unrotated.
		if(strPrefabName.Contains("eagle") || strPrefabName.Contains("owl") || strPrefabName.Contains("crow"))
		{

			pet.transform.localPosition	= new Vector3(0,-1.24f,0);
			pet.transform.localRotation = Quaternion.Euler(new Vector3(0,45f,0));
		}
		else
		{
			pet.transform.localPosition	= new Vector3(0,0,0);
			pet.transform.localRotation = Quaternion.identity;
		}
		DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo",this.gameObject);	
		// Posting this runs UpdatePetInfo through the observer registered in OnAwake.
		DHNotificationCenter.instance.PostNotification("OnUpdatePetAB",this.gameObject);
	}	
}
