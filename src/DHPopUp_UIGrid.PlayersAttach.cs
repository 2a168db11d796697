/*
 * Equips the inventory item the popup has selected onto one body slot of the current player. The
 * handler picks a branch by eCurrentParts. Each branch first refuses an item whose level limit is
 * above PlayerLv. It then moves any item already saved for that slot back into the shared
 * acquired-item list in DHGlobal, writes every field of the selected item into TPlayerPrefs under
 * part-specific keys ending in the player index, and removes the selected item from the list.
 * Last, it asks the parent DHInventoryPopup_Manager to refresh that part, close the popup and
 * redraw the character info. The list, the selected index and the saved keys are shared, so the
 * read-back, save and remove steps must keep their order.
 */
using UnityEngine;

public partial class DHPopUp_UIGrid : DHPopUpBase,ISoundMessage {	
/// <summary>
/// Preconditions: eCurrentParts names the slot, and iCurrentSlot_Index indexes an existing entry of
/// that part's acquired list; neither is checked. The popup's parent must carry a
/// DHInventoryPopup_Manager, because every branch calls into it through GetComponent, and a missing
/// component makes those calls fail on null. An early return for the level limit or the weapon
/// property leaves the list and the saved keys untouched and skips the final character refresh. A
/// part value with no matching case changes nothing, but it still sends the event and refreshes.
/// </summary>
protected override void OnAttachPartsToSlot_Players()
	{
		// The equip event is sent before any check, so it goes out even when the level limit or
		// the weapon property check later refuses the item.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS); //착용 버튼 클릭 이벤트 처리
        // Holds the rebuilt, previously worn item. It stays null when the slot's saved index reads
        // 0 or the branch returns early.
        PartsItem pi = null;
		// Each case works on its own list inside g_Aquired_SlotList and its own key prefix: ARMOR
		// maps to SlotPartItem_Pants with "pt_", and SHIELD maps to SlotPartItem_Shield with
		// "bow_". All keys end with (int)DHGlobal.g_CurrentPlayerIndex, so every player has a
		// separate set.
		switch(eCurrentParts)
		{
		// Helmet branch: list SlotPartItem_Helmet, key prefix "hm_", view refresh
		// OnReFresh_HelmetCheck.
		case eParts.HELMET:		
			// The item is refused only when its limit is strictly greater than PlayerLv. Example:
			// limit 10 with PlayerLv 9 gives 10 > 9 and returns; limit 10 with PlayerLv 10 passes.
			if(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].iEquipLimitLV > PlayerLv)
			{
                // The limit label's GameObject must carry an Animation component; otherwise
                // GetComponent yields null and this call fails before the manager is told.
                uilabel_LimitLv.gameObject.GetComponent<Animation>().Play("ScaleInOutAnim");
			   // Lets the inventory manager give its own level-limit feedback. The return that
			   // follows skips the read-back, the save, the list change, closing the popup and the
			   // final RePreshCharacterInfo, so a refused equip leaves everything as it was apart
			   // from the event already sent.
			   transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// The saved index doubles as the occupied flag. The key is prefix plus player index,
			// so with player index 1 this reads "hm_index_1". A key never written returns the
			// default 0, so a first equip on this slot puts nothing back into the list.
			if(TPlayerPrefs.GetInt( "hm_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
			{
				// Rebuilds the worn helmet from its saved keys. This returns it to the inventory
				// list instead of losing it when the new item overwrites the same keys below.
				pi = new PartsItem();
				pi.InPart = eParts.HELMET;
				pi.Item_Index = TPlayerPrefs.GetInt("hm_index_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_StrongLv = TPlayerPrefs.GetInt("hm_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// PowerUp is first read here as an int from "hm_p_". A later line reads the same
				// key as a float, and that later value is the one the item keeps.
				pi.PowerUp = TPlayerPrefs.GetInt("hm_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_AddHP = TPlayerPrefs.GetFloat("hm_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Atk = TPlayerPrefs.GetFloat("hm_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.Item_Def = TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.Item_CriDamageRatio = TPlayerPrefs.GetFloat("hm_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.Item_CritiRatio = TPlayerPrefs.GetFloat("hm_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.Item_Name = TPlayerPrefs.GetString("hm_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.Item_EquipValue = TPlayerPrefs.GetFloat("hm_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name_Content = TPlayerPrefs.GetString("hm_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				// The grade is stored as the int value of eItemClass and cast back here. A missing
				// key gives the enum member whose value is 0.
				pi.item_Grade = (eItemClass)TPlayerPrefs.GetInt("hm_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iNeedExp = TPlayerPrefs.GetInt("hm_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Price = TPlayerPrefs.GetInt("hm_price_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.fRecoveryHp = TPlayerPrefs.GetFloat("hm_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.iEquipLimitLV = TPlayerPrefs.GetInt("hm_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iZone = TPlayerPrefs.GetInt("hm_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iAddExp = TPlayerPrefs.GetInt("hm_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// This float read of "hm_p_" replaces the int read above. It matches the SetFloat
				// calls that write this key further down.
				pi.PowerUp = TPlayerPrefs.GetFloat("hm_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtkSpeed = TPlayerPrefs.GetFloat("hm_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fMoveSpeed = TPlayerPrefs.GetFloat("hm_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtk_GY = TPlayerPrefs.GetFloat("hm_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.fDef_GY = TPlayerPrefs.GetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				// The count key puts "cn_" before the part prefix ("cn_hm_gy_1" for player 1),
				// unlike every other key. Loads and saves must use this exact spelling or the
				// value reads back as 0.
				pi.iCN_GY = TPlayerPrefs.GetInt("cn_hm_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				// Add appends at the end, so entries before it keep their positions and
				// iCurrentSlot_Index still points at the selected item. Example: [A,B,C] with
				// index 1 selects B; adding the worn X gives [A,B,C,X], and index 1 is still B.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(pi);
			}
			// From here on, the selected item's fields overwrite the slot's saved keys. These are
			// the same keys the read-back block loads, so the next equip on this slot can rebuild
			// this item in turn.
			TPlayerPrefs.SetInt("hm_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("hm_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].iZone);
			// Writing the item's Item_Index makes the next call see the slot as occupied, but only
			// if that index is above 0. A stored 0 reads as an empty slot.
			TPlayerPrefs.SetInt ("hm_index_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt ("hm_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat ("hm_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat ("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat ("hm_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat ("hm_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString ("hm_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString ("hm_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_Name_Content);
			TPlayerPrefs.SetInt ("hm_price_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat ("hm_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_AddHP);
			// The grade enum is saved as its int, matching the cast on the read-back side.
			TPlayerPrefs.SetInt ("hm_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,(int)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetFloat ("hm_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_EquipValue);
			// PowerUp is saved as a float, and the same key is written again below with the same
			// value.
			TPlayerPrefs.SetFloat ("hm_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat ("hm_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt ("hm_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt ("hm_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("hm_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("hm_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("hm_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("hm_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt ("cn_hm_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].iCN_GY);
			// Clears the reinforcement-selection flag on the outgoing entry before it leaves the
			// list. Among the branches, only helmet and armor do this.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].bSelectedForReInforce = false;
			// Removal must come after every save, because the saves reach the item through
			// iCurrentSlot_Index. Removing first would shift later entries down, and the saves
			// would copy the neighbour. Remove is handed the element itself, so unless PartsItem
			// overrides Equals, that very object is taken out. Example: [A,B,C,X] becomes [A,C,X].
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Remove(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index]);
			// The manager refreshes its helmet view from the changed list and keys before the
			// popup is closed.
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnReFresh_HelmetCheck();
			// The popup closes only on this success path. A refused item returns earlier and
			// leaves the popup open.
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
			
		// Shoulder branch: the same sequence with list SlotPartItem_Soulder, prefix "sh_" and
		// OnReFresh_ShoulderCheck. Unlike the helmet branch, it leaves bSelectedForReInforce on
		// the outgoing entry as it is.
		case eParts.SHOULDER:
			// Strict comparison again: a shoulder item with limit 15 is refused at PlayerLv 14 and
			// accepted at 15 or above.
			if(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].iEquipLimitLV > PlayerLv)
			{
                uilabel_LimitLv.gameObject.GetComponent<Animation>().Play("ScaleInOutAnim");
			   // Manager-side level feedback. The return below keeps the list, the "sh_" keys and
			   // the popup as they were.
			   transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// Occupied check on "sh_index_" plus player index. Any value above 0 means a shoulder
			// item is saved and must be handed back before it is overwritten.
			if(TPlayerPrefs.GetInt( "sh_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
			{
				// Rebuilds the worn shoulder item from the "sh_" keys so it reappears in the
				// inventory list.
				pi = new PartsItem();
				pi.InPart = eParts.SHOULDER;
				pi.Item_Index = TPlayerPrefs.GetInt("sh_index_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_StrongLv = TPlayerPrefs.GetInt("sh_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// The int read of "sh_p_" is replaced by the float read of the same key further
				// down, and the float value is the one kept.
				pi.PowerUp = TPlayerPrefs.GetInt("sh_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_AddHP = TPlayerPrefs.GetFloat("sh_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Atk = TPlayerPrefs.GetFloat("sh_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Def = TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CriDamageRatio = TPlayerPrefs.GetFloat("sh_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CritiRatio = TPlayerPrefs.GetFloat("sh_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name = TPlayerPrefs.GetString("sh_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.Item_EquipValue = TPlayerPrefs.GetFloat("sh_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name_Content = TPlayerPrefs.GetString("sh_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				// Grade comes back as the stored int cast to eItemClass.
				pi.item_Grade = (eItemClass)TPlayerPrefs.GetInt("sh_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iNeedExp = TPlayerPrefs.GetInt("sh_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Price = TPlayerPrefs.GetInt("sh_price_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.fRecoveryHp = TPlayerPrefs.GetFloat("sh_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.iEquipLimitLV = TPlayerPrefs.GetInt("sh_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iZone = TPlayerPrefs.GetInt("sh_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iAddExp = TPlayerPrefs.GetInt("sh_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// The final PowerUp value comes from this float read, which matches how the key is
				// saved.
				pi.PowerUp = TPlayerPrefs.GetFloat("sh_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtkSpeed = TPlayerPrefs.GetFloat("sh_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fMoveSpeed = TPlayerPrefs.GetFloat("sh_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtk_GY = TPlayerPrefs.GetFloat("sh_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.fDef_GY = TPlayerPrefs.GetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				// The shoulder count key is "cn_sh_gy_" plus player index, with the "cn_" placed
				// first.
				pi.iCN_GY = TPlayerPrefs.GetInt("cn_sh_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				// Appending keeps iCurrentSlot_Index aimed at the selected shoulder item. Example:
				// with 2 entries and index 0 selected, the worn one lands at index 2, and index 0
				// is unchanged.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(pi);
			}
			// The saves copy the selected item into the same "sh_" key set the read-back block
			// loads, so the two sides stay symmetric.
			TPlayerPrefs.SetInt("sh_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("sh_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].iZone);
			// The item's own Item_Index becomes the occupied flag for the next equip; it must be
			// above 0 for that check to treat the slot as worn.
			TPlayerPrefs.SetInt ("sh_index_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt ("sh_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat ("sh_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat ("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat ("sh_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat ("sh_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString ("sh_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString ("sh_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_Name_Content);
			// Saved as the int value of the grade enum.
			TPlayerPrefs.SetInt ("sh_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,(int)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetInt ("sh_price_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat ("sh_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetFloat ("sh_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_EquipValue);
			// PowerUp is saved as a float here and saved again with the same value below.
			TPlayerPrefs.SetFloat ("sh_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat ("sh_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt ("sh_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt ("sh_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("sh_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("sh_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("sh_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("sh_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt ("cn_sh_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].iCN_GY);
			// Runs last among the list operations, because every save above reads through
			// iCurrentSlot_Index, which would point at a different entry after removal.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Remove(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index]);
			// Refreshes the manager's shoulder view, then the popup is closed.
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnReFresh_ShoulderCheck();
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
			
		// ARMOR works on SlotPartItem_Pants with the "pt_" prefix. It is one of three branches,
		// with FOOT and WING, that also carry Item_NormalName, under "pt_itemnormalname_" plus
		// player index.
		case eParts.ARMOR:
			// Same strict level rule: armor with limit 20 is refused at PlayerLv 19.
			if(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].iEquipLimitLV > PlayerLv)
			{
                uilabel_LimitLv.gameObject.GetComponent<Animation>().Play("ScaleInOutAnim");
			   // Manager-side feedback for the level limit. The return below leaves the armor list
			   // and keys as they were.
			   transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// An armor index above 0 under "pt_index_" plus player index marks a saved armor piece
			// that must be returned to the list first.
			if(TPlayerPrefs.GetInt( "pt_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)			
			{
				// Rebuilds the worn armor from the "pt_" keys, including the normal name that the
				// helmet, shoulder and weapon branches neither read nor write.
				pi = new PartsItem();
				pi.InPart = eParts.ARMOR;
				pi.Item_Index = TPlayerPrefs.GetInt("pt_index_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_StrongLv = TPlayerPrefs.GetInt("pt_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// This int read is replaced by the float read of "pt_p_" below.
				pi.PowerUp = TPlayerPrefs.GetInt("pt_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_AddHP = TPlayerPrefs.GetFloat("pt_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Atk = TPlayerPrefs.GetFloat("pt_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Def = TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CriDamageRatio = TPlayerPrefs.GetFloat("pt_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CritiRatio = TPlayerPrefs.GetFloat("pt_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name = TPlayerPrefs.GetString("pt_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				// Read only in the armor, foot and wing branches, because only they save this key.
				pi.Item_NormalName = TPlayerPrefs.GetString("pt_itemnormalname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.Item_EquipValue = TPlayerPrefs.GetFloat("pt_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name_Content = TPlayerPrefs.GetString("pt_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.item_Grade = (eItemClass)TPlayerPrefs.GetInt("pt_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iNeedExp = TPlayerPrefs.GetInt("pt_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Price = TPlayerPrefs.GetInt("pt_price_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.fRecoveryHp = TPlayerPrefs.GetFloat("pt_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.iEquipLimitLV = TPlayerPrefs.GetInt("pt_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iZone = TPlayerPrefs.GetInt("pt_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iAddExp = TPlayerPrefs.GetInt("pt_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// The float read that sets the final PowerUp for the returned armor.
				pi.PowerUp = TPlayerPrefs.GetFloat("pt_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtkSpeed = TPlayerPrefs.GetFloat("pt_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fMoveSpeed = TPlayerPrefs.GetFloat("pt_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtk_GY = TPlayerPrefs.GetFloat("pt_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.fDef_GY = TPlayerPrefs.GetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.iCN_GY = TPlayerPrefs.GetInt("cn_pt_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				// Appending to SlotPartItem_Pants keeps the selected index stable for the saves
				// that follow.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(pi);
			}
			// The saved "pt_" keys now describe the selected armor. This is the same key set the
			// read-back block uses, so the next swap can rebuild it.
			TPlayerPrefs.SetInt("pt_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("pt_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt ("pt_index_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt ("pt_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat ("pt_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat ("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat ("pt_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat ("pt_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString ("pt_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetFloat ("pt_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_AddHP);
			// The normal name is saved so a later swap can restore it through the read above.
			TPlayerPrefs.SetString ("pt_itemnormalname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_NormalName);
			TPlayerPrefs.SetFloat ("pt_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetString ("pt_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_Name_Content);
			TPlayerPrefs.SetInt ("pt_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,(int)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].item_Grade);
			// The first of two identical float writes to "pt_p_".
			TPlayerPrefs.SetFloat ("pt_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetInt ("pt_price_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat ("pt_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt ("pt_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt ("pt_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("pt_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("pt_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("pt_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].PowerUp);
			// Clearing the flag mid-save changes none of the values written around it. The entry
			// still leaves the list with the flag false.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].bSelectedForReInforce = false;
			TPlayerPrefs.SetFloat("pt_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt ("cn_pt_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].iCN_GY);
			// Removed only after all "pt_" saves, since those saves index the list through
			// iCurrentSlot_Index.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Remove(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index]);
			// Refreshes the manager's armor view before the popup is closed.
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnReFresh_ArmorCheck();
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
			
		// Weapon branch: list SlotPartItem_WP, prefix "wp_", refresh OnReFresh_WeaponCheck. It is
		// the only branch with a second refusal condition.
		case eParts.WEAPON:
			// A weapon is refused when its limit is above PlayerLv, for example limit 30 against
			// PlayerLv 29.
			if(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].iEquipLimitLV > PlayerLv)
			{
                uilabel_LimitLv.gameObject.GetComponent<Animation>().Play("ScaleInOutAnim");
			   // Level feedback from the manager. The weapon property check below is never reached
			   // in this case.
			   transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// A weapon whose m_WEAPONE_PROPERTY is anything but NOTHING is refused with the
			// manager's warning popup. This check runs after the level check, so an under-level
			// weapon with a property shows the level feedback instead.
			if(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].m_WEAPONE_PROPERTY != WEAPONE_PROPERTY.NOTHING)
			{
			   // The return after the warning leaves the weapon list, the "wp_" keys and the popup
			   // as they were, and skips the final character refresh.
			   transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnWarningPopUp();
				return;
			}
			// Occupied check on "wp_index_" plus player index. A positive value means a weapon is
			// saved and goes back to the list before being overwritten.
			if(TPlayerPrefs.GetInt( "wp_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
			{
				// Rebuilds the worn weapon from the "wp_" keys. It never reads m_WEAPONE_PROPERTY,
				// so the returned weapon keeps whatever value a new PartsItem starts with.
				pi = new PartsItem();
				pi.InPart = eParts.WEAPON;
				pi.Item_Index = TPlayerPrefs.GetInt("wp_index_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_StrongLv = TPlayerPrefs.GetInt("wp_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// Replaced later by the float read of "wp_p_".
				pi.PowerUp = TPlayerPrefs.GetInt("wp_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_AddHP = TPlayerPrefs.GetFloat("wp_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				// iZone is read here and again from the same key further down; both reads give the
				// same value, and the later one stands.
				pi.iZone = TPlayerPrefs.GetInt("wp_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_Atk = TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Def = TPlayerPrefs.GetFloat("wp_def_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CriDamageRatio = TPlayerPrefs.GetFloat("wp_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CritiRatio = TPlayerPrefs.GetFloat("wp_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name = TPlayerPrefs.GetString("wp_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.Item_EquipValue = TPlayerPrefs.GetFloat("wp_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name_Content = TPlayerPrefs.GetString("wp_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.item_Grade = (eItemClass)TPlayerPrefs.GetInt("wp_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iNeedExp = TPlayerPrefs.GetInt("wp_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Price = TPlayerPrefs.GetInt("wp_price_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// The float read that decides the returned weapon's PowerUp.
				pi.PowerUp = TPlayerPrefs.GetFloat("wp_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fRecoveryHp = TPlayerPrefs.GetFloat("wp_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.iEquipLimitLV = TPlayerPrefs.GetInt("wp_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iZone = TPlayerPrefs.GetInt("wp_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iAddExp = TPlayerPrefs.GetInt("wp_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.fAtkSpeed = TPlayerPrefs.GetFloat("wp_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fMoveSpeed = TPlayerPrefs.GetFloat("wp_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtk_GY = TPlayerPrefs.GetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.fDef_GY = TPlayerPrefs.GetFloat("wp_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.iCN_GY = TPlayerPrefs.GetInt("cn_wp_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				// Appending the returned weapon keeps iCurrentSlot_Index on the selected one.
				// Example: [S0,S1] with index 1 becomes [S0,S1,W], and index 1 is still S1.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(pi);
			}
			// The "wp_" saves copy the selected weapon field by field into the same keys the
			// read-back block loads.
			TPlayerPrefs.SetInt("wp_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("wp_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].iZone);
			// The new Item_Index makes the next weapon equip treat this slot as occupied, provided
			// it is above 0.
			TPlayerPrefs.SetInt ("wp_index_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt ("wp_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat ("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat ("wp_def_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat ("wp_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat ("wp_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString ("wp_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString ("wp_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_Name_Content);
			// Grade saved as its int.
			TPlayerPrefs.SetInt ("wp_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,(int)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetFloat ("wp_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetInt ("wp_price_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat ("wp_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_EquipValue);
			// The first of two equal float writes to "wp_p_".
			TPlayerPrefs.SetFloat ("wp_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat ("wp_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt ("wp_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt ("wp_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("wp_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("wp_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("wp_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("wp_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt ("cn_wp_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].iCN_GY);
			// Taken out of the list after every save, because the saves read through
			// iCurrentSlot_Index.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Remove(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index]);
			// Refreshes the manager's weapon view, then the popup is closed.
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnReFresh_WeaponCheck();
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Necklace branch: list SlotPartItem_Necklare, prefix "nk_", refresh
		// OnReFresh_NeclareCheck.
		case eParts.NECKLARE:
			// Strict level rule: a necklace with limit 12 is refused at PlayerLv 11 and accepted
			// at 12.
			if(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].iEquipLimitLV > PlayerLv)
			{
                uilabel_LimitLv.gameObject.GetComponent<Animation>().Play("ScaleInOutAnim");
			   // Manager-side feedback. The return keeps the necklace list and keys as they were.
			   transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// "nk_index_" plus player index above 0 means a necklace is saved and must be handed
			// back first.
			if(TPlayerPrefs.GetInt( "nk_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
			{
				// Rebuilds the worn necklace from the "nk_" keys.
				pi = new PartsItem();
				pi.InPart = eParts.NECKLARE;
				pi.Item_Index = TPlayerPrefs.GetInt("nk_index_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_StrongLv = TPlayerPrefs.GetInt("nk_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// The int PowerUp read is replaced by the float read below.
				pi.PowerUp = TPlayerPrefs.GetInt("nk_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_AddHP = TPlayerPrefs.GetFloat("nk_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				// iZone is read twice from "nk_zone_"; the second read repeats the same value.
				pi.iZone = TPlayerPrefs.GetInt("nk_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_Atk = TPlayerPrefs.GetFloat("nk_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Def = TPlayerPrefs.GetFloat("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CriDamageRatio = TPlayerPrefs.GetFloat("nk_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CritiRatio = TPlayerPrefs.GetFloat("nk_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name = TPlayerPrefs.GetString("nk_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.Item_EquipValue = TPlayerPrefs.GetFloat("nk_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name_Content = TPlayerPrefs.GetString("nk_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.item_Grade = (eItemClass)TPlayerPrefs.GetInt("nk_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iNeedExp = TPlayerPrefs.GetInt("nk_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Price = TPlayerPrefs.GetInt("nk_price_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.fRecoveryHp = TPlayerPrefs.GetFloat("nk_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				// Final PowerUp for the returned necklace, read as a float, which matches the save
				// side.
				pi.PowerUp = TPlayerPrefs.GetFloat("nk_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.iEquipLimitLV = TPlayerPrefs.GetInt("nk_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iZone = TPlayerPrefs.GetInt("nk_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iAddExp = TPlayerPrefs.GetInt("nk_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.fAtkSpeed = TPlayerPrefs.GetFloat("nk_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fMoveSpeed = TPlayerPrefs.GetFloat("nk_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtk_GY = TPlayerPrefs.GetFloat("nk_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.fDef_GY = TPlayerPrefs.GetFloat("nk_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.iCN_GY = TPlayerPrefs.GetInt("cn_nk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				// Appending leaves iCurrentSlot_Index on the selected necklace.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Add(pi);
			}
			// The "nk_" saves overwrite the worn necklace's keys with the selected item, using the
			// same key set the read-back block loads.
			TPlayerPrefs.SetInt("nk_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("nk_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt ("nk_index_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt ("nk_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat ("nk_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat ("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat ("nk_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat ("nk_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetFloat ("nk_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetString ("nk_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString ("nk_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_Name_Content);
			// Grade stored as the enum's int value.
			TPlayerPrefs.SetInt ("nk_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,(int)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetInt ("nk_price_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat ("nk_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_EquipValue);
			// "nk_p_" is written here and once more below with the same value.
			TPlayerPrefs.SetFloat ("nk_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat ("nk_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt ("nk_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt ("nk_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("nk_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("nk_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("nk_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("nk_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("nk_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt ("cn_nk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].iCN_GY);
			// Must follow the saves; removing first would shift entries under iCurrentSlot_Index.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Remove(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index]);
			// Refreshes the manager's necklace view before the popup is closed.
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnReFresh_NeclareCheck();
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Ring branch: list SlotPartItem_Ring, prefix "rg_", refresh OnReFresh_RingCheck.
		case eParts.RING:
			// Strict level rule: a ring with limit 8 is refused at PlayerLv 7.
			if(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].iEquipLimitLV > PlayerLv)
			{
                uilabel_LimitLv.gameObject.GetComponent<Animation>().Play("ScaleInOutAnim");
			   // Level feedback from the manager, followed by a return that leaves the ring state
			   // as it was.
			   transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// A ring index above 0 under "rg_index_" plus player index means a worn ring is saved.
			if(TPlayerPrefs.GetInt( "rg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
			{
				// Rebuilds the worn ring from the "rg_" keys so it returns to the inventory.
				pi = new PartsItem();
				pi.InPart = eParts.RING;
				pi.Item_Index = TPlayerPrefs.GetInt("rg_index_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_StrongLv = TPlayerPrefs.GetInt("rg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// Replaced by the float read of "rg_p_" below.
				pi.PowerUp = TPlayerPrefs.GetInt("rg_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_AddHP = TPlayerPrefs.GetFloat("rg_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.iZone = TPlayerPrefs.GetInt("rg_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_Atk = TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Def = TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CriDamageRatio = TPlayerPrefs.GetFloat("rg_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CritiRatio = TPlayerPrefs.GetFloat("rg_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name = TPlayerPrefs.GetString("rg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.Item_EquipValue = TPlayerPrefs.GetFloat("rg_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name_Content = TPlayerPrefs.GetString("rg_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.item_Grade = (eItemClass)TPlayerPrefs.GetInt("rg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iNeedExp = TPlayerPrefs.GetInt("rg_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Price = TPlayerPrefs.GetInt("rg_price_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.fRecoveryHp = TPlayerPrefs.GetFloat("rg_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.iEquipLimitLV = TPlayerPrefs.GetInt("rg_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iZone = TPlayerPrefs.GetInt("rg_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iAddExp = TPlayerPrefs.GetInt("rg_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// The float read of "rg_p_" gives the returned ring's final PowerUp.
				pi.PowerUp = TPlayerPrefs.GetFloat("rg_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtkSpeed = TPlayerPrefs.GetFloat("rg_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fMoveSpeed = TPlayerPrefs.GetFloat("rg_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtk_GY = TPlayerPrefs.GetFloat("rg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.fDef_GY = TPlayerPrefs.GetFloat("rg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.iCN_GY = TPlayerPrefs.GetInt("cn_rg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				// Appending keeps the selected ring at iCurrentSlot_Index. Example: [R0,R1,R2]
				// with index 2 becomes [R0,R1,R2,old], and index 2 is still R2.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Add(pi);
			}
			// The "rg_" saves now describe the selected ring; the next swap reads these same keys.
			TPlayerPrefs.SetInt("rg_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("rg_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt ("rg_index_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt ("rg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat ("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat ("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat ("rg_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat ("rg_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetFloat ("rg_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString ("rg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString ("rg_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_Name_Content);
			// Grade saved as its int.
			TPlayerPrefs.SetInt ("rg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,(int)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetInt ("rg_price_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat ("rg_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_EquipValue);
			// "rg_p_" is written twice with the same float.
			TPlayerPrefs.SetFloat ("rg_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat ("rg_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt ("rg_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt ("rg_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("rg_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("rg_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("rg_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("rg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("rg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt ("cn_rg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].iCN_GY);
			// The ring is removed after its fields have been saved, since the saves read through
			// the index.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Remove(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index]);
			// Refreshes the manager's ring view before the popup is closed.
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnReFresh_RingCheck();
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Shield branch: list SlotPartItem_Shield, but every key uses the "bow_" prefix as it
		// stands. Loads and saves for this slot must both use "bow_", or a worn shield reads as
		// empty.
		case eParts.SHIELD:
			// Strict level rule: a shield with limit 25 is refused at PlayerLv 24.
			if(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].iEquipLimitLV > PlayerLv)
			{
                uilabel_LimitLv.gameObject.GetComponent<Animation>().Play("ScaleInOutAnim");
			   // Manager-side level feedback. The return keeps the shield list and "bow_" keys as
			   // they were.
			   transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// The occupied check for this slot reads "bow_index_" plus player index.
			if(TPlayerPrefs.GetInt( "bow_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
			{
				// Rebuilds the worn shield from the "bow_" keys.
				pi = new PartsItem();
				pi.InPart = eParts.SHIELD;
				pi.Item_Index = TPlayerPrefs.GetInt("bow_index_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_StrongLv = TPlayerPrefs.GetInt("bow_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// Replaced by the float read of "bow_p_" below.
				pi.PowerUp = TPlayerPrefs.GetInt("bow_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_AddHP = TPlayerPrefs.GetFloat("bow_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.iZone = TPlayerPrefs.GetInt("bow_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_Atk = TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Def = TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CriDamageRatio = TPlayerPrefs.GetFloat("bow_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CritiRatio = TPlayerPrefs.GetFloat("bow_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name = TPlayerPrefs.GetString("bow_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.Item_EquipValue = TPlayerPrefs.GetFloat("bow_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name_Content = TPlayerPrefs.GetString("bow_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.item_Grade = (eItemClass)TPlayerPrefs.GetInt("bow_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iNeedExp = TPlayerPrefs.GetInt("bow_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Price = TPlayerPrefs.GetInt("bow_price_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// This float read decides the returned shield's PowerUp.
				pi.PowerUp = TPlayerPrefs.GetFloat("bow_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fRecoveryHp = TPlayerPrefs.GetFloat("bow_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.iEquipLimitLV = TPlayerPrefs.GetInt("bow_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iZone = TPlayerPrefs.GetInt("bow_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iAddExp = TPlayerPrefs.GetInt("bow_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.fAtkSpeed = TPlayerPrefs.GetFloat("bow_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fMoveSpeed = TPlayerPrefs.GetFloat("bow_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtk_GY = TPlayerPrefs.GetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.fDef_GY = TPlayerPrefs.GetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				// The count key for this slot is "cn_bow_gy_" plus player index.
				pi.iCN_GY = TPlayerPrefs.GetInt("cn_bow_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				// Appending keeps iCurrentSlot_Index on the selected shield.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(pi);
			}
			// The "bow_" saves copy the selected shield into the same keys the read-back block
			// loads.
			TPlayerPrefs.SetInt("bow_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("bow_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt ("bow_index_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt ("bow_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat ("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat ("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat ("bow_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat ("bow_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString ("bow_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString ("bow_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_Name_Content);
			// Grade saved as its int.
			TPlayerPrefs.SetInt ("bow_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,(int)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetInt ("bow_price_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat ("bow_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetFloat ("bow_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_EquipValue);
			// The first of two equal float writes to "bow_p_".
			TPlayerPrefs.SetFloat ("bow_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat ("bow_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt ("bow_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt ("bow_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("bow_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("bow_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("bow_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt ("cn_bow_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].iCN_GY);
			// The shield is removed after saving, so the saves read the intended entry.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Remove(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index]);
			// Refreshes the manager's shield view before the popup is closed.
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnReFresh_ShieldCheck();
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Foot branch: list SlotPartItem_Foot, prefix "ft_", refresh OnReFresh_FootCheck. Like
		// ARMOR and WING, it also carries Item_NormalName.
		case eParts.FOOT:
			// Strict level rule: boots with limit 5 are refused at PlayerLv 4.
			if(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].iEquipLimitLV > PlayerLv)
			{
                // GetComponent is called on the label component itself rather than through
                // gameObject; both look up the Animation on the same GameObject.
                uilabel_LimitLv.GetComponent<Animation>().Play("ScaleInOutAnim");
			   transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// "ft_index_" plus player index above 0 marks saved boots that must go back to the
			// list first.
			if(TPlayerPrefs.GetInt( "ft_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
			{
				// Rebuilds the worn boots from the "ft_" keys.
				pi = new PartsItem();
				pi.InPart = eParts.FOOT;
				pi.Item_Index = TPlayerPrefs.GetInt("ft_index_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_StrongLv = TPlayerPrefs.GetInt("ft_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// iZone is read here and again below from "ft_zone_"; PowerUp's int read here is
				// replaced by its float read.
				pi.PowerUp = TPlayerPrefs.GetInt("ft_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iZone = TPlayerPrefs.GetInt("ft_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_AddHP = TPlayerPrefs.GetFloat("ft_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Atk = TPlayerPrefs.GetFloat("ft_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Def = TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CriDamageRatio = TPlayerPrefs.GetFloat("ft_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CritiRatio = TPlayerPrefs.GetFloat("ft_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name = TPlayerPrefs.GetString("ft_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				// Read only because this branch also saves "ft_itemnormalname_".
				pi.Item_NormalName = TPlayerPrefs.GetString("ft_itemnormalname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.Item_EquipValue = TPlayerPrefs.GetFloat("ft_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name_Content = TPlayerPrefs.GetString("ft_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.item_Grade = (eItemClass)TPlayerPrefs.GetInt("ft_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iNeedExp = TPlayerPrefs.GetInt("ft_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Price = TPlayerPrefs.GetInt("ft_price_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// The float read that sets the returned boots' PowerUp.
				pi.PowerUp = TPlayerPrefs.GetFloat("ft_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fRecoveryHp = TPlayerPrefs.GetFloat("ft_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.iEquipLimitLV = TPlayerPrefs.GetInt("ft_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iZone = TPlayerPrefs.GetInt("ft_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iAddExp = TPlayerPrefs.GetInt("ft_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.fAtkSpeed = TPlayerPrefs.GetFloat("ft_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fMoveSpeed = TPlayerPrefs.GetFloat("ft_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtk_GY = TPlayerPrefs.GetFloat("ft_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.fDef_GY = TPlayerPrefs.GetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.iCN_GY = TPlayerPrefs.GetInt("cn_ft_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				// Appending keeps iCurrentSlot_Index on the selected boots.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(pi);
			}
			// The "ft_" saves overwrite the worn boots' keys with the selected item, using the
			// same key set the read-back block loads.
			TPlayerPrefs.SetInt("ft_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("ft_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt ("ft_index_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt ("ft_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat ("ft_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat ("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat ("ft_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat ("ft_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString ("ft_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_Name);
			// The normal name is saved for the next swap to restore.
			TPlayerPrefs.SetString ("ft_itemnormalname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_NormalName);
			TPlayerPrefs.SetFloat ("ft_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetString ("ft_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_Name_Content);
			// Grade saved as its int.
			TPlayerPrefs.SetInt ("ft_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,(int)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetFloat ("ft_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetFloat ("ft_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat ("ft_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt ("ft_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt ("ft_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetInt ("ft_price_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat("ft_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("ft_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("ft_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("ft_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt ("cn_ft_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].iCN_GY);
			// Removed after all saves, which read the item through iCurrentSlot_Index.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Remove(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index]);
			// Refreshes the manager's foot view before the popup is closed.
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnReFresh_FootCheck();
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
			
		// Wing branch: list SlotPartItem_Wing, prefix "wg_", refresh OnReFresh_WingCheck, with
		// Item_NormalName carried as in ARMOR and FOOT.
		case eParts.WING:	
			// Strict level rule: wings with limit 40 are refused at PlayerLv 39 and accepted at
			// 40.
			if(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].iEquipLimitLV > PlayerLv)
			{
                uilabel_LimitLv.GetComponent<Animation>().Play("ScaleInOutAnim");
			   // Level feedback. The return leaves the wing list, keys and popup as they were.
			   transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// "wg_index_" plus player index above 0 marks saved wings that must be returned first.
			if(TPlayerPrefs.GetInt( "wg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
			{
				// Rebuilds the worn wings from the "wg_" keys.
				pi = new PartsItem();
				pi.InPart = eParts.WING;
				pi.Item_Index = TPlayerPrefs.GetInt("wg_index_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_StrongLv = TPlayerPrefs.GetInt("wg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// Replaced by the float read of "wg_p_" below.
				pi.PowerUp = TPlayerPrefs.GetInt("wg_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iZone = TPlayerPrefs.GetInt("wg_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Item_AddHP = TPlayerPrefs.GetFloat("wg_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Atk = TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Def = TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CriDamageRatio = TPlayerPrefs.GetFloat("wg_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_CritiRatio = TPlayerPrefs.GetFloat("wg_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name = TPlayerPrefs.GetString("wg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				// Restores the normal name that this branch also saves.
				pi.Item_NormalName = TPlayerPrefs.GetString("wg_itemnormalname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.Item_EquipValue = TPlayerPrefs.GetFloat("wg_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.Item_Name_Content = TPlayerPrefs.GetString("wg_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex);
				pi.item_Grade = (eItemClass)TPlayerPrefs.GetInt("wg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iNeedExp = TPlayerPrefs.GetInt("wg_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.Price = TPlayerPrefs.GetInt("wg_price_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				// The final PowerUp for the returned wings, read as a float to match the saves.
				pi.PowerUp = TPlayerPrefs.GetFloat("wg_p_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fRecoveryHp = TPlayerPrefs.GetFloat("wg_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.iEquipLimitLV = TPlayerPrefs.GetInt("wg_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iZone = TPlayerPrefs.GetInt("wg_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.iAddExp = TPlayerPrefs.GetInt("wg_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				pi.fAtkSpeed = TPlayerPrefs.GetFloat("wg_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fMoveSpeed = TPlayerPrefs.GetFloat("wg_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,0.0f);
				pi.fAtk_GY = TPlayerPrefs.GetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.fDef_GY = TPlayerPrefs.GetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f);
				pi.iCN_GY = TPlayerPrefs.GetInt("cn_wg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				// Appending keeps iCurrentSlot_Index on the selected wings.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(pi);
			}	
			// The "wg_" saves copy the selected wings into the same keys the read-back block
			// loads, ready for the next swap.
			TPlayerPrefs.SetInt("wg_limitlv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("wg_zone_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt ("wg_index_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt ("wg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat ("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat ("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat ("wg_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat ("wg_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString ("wg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_Name);
			// Normal name saved so the read above can bring it back.
			TPlayerPrefs.SetString ("wg_itemnormalname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_NormalName);
			TPlayerPrefs.SetFloat ("wg_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetString ("wg_ctname_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_Name_Content);
			// Grade saved as its int.
			TPlayerPrefs.SetInt ("wg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex,(int)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetFloat ("wg_evalue_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetFloat ("wg_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat ("wg_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt ("wg_exp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt ("wg_addexp_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetInt("wg_price_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat("wg_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("wg_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("wg_p_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt ("cn_wg_gy_" + (int)DHGlobal.g_CurrentPlayerIndex,SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].iCN_GY);
			// The wings are removed after saving, since the saves index the list through
			// iCurrentSlot_Index.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Remove(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index]);
			// Refreshes the manager's wing view before the popup is closed.
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnReFresh_WingCheck();
			transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		}		
   		// Runs after every completed branch, and also when eCurrentParts matches no case, but
   		// never after an early return. The character info is redrawn once per successful equip.
   		transform.parent.gameObject.GetComponent<DHInventoryPopup_Manager>().RePreshCharacterInfo();
	}
}
