/*
 * Reads the current character's saved pets from TPlayerPrefs into PetStoreSlot, maps each eURLMode
 * to a server endpoint, compares the acquired equipment inventory with a cap set by the OpenSlot
 * preference, and posts player data to the server from coroutines. Each network coroutine builds a
 * WWWForm, resolves its endpoint through GetURL and yields on a WWW request. The player name comes
 * from "PlayerName" for PLAYER.WARRIOR and from "curPlayername_<index>" for any other character.
 * IESaveDataToServer reads the selected pet from PetStoreSlot, so LoadPetList_OtherPlayers must
 * fill that list first. IECheckBlackList is the only coroutine that stores the server's reply, as
 * the black_list flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;


public partial class DHGlobal : SingltonBase<DHGlobal>
{
	/// <summary>
	/// Rebuilds PetStoreSlot from preferences for the character in g_CurrentPlayerIndex. Every key
	/// has the form "pet_&lt;slot&gt;_&lt;field&gt;_&lt;playerIndex&gt;", so each character keeps
	/// its own pet list. For player index 2, the level of the first pet is stored under
	/// "pet_0_lv_2".
	/// </summary>
	public void LoadPetList_OtherPlayers()
	{
		// Holds the pet being filled. A new Pet is created on every pass, so each list entry is a
		// separate object.
		Pet m_Pet = null;
		int m_PlayerIndex = (int)g_CurrentPlayerIndex;
		// The stored count sets how many slots are read, from 0 to nCount-1. A count of 0 leaves
		// PetStoreSlot empty after the Clear below.
		int nCount = TPlayerPrefs.GetInt ("pet_total_" + m_PlayerIndex);
		Debug.Log ("nCount>>>LoadPetList_FemaleArcher >>>>>>>>" + nCount);
		
		// The list is cleared before loading, so calling this again replaces the pets instead of
		// adding a second copy of them.
		if (PetStoreSlot != null) {
			PetStoreSlot.Clear ();
		}
		for (int i = 0; i < nCount; i++) {
			// The slot number used in the keys is the loop index, so the pets must be stored in
			// consecutive slots from 0 upward.
			int id = i;	
			
			m_Pet = new Pet ();
			/*** 펫관련 데이터 ***/
			m_Pet.m_ePetProperty = (ePetProperty)TPlayerPrefs.GetInt ("pet_" + id + "_p_" + m_PlayerIndex);
			m_Pet.m_ePetType = (ePetType)TPlayerPrefs.GetInt ("pet_" + id + "_type_" + m_PlayerIndex);
			m_Pet.order_Id = TPlayerPrefs.GetInt ("pet_" + id + "_id_" + m_PlayerIndex);
			m_Pet.LV = TPlayerPrefs.GetInt ("pet_" + id + "_lv_" + m_PlayerIndex);
			m_Pet.BasicAtk = TPlayerPrefs.GetInt ("pet_" + id + "_bs_atk_" + m_PlayerIndex);
			m_Pet.BasicDef = TPlayerPrefs.GetInt ("pet_" + id + "_bs_def_" + m_PlayerIndex);
			m_Pet.BaseCritirate = TPlayerPrefs.GetFloat ("pet_" + id + "_bs_crit_" + m_PlayerIndex);
			// The string fields pass string.Empty as the fallback, so a missing prefab or pet name
			// comes back as an empty string rather than null.
			m_Pet.Ui_Prefabe_Name = TPlayerPrefs.GetString ("pet_" + id + "_name_prefab_" + m_PlayerIndex, string.Empty);
			m_Pet.PetName = TPlayerPrefs.GetString ("pet_" + id + "_name_pet_" + m_PlayerIndex, string.Empty);
			m_Pet.ItemWP_Atk = TPlayerPrefs.GetInt ("pet_" + id + "_wp_atk_" + m_PlayerIndex);
			m_Pet.ItemWP_Def = TPlayerPrefs.GetInt ("pet_" + id + "_wp_def_" + m_PlayerIndex);
			m_Pet.ItemWP_LV = TPlayerPrefs.GetInt ("pet_" + id + "_wp_lv_" + m_PlayerIndex);
			m_Pet.ItemRingLV = TPlayerPrefs.GetInt ("pet_" + id + "_rg_lv_" + m_PlayerIndex);
			m_Pet.ItemNecklareLV = TPlayerPrefs.GetInt ("pet_" + id + "_nk_lv_" + m_PlayerIndex);
			m_Pet.ItemShieldLV = TPlayerPrefs.GetInt ("pet_" + id + "_sd_lv_" + m_PlayerIndex);
			m_Pet.m_eItemClass_WP = (eItemClass)TPlayerPrefs.GetInt ("pet_" + id + "_wp_class_" + m_PlayerIndex);
			m_Pet.m_eItemClass_Shield = (eItemClass)TPlayerPrefs.GetInt ("pet_" + id + "_sd_class_" + m_PlayerIndex);
			m_Pet.m_eItemClass_Neck = (eItemClass)TPlayerPrefs.GetInt ("pet_" + id + "_nk_class_" + m_PlayerIndex);
			// This key is spelled "_rg_calss_" while the other class keys use "_class_". Whatever
			// code saves the ring class must write the same spelling, or this read will not find
			// it.
			m_Pet.m_eItemClass_Ring = (eItemClass)TPlayerPrefs.GetInt ("pet_" + id + "_rg_calss_" + m_PlayerIndex);
			m_Pet.ItemRing_Atk = TPlayerPrefs.GetInt ("pet_" + id + "_rg_atk_" + m_PlayerIndex);
			m_Pet.ItemShield_Atk = TPlayerPrefs.GetInt ("pet_" + id + "_sd_atk_" + m_PlayerIndex);
			m_Pet.ItemRing_Def = TPlayerPrefs.GetInt ("pet_" + id + "_rg_def_" + m_PlayerIndex);
			m_Pet.ItemShield_Def = TPlayerPrefs.GetInt ("pet_" + id + "_sd_def_" + m_PlayerIndex);
			m_Pet.ItemNecklare_Atk = TPlayerPrefs.GetInt ("pet_" + id + "_nk_atk_" + m_PlayerIndex);
			m_Pet.ItemNecklare_Def = TPlayerPrefs.GetInt ("pet_" + id + "_nk_def_" + m_PlayerIndex);

			m_Pet.Pet_Health = TPlayerPrefs.GetInt ("pet_" + id + "_hp_" + m_PlayerIndex);
			m_Pet.Attached_ItemWP_Name = TPlayerPrefs.GetString ("pet_" + id + "_wp_name_" + m_PlayerIndex, string.Empty);
			m_Pet.Attached_ItemRING_Name = TPlayerPrefs.GetString ("pet_" + id + "_rg_name_" + m_PlayerIndex, string.Empty);
			m_Pet.Attached_ItemNeckle_Name = TPlayerPrefs.GetString ("pet_" + id + "_nk_name_" + m_PlayerIndex, string.Empty);
			m_Pet.Attached_ItemShield_Name = TPlayerPrefs.GetString ("pet_" + id + "_sd_name_" + m_PlayerIndex, string.Empty);
			// bSelectedParty marks the pet that IESaveDataToServer reports to the server.
			m_Pet.bSelectedParty = TPlayerPrefs.GetBool ("pet_" + id + "_bselect_" + m_PlayerIndex);
				
			Debug.Log ("m_Pet.bSelectedParty >>>>>>>>>>" + m_Pet.bSelectedParty);
				
			m_Pet.Item_Ring_HP = TPlayerPrefs.GetInt ("pet_" + id + "_rg_hp_" + m_PlayerIndex);
			m_Pet.Item_Neck_HP = TPlayerPrefs.GetInt ("pet_" + id + "_nk_hp_" + m_PlayerIndex);
			m_Pet.Item_SD_HP = TPlayerPrefs.GetInt ("pet_" + id + "_sd_hp_" + m_PlayerIndex);
			m_Pet.Selling_NeedCoin = TPlayerPrefs.GetInt ("pet_" + id + "_coin_" + m_PlayerIndex);
			m_Pet.Item_Ring_Critical = TPlayerPrefs.GetFloat ("pet_" + id + "_rg_cridmg_" + m_PlayerIndex);
			m_Pet.Item_Neck_Critical = TPlayerPrefs.GetFloat ("pet_" + id + "_nk_cridmg_" + m_PlayerIndex);
			m_Pet.Item_WP_Critical = TPlayerPrefs.GetFloat ("pet_" + id + "_wp_cridmg_" + m_PlayerIndex);
			m_Pet.RemoveDate = TPlayerPrefs.GetBool ("pet_" + id + "_edata_" + m_PlayerIndex);
			m_Pet.iExp = TPlayerPrefs.GetInt ("pet_" + id + "_exp_" + m_PlayerIndex);
			
			// The three "UpToPlayer" values are read as floats, unlike most stats, which are ints.
			m_Pet.AtkUpToPlayer = TPlayerPrefs.GetFloat ("pet_" + id + "_atkup_" + m_PlayerIndex);;
			m_Pet.DefUpToPlayer = TPlayerPrefs.GetFloat ("pet_" + id + "_defup_" + m_PlayerIndex);
			m_Pet.HPUpToPlayer = TPlayerPrefs.GetFloat ("pet_" + id + "_hpupx_" + m_PlayerIndex);
			// The pet is added only after every field has been read, so the list never holds a
			// partly filled Pet.
			PetStoreSlot.Add (m_Pet);
		}
		
	}

    /*****JSON DATA URL LOADING ENUM 모드***/
    #region URL_ENUM_RETURN
    /*****JSON DATA URL LOADING ENUM 모드***/
    public string GetURL(eURLMode InURLMode)
    {
        // Each case returns straight away, so there is no fall-through between modes.
        switch (InURLMode)
        {
            case eURLMode.CHECK_EVENT:
                {
                    return "http://game-server.example/db_bloodwarrior/LoadEvent.php";
                }
				case eURLMode.ITEM_SHOP_MODE:
			{
				return "http://game-server.example/db_bloodwarrior/AddItembuy_gem.php";
			}
			case eURLMode.ITEM_SHOP_VERIFY:
			{
				return "http://game-server.example/db_bloodwarrior/verify_market_in_app.php";
			}
               
			case eURLMode.SAVE_TIME_ATTACK_MODE:
			{
				return "http://game-server.example/db_bloodwarrior/aos/SaveTimeAttackRank_AOS.php";
			}
			case eURLMode.LOAD_TIME_ATTACK_RANK_LIST:
			{
				return "http://game-server.example/db_bloodwarrior/aos/LoadTimeAttack_RankList_AOS.php";
			}
			case eURLMode.LOAD_TIMEATTACK_PLAYER:
			{
				return "http://game-server.example/db_bloodwarrior/aos/Load_TimeAttack_PlayerRank_AOS.php";
			}
			case eURLMode.TIME_ATTACK_LOBBY_MY_LIST:
			{
				return "http://game-server.example/db_bloodwarrior/LoadTimeAttack_MyRank.php";
			}
			case eURLMode.LOAD_PVP_PLAYER_DETAIL:
			{
				return "http://game-server.example/db_bloodwarrior/Load_PVP_PlayerDetailShow.php";
			}
                        case eURLMode.SAVE_RANK_DATA:
                {
                    return "http://game-server.example/db_bloodwarrior/aos/SaveScoreWorldRank_AOS.php";
                }
                case eURLMode.LOAD_MYWORLD_RANK:
                {
                    return "http://game-server.example/db_bloodwarrior/LoadWorldRank_MyRank.php";
                }
                case eURLMode.LOAD_RANK_DATA:
                {
                    return "http://game-server.example/db_bloodwarrior/aos/LoadScoreWorldRank_AOS.php";
                }
			case eURLMode.SAVE_EXPLORE_DATA:
			{
				return "http://game-server.example/db_bloodwarrior/aos/SaveExploreModeRank_AOS.php";
			}
			case eURLMode.LOAD_EXPLORE_LOBBY:
			{
				return "http://game-server.example/db_bloodwarrior/aos/LoadExploreMode_RankList_AOS.php";
			}
			case eURLMode.LOAD_EXPLORE_SELECTED_PLAYER:
			{
				return "http://game-server.example/db_bloodwarrior/aos/Load_Explore_SelectedPlayerView_AOS.php";
			}
			case eURLMode.LOBBY_MODE:
			{
				return "http://game-server.example/db_bloodwarrior/AddLoginTable.php";
			}
			case eURLMode.LOBBY_ID_CHECK:
			{
				return "http://game-server.example/db_bloodwarrior/LoginID_Check.php";
			}
			case eURLMode.ITEM_ADS:
			{
				return "http://game-server.example/db_bloodwarrior/AddFreeItem_Ads.php";
			}
			case eURLMode.GIFT_ITEM_CHECK:
			{
				return "http://game-server.example/db_bloodwarrior/ReceiveGiftItem.php";
			}
			case eURLMode.CHECK_REFUND_OPEN:
			{
				return "http://game-server.example/db_bloodwarrior/Check_RefundList.php";
			}
			case eURLMode.CHECK_MASTER_KEY_VALUE:
			{
				return "http://game-server.example/db_bloodwarrior/Masterkey_Value_Check.php";
			}
			case eURLMode.UPDATE_URL_LINK:
			{
				return "http://game-server.example/db_bloodwarrior/update_urls.json";
			}
			case eURLMode.CHECK_REWARD_USER:
			{
				return "http://game-server.example/db_bloodwarrior/CheckRewardItem_Status.php";
			}
			case eURLMode.CHECK_COUPONE_NUMBER:
			{
				return "http://game-server.example/db_bloodwarrior/Check_Coupon_Number.php";
			}
			case eURLMode.CHECK_REFUND_GEM:
			{
				return "http://game-server.example/db_bloodwarrior/Refund_GemStoreTable.php";
			}
			case eURLMode.CHECK_MEM_ID:
			{
				return "http://game-server.example/db_bloodwarrior/Receive_Member_Id.php";
			}
			case eURLMode.ADD_MEM_ID_TO_LOGINTABLE:
			{
				return "http://game-server.example/db_bloodwarrior/AddMemIdToLoginTable.php";
			}
			case eURLMode.CHECK_RESET:
			{
				return "http://game-server.example/db_bloodwarrior/Reset_MyConditoin.php";
			}
			case eURLMode.CHECK_BLACK_LIST:
			{
				return "http://game-server.example/db_bloodwarrior/CheckBlackList.php";
			}
			case eURLMode.SKILL_CHEAT_DETECTED:
			{
				return "http://game-server.example/db_bloodwarrior/Skill_Cheat_Detect.php";
			}
            case eURLMode.REGISTER_SKCHEAT_BLACKLIST:
            {
    	        return "http://game-server.example/db_bloodwarrior/AddBlackListUser.php";
            }
			case eURLMode.CHECK_PUSH_GIFT:
			{
				return "http://game-server.example/db_bloodwarrior/check_push_event.php";
			}
			case eURLMode.ADD_BLACKLIST_COUNT:
			{
				return "http://game-server.example/db_bloodwarrior/AddBlackListCountTable.php";
			}

			case eURLMode.ADD_GEM_TO_TOTAL_GEMLIST:
			{
				return "http://game-server.example/db_bloodwarrior/AddTotalGem.php";
            }
			case eURLMode.CHECK_SERVER_MAIL_BOX:
			{
				return "http://game-server.example/db_bloodwarrior/Check_ServerMailBox.php";
            }
            case eURLMode.SEND_TO_ITEM_SHOP:
            {
                return "http://game-server.example/db_bloodwarrior/AddItemShop.php";
            }
			case eURLMode.NOTY_MISSION_DONE:
			{
				return "http://game-server.example/db_bloodwarrior/AddMissionDone.php";
			}
			case eURLMode.CHECK_MISSION_STATUS:
			{
				return "http://game-server.example/db_bloodwarrior/Check_Mission_Status.php";
			}
			case eURLMode.RESET_MISSION:
			{
				return "http://game-server.example/db_bloodwarrior/ResetMission.php";
			}
			case eURLMode.LOAD_PVP_RANK:
			{
				return "http://game-server.example/db_bloodwarrior/LoadScorePvpRank.php";
			}
			case eURLMode.LOAD_PVP_MYRANK:
			{
				return "http://game-server.example/db_bloodwarrior/LoadPVP_MyRank.php";
			}
			case eURLMode.SAVE_PVP_RANK:
			{
				return "http://game-server.example/db_bloodwarrior/SavePVPRank.php";
			}
			case eURLMode.SELECT_PVP_PLAYER:
			{	
				return "http://game-server.example/db_bloodwarrior/aos/Load_Selected_PVP_Player_AOS.php";
			}
			case eURLMode.SEND_MYLV_PVP:
			{
				return "http://game-server.example/db_bloodwarrior/LoadPVPPlayerBetween.php";
			}
			case eURLMode.PVP_REWARD:
			{
				return "http://game-server.example/db_bloodwarrior/Check_PVP_Reward.php";
			}
			case eURLMode.SEND_MY_ATTACK_VALEU_PVP:
			{
				return "http://game-server.example/db_bloodwarrior/LoadPVPPlayerBetweenByAttackV.php";
			}
			case eURLMode.STAGE_CHECK:
			{
				return "http://game-server.example/db_bloodwarrior/AddStageStage.php";
			}
			case eURLMode.CHECK_PVP_MYTABLE:
			{
				return "http://game-server.example/db_bloodwarrior/CheckMyPvPInfo.php";
			}
			case eURLMode.SKILL_TABLE:
			{
				return "http://game-server.example/db_bloodwarrior/SaveSkillActivePassiveTable.php";
			}
			case eURLMode.UPDATE_RESET_CHARACTER:
			{
				return "http://game-server.example/db_bloodwarrior/Update_Done_ResetCharacter.php";
			}
		}
		
		// Any eURLMode without a case here gives null, which is then passed on to the WWW
		// constructor by the callers below.
		return null;
	}
		#endregion
	///***************************************************
	///잠금창까
	///지 고려한 슬롯인벤갯수 읽어오기
	///***************************************************
	public int GetTotlaSlotCount()
	{
		int nRet = 0;
		nRet += g_Aquired_SlotList.SlotPartItem_Helmet.Count;
		nRet += g_Aquired_SlotList.SlotPartItem_Foot.Count;
		nRet += g_Aquired_SlotList.SlotPartItem_WP.Count;
		nRet += g_Aquired_SlotList.SlotPartItem_Pants.Count;
		nRet += g_Aquired_SlotList.SlotPartItem_Ring.Count;
		nRet += g_Aquired_SlotList.SlotPartItem_Shield.Count;
		nRet += g_Aquired_SlotList.SlotPartItem_Necklare.Count;
		nRet += g_Aquired_SlotList.SlotPartItem_Soulder.Count;
		return nRet;
	}
	///***************************************************
	///
	///슬롯인벤이 꽉찻는지를 설정ㄴ
	///***************************************************
	public bool MaxSlotCheck()
	{
		int nCurrentCnt = GetTotlaSlotCount();
        // OpenSlot values 1 to 9 set the cap to 30 + 10 × OpenSlot. For example, a value of 3
        // gives 60. Any other value, including the fallback of 0, gives the base cap of 30.
        int M_totalplayer = TPlayerPrefs.GetInt("OpenSlot", 0);
        switch (M_totalplayer)
        {
            case 1:
            {
                MaxDisplay = 40;
                break;
            }
            case 2:
            {
                MaxDisplay = 50;
                break;
            }
            case 3:
            {
                MaxDisplay = 60;
                break;
            }
            case 4:
            {
                MaxDisplay = 70;
                break;
            }
            case 5:
            {
                MaxDisplay = 80;
                break;
            }
            case 6:
            {
                MaxDisplay = 90;
                break;
            }
            case 7:
            {
                MaxDisplay = 100;
                break;
            }
            case 8:
            {
                MaxDisplay = 110;
                break;
            }
            case 9:
            {
                MaxDisplay = 120;
                break;
            }
            default:
            {
                MaxDisplay = 30;
                break;
            }
        }
        // Reports the inventory as full six items before the cap is reached. With OpenSlot 2,
        // MaxDisplay is 50, so 45 or more items return true and 44 returns false.
        if (nCurrentCnt > MaxDisplay-6)
		    return true;
		return false;
	}

    #region NETWORK
    /// <summary>
    /// Tells the server that a mission of type iType is done. The request is sent after the current
    /// frame ends, and the response is not read.
    /// </summary>
    public IEnumerator IENotiToServerMissoinDone(int iType)
    {
		Debug.Log("iType 2 weekend   mission done");

		yield return new WaitForEndOfFrame();
		WWWForm form = new WWWForm();
		string name = null;
		// A WARRIOR's name is stored without an index suffix, while the other characters use
		// "curPlayername_<index>". The same branch appears in each coroutine below.
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR) 
        {
			name = TPlayerPrefs.GetString("PlayerName");
		} else 
        {
			name = TPlayerPrefs.GetString("curPlayername_" + (int)g_CurrentPlayerIndex);
		}
		
		string uuid = TPlayerPrefs.GetString("uuid");
		// The member id defaults to 0 when it has never been stored.
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
		
		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("member_id", imem_id);
		form.AddField("type", iType);
		
		WWW webRequest = new WWW(GetURL(eURLMode.NOTY_MISSION_DONE), form);
		yield return webRequest;
		// The request is disposed of straight after it completes, whether or not it succeeded.
		webRequest.Dispose();
	}

	/// <summary>
	/// Reports that an ad with number InAddIndex was used. Unlike the other coroutines, it sends
	/// the request at once without waiting for the end of the frame. It sends only the uuid and the
	/// name, with no member id, and the response is not read.
	/// </summary>
	public IEnumerator OnNetwork_Ads(int InAddIndex) 
	{
		WWWForm form = new WWWForm();
		string name = null;
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR) 
        {
			name = TPlayerPrefs.GetString("PlayerName");
		} else {
			name = TPlayerPrefs.GetString("curPlayername_" +  (int)g_CurrentPlayerIndex);
		}
		
		string uuid = TPlayerPrefs.GetString("uuid");
		
		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("ads_number", InAddIndex);
		WWW webRequest = new WWW(GetURL(eURLMode.ITEM_ADS),form);
		yield return webRequest;
		webRequest.Dispose();
	}
	
	/// <summary>
	/// Posts a gem change of type gem_type and size igem_qauntity. It also sends the current
	/// decrypted gem balance as "mygem" and a fixed store type of "AOS", so both the change and the
	/// resulting total reach the server.
	/// </summary>
	public IEnumerator IEAddGemToTotalGem(int gem_type, int igem_qauntity)
	{
		yield return new WaitForEndOfFrame();
		WWWForm form = new WWWForm();
		string name = null;
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR) {
			name = TPlayerPrefs.GetString("PlayerName");
		} else {
			name = TPlayerPrefs.GetString("curPlayername_" +  (int)g_CurrentPlayerIndex);
		}
		
		string uuid = TPlayerPrefs.GetString("uuid");
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
		int m_CurrentGem = TPlayerPrefs.GetEncryptGem();
		
		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("member_id", imem_id);
		form.AddField("gem_qauntity", igem_qauntity);
		form.AddField("mygem", m_CurrentGem);
		form.AddField("gem_type", gem_type);
        form.AddField("storetype", "AOS");

		WWW webRequest = new WWW(GetURL(eURLMode.ADD_GEM_TO_TOTAL_GEMLIST), form);
		yield return webRequest;
		webRequest.Dispose();
	}
	
	/// <summary>
	/// Asks the server whether this uuid, member id, device model or name is blacklisted, and
	/// stores the answer in the black_list preference.
	/// </summary>
	public IEnumerator IECheckBlackList()
	{
		WWWForm form = new WWWForm();
		yield return new WaitForEndOfFrame();
		string device = SystemInfo.deviceModel;
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
		string name = null;
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR) {
			name = TPlayerPrefs.GetString("PlayerName");
		} else {
			name = TPlayerPrefs.GetString("curPlayername_" +  (int)g_CurrentPlayerIndex);
		}
		
		form.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));
		form.AddField("name", name);
		form.AddField("mem_id", imem_id);
		form.AddField("devicenm", device);
		
		WWW webRequest = new WWW(GetURL(eURLMode.CHECK_BLACK_LIST), form);
		// Polls for up to two seconds while the request is in flight, yielding one frame at a
		// time. The yield on the request just below still waits until the request completes.
		float fTime = Time.time + 2f;
		while (!webRequest.isDone && (fTime - Time.time > 0f))
		{
			yield return null;
		}
		
		
		yield return webRequest;
		
		bool m_bError = false;

		// A transport error leaves the stored black_list flag as it was, so the last known answer
		// stays in effect.
		if (!string.IsNullOrEmpty(webRequest.error))
		{
			Debug.Log("---------------------------break---------------------------");
			// 인터넷부재
			// 끝이므로 넘어간다.
			m_bError = true;
		}
		if (!m_bError)
		{
			// An empty body also leaves the flag as it was. A non-empty body must be a plain
			// integer for int.Parse to read it.
			if (!string.IsNullOrEmpty(webRequest.text))
			{
				int nStatus = int.Parse(webRequest.text);
				// Any positive status marks the player as blacklisted. Zero or a negative status
				// clears the flag. Save is called on each path so the change is persisted straight
				// away.
				if (nStatus > 0)
				{
					TPlayerPrefs.SetBool ("black_list", true);
					TPlayerPrefs.Save();
				} else {
					TPlayerPrefs.SetBool ("black_list", false);
					TPlayerPrefs.Save();
				}
			}
		}
		
		webRequest.Dispose();
	}

	/// <summary>
	/// Posts the current character's equipment levels, currencies, combat stats, best progress,
	/// country code and selected pet to the world-ranking endpoint (SAVE_RANK_DATA). Both branches
	/// send the same field names. The branches differ only in which preference keys and which stat
	/// holder supply the values.
	/// </summary>
	public IEnumerator IESaveDataToServer()
	{
		string name = null;
		WWWForm form = new WWWForm();

		int iCurrentIndex = (int)g_CurrentPlayerIndex;
		// The WARRIOR reads unsuffixed keys such as "W_HM_Index" and "Reachchpter". The other
		// characters read keys suffixed with their index, such as "hm_index_2" and
		// "Reachchpter_2".
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR) {
			name = TPlayerPrefs.GetString("PlayerName");
			int CurrentChpater = TPlayerPrefs.GetInt("Reachchpter");
			int currentTime = TPlayerPrefs.GetInt("best_second");
			
			Debug.Log("CurrentChpater>>>>>>>>>>>>>" + CurrentChpater);
			// Copies the current best chapter and time into "_last" keys before sending. This copy
			// is written whether or not the upload later succeeds.
			TPlayerPrefs.SetInt("Reachchpter_last", CurrentChpater);
			TPlayerPrefs.SetInt("best_second_last", currentTime);
			
			yield return new WaitForEndOfFrame();
			form.AddField("uuid", TPlayerPrefs.GetString("uuid"));
			// Gems and gold come from the encrypted accessors and are not per character, so both
			// branches send the same balances.
			int m_CurrentGem = TPlayerPrefs.GetEncryptGem();

			int currentMoney = TPlayerPrefs.GetEncryptGold();

			int m_currentEnterCard = TPlayerPrefs.GetInt("enterkey");
			
			
			form.AddField("name", name);
			form.AddField("hm_lv", TPlayerPrefs.GetInt("W_HM_Index"));
			form.AddField("sh_lv", TPlayerPrefs.GetInt("W_SH_Index"));
			form.AddField("pt_lv", TPlayerPrefs.GetInt("W_PT_Index"));
			form.AddField("sd_lv", TPlayerPrefs.GetInt("W_SD_Index"));
			form.AddField("ft_lv", TPlayerPrefs.GetInt("W_FT_Index"));
			form.AddField("rg_lv", TPlayerPrefs.GetInt("W_RG_Index"));
			form.AddField("nk_lv", TPlayerPrefs.GetInt("W_NK_Index"));
			form.AddField("wp_lv", TPlayerPrefs.GetInt("W_WP_Index"));
			form.AddField("wg_lv", TPlayerPrefs.GetInt("W_WG_Index"));
			
			form.AddField("gem", m_CurrentGem);
			form.AddField("gold", currentMoney);
			
			form.AddField("enter_key", m_currentEnterCard);
			// The player level is read through ObscuredPrefs rather than TPlayerPrefs, under the
			// key "p_lv_<index>".
			form.AddField("player_lv", ObscuredPrefs.GetInt("p_lv_" + (int)g_CurrentPlayerIndex));

			// The totals are stored as floats and truncated to int for the form. For example,
			// 1234.9 is sent as 1234.
			form.AddField("atk_score", (int)TPlayerPrefs.GetFloat("W_TotalAtk"));
			form.AddField("def_score", (int)TPlayerPrefs.GetFloat("W_TotalDef"));
			form.AddField("hp", (int)TPlayerPrefs.GetFloat("W_TotalHealth"));
			
			// Working attack and defence come from static values on DHCharacterInfo in this branch
			// and from DHTheOtherPlayersInfo in the other branch.
			form.AddField("working_atk", (int)DHCharacterInfo.fWorkingAtk);
			form.AddField("working_def", (int)DHCharacterInfo.fWorkingDef);
			
			form.AddField("best_chp", TPlayerPrefs.GetInt("Reachchpter"));
			form.AddField("best_second", TPlayerPrefs.GetInt("best_second"));

			form.AddField("country_code", TPlayerPrefs.GetString("countrycode", string.Empty));

			int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
			
			form.AddField("member_id", imem_id);
			form.AddField("player_type", (int)g_CurrentPlayerIndex);

		} else {
			name = TPlayerPrefs.GetString("curPlayername_" + (int)g_CurrentPlayerIndex);
			
			int CurrentChpater = TPlayerPrefs.GetInt("Reachchpter_" + iCurrentIndex);
			int currentTime = TPlayerPrefs.GetInt("best_second_" + iCurrentIndex);
			
			TPlayerPrefs.SetInt("Reachchpter_last_"+  iCurrentIndex, CurrentChpater);
			TPlayerPrefs.SetInt("best_second_last_" + iCurrentIndex, currentTime);
			
			
			yield return new WaitForEndOfFrame();
			form.AddField("uuid", TPlayerPrefs.GetString("uuid"));
			int m_CurrentGem = TPlayerPrefs.GetEncryptGem();
			
			int currentMoney = TPlayerPrefs.GetEncryptGold();
			int m_currentEnterCard = TPlayerPrefs.GetInt("enterkey_" + iCurrentIndex);
			
			
			form.AddField("name", name);
			form.AddField("hm_lv", TPlayerPrefs.GetInt("hm_index_" + iCurrentIndex));
			form.AddField("sh_lv", TPlayerPrefs.GetInt("sh_index_" + iCurrentIndex));
			form.AddField("pt_lv", TPlayerPrefs.GetInt("pt_index_" + iCurrentIndex));
			// For characters other than the WARRIOR, the "sd_lv" field is filled from the
			// "bow_index_" key instead of a shield key.
			form.AddField("sd_lv", TPlayerPrefs.GetInt("bow_index_" + iCurrentIndex));
			form.AddField("ft_lv", TPlayerPrefs.GetInt("ft_index_" + iCurrentIndex));
			form.AddField("rg_lv", TPlayerPrefs.GetInt("rg_index_" + iCurrentIndex));
			form.AddField("nk_lv", TPlayerPrefs.GetInt("nk_index_" + iCurrentIndex));
			form.AddField("wp_lv", TPlayerPrefs.GetInt("wp_index_" + iCurrentIndex));
			form.AddField("wg_lv", TPlayerPrefs.GetInt("wg_index_" + iCurrentIndex));
			
			form.AddField("gem", m_CurrentGem);
			form.AddField("gold", currentMoney);
			
			form.AddField("enter_key", m_currentEnterCard);
			form.AddField("player_lv", ObscuredPrefs.GetInt("p_lv_" + iCurrentIndex));
			
			form.AddField("atk_score", (int)TPlayerPrefs.GetFloat("total_atk_" + iCurrentIndex));
			form.AddField("def_score", (int)TPlayerPrefs.GetFloat("total_def_" + iCurrentIndex));
			form.AddField("hp", (int)TPlayerPrefs.GetFloat("total_hp_" + iCurrentIndex));
			
			form.AddField("working_atk", (int)DHTheOtherPlayersInfo.fWorkingAtk);
			form.AddField("working_def", (int)DHTheOtherPlayersInfo.fWorkingDef);
			
			form.AddField("best_chp", TPlayerPrefs.GetInt("Reachchpter_" + iCurrentIndex));
			form.AddField("best_second", TPlayerPrefs.GetInt("best_second_" + iCurrentIndex));

			form.AddField("country_code", TPlayerPrefs.GetString("countrycode", string.Empty));

			int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
			form.AddField("member_id", imem_id);
			form.AddField("player_type", (int)g_CurrentPlayerIndex);

			
		}
		//펫스트링 추가.........................
		int pet_index = 0;
		
		// Each selected pet adds its own "pet_lv" field. pet_index keeps the value from the last
		// selected pet whose prefab name matched a case below. It stays 0 when no pet is selected
		// or no prefab name matches. If a later selected pet does not match, the earlier value is
		// kept.
		for (int i = 0; i < PetStoreSlot.Count; i++) 
        {
            if (PetStoreSlot[i].bSelectedParty == true) 
            {
				string strPath = PetStoreSlot[i].Ui_Prefabe_Name;
				form.AddField("pet_lv", PetStoreSlot[i].LV);
				form.AddField("pet_rnd", 0);
				
				// Turns the prefab name into a numeric pet code. The codes run 1 to 15 for the
				// "_1" animals and 16 to 20 for the saddles. Any other name leaves pet_index
				// unchanged.
				switch (strPath)
				{
				case "bear_1":
					pet_index = 1;
						break;
				case "boar_1":
					pet_index = 2;
						break;
				case "crocodile_1":
					pet_index = 3;
						break;
				case "crow_1":
						pet_index = 4;
						break;
				case "eagle_1":
						pet_index = 5;
						break;
				case "fox_1":
						pet_index = 6;
						break;
				case "goat_1":
						pet_index = 7;
						break;
				case "lion_1":
						pet_index = 8;
						break;
				case "owl_1":
						pet_index = 9;
						break;
				case "rino_1":
						pet_index = 10;
						break;
				case "stag_1":
						pet_index = 11;
						break;
				case "wolf_1":
						pet_index = 12;
						break;
				
				case  "tyannosaurus_1":
						pet_index = 13;
						break;
				
				case  "spinosaurus_1":
						pet_index = 14;
						break;	
					
				case  "velociraptor_1":
						pet_index = 15;
						break;
				
				//Saddle
				case  "wolf_saddle":
						pet_index = 16;
						break;
				case  "tiger_saddle":
						pet_index = 17;  
						break;
					case  	"boar_saddle":
						pet_index = 18;  
						break;
					case	"rhino_saddle":
						pet_index = 19;
						break;
					
					case "horse_saddle":
						pet_index = 20;
						break;
					
			}//switch effect
		} //if Check
	}
		
		//펫 넘버.................
		
		form.AddField("pet", pet_index);
		// The device's system language is sent as the integer value of Application.systemLanguage.
		form.AddField("zone", (int)Application.systemLanguage);
		
		//월드랭킹서버

		WWW webRequest = new WWW(GetURL(eURLMode.SAVE_RANK_DATA), form);
		
		// Waits up to 3.5 seconds before the final yield on the request. The reply body is not
		// used, and an error is only logged.
		float fTime = Time.time + 3.5f;
		while (!webRequest.isDone && (fTime - Time.time > 0f))
		{
			yield return null;
		}
		
		yield return webRequest;
		
		bool m_bError = false;
		if (!string.IsNullOrEmpty(webRequest.error))
		{
			Debug.Log("---------------------------break---------------------------");
			// 인터넷부재
			// 끝이므로 넘어간다.
			m_bError = true;
		}
		
		if (!m_bError)
		{
			
		}
		
		webRequest.Dispose();
	}
	
	
	
	
	
	
	/// <summary>
	/// Sends the current chapter and stage for the current character, together with ModeLevel, to
	/// the stage-check endpoint. Unlike the other requests, it sends no uuid, name or member id.
	/// </summary>
	public IEnumerator IEStageCheckToServer(int ModeLevel)
	{
		
		yield return new WaitForEndOfFrame();
		string strUrl = GetURL(eURLMode.STAGE_CHECK);
		
		WWWForm form = new WWWForm();
		// The starting value of 1 is replaced on both branches below by the stored preference.
		int currntChapeter = 1;
		int currntStage = 1;
		
		// The WARRIOR reads "cur_chap_normal" and "cur_stag_normal", and the other characters read
		// the same keys with "_<index>" appended.
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR) {
			
			currntChapeter = TPlayerPrefs.GetInt("cur_chap_normal");
			currntStage = TPlayerPrefs.GetInt("cur_stag_normal");
		} else {
			currntChapeter = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)g_CurrentPlayerIndex);
			currntStage = TPlayerPrefs.GetInt("cur_stag_normal_" + (int)g_CurrentPlayerIndex);
		}
		
		
		form.AddField("chap", currntChapeter);
		form.AddField("stage", currntStage);
		form.AddField("mode_level", ModeLevel);
		
		WWW webRequest = new WWW(strUrl, form);
		
		// Polls for up to three seconds, then yields on the request. The response is not examined
		// before it is disposed of.
		float ftime = Time.time + 3f;
		while (!webRequest.isDone && (ftime - Time.time > 0f))
		{
			yield return null;
		}
		
		yield return webRequest;
		
		webRequest.Dispose();
		
	}


	#endregion

}
