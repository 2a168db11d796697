using UnityEngine;
using UnityEngine.SceneManagement;
using DungeonDLL;

/// <summary>
/// Town HUD. DHDungeonController finds it as the scene's BWUIManagerBase and sends the town
/// popups through OnEventBtn (mail box, mission list, portal menu, world map gate; the pet store
/// and smithy popups come as "OnMessageToUIManager"), and takes the portal menu's buttons. It also keeps
/// the gold and gem labels, plays UI sounds through the town sound manager, and runs the guide
/// steps of the town tutorial (DHTutorial_Town): a pointer over the icon to tap next, and the
/// icons whose colliders are switched off once they were used. A mail row's button (named
/// "OnReceiveMail", with the mail's mission name as its click parameter) takes that mail's reward.
/// </summary>
public class DHTownUIManager : BWUIManagerBase
{
	public DHLoadTextBase m_LoadTextBase;

	public UILabel m_uiGoldCoin;
	public UILabel m_uiGem;

	// 팝업
	public GameObject m_objMailBox;
	public GameObject m_objMissionList;
	public GameObject m_objPortal;
	public GameObject m_objWorldMapPopup;
	public GameObject m_objPetStorePopup;
	public GameObject m_objSmithyPopup;

	// 아이콘
	public GameObject m_objItemShopIcon;
	public GameObject m_objPortalIcon;
	public GameObject m_objPetIcon;
	public GameObject m_objMailBoxIcon;
	public GameObject m_objInventoryIcon;
	public GameObject m_objMissionIcon;
	public GameObject m_objWorldMapIcon;

	// buttons of the portal menu
	public GameObject m_objTimeAttackBtn;
	public GameObject m_objExploreBtn;
	public GameObject m_objBossRaidBtn;

	/// <summary>
	/// Pointer moved over the icon each tutorial step asks the player to tap.
	/// </summary>
	public GameObject m_objTutorialFinger;

	DHSoundBase m_SoundManager;

	/// <summary>
	/// The town hears a day, week or month clear as the stages' DHUIManager does, from before DHTownManager's
	/// login check and the mission board post it: its reward goes to the mailbox and the clear is reported to
	/// the server. The town's other notices (DHTownManager's gifts) come with their mail already stored.
	/// </summary>
	void Awake()
	{
		DHNotificationCenter.instance.AddObserver(this, MissionComplete, "MissionComplete");
	}

