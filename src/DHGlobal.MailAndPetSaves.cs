/*
 * Saves and restores the current player's mailbox entries and the pet roster through TPlayerPrefs
 * key-value storage. Mail keys embed g_CurrentPlayerIndex. Pet keys come in two layouts: a shared
 * one under "pet_total" and "pet_{i}_...", and a per-player one that adds "_{player}" to every
 * key. Each save writes one key per field for each index, plus a count key. Each load reads the
 * count and then indexes 0 up to count-1, so the key strings in a save and its matching load must
 * agree exactly. The remove methods overwrite slots with fixed placeholder values and store a
 * count of zero, and LoadPetList also rewrites each pet's bonus fields according to its prefab
 * name.
 */
using UnityEngine;
using System.Text;

public partial class DHGlobal : SingltonBase<DHGlobal> {

	#region For DH_PlayerProfile 
	/// <summary>
	/// Rebuilds g_MailBoxList.g_MailBoxElementList from storage for the current player. Its entries
	/// are replaced rather than merged, and their order is the index order that SaveMailboxList
	/// wrote them in.
	/// </summary>
	void LoadMailBoxList(){
		// The enum-valued player index is cast to int so it concatenates as a number, for example
		// "s_2missionTotal" for player 2.
		int playerIndex =(int)g_CurrentPlayerIndex;
		if(g_MailBoxList!=null)
			g_MailBoxList.g_MailBoxElementList.Clear();
		
		// A missing count key yields 0, so a player who never saved mail gets an empty list and
		// the loop below does not run.
		int mailNum = TPlayerPrefs.GetInt("s_" + playerIndex + "missionTotal", 0);
		
		MailBox_Element a_Element =null;
		
		// cnt matches the iCnt that SaveMailboxList used for the same entry, so entry k is rebuilt
		// from the keys ending in k.
		for (int cnt = 0; cnt < mailNum; cnt++) {
			a_Element = new MailBox_Element();
			// The "_missionname_" key has underscores on both sides of the word while the other
			// mail keys do not. The spelling here must stay identical to the one SaveMailboxList
			// writes, or every mission name loads as the enum's 0 value.
			a_Element.MissionName = (eMISSION_NAME)TPlayerPrefs.GetInt("s_" + playerIndex + "_missionname_" + cnt,0);
			a_Element.RewardType = (ePostRewardType)TPlayerPrefs.GetInt("s_" + playerIndex + "reward" + cnt,0);
			a_Element.iVlaue = TPlayerPrefs.GetInt("s_" + playerIndex + "value" + cnt,0);
			a_Element.iStartTime = TPlayerPrefs.GetInt("s_" + playerIndex + "startTime" + cnt,0);
			a_Element.m_bRewardFromEveryDay = TPlayerPrefs.GetBool("s_" + playerIndex + "reward" + cnt,false);
			// A fresh MailBox_Element is created on each pass, so each list entry is a separate
			// object and not one shared instance.
			g_MailBoxList.g_MailBoxElementList.Add(a_Element);

		}


	}


	/// <summary>
	/// Writes every element of the current player's mail list under indexed keys and then records
	/// how many were written. LoadMailBoxList reads exactly that layout back.
	/// </summary>
	void SaveMailboxList(){
		int playerIndex = (int)g_CurrentPlayerIndex;
		int iCnt = 0;
		iCnt = 0;
		
		// iCnt starts at 0 and rises by one per item, so the saved indexes are dense from 0 to n-1
		// in list order.
		foreach (var item in g_MailBoxList.g_MailBoxElementList) {
			TPlayerPrefs.SetInt("s_" + playerIndex+ "_missionname_"+ iCnt, (int)item.MissionName);
			TPlayerPrefs.SetInt("s_" + playerIndex + "reward"+ iCnt, (int)item.RewardType);
			TPlayerPrefs.SetInt("s_" + playerIndex + "value"+ iCnt, item.iVlaue);
			TPlayerPrefs.SetInt("s_" + playerIndex + "startTime"+ iCnt, item.iStartTime);
			TPlayerPrefs.SetBool("s_" + playerIndex + "reward"+ iCnt, item.m_bRewardFromEveryDay);
			iCnt++;
		}//foreach
		
		// The count is written after the entries. Saving 3 items writes indexes 0, 1 and 2 and a
		// total of 3. If an earlier save held 5 items, keys 3 and 4 stay in storage, but
		// LoadMailBoxList stops at index 2 and never reads them.
		TPlayerPrefs.SetInt("s_" + playerIndex + "missionTotal", iCnt);
		
	}//void SaveMailboxList()
	
