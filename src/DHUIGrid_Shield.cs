/*
 * Fills the inventory grid with one card for each acquired shield of the current character.
 * Sub_Initialize resets the display counter and loads the equipped shield's attack and defence
 * from player prefs. OnSetUIGridList walks the acquired shield list, skips items marked for
 * reinforcement, stops after MaxDisplay cards and passes each remaining item to OnSendDataPoint.
 * OnSendDataPoint builds the card, fills it and parents it to the grid. The fAtk, fDef and
 * PlayerLv values are shared across these calls, so both setup methods must run before any card is
 * built.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using UnityEngine;

public class DHUIGrid_Shield : DHUIGridBase
{
	protected override void Sub_Initialize()
	{
		// MaxDisplay is raised to at least 30 and never lowered, so a larger stored value stays.
		if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
		{
			SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
		}
		nDisplayCount = 0;
		switch (DHGlobal.g_CurrentPlayerIndex)
		{
		case PLAYER.WARRIOR:
			// Each stat is the base key plus its _GY key. Any character other than these two
			// leaves fAtk and fDef unchanged.
			fAtk = TPlayerPrefs.GetFloat("W_SD_Atk") + TPlayerPrefs.GetFloat("W_SD_Atk_GY");
			fDef = TPlayerPrefs.GetFloat("W_SD_Def") + TPlayerPrefs.GetFloat("W_SD_Def_GY");
			break;
		case PLAYER.FEMALE_ARCHER:
			fAtk = TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex) + TPlayerPrefs.GetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex);
			fDef = TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex) + TPlayerPrefs.GetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex);
			break;
		}
	}

	public override void OnSetUIGridList()
	{
		SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.SHIELD;
		DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.SHIELD);
		PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		foreach (PartsItem slotPartItem_Shield in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield)
		{
			// IndexOf scans the list again for each item and returns the first equal entry, giving
			// the card its slot position.
			int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.IndexOf(slotPartItem_Shield);
			// The && short-circuits, so items marked for reinforcement are skipped without being
			// counted. The post-increment compares before adding, so with MaxDisplay at 30 the
			// counts 0 to 29 pass and at most 30 cards are built. The counter is reset only in
			// Sub_Initialize.
			if (!slotPartItem_Shield.bSelectedForReInforce && SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
			{
				OnSendDataPoint(slotPartItem_Shield, index);
			}
		}
	}

	public override int OnGetCSVDataById(int id)
	{
		int result = -1;
		// The scan starts at row 1, so row 0 is never matched. The first matching row wins, and -1
		// means no row has the id.
		for (int i = 1; i < MAX_ITEM; i++)
		{
			if (DHGlobal.s_ScriptCSVPool.ItemShield[i].iID == id)
			{
				result = i;
				break;
			}
		}
		return result;
	}

	public override void OnSendDataPoint(PartsItem InPartitem, int index)
	{
		GameObject sprtBG = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
		OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
		// OnCheckedFirst must set m_InventoryManager before GetAtals is called further down. It
		// runs only when the field is still null.
		if (m_InventoryManager == null)
		{
			OnCheckedFirst();
		}
		// The card shows the larger stat. On a tie, for example 12 attack and 12 defence, the
		// attack branch runs and shows 12 + fAtk_GY.
		if (InPartitem.Item_Def > InPartitem.Item_Atk)
		{
			float fStateValue = InPartitem.Item_Def + InPartitem.fDef_GY;
			sprtBG.GetComponent<DHItem>().m_StateVale.text = $"{fStateValue:F1}";
			sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
		}
		else
		{
			float fStateValue = InPartitem.Item_Atk + InPartitem.fAtk_GY;
			sprtBG.GetComponent<DHItem>().m_StateVale.text = $"{fStateValue:F1}";
			sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
		}
		sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
		sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
		sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;
		sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(4);
		sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
		sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
		sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
		sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
		sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade);
		sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
		sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
		sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
		sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
		// The level label is green when the player meets the equip limit and red otherwise. Level
		// 10 against a limit of 10 is green.
		if (PlayerLv >= InPartitem.iEquipLimitLV)
		{
			sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0f, 1f, 0f, 1f);
		}
		else
		{
			sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1f, 0f, 0f, 1f);
		}
		sprtBG.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;
		sprtBG.transform.parent = m_grid.transform;
		sprtBG.transform.localScale = Vector3.one;
		sprtBG.transform.localPosition = Vector3.zero;
		sprtBG.transform.localRotation = Quaternion.identity;
		sprtBG.layer = m_grid.transform.parent.gameObject.layer;
		// repositionNow makes the NGUI grid lay out its children again, so the zeroed local
		// position is only a starting point.
		m_grid.repositionNow = true;
		m_PanelDragger.ResetPosition();
	}
}
