using UnityEngine;
using UnityEngine.SceneManagement;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Main manager of the inventory scene (DHInventoryScene), beside DHInventoryPopup_Manager, which
/// reaches it through m_objInventoryManager. It shows the worn equipment slots, the player's
/// assets and stats, rebuilds the equipment lists (the DHUIGrid_* lists in m_UIGridList) and routes
/// a click on a list item ("OnChangeEquipment", posted by DHItem with its GameObject): in sell
/// selection mode the click toggles the item's check mark, while the reinforce popup is open it
/// picks the item as material, otherwise the item popup opens; a click on a worn slot opens its
/// slot popup. Slot data come from the same keys as the smithy: "W_HM_*" for the warrior, "hm_*_&lt;i&gt;" for
/// the other hero. Atlases are indexed like the smithy's: 0 weapon, 1 helmet, 2 shoulder,
/// 3 armor, 4 shield, 5 foot, 6 ring, 7 necklace, 8 wing.
/// </summary>
public class DHInventory_Manager : MonoBehaviour
{
	public UIAtlas[]		m_uiAtlas;

	// Worn equipment: icon and class frame of each slot.
	public UISprite			m_sprHelmet;
	public UISprite			m_sprShoulder;
	public UISprite			m_sprWp;
	public UISprite			m_sprSheild;
	public UISprite			m_sprNeck;
	public UISprite			m_sprArmor;
	public UISprite			m_sprRing;
	public UISprite			m_sprFoot;
	public UISprite			m_sprWing;

	public UISprite			m_sprHelmet_LvBG;
	public UISprite			m_sprShoulder_LvBG;
	public UISprite			m_sprWp_LvBG;
	public UISprite			m_sprSheild_LvBG;
	public UISprite			m_sprNeck_LvBG;
	public UISprite			m_sprArmor_LvBG;
	public UISprite			m_sprRing_LvBG;
	public UISprite			m_sprFoot_LvBG;
	public UISprite			m_sprWing_LvBG;

	// Assets.
	public UILabel			m_Gold;
	public UILabel			m_Diamond;
	public UILabel			m_StrongStone;
	public UILabel			m_CrackOfDiamond;

	// Character information.
	public UILabel			m_uiLevel;
	public UILabel			m_uiAtk;
	public UILabel			m_uiDef;

	public Transform		m_panelDetail_Infomation;

	/// <summary>
	/// The equipment lists of the scene; each is rebuilt for its own part (m_eParts).
	/// </summary>
	public DHUIGridBase[]	m_UIGridList;

	private DHLoadInventroyText m_LoadText;