	#region PET_CODE

	
	/// <summary>
	/// Overwrites the shared (unsuffixed) pet slots with placeholder values and leaves the stored
	/// pet count at zero. The in-memory PetStoreSlot list is not cleared here.
	/// </summary>
	public void RemovePetlist()
	{
		
		// This count is replaced by 0 at the end of the method, so the value that remains in
		// storage is 0.
		TPlayerPrefs.SetInt("pet_total", PetStoreSlot.Count);
		int iCountIndex = 0;
		// The loop runs once per pet currently in memory. Only slots 0 to PetStoreSlot.Count-1 are
		// reset; higher slots written by an earlier, longer save keep their old values.
		foreach (var item in PetStoreSlot) {
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_p", -1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_type", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_id", 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_lv", 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_p", -1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_type", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_id", 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_lv", 0);
			
			
			// These are fixed placeholder stats: base attack and defence 20, base crit 1, the
			// "bear_1" prefab, and "NONE" for item names.
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_bs_atk", 20);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_bs_def", 20);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_bs_crit", 1);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_name_prefab", "bear_1");
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_name_pet", "null");
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_atk", 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_def", 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_lv", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_lv", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_lv", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_lv", 1);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_class", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_class", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_class", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_calss", 1);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_atk", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_atk", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_def", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_def", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_atk", 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_def", 1);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_hp", 100);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_wp_name", "NONE");
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_rg_name", "NONE");
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_nk_name", "NONE");
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_sd_name", "NONE");
			TPlayerPrefs.SetBool("pet_" + iCountIndex + "_bselect", false);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_hp", 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_hp", 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_hp", 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_coin", 0);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_rg_cridmg", 0f);
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_nk_cridmg", 0f);
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_wp_cridmg", 0f);
			TPlayerPrefs.SetBool("pet_" + iCountIndex + "_edata", false);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_exp",0);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_atkup",0f);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_defup",0f);
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_hpupx",0f);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_exp", 0);
			iCountIndex++;
		}//foreach
		
		// With the count at 0, a later LoadPetList builds an empty roster, whatever the reset slot
		// values hold.
		TPlayerPrefs.SetInt("pet_total", 0);
	}//public void RemovePetlist()

	
	/// <summary>
	/// Writes the whole in-memory roster to the shared pet keys, with the count first and then one
	/// block of keys per pet. LoadPetList reads the same keys back.
	/// </summary>
	private void SavePetList() {
		// Because the count comes from PetStoreSlot.Count and the loop writes that many slots,
		// count and slots agree once the method finishes.
		TPlayerPrefs.SetInt("pet_total", PetStoreSlot.Count);
		int iCountIndex = 0;
		foreach (var item in PetStoreSlot) {
			// Enums are stored as their int values and cast back on load, so reordering or
			// renumbering ePetProperty, ePetType or eItemClass changes what previously saved pets
			// load as.
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_p", (int)item.m_ePetProperty);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_type", (int)item.m_ePetType);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_id", item.order_Id);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_lv", item.LV);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_bs_atk", item.BasicAtk);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_bs_def", item.BasicDef);

				// BaseCritirate is stored as a float and read back with GetFloat; the same key
				// must not also be written as an int.
				TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_bs_crit", item.BaseCritirate);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_name_prefab", item.Ui_Prefabe_Name);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_name_pet", item.PetName);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_atk", item.ItemWP_Atk);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_def", item.ItemWP_Def);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_lv", item.ItemWP_LV);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_lv", item.ItemRingLV);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_lv", item.ItemNecklareLV);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_lv", item.ItemShieldLV);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_class", (int)item.m_eItemClass_WP);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_class", (int)item.m_eItemClass_Shield);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_class", (int)item.m_eItemClass_Neck);
			// The ring class key is spelled "_rg_calss" here and in LoadPetList. Changing it in
			// only one of the two places would make ring classes load as 0.
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_calss", (int)item.m_eItemClass_Ring);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_atk", item.ItemRing_Atk);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_atk", item.ItemShield_Atk);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_def", item.ItemRing_Def);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_def", item.ItemShield_Def);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_atk", item.ItemNecklare_Atk);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_def", item.ItemNecklare_Def);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_hp", item.Pet_Health);


			TPlayerPrefs.SetString("pet_" + iCountIndex + "_wp_name", item.Attached_ItemWP_Name);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_rg_name", item.Attached_ItemRING_Name);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_nk_name", item.Attached_ItemNeckle_Name);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_sd_name", item.Attached_ItemShield_Name);

			// bSelectedParty is stored as a bool under "_bselect" and restored as-is by
			// LoadPetList.
			TPlayerPrefs.SetBool("pet_" + iCountIndex + "_bselect", item.bSelectedParty);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_hp", item.Item_Ring_HP);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_hp", item.Item_Neck_HP);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_hp", item.Item_SD_HP);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_coin", item.Selling_NeedCoin);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_rg_cridmg", item.Item_Ring_Critical);
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_nk_cridmg",  item.Item_Neck_Critical);
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_wp_cridmg",  item.Item_WP_Critical);
			
			// RemoveDate is persisted as a bool under "_edata" and read back with a default of
			// false.
			TPlayerPrefs.SetBool("pet_" + iCountIndex + "_edata", item.RemoveDate);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_exp", item.iExp);

			// These three bonus floats are saved exactly as they are in memory, including any
			// values that LoadPetList rewrote by prefab name.
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_atkup", item.AtkUpToPlayer);
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_defup", item.DefUpToPlayer);
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_hpupx", item.HPUpToPlayer);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_exp", item.iExp);
			iCountIndex++;
		}//foreach
		
	}
	
	/// <summary>
	/// Replaces PetStoreSlot with pets rebuilt from the shared keys. Each pet's bonus fields are
	/// then rewritten according to its prefab name before it is added.
	/// </summary>
	public void LoadPetList() {
		// A missing count yields 0, which leaves an empty roster. This is also the state after
		// RemovePetlist.
		int itotalPetCount = TPlayerPrefs.GetInt("pet_total", 0);
		Pet a_Pet = null;
		// Clearing first means that calling this twice does not duplicate pets.
		if(PetStoreSlot!=null)
			PetStoreSlot.Clear();
		for (int iCountIndex = 0; iCountIndex < itotalPetCount; iCountIndex++) {
			int t_index = iCountIndex;
			a_Pet = new Pet();
			
			// Every Get call falls back to 0, false or an empty string when a key is absent, so a
			// slot that was never written loads as an all-default pet rather than failing.
			a_Pet.m_ePetProperty =(ePetProperty)TPlayerPrefs.GetInt("pet_" + t_index + "_p", 0);
			a_Pet.m_ePetType =(ePetType)TPlayerPrefs.GetInt("pet_" + t_index + "_type", 0);
			a_Pet.order_Id =TPlayerPrefs.GetInt("pet_" + t_index + "_id", 0);
			a_Pet.LV =TPlayerPrefs.GetInt("pet_" + t_index + "_lv", 0);
			
			a_Pet.BasicAtk=TPlayerPrefs.GetInt("pet_" + t_index + "_bs_atk", 0);
			a_Pet.BasicDef=TPlayerPrefs.GetInt("pet_" + t_index + "_bs_def", 0);
			
			a_Pet.BaseCritirate=TPlayerPrefs.GetFloat("pet_" + t_index + "_bs_crit",0);
			
			// The prefab name read here also decides, in the switch below, which bonus type the
			// pet ends up with.
			a_Pet.Ui_Prefabe_Name=TPlayerPrefs.GetString("pet_" + t_index + "_name_prefab", string.Empty);
			a_Pet.PetName=TPlayerPrefs.GetString("pet_" + t_index + "_name_pet", string.Empty);
			
			a_Pet.ItemWP_Atk=TPlayerPrefs.GetInt("pet_" + t_index + "_wp_atk", 0);
			a_Pet.ItemWP_Def=TPlayerPrefs.GetInt("pet_" + t_index + "_wp_def", 0);
			a_Pet.ItemWP_LV=TPlayerPrefs.GetInt("pet_" + t_index + "_wp_lv", 0);
			a_Pet.ItemRingLV=TPlayerPrefs.GetInt("pet_" + t_index + "_rg_lv", 0);
			a_Pet.ItemNecklareLV=TPlayerPrefs.GetInt("pet_" + t_index + "_nk_lv", 0);
			a_Pet.ItemShieldLV=TPlayerPrefs.GetInt("pet_" + t_index + "_sd_lv", 0);
			
			
			a_Pet.m_eItemClass_WP =(eItemClass)TPlayerPrefs.GetInt("pet_" + t_index + "_wp_class", 0);
			a_Pet.m_eItemClass_Shield   =(eItemClass)TPlayerPrefs.GetInt("pet_" + t_index + "_sd_class", 0);
			a_Pet.m_eItemClass_Neck   =(eItemClass)TPlayerPrefs.GetInt("pet_" + t_index + "_nk_class", 0);
			// The key is read with the same "_rg_calss" spelling that the save methods write.
			a_Pet.m_eItemClass_Ring    =(eItemClass)TPlayerPrefs.GetInt("pet_" + t_index + "_rg_calss", 0);
			
			
			a_Pet.ItemRing_Atk=TPlayerPrefs.GetInt("pet_" + t_index + "_rg_atk", 0);
			a_Pet.ItemShield_Atk=TPlayerPrefs.GetInt("pet_" + t_index + "_sd_atk", 0);
			a_Pet.ItemRing_Def=TPlayerPrefs.GetInt("pet_" + t_index + "_rg_def", 0);
			a_Pet.ItemShield_Def=TPlayerPrefs.GetInt("pet_" + t_index + "_sd_def", 0);
			a_Pet.ItemNecklare_Atk=TPlayerPrefs.GetInt("pet_" + t_index + "_nk_atk", 0);
			a_Pet.ItemNecklare_Def=TPlayerPrefs.GetInt("pet_" + t_index + "_nk_def", 0);
			
			a_Pet.Pet_Health=TPlayerPrefs.GetInt("pet_" + t_index + "_hp", 0);
			
			
			a_Pet.Attached_ItemWP_Name= TPlayerPrefs.GetString("pet_" + t_index+ "_wp_name",string.Empty);
			a_Pet.Attached_ItemRING_Name= TPlayerPrefs.GetString("pet_" + t_index + "_rg_name",string.Empty);
			a_Pet.Attached_ItemNeckle_Name= TPlayerPrefs.GetString("pet_" + t_index + "_nk_name",string.Empty);
			a_Pet.Attached_ItemShield_Name= TPlayerPrefs.GetString("pet_" + t_index + "_sd_name",string.Empty);
			
			a_Pet.bSelectedParty =TPlayerPrefs.GetBool("pet_" + t_index+ "_bselect",false);
			
			a_Pet.Item_Ring_HP= TPlayerPrefs.GetInt("pet_" + t_index + "_rg_hp", 0);
			a_Pet.Item_Neck_HP= TPlayerPrefs.GetInt("pet_" + t_index + "_nk_hp", 0);
			a_Pet.Item_SD_HP= TPlayerPrefs.GetInt("pet_" + t_index + "_sd_hp", 0);
			a_Pet.Selling_NeedCoin= TPlayerPrefs.GetInt("pet_" + t_index + "_coin", 0);
			
			a_Pet.Item_Ring_Critical= TPlayerPrefs.GetFloat("pet_" + t_index + "_rg_cridmg",0);
			a_Pet.Item_Neck_Critical= TPlayerPrefs.GetFloat("pet_" + t_index + "_nk_cridmg", 0);
			a_Pet.Item_WP_Critical= TPlayerPrefs.GetFloat("pet_" + t_index + "_wp_cridmg", 0);
			
			a_Pet.RemoveDate=TPlayerPrefs.GetBool("pet_" + t_index + "_edata", false);
			
			a_Pet.iExp =TPlayerPrefs.GetInt("pet_" + t_index + "_exp", 0);
			
			a_Pet.AtkUpToPlayer=TPlayerPrefs.GetFloat("pet_" + t_index + "_atkup", 0);
			
			a_Pet.DefUpToPlayer=TPlayerPrefs.GetFloat("pet_" + t_index + "_defup", 0);
			
			a_Pet.HPUpToPlayer=TPlayerPrefs.GetFloat("pet_" + t_index + "_hpupx", 0);

			// Prefab names fall into three groups. Each group moves whichever bonus is set into a
			// single fixed stat and sets m_ePetProperty to match. Names not listed, and pets whose
			// relevant bonuses are all 0 or below, keep their loaded values unchanged.
			switch (a_Pet.Ui_Prefabe_Name) {

			case "eagle_1":

			case "boar_1":

			case "wolf_1":

			case "lion_1":

			case "tyannosaurus_1":

			case "wolf_saddle":

			case "tiger_saddle":

			case "boar_saddle":

				
				// This group ends up with an attack bonus. Defence is checked before HP. For
				// example, Def 0.2, HP 0.5 and Atk 0 become Atk 0.2 with Def 0 and HP 0, so the HP
				// value is discarded. An existing attack bonus is overwritten whenever Def or HP
				// is positive.
				if(a_Pet.DefUpToPlayer>0)
				{
				a_Pet.m_ePetProperty = ePetProperty.ATK;
				a_Pet.AtkUpToPlayer = a_Pet.DefUpToPlayer;
					a_Pet.DefUpToPlayer = 0f;
						a_Pet.HPUpToPlayer = 0f;
			}
				else if(a_Pet.HPUpToPlayer>0)
				{

					a_Pet.m_ePetProperty = ePetProperty.ATK;
					a_Pet.AtkUpToPlayer = a_Pet.HPUpToPlayer;
					a_Pet.DefUpToPlayer = 0f;
						a_Pet.HPUpToPlayer = 0f;
			}
				// If neither Def nor HP is positive, the pet keeps its loaded Atk value and
				// property.
				break;
				
				
			// This group, from crocodile_1 to horse_saddle, ends up with an HP bonus. Def is
			// checked first, then Atk, and both are zeroed once one of them has been moved into
			// HPUpToPlayer.
			case "crocodile_1":
				
			case "stag_1":
			case "rino_1":
			case "bear_1":
			case "velociraptor_1":
				
				
			case "rhino_saddle":
			case "horse_saddle":
				
				// For example, Def 0 and Atk 0.3 fail the first test and take the second branch,
				// giving HP 0.3 with Atk 0 and Def 0.
				if(a_Pet.DefUpToPlayer>0)
				{
				a_Pet.m_ePetProperty = ePetProperty.HP;
				a_Pet.HPUpToPlayer = a_Pet.DefUpToPlayer;
				a_Pet.AtkUpToPlayer = 0f;
					a_Pet.DefUpToPlayer = 0f;
			}
				else if(a_Pet.AtkUpToPlayer>0)
				{
					a_Pet.m_ePetProperty = ePetProperty.HP;
					a_Pet.HPUpToPlayer = a_Pet.AtkUpToPlayer;
						a_Pet.DefUpToPlayer = 0f;
						a_Pet.AtkUpToPlayer = 0f;
				}
				break;
				
				
			// This group, from fox_1 to spinosaurus_1, ends up with a defence bonus. Atk is
			// checked first, then HP.
			case "fox_1":
				
			case "goat_1":
			case "crow_1":
			case "owl_1":
				
			case "spinosaurus_1":
				
				
				// For example, Atk 0.1 and HP 0.4 give Def 0.1 with Atk 0 and HP 0. Because the
				// Atk branch wins, the HP value is lost.
				if(a_Pet.AtkUpToPlayer>0)
				{
				a_Pet.m_ePetProperty = ePetProperty.DEF;
					a_Pet.DefUpToPlayer = a_Pet.AtkUpToPlayer;
					a_Pet.HPUpToPlayer = 0f;
						a_Pet.AtkUpToPlayer = 0f;
			}
				else if(a_Pet.HPUpToPlayer>0)
				{
					a_Pet.m_ePetProperty = ePetProperty.DEF;
					a_Pet.DefUpToPlayer = a_Pet.HPUpToPlayer;
						a_Pet.AtkUpToPlayer = 0f;
						a_Pet.HPUpToPlayer = 0f;
				}
				break;
				
				
				
				
				
			}
			// The rewritten bonuses exist only in memory until SavePetList or
			// SavePetList_OtherPlayers writes them back.
			PetStoreSlot.Add(a_Pet);
		}
		
	}
	/// <summary>
	/// Does the same reset as RemovePetlist, but on the per-player keys. Each key carries "_" plus
	/// the current player index, and the per-player count is set to 0.
	/// </summary>
	public void RemovePet_OtherPlayers(){
		int iCountIndex =0;
		// The suffix comes from g_CurrentPlayerIndex when this method runs, so only that player's
		// slots are reset.
		int playerIndex = (int)g_CurrentPlayerIndex;
		
		// As in RemovePetlist, only as many slots as PetStoreSlot currently holds are overwritten.
		foreach (var item in PetStoreSlot) {
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_p_" + playerIndex, -1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_type_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_id_" + playerIndex, 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_lv_" + playerIndex, 0);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_p_" + playerIndex, -1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_type_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_id_" + playerIndex, 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_lv_" + playerIndex, 0);
			
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_bs_atk_" + playerIndex, 20);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_bs_def_" + playerIndex, 20);
			
			
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_bs_crit_" + playerIndex, 1f); 	
			
			// The placeholder values match those RemovePetlist uses for the shared keys.
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_name_prefab_" + playerIndex, "bear_1");
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_name_pet_" + playerIndex, "null");
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_atk_" + playerIndex, 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_def_" + playerIndex, 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_lv_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_lv_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_lv_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_lv_" + playerIndex, 1);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_class_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_class_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_class_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_calss_" + playerIndex, 1);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_atk_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_atk_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_def_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_def_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_atk_" + playerIndex, 1);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_def_" + playerIndex, 1);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_hp_" + playerIndex, 100);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_wp_name_" + playerIndex, "NONE");
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_rg_name_" + playerIndex, "NONE");
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_nk_name_" + playerIndex, "NONE");
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_sd_name_" + playerIndex, "NONE");
			TPlayerPrefs.SetBool("pet_" + iCountIndex + "_bselect_" + playerIndex, false);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_hp_" + playerIndex, 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_hp_" + playerIndex, 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_hp_" + playerIndex, 0);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_coin_" + playerIndex, 0);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_rg_cridmg_" + playerIndex, 0f);
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_nk_cridmg_" + playerIndex, 0f);
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_wp_cridmg_" + playerIndex, 0f);
			TPlayerPrefs.SetBool("pet_" + iCountIndex + "_edata_" + playerIndex, false);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_exp_" + playerIndex, 0);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_atkup_" + playerIndex, 0f);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_defup_" + playerIndex, 0f);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_hpupx_" + playerIndex, 0f);
			
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_exp_" + playerIndex, 0);
			iCountIndex++;
		}//foreach
		
		// A zero per-player count leaves any reader of these keys with an empty roster for this
		// player.
		TPlayerPrefs.SetInt("pet_total_" + playerIndex, 0);
		
	}


	/// <summary>
	/// Writes the in-memory roster under per-player keys, for example "pet_0_lv_2" for slot 0 of
	/// player 2. It uses the same field set and key stems as SavePetList.
	/// </summary>
	private void SavePetList_OtherPlayers() {
		int playerIndex = (int)g_CurrentPlayerIndex;
		
		// The count key is "pet_total_{player}", separate from the shared "pet_total", so saving
		// here leaves the shared roster untouched.
		TPlayerPrefs.SetInt("pet_total_" + playerIndex, PetStoreSlot.Count);
		int iCountIndex = 0;
		foreach (var item in PetStoreSlot) {
			// The player index is appended after each field stem, so the stems stay identical to
			// the shared layout, including "_rg_calss".
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_p_" + playerIndex, (int)item.m_ePetProperty);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_type_" + playerIndex, (int)item.m_ePetType);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_id_" + playerIndex, item.order_Id);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_lv_" + playerIndex, item.LV);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_bs_atk_" + playerIndex, item.BasicAtk);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_bs_def_" + playerIndex, item.BasicDef);
			
				TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_bs_crit_" + playerIndex, item.BaseCritirate);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_name_prefab_" + playerIndex, item.Ui_Prefabe_Name);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_name_pet_" + playerIndex, item.PetName);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_atk_" + playerIndex, item.ItemWP_Atk);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_def_" + playerIndex, item.ItemWP_Def);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_lv_" + playerIndex, item.ItemWP_LV);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_lv_" + playerIndex, item.ItemRingLV);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_lv_" + playerIndex, item.ItemNecklareLV);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_lv_" + playerIndex, item.ItemShieldLV);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_wp_class_" + playerIndex, (int)item.m_eItemClass_WP);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_class_" + playerIndex, (int)item.m_eItemClass_Shield);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_class_" + playerIndex, (int)item.m_eItemClass_Neck);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_calss_" + playerIndex, (int)item.m_eItemClass_Ring);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_atk_" + playerIndex, item.ItemRing_Atk);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_atk_" + playerIndex, item.ItemShield_Atk);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_def_" + playerIndex, item.ItemRing_Def);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_def_" + playerIndex, item.ItemShield_Def);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_atk_" + playerIndex, item.ItemNecklare_Atk);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_def_" + playerIndex, item.ItemNecklare_Def);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_hp_" + playerIndex, item.Pet_Health);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_wp_name_" + playerIndex, item.Attached_ItemWP_Name);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_rg_name_" + playerIndex, item.Attached_ItemRING_Name);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_nk_name_" + playerIndex, item.Attached_ItemNeckle_Name);
			TPlayerPrefs.SetString("pet_" + iCountIndex + "_sd_name_" + playerIndex, item.Attached_ItemShield_Name);
			TPlayerPrefs.SetBool("pet_" + iCountIndex + "_bselect_" + playerIndex, item.bSelectedParty);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_rg_hp_" + playerIndex, item.Item_Ring_HP);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_nk_hp_" + playerIndex, item.Item_Neck_HP);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_sd_hp_" + playerIndex, item.Item_SD_HP);
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_coin_" + playerIndex, item.Selling_NeedCoin);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_rg_cridmg_" + playerIndex, item.Item_Ring_Critical);
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_nk_cridmg_" + playerIndex, item.Item_Neck_Critical);
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_wp_cridmg_" + playerIndex, item.Item_WP_Critical);
			
			TPlayerPrefs.SetBool("pet_" + iCountIndex + "_edata_" + playerIndex, item.RemoveDate);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_exp_" + playerIndex, item.iExp);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_atkup_" + playerIndex, item.AtkUpToPlayer);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_defup_" + playerIndex, item.DefUpToPlayer);
			
			TPlayerPrefs.SetFloat("pet_" + iCountIndex + "_hpupx_" + playerIndex, item.HPUpToPlayer);
			
			TPlayerPrefs.SetInt("pet_" + iCountIndex + "_exp_" + playerIndex, item.iExp);
			iCountIndex++;
		}//foreach
		
	}
	#endregion
	#endregion
}
