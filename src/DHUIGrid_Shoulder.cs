/*
 * Fills the inventory grid with one card for each acquired shoulder piece of the current
 * character. Sub_Initialize loads the equipped piece's attack and defence and resets the counter.
 * OnSetUIGridList filters and caps the list and hands each item to OnSendDataPoint, which builds
 * the card under the grid. The shared fAtk, fDef and PlayerLv values must be set before cards are
 * built.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using UnityEngine;

public class DHUIGrid_Shoulder : DHUIGridBase
{
	protected override void Sub_Initialize()
	{
		nDisplayCount = 0;
		// This is a floor of 30 only; a larger MaxDisplay is kept.
		if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
		{
			SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
		}
		switch (DHGlobal.g_CurrentPlayerIndex)
		{
		case PLAYER.WARRIOR:
			// Base value plus its _GY key. For characters other than these two, the previous fAtk
			// and fDef remain.
			fDef = TPlayerPrefs.GetFloat("W_SH_Def") + TPlayerPrefs.GetFloat("W_SH_Def_GY");
			fAtk = TPlayerPrefs.GetFloat("W_SH_Atk") + TPlayerPrefs.GetFloat("W_SH_Atk_GY");
			break;
		case PLAYER.FEMALE_ARCHER:
			fAtk = TPlayerPrefs.GetFloat("sh_atk_" + (int)DHGlobal.g_CurrentPlayerIndex) + TPlayerPrefs.GetFloat("sh_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex);
			fDef = TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex) + TPlayerPrefs.GetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex);
			break;
		}
	}

	public override void OnSetUIGridList()
	{
		SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.SHOULDER;
		DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.SHOULDER);
		// OnSendDataPoint reads PlayerLv for each card's level label, so it has to be loaded
		// before the loop.
		PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		foreach (PartsItem slotPartItem_Soulder in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder)
		{
			int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.IndexOf(slotPartItem_Soulder);
			// Reinforcement-marked items are skipped before the counter moves, because &&
			// short-circuits. The check uses the value before the increment, so MaxDisplay 30
			// allows counts 0 to 29.
			if (!slotPartItem_Soulder.bSelectedForReInforce && SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
			{
				OnSendDataPoint(slotPartItem_Soulder, index);
			}
		}
	}

	public override void OnSendDataPoint(PartsItem InPartitem, int index)
	{
		GameObject sprtBG = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
		OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
		// OnCheckedFirst has to fill m_InventoryManager before GetAtals below. It runs only for a
		// card that finds it null.
		if (m_InventoryManager == null)
		{
			OnCheckedFirst();
		}
		// Shoulder cards always show defence plus its _GY bonus with one decimal, whatever the
		// attack is. For example, 8 + 2 shows "10.0".
		float fStateValue = InPartitem.Item_Def + InPartitem.fDef_GY;
		sprtBG.GetComponent<DHItem>().m_StateVale.text = $"{fStateValue:F1}";
		sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
		sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
		sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
		sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;
		sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(2);
		sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
		sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
		sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
		sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
		sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
		sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade);
		sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
		sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
		sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
		// Green when PlayerLv is at least the equip limit, red otherwise. Level 9 against a limit
		// of 10 is red.
		if (PlayerLv >= InPartitem.iEquipLimitLV)
		{
			sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0f, 1f, 0f, 1f);
		}
		else
		{
			sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1f, 0f, 0f, 1f);
		}
		sprtBG.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;
		// The card is parented under the grid with a unit local transform and takes the layer of
		// the grid's parent. repositionNow then has NGUI lay it out.
		sprtBG.transform.parent = m_grid.transform;
		sprtBG.transform.localScale = Vector3.one;
		sprtBG.transform.localPosition = Vector3.zero;
		sprtBG.transform.localRotation = Quaternion.identity;
		sprtBG.layer = m_grid.transform.parent.gameObject.layer;
		m_grid.repositionNow = true;
		m_PanelDragger.ResetPosition();
	}
}