	void MissionComplete(object obj)
	{
		eMISSION_NAME eName = (eMISSION_NAME)(int)obj;
		int iType = eName == eMISSION_NAME.DayMission_Clear ? 1 : eName == eMISSION_NAME.WeekMission_Clear ? 2 : eName == eMISSION_NAME.Month_Mission_Clear ? 3 : 0;
		if (iType == 0)
			return;
		DHPostOfficeUtil.OnStoreRewardMailBox(eName);
		StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(iType));
	}

	protected override void OnStart()
	{
		if (m_LoadTextBase == null)
			m_LoadTextBase = GetComponent<DHTownLoadText>();
		m_SoundManager = FindObjectOfType(typeof(DHSoundBase)) as DHSoundBase;
		if (m_objTutorialFinger != null)
			m_objTutorialFinger.SetActive(false);
		UpdateMyAsset();
		LVEventListener.AddListener("OnReceiveMail", this);
		LVEventListener.AddListener("OnTimeAttackMode", this);
		LVEventListener.AddListener("OnExploreMode", this);
		LVEventListener.AddListener("OnBossRaidMode", this);
		DHNotificationCenter.instance.AddObserver(this, OnMessageToUIManager, "OnMessageToUIManager");
		DHNotificationCenter.instance.AddObserver(this, ONMessageToNPC, "ONMessageToNPC");
		// The hero put back at the door of the shop or the inventory it came from is not sent in again
		// until it has stepped outside.
		m_bBackAtDoor = DHGlobal.m_PrevLoadingSceneName == "DHItemShop" || DHGlobal.m_PrevLoadingSceneName == "DHInventoryScene";
		// A hero who has not finished the town tutorial is talked through the town by Sara.
		if (!TPlayerPrefs.GetBool("tutor_town", false))
			StartCoroutine("IEStartTutorial");
	}

	/// <summary>
	/// Waits a frame so DHTutorial_Town has registered for the talk in its own Start.
	/// </summary>
	System.Collections.IEnumerator IEStartTutorial()
	{
		yield return new WaitForEndOfFrame();
		DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", (int)InTownTalk.SARA_TOWN_TALK_START);
	}

	protected override void OnExitDestroy()
	{
		LVEventListener.RemoveListener("OnReceiveMail", this);
		LVEventListener.RemoveListener("OnTimeAttackMode", this);
		LVEventListener.RemoveListener("OnExploreMode", this);
		LVEventListener.RemoveListener("OnBossRaidMode", this);
		DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToUIManager");
		DHNotificationCenter.instance.RemoveObserver(this, "ONMessageToNPC");
		DHNotificationCenter.instance.RemoveObserver(this, "MissionComplete");
	}

	bool m_bBackAtDoor;

	/// <summary>
	/// The shop and inventory zones (and their nav buttons once the hero is inside) call their keeper:
	/// the hero goes in through the HUD's own GOTO_ITEMSHOP_DEFAULT and WANT_TO_INVENTORY. During the town
	/// tutorial the hero only arrives and Sara talks on. The mailbox's zone closes the mailbox as the hero leaves.
	/// </summary>
	void ONMessageToNPC(object obj)
	{
		eID eNoty = (eID)(int)obj;
		if (eNoty == eID.MAIL_BOX_CLOSE)
			OnEventBtn(gameObject, eNoty);
		if (eNoty == eID.WANT_TO_SHOP_OUTSIDE || eNoty == eID.WANT_TO_INVENTORY_OUTSIDE)
			m_bBackAtDoor = false;
		if (eNoty != eID.WANT_TO_SHOP && eNoty != eID.WANT_TO_INVENTORY)
			return;
		if (!TPlayerPrefs.GetBool("tutor_town", false))
		{
			if (eNoty == eID.WANT_TO_INVENTORY)
				PostTutorialTalk(InTownTalk.SARA_ARRIVE_INVETORY);
			return;
		}
		if (m_bBackAtDoor || DHGlobal.m_bJustBackOut)
			return;
		DHControl e = new DHControl();
		e.m_eID = eNoty == eID.WANT_TO_SHOP ? eID.GOTO_ITEMSHOP_DEFAULT : eID.WANT_TO_INVENTORY;
		e.m_EventType = eEventType.BUTTON;
		e.m_EventState = eEventState.RELEASE;
		SingltonBase<PNGUIEventManager>.Instance.MessageHander(e);
	}

	/// <summary>
	/// Sara's talk when the hero arrives where the tutorial sent it (until "tutor_town" is set).
	/// </summary>
	void PostTutorialTalk(InTownTalk InTalk)
	{
		if (!TPlayerPrefs.GetBool("tutor_town", false))
			DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", (int)InTalk);
	}

	/// <summary>
	/// The pet store zone and its nav button open the pet store popup (its button, GOTO_PETSTORE, goes
	/// to the store), the smithy's zone and button the smithy; leaving the zone closes them, as it
	/// closes the world map gate's popup.
	/// </summary>
	void OnMessageToUIManager(object obj)
	{
		eID eNoty = (eID)(int)obj;
		if (eNoty == eID.PETSTORE_POPUP_OPEN || eNoty == eID.PETSTORE_POPUP_CLOSE || eNoty == eID.OPEN_GACHA_POPUP
			|| eNoty == eID.CLOSE_GACHA_POPUP || eNoty == eID.WORLDMAP_POPUP_CLOSE)
			OnEventBtn(gameObject, eNoty);
	}

	public override void OnEventBtn(GameObject obj, eID IneID)
	{
		switch (IneID)
		{
			case eID.MAIL_BOX_OPEN:
				m_objMailBox.SetActive(true);
				PostTutorialTalk(InTownTalk.SARA_ARRIVE_MAIL_BOX);
				break;
			case eID.MAIL_BOX_CLOSE:
				m_objMailBox.SetActive(false);
				UpdateMyAsset();
				break;
			case eID.MISSSION_OPEN:
				// the board's "clear all" rows count the missions done so far
				DHMissionManager.OnDayMissionCheck();
				DHMissionManager.OnWeekMissionCheck();
				DHMissionManager.OnMonthMissionCheck();
				m_objMissionList.SetActive(true);
				PostTutorialTalk(InTownTalk.SARA_ARRIVE_MISSION);
				break;
			case eID.MISSIONT_CLOSE:
				m_objMissionList.SetActive(false);
				UpdateMyAsset();
				break;
			case eID.PORTAL_GAME_OPEN:
				m_objPortal.SetActive(true);
				PostTutorialTalk(InTownTalk.SARA_OPEN_PORTAL_GATE);
				break;
			case eID.PROTAL_GAME_CLOSE:
				m_objPortal.SetActive(false);
				break;
			case eID.WORLDMAP_POPUP_OPEN:
				m_objWorldMapPopup.SetActive(true);
				PostTutorialTalk(InTownTalk.SARA__ARRIVE_WORLDMAP);
				break;
			case eID.WORLDMAP_POPUP_CLOSE:
				m_objWorldMapPopup.SetActive(false);
				break;
			case eID.PETSTORE_POPUP_OPEN:
				m_objPetStorePopup.SetActive(true);
				PostTutorialTalk(InTownTalk.SARA_ARRIVE_PET_SHOP);
				break;
			case eID.OPEN_GACHA_POPUP:
				m_objSmithyPopup.SetActive(true);
				break;
			case eID.CLOSE_GACHA_POPUP:
				m_objSmithyPopup.SetActive(false);
				UpdateMyAsset();
				break;
			case eID.PETSTORE_POPUP_CLOSE:
				m_objPetStorePopup.SetActive(false);
				break;
			case eID.UPDATEA_MYASSET:
				UpdateMyAsset();
				break;
		}
	}

	public void OnEventSound(GameObject go, eID IneID)
	{
		if (m_SoundManager != null)
			m_SoundManager.OnEventSound(go, IneID);
	}

	public void UpdateMyAsset()
	{
		if (m_uiGoldCoin != null)
			m_uiGoldCoin.text = TPlayerPrefs.GetEncryptGold().ToString();
		if (m_uiGem != null)
			m_uiGem.text = TPlayerPrefs.GetEncryptGem().ToString();
	}

	/// <summary>
	/// End of the town tutorial: the tutorial counts as done and the hero goes to the world map.
	/// </summary>
	public void OnGotoWorldMap()
	{
		if (m_objTutorialFinger != null)
			m_objTutorialFinger.SetActive(false);
		TPlayerPrefs.SetBool("tutor_town", true);
		MoveScene("DHWorldMap");
	}

	/// <summary>
	/// The portal menu's buttons (m_objPortal carries DHJoinWorldMode): time attack and the boss raid
	/// open with a score on stage 1-9, explore with one on 5-9; a mode is refused while the panel
	/// shows its lock, the boss raid also while its cooldown ("BossRaidLimitTime") runs.
	/// </summary>
	void OnTimeAttackMode()
	{
		if (!m_objPortal.GetComponent<DHJoinWorldMode>().m_Lock_TimeAttack.activeSelf)
			MoveScene("DHCrackOfTimeLobby");
	}

	void OnExploreMode()
	{
		if (!m_objPortal.GetComponent<DHJoinWorldMode>().m_Lock_ExploreMode.activeSelf)
			MoveScene("ExploreModeLobby");
	}

	void OnBossRaidMode()
	{
		if (!m_objPortal.GetComponent<DHJoinWorldMode>().m_Lock_BossRaidMode.activeSelf && TPlayerPrefs.GetInt("BossRaidLimitTime", 0) <= 0)
			MoveScene("DHBossRaidLobby");
	}

	void MoveScene(string SceneName)
	{
		OnEventSound(gameObject, eID.BUTTON_PRESS);
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName;
		SceneManager.LoadScene("DHLoaderScene");
	}

	/// <summary>
	/// Pays the first mail of that mission and removes it from the mailbox. Gold, gems (with the
	/// "checkgem" ledger) and entry keys are added by the mail's value; an equipment mail gives one
	/// new weapon or armour from the S band (rows 76-99) or the A-C band (rows 26-75) of the
	/// hero's chapter, the bands the random boxes use.
	/// </summary>
	void OnReceiveMail(string strMissionName)
	{
		eMISSION_NAME name = (eMISSION_NAME)System.Enum.Parse(typeof(eMISSION_NAME), strMissionName);
		MailBox_Element mail = SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Find(item => item.MissionName == name);
		if (mail == null)
			return;

		string strIndex = DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR ? string.Empty : "_" + (int)DHGlobal.g_CurrentPlayerIndex;
		int nLevel = DHUtilityItem.GetChapterLevel(TPlayerPrefs.GetInt("max_chap_normal" + strIndex, 0));
		switch (mail.RewardType)
		{
			case ePostRewardType.GOLD:
				TPlayerPrefs.SetEncryptGold(TPlayerPrefs.GetEncryptGold() + mail.iVlaue);
				break;
			case ePostRewardType.GEM:
				TPlayerPrefs.SetEncryptGem(TPlayerPrefs.GetEncryptGem() + mail.iVlaue);
				TPlayerPrefs.SetInt("checkgem", TPlayerPrefs.GetInt("checkgem", 0) + mail.iVlaue);
				break;
			case ePostRewardType.JOINGAME_KEY:
				TPlayerPrefs.SetInt("enterkey" + strIndex, TPlayerPrefs.GetInt("enterkey" + strIndex, 0) + mail.iVlaue);
				break;
			case ePostRewardType.WP_S:
				AddMailEquipment(DHUtility.OnCreateBasicPartsItem(Random.Range(76 + nLevel, 100 + nLevel), eParts.WEAPON, true, true));
				break;
			case ePostRewardType.WP_A_C:
				AddMailEquipment(DHUtility.OnCreateBasicPartsItem(Random.Range(26 + nLevel, 76 + nLevel), eParts.WEAPON));
				break;
			case ePostRewardType.ARMOR_S:
				AddMailEquipment(DHUtility.OnCreateBasicPartsItem(Random.Range(76 + nLevel, 100 + nLevel), eParts.ARMOR, true, true));
				break;
			case ePostRewardType.ARMOR_A_C:
				AddMailEquipment(DHUtility.OnCreateBasicPartsItem(Random.Range(26 + nLevel, 76 + nLevel), eParts.ARMOR));
				break;
		}
		SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Remove(mail);

		OnEventSound(gameObject, eID.GET_ITEM_INGAME);
		UpdateMyAsset();
		foreach (DHMailBoxUIGrid grid in m_objMailBox.GetComponentsInChildren<DHMailBoxUIGrid>(true))
		{
			grid.OnReFreshUIGirdBase();
		}
	}

	void AddMailEquipment(PartsItem InItem)
	{
		InItem.bNewOne = true;
		if (InItem.InPart == eParts.WEAPON)
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(InItem);
		else
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(InItem);
	}

	#region Tutorial
	void ShowFinger(GameObject InTarget)
	{
		if (m_objTutorialFinger == null || InTarget == null)
			return;
		m_objTutorialFinger.transform.position = InTarget.transform.position;
		m_objTutorialFinger.SetActive(true);
	}

	void OffCollider(GameObject InIcon)
	{
		if (m_objTutorialFinger != null)
			m_objTutorialFinger.SetActive(false);
		if (InIcon != null && InIcon.GetComponent<Collider>() != null)
			InIcon.GetComponent<Collider>().enabled = false;
	}

	public void Tutorial_OnItemShop()		{ ShowFinger(m_objItemShopIcon); }
	public void Tutorial_OnPortalEnter()	{ ShowFinger(m_objPortalIcon); }
	public void Tutorial_OntimeAttackMode()	{ ShowFinger(m_objTimeAttackBtn); }
	public void Tutorial_OnExploreMode()	{ ShowFinger(m_objExploreBtn); }
	public void Tutorial_OnBossRaidMode()	{ ShowFinger(m_objBossRaidBtn); }
	public void Tutorial_OnPetShopEnter()	{ ShowFinger(m_objPetIcon); }
	public void Tutorial_OnMailBox()		{ ShowFinger(m_objMailBoxIcon); }
	public void Tutorial_Inventory()		{ ShowFinger(m_objInventoryIcon); }
	public void Tutorial_MissionList()		{ ShowFinger(m_objMissionIcon); }
	public void Tutorial_MissionListMove()	{ ShowFinger(m_objMissionList); }
	public void Tutorial_GotoWorlMode()		{ ShowFinger(m_objWorldMapIcon); }

	public void OffColliderItemShopIcon()	{ OffCollider(m_objItemShopIcon); }
	public void OffColliderPetIcon()		{ OffCollider(m_objPetIcon); }
	public void OffColliderMailBoxIcon()	{ OffCollider(m_objMailBoxIcon); }
	public void OffCollideInventoryIcon()	{ OffCollider(m_objInventoryIcon); }
	public void OffCollideMissioIcon()		{ OffCollider(m_objMissionIcon); }
	#endregion
}
