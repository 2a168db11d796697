/*
 * Button handlers for the equipment slot popup. Each handler reacts to a press by sending an event
 * message to the event process. It then drives the parent DHInventoryPopup_Manager, fetched
 * through transform.parent, to detach, reinforce or class up the item identified by eCurrentParts
 * and iCurrentSlot_Index. Detaching goes to OnOtherPlayersDetach for the female archer and to
 * OnWarriorDetach for every other player.
 */
using System;
using DungeonDLL;
using UnityEngine;

public partial class DHPopUp_Slot : DHPopUpBase, ISoundMessage
{
	/// <summary>
	/// Builds a display name by appending a part-specific suffix from row 1 of ItemNameEndPoint to
	/// the item's content name. For the female archer the shield slot takes the bow suffix.
	/// </summary>
	private string PrintItemName(eParts IneParts, int Item_index)
	{
		string strContentName = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Item_index].strContentName;
		switch (IneParts)
		{
		case eParts.WEAPON:
			return strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].weapon;
		case eParts.SHIELD:
			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
			{
				return strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].bow;
			}
			return strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shield;
		case eParts.HELMET:
			return strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].helmet;
		case eParts.ARMOR:
			return strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].armor;
		case eParts.SHOULDER:
			return strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shoulder;
		case eParts.FOOT:
			return strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].foot;
		case eParts.NECKLARE:
			return strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].necklare;
		case eParts.RING:
			return strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].ring;
		// Wings take their whole name from a separate table and get no suffix.
		case eParts.WING:
			// Indices above 50 are clamped, so 73 reads row 50. Negative indices are not clamped.
			if (Item_index > 50)
			{
				Item_index = 50;
			}
			return DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[Item_index].strContentName;
		default:
			// Any part not listed here, including invalid values, yields "NoName".
			return "NoName";
		}
	}

	private void OnExit_Slot()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// Hides only this popup object.
		base.gameObject.SetActive(false);
	}

	private void OnDetachParts_Slot()
	{
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			OnOtherPlayersDetach(eCurrentParts);
		}
		else
		{
			OnWarriorDetach(eCurrentParts);
		}
	}

	/// <summary>
	/// Takes the warrior's worn item of InParts off: it goes back to the bag list of its part, its
	/// "W_*" keys are cleared (index 0, grade 1) and the slot, the list and the character info
	/// are refreshed.
	/// </summary>
	protected override void OnWarriorDetach(eParts InParts)
	{
		DHInventoryPopup_Manager manager = transform.parent.GetComponent<DHInventoryPopup_Manager>();
		manager.ResetCheckedIn();
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
		string code = DHInventory_Manager.PartCode(InParts);
		System.Collections.Generic.List<PartsItem> list = DHInventory_Manager.GetSlotList(InParts);
		// If the part has no code or bag list, nothing is moved or saved, but the character info
		// is still refreshed.
		if (code != null && list != null)
		{
			// The worn item must be loaded before the empty item overwrites its keys, or it would
			// be lost.
			list.Add(LoadWarriorPart(InParts, code));
			PartsItem empty = new PartsItem();
			empty.Item_Index = 0;
			empty.Item_StrongLv = 0;
			// An empty weapon uses "WP_0" as its name and the other parts use "0".
			empty.Item_Name = (InParts == eParts.WEAPON) ? "WP_0" : "0";
			empty.Item_Name_Content = string.Empty;
			empty.item_Grade = eItemClass.B;
			SaveWarriorPart(code, empty);
			m_InventoryMananer.UpdateSlotSpriteClass(InParts);
			manager.OnExit_PopUp();
		}
		manager.RePreshCharacterInfo();
	}

	private void OnChangeOption_Slot()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST;
		base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnWantToClassUp(eCurrentParts, iCurrentSlot_Index);
		base.transform.parent.GetComponent<DHInventoryPopup_Manager>().RePreshCharacterInfo();
	}

	private void OnMakeStrong_Slot()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// A warrior who has not finished the inventory tutorial gets the tutorial talk. Everyone
		// else gets the touch-all FX highlight.
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			if (!TPlayerPrefs.GetBool("Inventory_tutor", false))
			{
				DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.INVEN_TOUCH_WP_SLOT_STRONG_END);
			}
			else
			{
				base.transform.parent.GetComponent<DHInventoryPopup_Manager>().objFXTouchAllButton.SetActive(true);
			}
		}
		else
		{
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().objFXTouchAllButton.SetActive(true);
		}
		// The assignment sets the static g_bAttachEquip to true as a side effect and passes true.
		int equipmentLevel = DHReInforce.GetEquipmentLevel(eCurrentParts, iCurrentSlot_Index, DHReInforce.g_bAttachEquip = true);
		// Above iMAX the item goes to class up instead of reinforcement. For example, with iMAX
		// 10, level 11 opens class up and level 10 opens the reinforce popup.
		if (equipmentLevel >= iMAX + 1)
		{
			SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST;
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnWantToClassUp(eCurrentParts, iCurrentSlot_Index);
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST;
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReInfocePopUpShow(eCurrentParts, iCurrentSlot_Index);
		}
		base.transform.parent.GetComponent<DHInventoryPopup_Manager>().ResetCheckedIn();
		base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnSelectedRefreshUIGrid();
		base.transform.parent.GetComponent<DHInventoryPopup_Manager>().RePreshCharacterInfo();
	}
}
