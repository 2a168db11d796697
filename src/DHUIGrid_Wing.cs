/*
 * Fills the inventory grid with one card for each acquired wing of the current character.
 * Sub_Initialize loads the equipped wing's attack and defence and resets the display counter.
 * OnSetUIGridList skips items marked for reinforcement, caps the count at MaxDisplay and hands
 * each item to OnSendDataPoint, which sets icons, stats, level labels and atlas before parenting
 * the card to the grid. PlayerLv, fAtk and fDef are shared state that both setup methods fill
 * before any card is built.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class DHUIGrid_Wing : DHUIGridBase
{
	protected override void Sub_Initialize()
	{
		// Raises MaxDisplay to at least 30. A larger stored value is left as it is.
		if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
		{
			SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
		}
		nDisplayCount = 0;
		switch (DHGlobal.g_CurrentPlayerIndex)
		{
		case PLAYER.WARRIOR:
			// Sum of the base key and its _GY key. Characters other than these two leave fAtk and
			// fDef unchanged.
			fAtk = TPlayerPrefs.GetFloat("W_WG_Atk") + TPlayerPrefs.GetFloat("W_WG_Atk_GY");
			fDef = TPlayerPrefs.GetFloat("W_WG_Def") + TPlayerPrefs.GetFloat("W_WG_Def_GY");
			break;
		case PLAYER.FEMALE_ARCHER:
			fAtk = TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex) + TPlayerPrefs.GetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex);
			fDef = TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex) + TPlayerPrefs.GetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex);
			break;
		}
	}

	public override void OnSetUIGridList()
	{
		SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.WING;
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.WING);
		PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		foreach (PartsItem slotPartItem_Wing in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing)
		{
			int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.IndexOf(slotPartItem_Wing);
			// && short-circuits, so items marked for reinforcement are not counted. The
			// post-increment tests the old count, so MaxDisplay 30 lets counts 0 to 29 through.
			if (!slotPartItem_Wing.bSelectedForReInforce && SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
			{
				OnSendDataPoint(slotPartItem_Wing, index);
			}
		}
	}

	public override void OnSendDataPoint(PartsItem InPartitem, int index)
	{
		GameObject sprtBG = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
		// The attack and defence icon sprites are set before OnAtkDefSignal receives the card.
		sprtBG.GetComponent<DHItem>().m_Atk.spriteName = "damage";
		sprtBG.GetComponent<DHItem>().m_Def.spriteName = "armor";
		sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
		sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
		OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
		// Shows the larger stat with one decimal. On a tie, such as 5 attack and 5 defence, the
		// attack branch shows 5 + fAtk_GY.
		if (InPartitem.Item_Atk < InPartitem.Item_Def)
		{
			float fStateValue = InPartitem.Item_Def + InPartitem.fDef_GY;
			sprtBG.GetComponent<DHItem>().m_StateVale.text = $"{fStateValue:F1}";
		}
		else
		{
			float fStateValue = InPartitem.Item_Atk + InPartitem.fAtk_GY;
			sprtBG.GetComponent<DHItem>().m_StateVale.text = $"{fStateValue:F1}";
		}
		if (m_loadInventoryText == null)
		{
			Debug.Log("NULL 이나와서 다시 해주었다" + m_InventoryManager);
		}
		if (m_InventoryManager == null)
		{
			OnCheckedFirst();
		}
		// This is the same test as above, so the label always matches the value shown.
		if (InPartitem.Item_Atk < InPartitem.Item_Def)
		{
			sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
		}
		else
		{
			sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
		}
		sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
		sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
		sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;
		if (m_InventoryManager == null)
		{
			OnCheckedFirst();
		}
		// GetAtals depends on m_InventoryManager, which OnCheckedFirst supplies when it is still
		// null.
		sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(8);
		sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
		sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
		sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
		sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade);
		sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
		sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
		sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
		// Green when PlayerLv is at least iEquipLimitLV, red otherwise. Level 7 against a limit of
		// 8 is red.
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
		// the grid's parent. repositionNow has NGUI place it, and the panel position is reset
		// after each card.
		sprtBG.transform.parent = m_grid.transform;
		sprtBG.transform.localScale = Vector3.one;
		sprtBG.transform.localPosition = Vector3.zero;
		sprtBG.transform.localRotation = Quaternion.identity;
		sprtBG.layer = m_grid.transform.parent.gameObject.layer;
		m_grid.repositionNow = true;
		m_PanelDragger.ResetPosition();
	}
}
