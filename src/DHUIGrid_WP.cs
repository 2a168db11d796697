/*
 * Fills the inventory grid with one card for each acquired weapon of the current character.
 * Sub_Initialize resets the display counter and loads the equipped weapon's attack and defence
 * from player prefs. OnSetUIGridList filters and caps the acquired weapon list and passes each
 * item with its slot index to OnSendDataPoint, which creates and fills the card under the grid.
 * PlayerLv, fAtk and fDef are set by the two setup methods and read by every card.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using UnityEngine;

public class DHUIGrid_WP : DHUIGridBase
{
	protected override void Sub_Initialize()
	{
		nDisplayCount = 0;
		// Raises MaxDisplay to a floor of 30. Higher values are left alone.
		if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
		{
			SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
		}
		switch (DHGlobal.g_CurrentPlayerIndex)
		{
		case PLAYER.WARRIOR:
			// Each stat sums the base key and its _GY key. Other characters keep the previous fAtk
			// and fDef.
			fAtk = TPlayerPrefs.GetFloat("W_WP_Atk") + TPlayerPrefs.GetFloat("W_WP_Atk_GY");
			fDef = TPlayerPrefs.GetFloat("W_WP_Def") + TPlayerPrefs.GetFloat("W_WP_Def_GY");
			break;
		case PLAYER.FEMALE_ARCHER:
			fAtk = TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex) + TPlayerPrefs.GetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex);
			fDef = TPlayerPrefs.GetFloat("wp_def_" + (int)DHGlobal.g_CurrentPlayerIndex) + TPlayerPrefs.GetFloat("wp_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex);
			break;
		}
	}

	public override void OnSetUIGridList()
	{
		SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.WEAPON;
		DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.WEAPON);
		PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		foreach (PartsItem slotPartItem_WP in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP)
		{
			// Items marked for reinforcement are dropped here, before they are counted or their
			// index is looked up.
			if (!slotPartItem_WP.bSelectedForReInforce)
			{
				// IndexOf is a linear scan that returns the first equal entry, so the index is the
				// item's position in this list.
				int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.IndexOf(slotPartItem_WP);
				// The comparison uses the count before the increment. With MaxDisplay 30, the
				// counts 0 to 29 build cards and later items are only counted.
				if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
				{
					OnSendDataPoint(slotPartItem_WP, index);
				}
			}
		}
	}

	public override void OnSendDataPoint(PartsItem InPartitem, int index)
	{
		GameObject sprtBG = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
		OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
		// This lazy setup must give m_InventoryManager a value before GetAtals is called below.
		if (m_InventoryManager == null)
		{
			OnCheckedFirst();
		}
		sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
		sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
		sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;
		// Weapon cards always show attack plus its _GY bonus with one decimal. For example, 20 +
		// 3.5 shows "23.5".
		float fStateValue = InPartitem.Item_Atk + InPartitem.fAtk_GY;
		sprtBG.GetComponent<DHItem>().m_StateVale.text = $"{fStateValue:F1}";
		sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
		sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
		sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(0);
		sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
		sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
		sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
		sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
		sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade);
		sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
		sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
		sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
		// Green when the player level reaches the equip limit, red when it is below. Level 15
		// against a limit of 12 is green.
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
		// repositionNow asks the NGUI grid to relayout its children, so the zeroed localPosition
		// is not the final place.
		m_grid.repositionNow = true;
		m_PanelDragger.ResetPosition();
	}
}
