/*
 * Persists the current hero's acquired gear to TPlayerPrefs, one slot type at a time, under keys
 * built from "s_", the hero index, and a short code per part. GetSlotList maps a part to its code
 * and to its in-memory list on g_Aquired_SlotList. SaveSlotData writes that list's count and 26
 * fields per item, and LoadSlotData clears the same list object and rebuilds it from those keys.
 * DestorySlotData writes reset values over the same key set, with each part spelled out in its own
 * switch case using the same codes. All four read g_CurrentPlayerIndex at call time, so it must
 * name the intended hero before any of them runs.
 */
using UnityEngine;
using System.Collections.Generic;
public partial class DHGlobal : SingltonBase<DHGlobal>{

	/// <summary>
	/// Resets the saved data of one slot type for the current hero. The count key goes to 0, and
	/// the 26 per-item keys are zeroed for each index below the in-memory list's current Count, not
	/// the saved count. The in-memory list is left as it is, so a SaveSlotData call afterwards
	/// writes its items back. Because the count key is 0, LoadSlotData reads no per-item keys for
	/// this part, so any item keys beyond the in-memory Count that are not zeroed are never read.
	/// </summary>
	void DestorySlotData(eParts InParts)
	{
		Debug.Log ("===================Destroy Gears ======================:" +g_CurrentPlayerIndex);
		// The hero index becomes the number after "s_", so each hero's gear lives under its own
		// key prefix; for index 2, a weapon count is "s_2_w".
		int index = (int)g_CurrentPlayerIndex;

		
		// Each case uses the same part code as GetSlotList and writes the same 26 suffixes that
		// SaveSlotData uses. A new field or part has to be added here as well as in save and load.
		// A part with no case falls through and writes nothing.
		switch(InParts)
		{
		case eParts.HELMET :
			// A count of 0 is what makes LoadSlotData return an empty list for this part, whatever
			// per-item keys remain.
			TPlayerPrefs.SetInt("s_"+index+"_h",0);
			
			// The bound is the number of helmets held in memory now; if the list was never loaded
			// or was emptied, only the count key above is reset.
			for(int i = 0; i <  g_Aquired_SlotList.SlotPartItem_Helmet.Count; i++)
			{
				// Integer fields reset to 0, and LoadSlotData casts the "_p" and "_grade" values
				// to enums, so those items come back as enum value 0.
				TPlayerPrefs.SetInt("s_" +index+ "_h_p" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_h_lv" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_h_ulv" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_h_iatk" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_h_idef" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_h_iaddhp" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_h_icriratio" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_h_icridmg" + i,0);
				// The three name strings reset to "n", the same default LoadSlotData passes, so a
				// reset key and a missing key load the same way.
				TPlayerPrefs.SetString("s_" +index+ "_h_name" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_h_norname" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_h_conname" + i,"n");		
				TPlayerPrefs.SetFloat("s_" +index+ "_h_equpv" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_h_pu" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_h_nexp" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_h_grade" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_h_eqlimit" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_h_coin" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_h_frehp" + i,0);
				// The flag resets to false, matching the default LoadSlotData reads for
				// "_bnewOne".
				TPlayerPrefs.SetBool("s_" +index+ "_h_bnewOne" + i,false);
				
				TPlayerPrefs.SetInt("s_" +index+ "_h_AddExp" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_h_atk_spd" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_h_move_spd" + i,0);
				
				TPlayerPrefs.SetInt("s_" +index+ "_h_zone" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_h_atk_gachar" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_h_def_gachar" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_h_cn_gachar" + i,0);				
			}
			
			break;
		// Same 26 suffixes as the helmet case, under the code "sh" and sized by
		// SlotPartItem_Soulder.
		case eParts.SHOULDER :
			TPlayerPrefs.SetInt("s_"+index+"_sh",0);
			
			for(int i = 0; i <  g_Aquired_SlotList.SlotPartItem_Soulder.Count; i++)
			{
				TPlayerPrefs.SetInt("s_" +index+ "_sh_p" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sh_lv" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sh_ulv" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_iatk" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_idef" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_iaddhp" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_icriratio" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_icridmg" + i,0);
				TPlayerPrefs.SetString("s_" +index+ "_sh_name" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_sh_norname" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_sh_conname" + i,"n");		
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_equpv" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_pu" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sh_nexp" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sh_grade" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sh_eqlimit" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sh_coin" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_frehp" + i,0);
				TPlayerPrefs.SetBool("s_" +index+ "_sh_bnewOne" + i,false);
				
				TPlayerPrefs.SetInt("s_" +index+ "_sh_AddExp" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_atk_spd" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_move_spd" + i,0);
				
				TPlayerPrefs.SetInt("s_" +index+ "_sh_zone" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_atk_gachar" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sh_def_gachar" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sh_cn_gachar" + i,0);				
			}
			
			break;
		// The armor part uses the code "a" and is sized by SlotPartItem_Pants, the same list
		// GetSlotList returns for ARMOR.
		case eParts.ARMOR :
			TPlayerPrefs.SetInt("s_"+index+"_a",0);
			
			for(int i = 0; i <  g_Aquired_SlotList.SlotPartItem_Pants.Count; i++)
			{
				TPlayerPrefs.SetInt("s_" +index+ "_a_p" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_a_lv" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_a_ulv" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_a_iatk" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_a_idef" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_a_iaddhp" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_a_icriratio" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_a_icridmg" + i,0);
				TPlayerPrefs.SetString("s_" +index+ "_a_name" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_a_norname" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_a_conname" + i,"n");		
				TPlayerPrefs.SetFloat("s_" +index+ "_a_equpv" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_a_pu" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_a_nexp" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_a_grade" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_a_eqlimit" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_a_coin" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_a_frehp" + i,0);
				TPlayerPrefs.SetBool("s_" +index+ "_a_bnewOne" + i,false);
				
				TPlayerPrefs.SetInt("s_" +index+ "_a_AddExp" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_a_atk_spd" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_a_move_spd" + i,0);
				
				TPlayerPrefs.SetInt("s_" +index+ "_a_zone" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_a_atk_gachar" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_a_def_gachar" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_a_cn_gachar" + i,0);				
			}
			
			break;
		// Weapon keys use "w"; they are distinct from the wing keys below because the wing code is
		// "wg", for example "s_0_w_p0" versus "s_0_wg_p0".
		case eParts.WEAPON :
			TPlayerPrefs.SetInt("s_"+index+"_w",0);
			
			for(int i = 0; i <  g_Aquired_SlotList.SlotPartItem_WP.Count; i++)
			{
				TPlayerPrefs.SetInt("s_" +index+ "_w_p" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_w_lv" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_w_ulv" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_w_iatk" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_w_idef" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_w_iaddhp" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_w_icriratio" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_w_icridmg" + i,0);
				TPlayerPrefs.SetString("s_" +index+ "_w_name" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_w_norname" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_w_conname" + i,"n");		
				TPlayerPrefs.SetFloat("s_" +index+ "_w_equpv" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_w_pu" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_w_nexp" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_w_grade" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_w_eqlimit" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_w_coin" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_w_frehp" + i,0);
				TPlayerPrefs.SetBool("s_" +index+ "_w_bnewOne" + i,false);
				
				TPlayerPrefs.SetInt("s_" +index+ "_w_AddExp" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_w_atk_spd" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_w_move_spd" + i,0);
				
				TPlayerPrefs.SetInt("s_" +index+ "_w_zone" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_w_atk_gachar" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_w_def_gachar" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_w_cn_gachar" + i,0);				
			}
			
			break;

		// Shield keys use "sd", sized by SlotPartItem_Shield.
		case eParts.SHIELD :
			TPlayerPrefs.SetInt("s_"+index+"_sd",0);
			
			for(int i = 0; i <  g_Aquired_SlotList.SlotPartItem_Shield.Count; i++)
			{
				TPlayerPrefs.SetInt("s_" +index+ "_sd_p" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sd_lv" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sd_ulv" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_iatk" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_idef" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_iaddhp" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_icriratio" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_icridmg" + i,0);
				TPlayerPrefs.SetString("s_" +index+ "_sd_name" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_sd_norname" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_sd_conname" + i,"n");		
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_equpv" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_pu" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sd_nexp" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sd_grade" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sd_eqlimit" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sd_coin" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_frehp" + i,0);
				TPlayerPrefs.SetBool("s_" +index+ "_sd_bnewOne" + i,false);
				
				TPlayerPrefs.SetInt("s_" +index+ "_sd_AddExp" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_atk_spd" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_move_spd" + i,0);
				
				TPlayerPrefs.SetInt("s_" +index+ "_sd_zone" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_atk_gachar" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_sd_def_gachar" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_sd_cn_gachar" + i,0);				
			}
			
			break;

		// Foot keys use "ft", sized by SlotPartItem_Foot.
		case eParts.FOOT :
			TPlayerPrefs.SetInt("s_"+index+"_ft",0);
			
			for(int i = 0; i <  g_Aquired_SlotList.SlotPartItem_Foot.Count; i++)
			{
				TPlayerPrefs.SetInt("s_" +index+ "_ft_p" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_ft_lv" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_ft_ulv" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_iatk" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_idef" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_iaddhp" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_icriratio" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_icridmg" + i,0);
				TPlayerPrefs.SetString("s_" +index+ "_ft_name" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_ft_norname" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_ft_conname" + i,"n");		
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_equpv" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_pu" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_ft_nexp" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_ft_grade" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_ft_eqlimit" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_ft_coin" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_frehp" + i,0);
				TPlayerPrefs.SetBool("s_" +index+ "_ft_bnewOne" + i,false);
				
				TPlayerPrefs.SetInt("s_" +index+ "_ft_AddExp" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_atk_spd" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_move_spd" + i,0);
				
				TPlayerPrefs.SetInt("s_" +index+ "_ft_zone" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_atk_gachar" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_ft_def_gachar" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_ft_cn_gachar" + i,0);				
			}
			
			break;

		// Ring keys use "rg", sized by SlotPartItem_Ring.
		case eParts.RING :
			TPlayerPrefs.SetInt("s_"+index+"_rg",0);
			
			for(int i = 0; i <  g_Aquired_SlotList.SlotPartItem_Ring.Count; i++)
			{
				TPlayerPrefs.SetInt("s_" +index+ "_rg_p" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_rg_lv" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_rg_ulv" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_iatk" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_idef" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_iaddhp" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_icriratio" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_icridmg" + i,0);
				TPlayerPrefs.SetString("s_" +index+ "_rg_name" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_rg_norname" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_rg_conname" + i,"n");		
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_equpv" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_pu" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_rg_nexp" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_rg_grade" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_rg_eqlimit" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_rg_coin" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_frehp" + i,0);
				TPlayerPrefs.SetBool("s_" +index+ "_rg_bnewOne" + i,false);
				
				TPlayerPrefs.SetInt("s_" +index+ "_rg_AddExp" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_atk_spd" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_move_spd" + i,0);
				
				TPlayerPrefs.SetInt("s_" +index+ "_rg_zone" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_atk_gachar" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_rg_def_gachar" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_rg_cn_gachar" + i,0);			
			}
			
			break;

		// Necklace keys use "nk", sized by SlotPartItem_Necklare.
		case eParts.NECKLARE :
			TPlayerPrefs.SetInt("s_"+index+"_nk",0);
			
			for(int i = 0; i <  g_Aquired_SlotList.SlotPartItem_Necklare.Count; i++)
			{
				TPlayerPrefs.SetInt("s_" +index+ "_nk_p" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_nk_lv" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_nk_ulv" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_iatk" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_idef" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_iaddhp" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_icriratio" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_icridmg" + i,0);
				TPlayerPrefs.SetString("s_" +index+ "_nk_name" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_nk_norname" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_nk_conname" + i,"n");		
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_equpv" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_pu" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_nk_nexp" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_nk_grade" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_nk_eqlimit" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_nk_coin" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_frehp" + i,0);
				TPlayerPrefs.SetBool("s_" +index+ "_nk_bnewOne" + i,false);
				
				TPlayerPrefs.SetInt("s_" +index+ "_nk_AddExp" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_atk_spd" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_move_spd" + i,0);
				
				TPlayerPrefs.SetInt("s_" +index+ "_nk_zone" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_atk_gachar" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_nk_def_gachar" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_nk_cn_gachar" + i,0);			
			}
			
			break;

		// Wing keys use "wg", sized by SlotPartItem_Wing.
		case eParts.WING :
			TPlayerPrefs.SetInt("s_"+index+"_wg",0);
			
			for(int i = 0; i <  g_Aquired_SlotList.SlotPartItem_Wing.Count; i++)
			{
				TPlayerPrefs.SetInt("s_" +index+ "_wg_p" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_wg_lv" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_wg_ulv" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_iatk" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_idef" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_iaddhp" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_icriratio" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_icridmg" + i,0);
				TPlayerPrefs.SetString("s_" +index+ "_wg_name" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_wg_norname" + i,"n");
				TPlayerPrefs.SetString("s_" +index+ "_wg_conname" + i,"n");		
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_equpv" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_pu" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_wg_nexp" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_wg_grade" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_wg_eqlimit" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_wg_coin" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_frehp" + i,0);
				TPlayerPrefs.SetBool("s_" +index+ "_wg_bnewOne" + i,false);
				
				TPlayerPrefs.SetInt("s_" +index+ "_wg_AddExp" + i,0);
				
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_atk_spd" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_move_spd" + i,0);
				
				TPlayerPrefs.SetInt("s_" +index+ "_wg_zone" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_atk_gachar" + i,0);
				TPlayerPrefs.SetFloat("s_" +index+ "_wg_def_gachar" + i,0);
				TPlayerPrefs.SetInt("s_" +index+ "_wg_cn_gachar" + i,0);				
			}
			
			break;
		}
	}

	/// <summary>
	/// The key code and acquired list of one slot type, as DestorySlotData uses them; null for a
	/// part with no list.
	/// </summary>
	List<PartsItem> GetSlotList(eParts InParts, out string code)
	{
		// The code strings here must stay identical to the ones spelled out in DestorySlotData's
		// cases, or reset and saved keys stop matching.
		switch(InParts)
		{
		case eParts.HELMET :	code = "h";		return g_Aquired_SlotList.SlotPartItem_Helmet;
		case eParts.SHOULDER :	code = "sh";	return g_Aquired_SlotList.SlotPartItem_Soulder;
		// ARMOR is stored in SlotPartItem_Pants under the code "a".
		case eParts.ARMOR :		code = "a";		return g_Aquired_SlotList.SlotPartItem_Pants;
		case eParts.WEAPON :	code = "w";		return g_Aquired_SlotList.SlotPartItem_WP;
		case eParts.SHIELD :	code = "sd";	return g_Aquired_SlotList.SlotPartItem_Shield;
		case eParts.FOOT :		code = "ft";	return g_Aquired_SlotList.SlotPartItem_Foot;
		case eParts.RING :		code = "rg";	return g_Aquired_SlotList.SlotPartItem_Ring;
		case eParts.NECKLARE :	code = "nk";	return g_Aquired_SlotList.SlotPartItem_Necklare;
		case eParts.WING :		code = "wg";	return g_Aquired_SlotList.SlotPartItem_Wing;
		}
		// Any part value with no case gives a null code and a null list; both callers return early
		// on the null list, so nothing is read or written for it.
		code = null;
		return null;
	}

	/// <summary>
	/// Saves every item of one slot type for the current hero under the keys DestorySlotData
	/// resets: the count under "s_" + index + "_" + code, then each field with the item index
	/// appended.
	/// </summary>
	void SaveSlotData(eParts InParts)
	{
		string code;
		// The list returned is the live object held by g_Aquired_SlotList, not a copy, so this
		// writes whatever the game holds at this moment.
		List<PartsItem> list = GetSlotList(InParts, out code);
		if(list == null)
			return;
		// Base key for all entries of this part. For hero index 1 and HELMET it is "s_1_h", and
		// per-item keys append a suffix and the item index, as in "s_1_h_iatk0".
		string key = "s_" + (int)g_CurrentPlayerIndex + "_" + code;
		// The count is written first and bounds the load loop. With 3 helmets this stores "s_1_h"
		// = 3 plus 78 item keys, 26 per item. Saving fewer items than before leaves the
		// higher-index keys in place, but the new count keeps LoadSlotData from reading them.
		TPlayerPrefs.SetInt(key, list.Count);
		for(int i = 0; i < list.Count; i++)
		{
			PartsItem item = list[i];
			// Enum fields are stored as their integer values and cast back in LoadSlotData, so
			// renumbering WEAPONE_PROPERTY or eItemClass changes what saved data loads as.
			TPlayerPrefs.SetInt(key + "_p" + i, (int)item.m_WEAPONE_PROPERTY);
			// The "_lv" key holds Item_Index, and LoadSlotData reads it back into Item_Index.
			TPlayerPrefs.SetInt(key + "_lv" + i, item.Item_Index);
			TPlayerPrefs.SetInt(key + "_ulv" + i, item.Item_StrongLv);
			TPlayerPrefs.SetFloat(key + "_iatk" + i, item.Item_Atk);
			TPlayerPrefs.SetFloat(key + "_idef" + i, item.Item_Def);
			TPlayerPrefs.SetFloat(key + "_iaddhp" + i, item.Item_AddHP);
			TPlayerPrefs.SetFloat(key + "_icriratio" + i, item.Item_CritiRatio);
			TPlayerPrefs.SetFloat(key + "_icridmg" + i, item.Item_CriDamageRatio);
			// The strings are stored as they are; LoadSlotData substitutes "n" only when a key is
			// absent.
			TPlayerPrefs.SetString(key + "_name" + i, item.Item_Name);
			TPlayerPrefs.SetString(key + "_norname" + i, item.Item_NormalName);
			TPlayerPrefs.SetString(key + "_conname" + i, item.Item_Name_Content);
			TPlayerPrefs.SetFloat(key + "_equpv" + i, item.Item_EquipValue);
			TPlayerPrefs.SetFloat(key + "_pu" + i, item.PowerUp);
			TPlayerPrefs.SetInt(key + "_nexp" + i, item.iNeedExp);
			TPlayerPrefs.SetInt(key + "_grade" + i, (int)item.item_Grade);
			TPlayerPrefs.SetInt(key + "_eqlimit" + i, item.iEquipLimitLV);
			TPlayerPrefs.SetInt(key + "_coin" + i, item.Price);
			TPlayerPrefs.SetFloat(key + "_frehp" + i, item.fRecoveryHp);
			// TPlayerPrefs has a SetBool here, with a matching GetBool in LoadSlotData.
			TPlayerPrefs.SetBool(key + "_bnewOne" + i, item.bNewOne);
			TPlayerPrefs.SetInt(key + "_AddExp" + i, item.iAddExp);
			TPlayerPrefs.SetFloat(key + "_atk_spd" + i, item.fAtkSpeed);
			TPlayerPrefs.SetFloat(key + "_move_spd" + i, item.fMoveSpeed);
			TPlayerPrefs.SetInt(key + "_zone" + i, item.iZone);
			TPlayerPrefs.SetFloat(key + "_atk_gachar" + i, item.fAtk_GY);
			TPlayerPrefs.SetFloat(key + "_def_gachar" + i, item.fDef_GY);
			TPlayerPrefs.SetInt(key + "_cn_gachar" + i, item.iCN_GY);
		}
	}

	/// <summary>
	/// Rebuilds the acquired list of one slot type from the keys SaveSlotData writes. A missing
	/// count leaves the list empty.
	/// </summary>
	void LoadSlotData(eParts InParts)
	{
		string code;
		// The list is the same object SaveSlotData writes from, so the rebuild is visible to
		// anything already holding a reference to it.
		List<PartsItem> list = GetSlotList(InParts, out code);
		if(list == null)
			return;
		string key = "s_" + (int)g_CurrentPlayerIndex + "_" + code;
		// A missing count key defaults to 0, as does a count set by DestorySlotData, and either
		// leaves the list empty after the Clear below.
		int count = TPlayerPrefs.GetInt(key, 0);
		// The list is cleared before filling, so loading twice does not duplicate items; anything
		// in memory that was not saved is lost.
		list.Clear();
		for(int i = 0; i < count; i++)
		{
			// Each saved index becomes a new PartsItem, added in saved order, so an item's
			// position in the list matches its saved index.
			PartsItem item = new PartsItem();
			// InPart is not among the saved keys; it is taken from the part being loaded.
			item.InPart = InParts;
			// Each read uses the same suffix and index as the matching write in SaveSlotData, with
			// defaults equal to DestorySlotData's reset values: 0, false, or "n".
			item.m_WEAPONE_PROPERTY = (WEAPONE_PROPERTY)TPlayerPrefs.GetInt(key + "_p" + i, 0);
			item.Item_Index = TPlayerPrefs.GetInt(key + "_lv" + i, 0);
			item.Item_StrongLv = TPlayerPrefs.GetInt(key + "_ulv" + i, 0);
			item.Item_Atk = TPlayerPrefs.GetFloat(key + "_iatk" + i, 0);
			item.Item_Def = TPlayerPrefs.GetFloat(key + "_idef" + i, 0);
			item.Item_AddHP = TPlayerPrefs.GetFloat(key + "_iaddhp" + i, 0);
			item.Item_CritiRatio = TPlayerPrefs.GetFloat(key + "_icriratio" + i, 0);
			item.Item_CriDamageRatio = TPlayerPrefs.GetFloat(key + "_icridmg" + i, 0);
			item.Item_Name = TPlayerPrefs.GetString(key + "_name" + i, "n");
			item.Item_NormalName = TPlayerPrefs.GetString(key + "_norname" + i, "n");
			item.Item_Name_Content = TPlayerPrefs.GetString(key + "_conname" + i, "n");
			item.Item_EquipValue = TPlayerPrefs.GetFloat(key + "_equpv" + i, 0);
			item.PowerUp = TPlayerPrefs.GetFloat(key + "_pu" + i, 0);
			item.iNeedExp = TPlayerPrefs.GetInt(key + "_nexp" + i, 0);
			// The grade comes back as the integer cast to eItemClass; a missing key gives value 0.
			item.item_Grade = (eItemClass)TPlayerPrefs.GetInt(key + "_grade" + i, 0);
			item.iEquipLimitLV = TPlayerPrefs.GetInt(key + "_eqlimit" + i, 0);
			item.Price = TPlayerPrefs.GetInt(key + "_coin" + i, 0);
			item.fRecoveryHp = TPlayerPrefs.GetFloat(key + "_frehp" + i, 0);
			item.bNewOne = TPlayerPrefs.GetBool(key + "_bnewOne" + i, false);
			item.iAddExp = TPlayerPrefs.GetInt(key + "_AddExp" + i, 0);
			item.fAtkSpeed = TPlayerPrefs.GetFloat(key + "_atk_spd" + i, 0);
			item.fMoveSpeed = TPlayerPrefs.GetFloat(key + "_move_spd" + i, 0);
			item.iZone = TPlayerPrefs.GetInt(key + "_zone" + i, 0);
			item.fAtk_GY = TPlayerPrefs.GetFloat(key + "_atk_gachar" + i, 0);
			item.fDef_GY = TPlayerPrefs.GetFloat(key + "_def_gachar" + i, 0);
			item.iCN_GY = TPlayerPrefs.GetInt(key + "_cn_gachar" + i, 0);
			// Items are appended one at a time, so if the count key exceeds the items actually
			// written, the extra entries are built entirely from defaults.
			list.Add(item);
		}
	}
}