	void Start()
	{
		m_LoadText = GetComponent<DHLoadInventroyText>();
		LoadAtlas();
		DHNotificationCenter.instance.AddObserver(this, OnChangeEquipment, "OnChangeEquipment");
		foreach (string slot in SlotButtons) LVEventListener.AddListener(slot, this);

		OnRefresh_All_Warrior();
		OnUpdateMyAsset();
		UpdateCharaterInfo();
	}

	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnChangeEquipment");
		foreach (string slot in SlotButtons) LVEventListener.RemoveListener(slot, this);
	}

	/// <summary>
	/// The bag is saved when going to background or quitting, as DHUIManagerBase does.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
			SingltonBase<DHGlobal>.Instance.SaveDataAll();
	}

	void OnApplicationQuit()
	{
		SingltonBase<DHGlobal>.Instance.SaveDataAll();
	}

	// The worn-equipment buttons, named as in the smithy: a click on a worn part opens its slot
	// popup (unequip, reinforce, class up); an empty slot does nothing.
	private static readonly string[] SlotButtons = { "OnSlot_Helmet", "OnSlot_Shoulder", "OnSlot_Pants", "OnSlot_Foot",
		"OnSlot_WP", "OnSlot_Neck", "OnSlot_Ring", "OnSlot_Shield", "OnSlot_Wing" };

	void OnSlot_Helmet()	{ OnSlot(eParts.HELMET, "HM"); }
	void OnSlot_Shoulder()	{ OnSlot(eParts.SHOULDER, "SH"); }
	void OnSlot_Pants()		{ OnSlot(eParts.ARMOR, "PT"); }
	void OnSlot_Foot()		{ OnSlot(eParts.FOOT, "FT"); }
	void OnSlot_WP()		{ OnSlot(eParts.WEAPON, "WP"); }
	void OnSlot_Neck()		{ OnSlot(eParts.NECKLARE, "NK"); }
	void OnSlot_Ring()		{ OnSlot(eParts.RING, "RG"); }
	void OnSlot_Shield()	{ OnSlot(eParts.SHIELD, "SD"); }
	void OnSlot_Wing()		{ OnSlot(eParts.WING, "WG"); }

	private void OnSlot(eParts InPart, string code)
	{
		if (GetSlotIndex(code) > 0)
		{
			((DHInventoryPopup_Manager)FindObjectOfType(typeof(DHInventoryPopup_Manager))).OnPupUpFromSlot(true, InPart, 0);
		}
	}

	private void LoadAtlas()
	{
		if (m_uiAtlas == null || m_uiAtlas.Length <= 0)
		{
			m_uiAtlas = new UIAtlas[9];
		}
		m_uiAtlas[0] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WPAtlas"))).GetComponent<UIAtlas>();
		m_uiAtlas[4] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_SHieldAtlas"))).GetComponent<UIAtlas>();
		m_uiAtlas[6] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_RingAtlas"))).GetComponent<UIAtlas>();
		m_uiAtlas[7] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_NeckAtlas"))).GetComponent<UIAtlas>();
		m_uiAtlas[8] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WingAtlas"))).GetComponent<UIAtlas>();

		// The female archer has her own helmet, shoulder, armor and foot art.
		string suffix = (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER) ? "_AW" : string.Empty;
		m_uiAtlas[1] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_HelmetAtlas" + suffix))).GetComponent<UIAtlas>();
		m_uiAtlas[2] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ShoulerAtals" + suffix))).GetComponent<UIAtlas>();
		m_uiAtlas[3] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ArmorAtlas" + suffix))).GetComponent<UIAtlas>();
		m_uiAtlas[5] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_FootAtlas" + suffix))).GetComponent<UIAtlas>();
	}

	public UIAtlas GetAtals(int Order)
	{
		if (m_uiAtlas == null) return null;
		if (Order < 0 || Order >= m_uiAtlas.Length) return null;
		return m_uiAtlas[Order];
	}

	public void OnUpdateMyAsset()
	{
		m_Gold.text				= TPlayerPrefs.GetEncryptGold().ToString();
		m_Diamond.text			= TPlayerPrefs.GetEncryptGem().ToString();
		m_StrongStone.text		= TPlayerPrefs.GetInt("mystone", 0).ToString();
		m_CrackOfDiamond.text	= TPlayerPrefs.GetInt("crackdiamond", 0).ToString();
	}

	/// <summary>
	/// Shows the level and the attack and defence of the worn equipment (base plus reinforce
	/// bonus of each worn part).
	/// </summary>
	public void UpdateCharaterInfo()
	{
		float fAtk = 0f;
		float fDef = 0f;
		string[] codes = { "HM", "SH", "PT", "FT", "WP", "NK", "RG", "SD", "WG" };
		for (int i = 0; i < codes.Length; i++)
		{
			if (GetSlotIndex(codes[i]) > 0)
			{
				fAtk += GetSlotFloat(codes[i], "Atk", "atk") + GetSlotFloat(codes[i], "Atk_GY", "atk_gy");
				fDef += GetSlotFloat(codes[i], "Def", "def") + GetSlotFloat(codes[i], "Def_GY", "def_gy");
			}
		}
		m_uiLevel.text	= m_LoadText.GetList(eTXT.LV) + " " + ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		m_uiAtk.text	= m_LoadText.GetList(eTXT.ATK) + " " + DHReInforce.GetLimitDot(fAtk);
		m_uiDef.text	= m_LoadText.GetList(eTXT.DEF) + " " + DHReInforce.GetLimitDot(fDef);
	}

	public void EXitShowDetailInfo()
	{
		m_panelDetail_Infomation.gameObject.SetActive(false);
	}

	/// <summary>
	/// Clears the check marks of every owned item (sell and reinforce selection) and the reinforce target's mark.
	/// </summary>
	public void ResetCheckedIn()
	{
		Aquired_SlotList slots = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList;
		ClearCheck(slots.SlotPartItem_Helmet);
		ClearCheck(slots.SlotPartItem_Soulder);
		ClearCheck(slots.SlotPartItem_Pants);
		ClearCheck(slots.SlotPartItem_Foot);
		ClearCheck(slots.SlotPartItem_WP);
		ClearCheck(slots.SlotPartItem_Necklare);
		ClearCheck(slots.SlotPartItem_Ring);
		ClearCheck(slots.SlotPartItem_Shield);
		ClearCheck(slots.SlotPartItem_Wing);
	}

	private void ClearCheck(System.Collections.Generic.List<PartsItem> list)
	{
		foreach (PartsItem item in list)
		{
			item.bCheck = false;
			item.bSelectedForReInforce = false;
		}
	}

	/// <summary>
	/// Refreshes every worn slot and rebuilds every list.
	/// </summary>
	public void OnRereshAll()
	{
		OnRefresh_All_Warrior();
		foreach (DHUIGridBase grid in m_UIGridList)
		{
			if (grid.gameObject.activeInHierarchy)
			{
				grid.OnReFreshUIGirdBase();
			}
		}
	}

	public void OnRefresh_All_Warrior()
	{
		OnRefresh_HM_Player(true);
		OnRefresh_SH_Warrior(true);
		OnRefresh_PT_Warrior(true);
		OnRefresh_FT_Warrior(true);
		OnRefresh_WP_Warrior(true);
		OnRefresh_NK_Warrior(true);
		OnRefresh_RG_Warrior(true);
		OnRefresh_SD_Warrior(true);
		OnRefresh_WG_Warrior(true);
	}

	// Each refresh shows the worn item of its part (InbBgType chooses the frame style of
	// GetSprClassName) and rebuilds the list of that part.
	public void OnRefresh_HM_Player(bool InbBgType)		{ RefreshPart(eParts.HELMET,   "HM", 1, m_sprHelmet,   m_sprHelmet_LvBG,   InbBgType); }
	public void OnRefresh_SH_Warrior(bool InbBgType)	{ RefreshPart(eParts.SHOULDER, "SH", 2, m_sprShoulder, m_sprShoulder_LvBG, InbBgType); }
	public void OnRefresh_PT_Warrior(bool InbBgType)	{ RefreshPart(eParts.ARMOR,    "PT", 3, m_sprArmor,    m_sprArmor_LvBG,    InbBgType); }
	public void OnRefresh_FT_Warrior(bool InbBgType)	{ RefreshPart(eParts.FOOT,     "FT", 5, m_sprFoot,     m_sprFoot_LvBG,     InbBgType); }
	public void OnRefresh_WP_Warrior(bool InbBgType)	{ RefreshPart(eParts.WEAPON,   "WP", 0, m_sprWp,       m_sprWp_LvBG,       InbBgType); }
	public void OnRefresh_NK_Warrior(bool InbBgType)	{ RefreshPart(eParts.NECKLARE, "NK", 7, m_sprNeck,     m_sprNeck_LvBG,     InbBgType); }
	public void OnRefresh_RG_Warrior(bool InbBgType)	{ RefreshPart(eParts.RING,     "RG", 6, m_sprRing,     m_sprRing_LvBG,     InbBgType); }
	public void OnRefresh_SD_Warrior(bool InbBgType)	{ RefreshPart(eParts.SHIELD,   "SD", 4, m_sprSheild,   m_sprSheild_LvBG,   InbBgType); }
	public void OnRefresh_WG_Warrior(bool InbBgType)	{ RefreshPart(eParts.WING,     "WG", 8, m_sprWing,     m_sprWing_LvBG,     InbBgType); }

	/// <summary>
	/// Redraws the class frame of a worn slot after a class up.
	/// </summary>
	public void UpdateSlotSpriteClass(eParts InPart)
	{
		switch (InPart)
		{
			case eParts.HELMET:		OnRefresh_HM_Player(true);	break;
			case eParts.SHOULDER:	OnRefresh_SH_Warrior(true);	break;
			case eParts.ARMOR:		OnRefresh_PT_Warrior(true);	break;
			case eParts.FOOT:		OnRefresh_FT_Warrior(true);	break;
			case eParts.WEAPON:		OnRefresh_WP_Warrior(true);	break;
			case eParts.NECKLARE:	OnRefresh_NK_Warrior(true);	break;
			case eParts.RING:		OnRefresh_RG_Warrior(true);	break;
			case eParts.SHIELD:		OnRefresh_SD_Warrior(true);	break;
			case eParts.WING:		OnRefresh_WG_Warrior(true);	break;
		}
	}

	private void RefreshPart(eParts InPart, string code, int atlas, UISprite sprMain, UISprite sprBG, bool InbBgType)
	{
		sprMain.atlas = GetAtals(atlas);
		// An index of 0 means nothing is worn: the "Exit" icon and a class C frame are shown.
		if (GetSlotIndex(code) > 0)
		{
			sprMain.spriteName	= GetSlotString(code, "ItemName", "itemname");
			sprBG.spriteName	= DHReInforce.GetSprClassName((eItemClass)GetSlotInt(code, "Grade", "grade"), InbBgType);
		}
		else
		{
			sprMain.spriteName	= "Exit";
			sprBG.spriteName	= DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
		}

		foreach (DHUIGridBase grid in m_UIGridList)
		{
			if (grid.m_eParts == InPart && grid.gameObject.activeInHierarchy)
			{
				grid.OnReFreshUIGirdBase();
			}
		}
	}

	/// <summary>
	/// Leaves the inventory for the scene it was opened from (DHGlobal.m_BackToSceneName, else
	/// the previous loading scene, else the town) through the short loader scene.
	/// </summary>
	public void BackToScene()
	{
		string sceneName = DHGlobal.m_BackToSceneName;
		if (string.IsNullOrEmpty(sceneName))
		{
			sceneName = DHGlobal.m_PrevLoadingSceneName;
		}
		if (string.IsNullOrEmpty(sceneName))
		{
			sceneName = "DHTown_";
		}
		DHGlobal.m_PrevLoadingSceneName = "DHInventoryScene";
		DHGlobal.m_LoadingSceneName = sceneName;
		SceneManager.LoadScene("DHShortLoaderScene", LoadSceneMode.Additive);
	}

	/// <summary>
	/// A list item was clicked (the payload is its GameObject). In sell selection mode the item's
	/// check mark toggles; while the reinforce popup is open the item is picked as material (or
	/// put back) and the popup's gauge follows; otherwise the item popup of
	/// DHInventoryPopup_Manager opens.
	/// </summary>
	private void OnChangeEquipment(object obj)
	{
		GameObject target = (GameObject)obj;
		DHItem item = target.GetComponent<DHItem>();

		if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.SELECTED_SELL_LIST)
		{
			System.Collections.Generic.List<PartsItem> list = GetSlotList(item.m_Parts);
			if (list != null && item.m_ListSlotIndex >= 0 && item.m_ListSlotIndex < list.Count)
			{
				PartsItem partsItem = list[item.m_ListSlotIndex];
				partsItem.bCheck = !partsItem.bCheck;
				item.m_sprCheckIn.enabled = partsItem.bCheck;
			}
			return;
		}

		DHInventoryPopup_Manager popupManager = (DHInventoryPopup_Manager)FindObjectOfType(typeof(DHInventoryPopup_Manager));
		if (popupManager.m_Popup_Strong.activeInHierarchy)
		{
			OnPickMaterial(popupManager.m_Popup_Strong.GetComponent<DHPopUp_ReInfoce>(), item);
			return;
		}
		popupManager.OnPupUpFromUIGridList(true, item.m_Parts, item.m_ListSlotIndex);
	}

	/// <summary>
	/// A picked material is checked and queued in fMountOfExpArr (refused while the gauge is full,
	/// g_bKeyLock); picked again it is unchecked and taken out, its exp left in RemovePartItemMount.
	/// The checked items are the ones a finished reinforce removes.
	/// </summary>
	private void OnPickMaterial(DHPopUp_ReInfoce strongPopup, DHItem item)
	{
		System.Collections.Generic.List<PartsItem> list = GetSlotList(item.m_Parts);
		if (list == null || item.m_ListSlotIndex < 0 || item.m_ListSlotIndex >= list.Count)
			return;
		DHGlobal global = SingltonBase<DHGlobal>.Instance;
		PartsItem partsItem = list[item.m_ListSlotIndex];
		if (partsItem.bCheck)
		{
			partsItem.bCheck = false;
			global.fMountOfExpArr.Remove(partsItem);
			global.RemovePartItemMount = partsItem.iNeedExp;
		}
		else
		{
			if (global.g_bKeyLock)
				return;
			partsItem.bCheck = true;
			global.fMountOfExpArr.Add(partsItem);
		}
		item.m_sprCheckIn.enabled = partsItem.bCheck;
		strongPopup.OnReinForce_PopUpInfo_Update(partsItem, item.m_ListSlotIndex);
	}

	/// <summary>
	/// The bag list that holds the items of a part (null for a part no list holds).
	/// </summary>
	public static System.Collections.Generic.List<PartsItem> GetSlotList(eParts InPart)
	{
		Aquired_SlotList slots = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList;
		switch (InPart)
		{
			case eParts.HELMET:		return slots.SlotPartItem_Helmet;
			case eParts.SHOULDER:	return slots.SlotPartItem_Soulder;
			case eParts.ARMOR:		return slots.SlotPartItem_Pants;
			case eParts.FOOT:		return slots.SlotPartItem_Foot;
			case eParts.WEAPON:		return slots.SlotPartItem_WP;
			case eParts.NECKLARE:	return slots.SlotPartItem_Necklare;
			case eParts.RING:		return slots.SlotPartItem_Ring;
			case eParts.SHIELD:		return slots.SlotPartItem_Shield;
			case eParts.WING:		return slots.SlotPartItem_Wing;
		}
		return null;
	}

	/// <summary>
	/// The code of a part in the keys of its worn item ("HM" in "W_HM_Index"; null for a part
	/// that is not worn).
	/// </summary>
	public static string PartCode(eParts InPart)
	{
		switch (InPart)
		{
			case eParts.HELMET:		return "HM";
			case eParts.SHOULDER:	return "SH";
			case eParts.ARMOR:		return "PT";
			case eParts.FOOT:		return "FT";
			case eParts.WEAPON:		return "WP";
			case eParts.NECKLARE:	return "NK";
			case eParts.RING:		return "RG";
			case eParts.SHIELD:		return "SD";
			case eParts.WING:		return "WG";
		}
		return null;
	}

	// Keys of a worn part: "W_<CODE>_<Name>" for the warrior, "<code>_<name>_<player index>" for
	// the other hero (e.g. "W_HM_Index" and "hm_index_1"); the archer's shield slot holds her
	// bow ("bow_index_1").
	private string PlayerCode(string code)
	{
		return code == "SD" ? "bow" : code.ToLower();
	}

	public int GetSlotIndex(string code)
	{
		return GetSlotInt(code, "Index", "index");
	}

	private int GetSlotInt(string code, string warriorName, string playerName)
	{
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			return TPlayerPrefs.GetInt("W_" + code + "_" + warriorName, 0);
		return TPlayerPrefs.GetInt(PlayerCode(code) + "_" + playerName + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
	}

	public float GetSlotFloat(string code, string warriorName, string playerName)
	{
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			return TPlayerPrefs.GetFloat("W_" + code + "_" + warriorName, 0);
		return TPlayerPrefs.GetFloat(PlayerCode(code) + "_" + playerName + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
	}

	private string GetSlotString(string code, string warriorName, string playerName)
	{
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			return TPlayerPrefs.GetString("W_" + code + "_" + warriorName, string.Empty);
		return TPlayerPrefs.GetString(PlayerCode(code) + "_" + playerName + "_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
	}
}
