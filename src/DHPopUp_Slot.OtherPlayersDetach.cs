/*
 * Moves the gear piece in one equipment part from per-player saved preferences into the matching
 * slot list of the shared DHGlobal singleton, then clears those preferences. The detach handler
 * first resets the inventory's checked state and raises an equipment-change event. It then
 * switches on the part. Each handled case builds a fresh PartsItem from keys named by a part code
 * and the current player index, appends it to that part's slot list, and overwrites the same keys
 * with reset values. It finishes by refreshing that part in the parent's DHInventoryPopup_Manager
 * and closing the popup. The character info is refreshed after the switch, for any part value.
 */
using UnityEngine;

/// <summary>
/// 슬롯화면에 팝업
/// </summary>
public partial class DHPopUp_Slot : DHPopUpBase, ISoundMessage {
	/// <summary>
	/// 장비 탈착. 프리팹 to Code
	/// </summary>
	protected override void OnOtherPlayersDetach(eParts InParts)
	{
		// Logs the requested part before any state changes. This runs for every eParts value,
		// including values that no case below handles.
		Debug.Log ("InParts>>>>>>>>>>>>>>"+InParts);

		// 인벤토리쪽에 리프래쉬 날림
		transform.parent.GetComponent<DHInventoryPopup_Manager> ().ResetCheckedIn ();

		// The event is raised after the inventory's checked state is reset and before the switch.
		// Every part value raises it, even one that falls through the switch without detaching
		// anything.
		OnSendMessageToEventProcess (DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
		// Stays null unless a case below builds an item. For a part value with no case, no slot
		// list receives an entry, but the character refresh after the switch still runs.
		PartsItem PartItemParent = null;
		// There is no default branch. Each handled case follows the same order: read every field
		// from preferences, append the item to a slot list, reset the keys, refresh that part,
		// close the popup. Keys are the part code, the field name and the player index. With
		// player index 3, the helmet index key is "hm_index_3".
		switch (InParts) {
		case eParts.HELMET:
			// 슬롯에 넘겨줌
			PartItemParent = new PartsItem ();
			PartItemParent.InPart = eParts.HELMET;
			// g_CurrentPlayerIndex is cast to int, so the key ends in its number. The second
			// argument is the fallback passed to the read when no value is stored.
			PartItemParent.Item_Index = TPlayerPrefs.GetInt ("hm_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_StrongLv = TPlayerPrefs.GetInt ("hm_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// Stat values are read as floats and identity values such as index and level as ints.
			// A read must use the same getter type as the setter that stored the key.
			PartItemParent.Item_Atk = TPlayerPrefs.GetFloat ("hm_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Def = TPlayerPrefs.GetFloat ("hm_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CriDamageRatio = TPlayerPrefs.GetFloat ("hm_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CritiRatio = TPlayerPrefs.GetFloat ("hm_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name = TPlayerPrefs.GetString ("hm_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.Item_EquipValue = TPlayerPrefs.GetFloat("hm_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name_Content = TPlayerPrefs.GetString("hm_ctname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			// The stored int is cast straight to eItemClass with no range check. Any saved number
			// becomes an enum value, including one with no named member.
			PartItemParent.item_Grade = (eItemClass)TPlayerPrefs.GetInt("hm_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.PowerUp = TPlayerPrefs.GetFloat("hm_p_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Price = TPlayerPrefs.GetInt("hm_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iNeedExp = TPlayerPrefs.GetInt("hm_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_AddHP = TPlayerPrefs.GetFloat ("hm_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fRecoveryHp = TPlayerPrefs.GetFloat ("hm_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iEquipLimitLV= TPlayerPrefs.GetInt ("hm_limitlv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iZone = TPlayerPrefs.GetInt ("hm_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iAddExp = TPlayerPrefs.GetInt ("hm_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			// Only the helmet case fills fAtkSpeed and fMoveSpeed. Items detached from the other
			// parts keep whatever PartsItem gives those fields by default.
			PartItemParent.fAtkSpeed = TPlayerPrefs.GetFloat("hm_atk_spd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.fMoveSpeed = TPlayerPrefs.GetFloat("hm_mv_spd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.fAtk_GY = TPlayerPrefs.GetFloat("hm_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.fDef_GY = TPlayerPrefs.GetFloat("hm_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			// The gem-count key puts "cn_" before the part code rather than after it. Player 3
			// therefore reads "cn_hm_gy_3", not "hm_cn_gy_3".
			PartItemParent.iCN_GY = TPlayerPrefs.GetInt("cn_hm_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//PartItemParent(슬롯)에 추가한다
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(PartItemParent);

			//로컬에저장했던거 넣었으니 지워준다
			TPlayerPrefs.SetInt("hm_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// Clearing starts only after the item has been appended. If these writes ran before
			// the reads above, the new item would be built from the reset values instead of the
			// equipped ones.
			TPlayerPrefs.SetInt("hm_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("hm_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("hm_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("hm_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The name is reset to the text "0", not to an empty string. A later read therefore
			// returns "0" rather than the string.Empty fallback passed to the read.
			TPlayerPrefs.SetString("hm_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,"0");
			TPlayerPrefs.SetFloat("hm_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("hm_p_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("hm_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The critical-damage and price keys are reset here, apart from the other stats. Their
			// position within the reset block does not matter, because nothing reads them between
			// these writes.
			TPlayerPrefs.SetFloat ("hm_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("hm_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			//회복,hp 추가
			TPlayerPrefs.SetFloat ("hm_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The HP-bonus and HP-recovery keys read into Item_AddHP and fRecoveryHp are zeroed so
			// they no longer add to the player's stats.
			TPlayerPrefs.SetFloat ("hm_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//추가경험치
			TPlayerPrefs.SetInt ("hm_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//장비 등급
			TPlayerPrefs.SetInt("hm_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
			// 강력한 보석삽
			TPlayerPrefs.SetFloat("hm_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The grade written just above is 1, while the read at the top of the case falls back
			// to 0. A cleared helmet slot therefore reads back as grade 1.
			TPlayerPrefs.SetFloat("hm_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The gem count is reset under the same "cn_"-first key form that was read.
			TPlayerPrefs.SetInt("cn_hm_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//리프래쉬 시키고
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_HelmetCheck ();
			// 팝업창도 끈다
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp ();

			// Helmet detach is done. Control leaves the switch and reaches the character-info
			// refresh.
			break;
		// The shoulder case uses the "sh_" code. Its items go into the list named
		// SlotPartItem_Soulder.
		case eParts.SHOULDER:
			PartItemParent = new PartsItem ();
			PartItemParent.InPart = eParts.SHOULDER;
			PartItemParent.Item_Index = TPlayerPrefs.GetInt ("sh_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_StrongLv = TPlayerPrefs.GetInt ("sh_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Atk = TPlayerPrefs.GetFloat ("sh_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Def = TPlayerPrefs.GetFloat ("sh_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CriDamageRatio = TPlayerPrefs.GetFloat ("sh_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CritiRatio = TPlayerPrefs.GetFloat ("sh_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name = TPlayerPrefs.GetString ("sh_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.Item_EquipValue = TPlayerPrefs.GetFloat("sh_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name_Content = TPlayerPrefs.GetString("sh_ctname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.item_Grade = (eItemClass)TPlayerPrefs.GetInt("sh_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.PowerUp = TPlayerPrefs.GetFloat("sh_p_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iNeedExp = TPlayerPrefs.GetInt("sh_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// In this case, price is read after the experience value. The read order does not
			// affect the result, since each field comes from its own key.
			PartItemParent.Price = TPlayerPrefs.GetInt("sh_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// HP bonus and recovery are read from "sh_hpadd_" and "sh_getbackhp_". The reset block
			// below zeroes the same two keys.
			PartItemParent.Item_AddHP = TPlayerPrefs.GetFloat ("sh_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fRecoveryHp = TPlayerPrefs.GetFloat ("sh_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iEquipLimitLV = TPlayerPrefs.GetInt ("sh_limitlv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iZone = TPlayerPrefs.GetInt ("sh_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iAddExp = TPlayerPrefs.GetInt ("sh_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fAtk_GY = TPlayerPrefs.GetFloat("sh_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.fDef_GY = TPlayerPrefs.GetFloat("sh_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.iCN_GY = TPlayerPrefs.GetInt("cn_sh_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The item is appended to the shoulder slot list held by the DHGlobal singleton. Every
			// reader of that singleton sees the change.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(PartItemParent);

			// The shoulder reset begins only after the append, for the same reason as in the
			// helmet case.
			TPlayerPrefs.SetInt("sh_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("sh_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("sh_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("sh_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("sh_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("sh_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The shoulder name is reset to "0", matching the helmet case.
			TPlayerPrefs.SetString("sh_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,"0");
			TPlayerPrefs.SetFloat("sh_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("sh_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			//회복,hp 추가
			TPlayerPrefs.SetFloat ("sh_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat ("sh_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//추가경험치
			TPlayerPrefs.SetInt ("sh_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//장비 등급
			TPlayerPrefs.SetInt("sh_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
			// 강력한 보석삽
			TPlayerPrefs.SetFloat("sh_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("sh_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("cn_sh_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The shoulder refresh runs after the keys are reset. The popup is then closed through
			// the same parent manager.
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_ShoulderCheck ();
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp ();
			break;
		// The ARMOR part uses the "pt_" code. Its items are appended to SlotPartItem_Pants.
		case eParts.ARMOR:
			PartItemParent = new PartsItem ();
			PartItemParent.InPart = eParts.ARMOR;
			PartItemParent.Item_Index = TPlayerPrefs.GetInt ("pt_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_StrongLv = TPlayerPrefs.GetInt ("pt_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Atk = TPlayerPrefs.GetFloat ("pt_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Def = TPlayerPrefs.GetFloat ("pt_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CriDamageRatio = TPlayerPrefs.GetFloat ("pt_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CritiRatio = TPlayerPrefs.GetFloat ("pt_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name = TPlayerPrefs.GetString ("pt_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.Item_EquipValue = TPlayerPrefs.GetFloat("pt_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name_Content = TPlayerPrefs.GetString("pt_ctname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			// Armor, foot and wing are the cases that read Item_NormalName. Items from the other
			// parts leave it at its default.
			PartItemParent.Item_NormalName = TPlayerPrefs.GetString("pt_itemnormalname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.item_Grade = (eItemClass)TPlayerPrefs.GetInt("pt_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.PowerUp = TPlayerPrefs.GetFloat("pt_p_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iNeedExp = TPlayerPrefs.GetInt("pt_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Price = TPlayerPrefs.GetInt("pt_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_AddHP = TPlayerPrefs.GetFloat ("pt_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fRecoveryHp = TPlayerPrefs.GetFloat ("pt_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iEquipLimitLV = TPlayerPrefs.GetInt ("pt_limitlv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iZone = TPlayerPrefs.GetInt ("pt_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iAddExp = TPlayerPrefs.GetInt ("pt_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fAtk_GY = TPlayerPrefs.GetFloat("pt_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.fDef_GY = TPlayerPrefs.GetFloat("pt_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.iCN_GY = TPlayerPrefs.GetInt("cn_pt_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// After appending to the pants list, this case resets the price key first. The order
			// of the reset writes does not matter, because nothing reads these keys until the case
			// ends.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(PartItemParent);
			TPlayerPrefs.SetInt("pt_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("pt_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("pt_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("pt_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("pt_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("pt_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("pt_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The armor name is reset to "0", so a later read returns "0".
			TPlayerPrefs.SetString("pt_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,"0");
			TPlayerPrefs.SetFloat("pt_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//회복,hp 추가
			TPlayerPrefs.SetFloat ("pt_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat ("pt_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//추가경험치
			TPlayerPrefs.SetInt ("pt_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// 강력한 보석삽
			TPlayerPrefs.SetFloat("pt_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("pt_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The gem values and the "cn_pt_gy_" count are zeroed in this case before the grade is
			// set to 1.
			TPlayerPrefs.SetInt("cn_pt_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//장비 등급
			TPlayerPrefs.SetInt("pt_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,1);

			// The armor refresh runs after every armor key written in this case has been reset.
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_ArmorCheck ();
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp ();
			break;
		// The WEAPON part uses the "wp_" code and appends to SlotPartItem_WP.
		case eParts.WEAPON:
			PartItemParent = new PartsItem ();
			PartItemParent.InPart = eParts.WEAPON;
			// Each weapon field is read from a "wp_" key for the current player, the same way as
			// in the cases above.
			PartItemParent.Item_Index = TPlayerPrefs.GetInt ("wp_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_StrongLv = TPlayerPrefs.GetInt ("wp_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Atk = TPlayerPrefs.GetFloat ("wp_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Def = TPlayerPrefs.GetFloat ("wp_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CriDamageRatio = TPlayerPrefs.GetFloat ("wp_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CritiRatio = TPlayerPrefs.GetFloat ("wp_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name = TPlayerPrefs.GetString ("wp_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.Item_EquipValue = TPlayerPrefs.GetFloat("wp_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name_Content = TPlayerPrefs.GetString("wp_ctname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.item_Grade = (eItemClass)TPlayerPrefs.GetInt("wp_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.PowerUp = TPlayerPrefs.GetFloat("wp_p_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iNeedExp = TPlayerPrefs.GetInt("wp_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Price = TPlayerPrefs.GetInt("wp_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_AddHP = TPlayerPrefs.GetFloat ("wp_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fRecoveryHp = TPlayerPrefs.GetFloat ("wp_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iEquipLimitLV = TPlayerPrefs.GetInt ("wp_limitlv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iZone = TPlayerPrefs.GetInt ("wp_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iAddExp = TPlayerPrefs.GetInt ("wp_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fAtk_GY = TPlayerPrefs.GetFloat("wp_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.fDef_GY = TPlayerPrefs.GetFloat("wp_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.iCN_GY = TPlayerPrefs.GetInt("cn_wp_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The weapon item goes into the DHGlobal weapon slot list before any "wp_" key is
			// overwritten.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(PartItemParent);

			TPlayerPrefs.SetInt("wp_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("wp_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("wp_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("wp_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("wp_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("wp_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("wp_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The weapon name is reset to "WP_0", not "0". Code that compares names to spot an
			// empty weapon slot must use this value.
			TPlayerPrefs.SetString("wp_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,"WP_0");
			TPlayerPrefs.SetFloat("wp_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
				//회복,hp 추가
			TPlayerPrefs.SetFloat ("wp_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat ("wp_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//추가경험치
			TPlayerPrefs.SetInt ("wp_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The weapon's required-experience key is zeroed here, after the added-experience key.
			TPlayerPrefs.SetInt("wp_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//장비 등급
			TPlayerPrefs.SetInt("wp_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
			// 강력한 보석삽
			TPlayerPrefs.SetFloat("wp_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("wp_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("cn_wp_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The weapon check is refreshed only after all the reset writes. The popup is closed
			// afterwards.
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_WeaponCheck ();
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp ();
			break;
		// The NECKLARE part, spelled that way in eParts, uses the "nk_" code and appends to
		// SlotPartItem_Necklare.
		case eParts.NECKLARE:
			PartItemParent = new PartsItem ();
			PartItemParent.InPart = eParts.NECKLARE;
			PartItemParent.Item_Index = TPlayerPrefs.GetInt ("nk_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_StrongLv = TPlayerPrefs.GetInt ("nk_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Atk = TPlayerPrefs.GetFloat ("nk_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Def = TPlayerPrefs.GetFloat ("nk_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CriDamageRatio = TPlayerPrefs.GetFloat ("nk_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CritiRatio = TPlayerPrefs.GetFloat ("nk_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name = TPlayerPrefs.GetString ("nk_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.Item_EquipValue = TPlayerPrefs.GetFloat("nk_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name_Content = TPlayerPrefs.GetString("nk_ctname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.item_Grade = (eItemClass)TPlayerPrefs.GetInt("nk_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.PowerUp = TPlayerPrefs.GetFloat("nk_p_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iNeedExp = TPlayerPrefs.GetInt("nk_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Price = TPlayerPrefs.GetInt("nk_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			PartItemParent.Item_AddHP = TPlayerPrefs.GetFloat ("nk_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The necklace fills fRecoveryHp from "nk_getbackmp_" instead of a getbackhp key. The
			// reset block also zeroes "nk_getbackmp_", so if one key is renamed the other must
			// match.
			PartItemParent.fRecoveryHp = TPlayerPrefs.GetFloat ("nk_getbackmp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iEquipLimitLV = TPlayerPrefs.GetInt ("nk_limitlv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iZone = TPlayerPrefs.GetInt ("nk_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iAddExp = TPlayerPrefs.GetInt ("nk_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fAtk_GY = TPlayerPrefs.GetFloat("nk_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.fDef_GY = TPlayerPrefs.GetFloat("nk_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.iCN_GY = TPlayerPrefs.GetInt("cn_nk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The necklace item joins the DHGlobal slot list before its keys are cleared.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Add(PartItemParent);

			TPlayerPrefs.SetInt("nk_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("nk_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("nk_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("nk_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("nk_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("nk_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("nk_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The necklace name is reset to "0".
			TPlayerPrefs.SetString("nk_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,"0");
			TPlayerPrefs.SetFloat("nk_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
				//회복,hp 추가
			TPlayerPrefs.SetFloat ("nk_getbackmp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat ("nk_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//추가경험치
			TPlayerPrefs.SetInt ("nk_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The necklace required-experience key is zeroed along with the added-experience key
			// above it.
			TPlayerPrefs.SetInt("nk_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//장비 등급
			TPlayerPrefs.SetInt("nk_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
			// 강력한 보석삽
			TPlayerPrefs.SetFloat("nk_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("nk_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("cn_nk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The refresh method for this part is named OnReFresh_NeclareCheck, a different
			// spelling from the enum member.
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_NeclareCheck ();
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp ();

			break;
		// The RING part uses the "rg_" code and appends to SlotPartItem_Ring.
		case eParts.RING:
			PartItemParent = new PartsItem ();
			PartItemParent.InPart = eParts.RING;
			PartItemParent.Item_Index = TPlayerPrefs.GetInt ("rg_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_StrongLv = TPlayerPrefs.GetInt ("rg_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Atk = TPlayerPrefs.GetFloat ("rg_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Def = TPlayerPrefs.GetFloat ("rg_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CriDamageRatio = TPlayerPrefs.GetFloat ("rg_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// This read uses the key "rg_cri_ratio_" with an underscore before the index. For
			// player index 1, it reads "rg_cri_ratio_1".
			PartItemParent.Item_CritiRatio = TPlayerPrefs.GetFloat ("rg_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name = TPlayerPrefs.GetString ("rg_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.Item_EquipValue = TPlayerPrefs.GetFloat("rg_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name_Content = TPlayerPrefs.GetString("rg_ctname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.item_Grade = (eItemClass)TPlayerPrefs.GetInt("rg_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.PowerUp = TPlayerPrefs.GetFloat("rg_p_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iNeedExp = TPlayerPrefs.GetInt("rg_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Price = TPlayerPrefs.GetInt("rg_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_AddHP = TPlayerPrefs.GetFloat ("rg_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fRecoveryHp = TPlayerPrefs.GetFloat ("rg_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iEquipLimitLV = TPlayerPrefs.GetInt ("rg_limitlv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iZone = TPlayerPrefs.GetInt ("rg_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iAddExp = TPlayerPrefs.GetInt ("rg_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fAtk_GY = TPlayerPrefs.GetFloat("rg_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.fDef_GY = TPlayerPrefs.GetFloat("rg_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.iCN_GY = TPlayerPrefs.GetInt("cn_rg_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The ring item is appended, and the price reset follows right after the append.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Add(PartItemParent);
			TPlayerPrefs.SetInt("rg_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("rg_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("rg_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("rg_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("rg_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("rg_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("rg_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The ring name is reset to "0".
			TPlayerPrefs.SetString("rg_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,"0");
			TPlayerPrefs.SetFloat("rg_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
				//회복,hp 추가
			TPlayerPrefs.SetFloat ("rg_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat ("rg_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//추가경험치
			TPlayerPrefs.SetInt ("rg_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//장비 등급
			TPlayerPrefs.SetInt("rg_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
			// 강력한 보석삽
			TPlayerPrefs.SetFloat("rg_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("rg_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("cn_rg_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The ring check refreshes after all the "rg_" keys above have been reset.
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_RingCheck ();
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp ();
			break;
		// The SHIELD part is stored under the "bow_" code. Its items go into SlotPartItem_Shield.
		case eParts.SHIELD:
			PartItemParent = new PartsItem ();
			PartItemParent.InPart = eParts.SHIELD;
			// Every shield field, including the gem count "cn_bow_gy_", comes from a "bow_" key,
			// so the keys that save an equipped shield must use "bow_" too.
			PartItemParent.Item_Index = TPlayerPrefs.GetInt ("bow_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_StrongLv = TPlayerPrefs.GetInt ("bow_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Atk = TPlayerPrefs.GetFloat ("bow_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Def = TPlayerPrefs.GetFloat ("bow_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CriDamageRatio = TPlayerPrefs.GetFloat ("bow_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CritiRatio = TPlayerPrefs.GetFloat ("bow_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name = TPlayerPrefs.GetString ("bow_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.Item_EquipValue = TPlayerPrefs.GetFloat("bow_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name_Content = TPlayerPrefs.GetString("bow_ctname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.item_Grade = (eItemClass)TPlayerPrefs.GetInt("bow_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.PowerUp = TPlayerPrefs.GetFloat("bow_p_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iNeedExp = TPlayerPrefs.GetInt("bow_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Price = TPlayerPrefs.GetInt("bow_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			PartItemParent.Item_AddHP = TPlayerPrefs.GetFloat ("bow_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fRecoveryHp = TPlayerPrefs.GetFloat ("bow_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iEquipLimitLV = TPlayerPrefs.GetInt ("bow_limitlv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iZone = TPlayerPrefs.GetInt ("bow_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iAddExp = TPlayerPrefs.GetInt ("bow_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fAtk_GY = TPlayerPrefs.GetFloat("bow_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.fDef_GY = TPlayerPrefs.GetFloat("bow_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.iCN_GY = TPlayerPrefs.GetInt("cn_bow_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The shield item is appended, then its keys are cleared, starting with the price.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(PartItemParent);
			TPlayerPrefs.SetInt("bow_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("bow_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("bow_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("bow_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("bow_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("bow_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("bow_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The shield name is reset to "bow_0", a format of its own that differs from the
			// helmet's "0" and the weapon's "WP_0".
			TPlayerPrefs.SetString("bow_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,"bow_0");
			TPlayerPrefs.SetFloat("bow_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
				//회복,hp 추가
			TPlayerPrefs.SetFloat ("bow_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat ("bow_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//추가경험치
			TPlayerPrefs.SetInt ("bow_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//장비 등급
			TPlayerPrefs.SetInt("bow_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
			// 강력한 보석삽
			TPlayerPrefs.SetFloat("bow_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("bow_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("cn_bow_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The shield refresh runs after the "bow_" keys are reset.
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_ShieldCheck ();
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp ();

			break;
		// The FOOT part uses the "ft_" code and appends to SlotPartItem_Foot.
		case eParts.FOOT:
			PartItemParent = new PartsItem ();
			PartItemParent.InPart = eParts.FOOT;
			PartItemParent.Item_Index = TPlayerPrefs.GetInt ("ft_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_StrongLv = TPlayerPrefs.GetInt ("ft_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Atk = TPlayerPrefs.GetFloat ("ft_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Def = TPlayerPrefs.GetFloat ("ft_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CriDamageRatio = TPlayerPrefs.GetFloat ("ft_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CritiRatio = TPlayerPrefs.GetFloat ("ft_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name = TPlayerPrefs.GetString ("ft_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.Item_EquipValue = TPlayerPrefs.GetFloat("ft_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The foot case also reads Item_NormalName.
			PartItemParent.Item_NormalName = TPlayerPrefs.GetString("ft_itemnormalname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.Item_Name_Content = TPlayerPrefs.GetString("ft_ctname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.item_Grade = (eItemClass)TPlayerPrefs.GetInt("ft_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.PowerUp = TPlayerPrefs.GetFloat("ft_p_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iNeedExp = TPlayerPrefs.GetInt("ft_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Price = TPlayerPrefs.GetInt("ft_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_AddHP = TPlayerPrefs.GetFloat ("ft_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fRecoveryHp = TPlayerPrefs.GetFloat ("ft_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iEquipLimitLV = TPlayerPrefs.GetInt ("ft_limitlv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iZone = TPlayerPrefs.GetInt ("ft_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iAddExp = TPlayerPrefs.GetInt ("ft_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fAtk_GY = TPlayerPrefs.GetFloat("ft_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.fDef_GY = TPlayerPrefs.GetFloat("ft_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.iCN_GY = TPlayerPrefs.GetInt("cn_ft_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The foot item goes into the DHGlobal foot slot list before the reset.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(PartItemParent);

			TPlayerPrefs.SetInt("ft_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("ft_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("ft_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("ft_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("ft_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("ft_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("ft_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The foot name is reset to "ft_0".
			TPlayerPrefs.SetString("ft_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,"ft_0");
			TPlayerPrefs.SetFloat("ft_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The foot case also resets the content-name key. It writes string.Empty, the same
			// value the read falls back to.
			TPlayerPrefs.SetString("ft_ctname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			//회복,hp 추가
			TPlayerPrefs.SetFloat ("ft_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat ("ft_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//추가경험치
			TPlayerPrefs.SetInt ("ft_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//장비 등급
			TPlayerPrefs.SetInt("ft_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
			// 강력한 보석삽
			TPlayerPrefs.SetFloat("ft_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("ft_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("cn_ft_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The foot check is refreshed after the "ft_" reset writes, then the popup closes.
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_FootCheck ();
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp ();

			break;
		// The WING part uses the "wg_" code and appends to SlotPartItem_Wing.
		case eParts.WING:
			PartItemParent = new PartsItem ();
			// Logs the stored wing attack before it is read. Nothing changes between this log and
			// the read below, so the logged value equals Item_Atk.
			Debug.Log(" detach 시:"+TPlayerPrefs.GetFloat ("wg_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0));
			PartItemParent.InPart = eParts.WING;
			PartItemParent.Item_Index = TPlayerPrefs.GetInt ("wg_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_StrongLv = TPlayerPrefs.GetInt ("wg_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Atk = TPlayerPrefs.GetFloat ("wg_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Def = TPlayerPrefs.GetFloat ("wg_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CriDamageRatio = TPlayerPrefs.GetFloat ("wg_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_CritiRatio = TPlayerPrefs.GetFloat ("wg_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Item_Name = TPlayerPrefs.GetString ("wg_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.Item_EquipValue = TPlayerPrefs.GetFloat("wg_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// Wing, like armor and foot, carries Item_NormalName into the slot item.
			PartItemParent.Item_NormalName = TPlayerPrefs.GetString("wg_itemnormalname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.Item_Name_Content = TPlayerPrefs.GetString("wg_ctname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			PartItemParent.item_Grade = (eItemClass)TPlayerPrefs.GetInt("wg_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.PowerUp = TPlayerPrefs.GetFloat("wg_p_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iNeedExp = TPlayerPrefs.GetInt("wg_exp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.Price = TPlayerPrefs.GetInt("wg_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			PartItemParent.Item_AddHP = TPlayerPrefs.GetFloat ("wg_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fRecoveryHp = TPlayerPrefs.GetFloat ("wg_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iEquipLimitLV = TPlayerPrefs.GetInt ("wg_limitlv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iZone = TPlayerPrefs.GetInt ("wg_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.iAddExp = TPlayerPrefs.GetInt ("wg_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			PartItemParent.fAtk_GY = TPlayerPrefs.GetFloat("wg_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.fDef_GY = TPlayerPrefs.GetFloat("wg_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);	
			PartItemParent.iCN_GY = TPlayerPrefs.GetInt("cn_wg_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The wing item is appended to the DHGlobal wing slot list.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(PartItemParent);

			TPlayerPrefs.SetInt("wg_price_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("wg_index_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("wg_stronglv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("wg_atk_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("wg_def_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("wg_cri_dmg_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("wg_cri_ratio_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The wing name is reset to string.Empty, the same value the read falls back to. A
			// later read cannot tell a cleared wing from a key that was never written.
			TPlayerPrefs.SetString("wg_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			TPlayerPrefs.SetFloat("wg_evalue_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			// The wing content name is cleared to an empty string, as in the foot case.
			TPlayerPrefs.SetString("wg_ctname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
				//회복,hp 추가
			TPlayerPrefs.SetFloat ("wg_getbackhp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat ("wg_hpadd_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			//추가경험치
			TPlayerPrefs.SetInt ("wg_addexp_"+(int)DHGlobal.g_CurrentPlayerIndex,0);			
			//장비 등급
			TPlayerPrefs.SetInt("wg_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
			// 강력한 보석삽
			TPlayerPrefs.SetFloat("wg_atk_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetFloat("wg_def_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			TPlayerPrefs.SetInt("cn_wg_gy_"+(int)DHGlobal.g_CurrentPlayerIndex,0);

			// The wing check refreshes after its keys are reset. The popup is then closed.
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_WingCheck ();
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp ();
			break;
		}

		// This runs after the switch on every call, including unmatched parts. It uses the
		// parent's DHInventoryPopup_Manager again, after OnExit_PopUp has been called on it. If
		// the parent lacks that component, GetComponent returns null and this call throws.
		transform.parent.GetComponent<DHInventoryPopup_Manager>().RePreshCharacterInfo ();
	}
}
