/*
 * Exchanges player status with the game server. OnEnable requests a member id when the
 * "tutor_town" flag is set and no member id is stored, and it always asks the server for mission
 * reset status. Start subscribes to "SendCheatuser" and starts a scan of skill table values.
 * Requests carry the stored uuid, member id and the current character's name, taken from
 * "PlayerName" for the warrior and from "curPlayername_<index>" otherwise. Several requests wait a
 * fixed time and then dispose the request whether or not it finished. If the scan finds an
 * out-of-range value, the values are posted to the server and the player is registered on a
 * blacklist.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

public class DHCheckHackingApp : MonoBehaviour
{
    void OnEnable()
	{
		// A member id is requested only once "tutor_town" is true and no positive "mem_id" is
		// stored. Coroutines here are started by name string, so renaming a coroutine method means
		// changing these strings too.
		if(TPlayerPrefs.GetBool("tutor_town", false))
		{
			int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
			if(imem_id <= 0)
			{
				StartCoroutine("IEMemIdMake");
			}
		}

		StartCoroutine("IECHECK_MISSION_STATUS");
	}
	void Start()
	{
		DHNotificationCenter.instance.AddObserver(this, SendCheatuser, "SendCheatuser");
		StartCoroutine("IECheckHackedApp");
	}
	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "SendCheatuser");
	}

    /// <summary>
    /// Asks the server which mission periods need resetting. The reply is split on both '&amp;' and
    /// '=' and read as d, w and m key/value pairs at fixed positions. For example,
    /// "d=1&amp;w=0&amp;m=2" becomes [d,1,w,0,m,2], which resets the daily and monthly missions but
    /// not the weekly ones.
    /// </summary>
    IEnumerator IECHECK_MISSION_STATUS()
    {
		yield return new WaitForEndOfFrame();

		WWWForm form = new WWWForm();
		
		string name = null;
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		}
		else
		{
			name = TPlayerPrefs.GetString("curPlayername_"+((int)DHGlobal.g_CurrentPlayerIndex), string.Empty);
		}

		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
		
		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("member_id", imem_id);

        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_MISSION_STATUS), form);
		// Waits up to about two seconds of Time.time. After that, the request is read in whatever
		// state it is in and then disposed.
		float fTime = Time.time + 2.0f;
        while (!webRequest.isDone && fTime - Time.time > 0)
        {
            yield return null;
        }

		bool m_bError = false;

		// Any error text skips all resets for this run.
		if(!string.IsNullOrEmpty(webRequest.error))
		{
			Debug.Log("---------------------------break---------------------------" + webRequest.error);
			m_bError = true;
		}
		
		if(m_bError == false && webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
		{
			string[] keyAndValue = webRequest.text.Split('&','=');

			if(keyAndValue[0] != null && keyAndValue[0].Equals("d"))
			{
				int value = int.Parse(keyAndValue[1]);
				if(value > 0)
				{
					int enterkey = TPlayerPrefs.GetInt("enterkey", 0);
					// For a positive day value, the shared "enterkey" count and the per-character
					// "enterkey_<index>" count are each raised to DHStaminaTimer.MAX_COUNT_20 if
					// they are below it. They are never lowered.
					if(enterkey < DHStaminaTimer.MAX_COUNT_20)
					{
						TPlayerPrefs.SetInt("enterkey", DHStaminaTimer.MAX_COUNT_20);
					}

					enterkey = TPlayerPrefs.GetInt("enterkey_"+(int)DHGlobal.g_CurrentPlayerIndex, 0);
					if(enterkey < DHStaminaTimer.MAX_COUNT_20)
					{
						TPlayerPrefs.SetInt("enterkey_"+(int)DHGlobal.g_CurrentPlayerIndex, DHStaminaTimer.MAX_COUNT_20);
					}
					// Each positive period first records its mission time locally, then starts its
					// own IEResetMission run. The type is 1 for day, 2 for week and 3 for month.
					DHMissionManager.SetDayMissionTime();
					StartCoroutine(IEResetMission(1));
				}
			}

			if(keyAndValue[2] != null && keyAndValue[2].Equals("w"))
			{
				int value = int.Parse(keyAndValue[3]);
				if(value > 0)
				{
					DHMissionManager.SetWeekMissionTime();
					StartCoroutine(IEResetMission(2));
				}
			}

			if(keyAndValue[4] != null && keyAndValue[4].Equals("m"))
			{
				int value = int.Parse(keyAndValue[5]);
				if(value > 0)
				{
					DHMissionManager.SetMonthMissionTime();
					StartCoroutine(IEResetMission(3));
				}
			}
		}
		
		webRequest.Dispose();
	}

	/// <summary>
	/// Tells the server to reset the missions of iType for the current character. It yields until
	/// the request completes, with no timeout, and ignores the reply.
	/// </summary>
	IEnumerator IEResetMission(int iType)
    {
		yield return new WaitForEndOfFrame();
		
		WWWForm form = new WWWForm();
		
		string name = null;

		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		}
		else
		{
			name = TPlayerPrefs.GetString("curPlayername_"+((int)DHGlobal.g_CurrentPlayerIndex), string.Empty);
		}

		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
		
		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("member_id", imem_id);
		form.AddField("type", iType);

        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.RESET_MISSION), form);
        yield return webRequest;
        webRequest.Dispose();
	}

	/// <summary>
	/// Fetches a new member id with a plain request that sends no form. A positive integer reply is
	/// stored as "mem_id" and then linked to the uuid and name through IEAddMemIdToLoginTB. A
	/// non-numeric reply makes int.Parse throw, which ends this coroutine.
	/// </summary>
	IEnumerator IEMemIdMake()
    {
		yield return new WaitForEndOfFrame();
		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_MEM_ID));
		float fTime = Time.time + 2.0f;
		while (!webRequest.isDone && fTime - Time.time > 0)
		{
			yield return null;
		}
		
		bool m_bError = false;
		
		if(!string.IsNullOrEmpty(webRequest.error))
		{
			Debug.Log("---------------------------break---------------------------");
			m_bError = true;
		}
		
		if(m_bError == false && webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
		{
			Debug.Log("webRequest.text>"+webRequest.text);
			int newMemID = int.Parse(webRequest.text);
			
			if(newMemID > 0)
			{
				TPlayerPrefs.SetInt("mem_id", newMemID);
				
				int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
				
				StartCoroutine("IEAddMemIdToLoginTB", imem_id);
			}
		}
		webRequest.Dispose();
	}
	/// <summary>
	/// Sends the member id together with the uuid and name. The reply is not read, and the request
	/// is disposed once it finishes or two seconds pass.
	/// </summary>
	IEnumerator IEAddMemIdToLoginTB(int imem_id)
	{
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		string name = null;
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		}
		else
		{
			name = TPlayerPrefs.GetString("curPlayername_"+((int)DHGlobal.g_CurrentPlayerIndex), string.Empty);
		}

		WWWForm form = new WWWForm();
		
		form.AddField("member_id", imem_id);
		form.AddField("uuid", uuid);
		form.AddField("name", name);
		
		yield return new WaitForEndOfFrame();
		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.ADD_MEM_ID_TO_LOGINTABLE), form);
		float fTime = Time.time + 2.0f;
		while (!webRequest.isDone && fTime - Time.time > 0)
		{
			yield return null;
		}

		webRequest.Dispose();
	}

    void Update()
    {
    
    }

	/// <summary>
	/// Reads skill values from DHSkill and sets isCheck when a damage value exceeds its cap, or
	/// when a cooldown, gem cost or gold cost is zero or below. The work is split across
	/// end-of-frame yields. Nothing is sent when every value passes.
	/// </summary>
	IEnumerator IECheckHackedApp()
	{
		bool isCheck = false;
		
		float Damage = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, (int)eSKILL_RANK.RANK_4);
		int iCoolTime = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, (int)eSKILL_RANK.RANK_4);
		if(Damage > SingltonBase<DHGlobal>.Instance.SKILL_MAX_DAMAGE_100)
		{
			isCheck = true;
		}
		
		if(iCoolTime <= 0)
		{
			isCheck = true;
		}
		
		int m_iNeedGem = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, (int)eSKILL_RANK.RANK_4);
		int m_iNeedGold = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, (int)eSKILL_RANK.RANK_4);
		
		if(m_iNeedGem <= 0)
		{
			isCheck = true;
		}
		if(m_iNeedGold <= 0)
		{
			isCheck = true;
		}
		
		// Checks only the costs of the ranks from RANK_1 up to, but not including, RANK_4. RANK_4
		// was checked above, including damage and cooldown. The loop overwrites m_iNeedGem and
		// m_iNeedGold, so the sk_1 cost fields later report the last rank the loop read.
		for(int i=(int)eSKILL_RANK.RANK_1; i< (int)eSKILL_RANK.RANK_4; i++)
		{
			m_iNeedGem = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, i);
			m_iNeedGold = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, i);
			
			if(m_iNeedGem <= 0)
			{
				isCheck = true;
			}
			if(m_iNeedGold <= 0)
			{
				isCheck = true;
			}
		}
		
		int m_iNeedGemp1 = DHSkill.GetNeedGemPassive(eSKILL.PASSIVE_ATK_UP, (int)eSKILL_RANK.RANK_1);
		int m_iNeedGoldp1 = DHSkill.GetNeedGoldPassive(eSKILL.PASSIVE_ATK_UP, (int)eSKILL_RANK.RANK_1);
		
		if(m_iNeedGemp1 <= 0)
		{
			isCheck = true;
		}
		if(m_iNeedGoldp1 <= 0)
		{
			isCheck = true;
		}
		
		yield return new WaitForEndOfFrame();
		
		float Damage2 = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, (int)eSKILL_RANK.RANK_1);
		int iCoolTime2 = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, (int)eSKILL_RANK.RANK_1);
		if(Damage2 > SingltonBase<DHGlobal>.Instance.SKILL_MAX_DAMAGE_100)
		{
			isCheck = true;
		}
		
		if(iCoolTime2 <= 0)
		{
			isCheck = true;
		}
		
		int m_iNeedGem2 = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, (int)eSKILL_RANK.RANK_1);
		int m_iNeedGold2 = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, (int)eSKILL_RANK.RANK_1);
		if(m_iNeedGem2 <= 0)
		{
			isCheck = true;
		}
		if(m_iNeedGold2 <= 0)
		{
			isCheck = true;
		}
		
		// Ranks 2 up to, but not including, RANK_5 get damage, cooldown and cost checks. The
		// locals end up holding the last rank read, and those are the values the sk_2 fields
		// report.
		for(int i=(int)eSKILL_RANK.RANK_2; i< (int)eSKILL_RANK.RANK_5; i++)
		{
			Damage2 = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, i);
			
			iCoolTime2 = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, i);
			if(Damage2 > SingltonBase<DHGlobal>.Instance.SKILL_MAX_DAMAGE_100)
			{
				isCheck = true;
			}
			
			if(iCoolTime2 <= 0)
			{
				isCheck = true;
			}
			
			m_iNeedGem2 = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, i);
			m_iNeedGold2 = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, i);
			if(m_iNeedGem2 <= 0)
			{
				isCheck = true;
			}
			if(m_iNeedGold2 <= 0)
			{
				isCheck = true;
			}
		}
		
		yield return new WaitForEndOfFrame();
		
		int m_iNeedGemp2 = DHSkill.GetNeedGemPassive(eSKILL.PASSIVE_CRITICAL_RATIO_UP, (int)eSKILL_RANK.RANK_1);
		int m_iNeedGolp2 = DHSkill.GetNeedGoldPassive(eSKILL.PASSIVE_CRITICAL_RATIO_UP, (int)eSKILL_RANK.RANK_1);
		if(m_iNeedGemp2 <= 0)
		{
			isCheck = true;
		}
		if(m_iNeedGolp2 <= 0)
		{
			isCheck = true;
		}
		
		yield return new WaitForEndOfFrame();
		
		float Damage3 = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_3_SD_STUN, (int)eSKILL_RANK.RANK_1);
		int iCoolTime3 = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_3_SD_STUN, (int)eSKILL_RANK.RANK_1);
		if(Damage3 > SingltonBase<DHGlobal>.Instance.SKILL_MAX_DAMAGE_100)
		{
			isCheck = true;
		}
		
		if(iCoolTime3 <= 0)
		{
			isCheck = true;
		}
		
		int m_iNeedGem3 = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_3_SD_STUN, (int)eSKILL_RANK.RANK_1);
		int m_iNeedGold3 = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_3_SD_STUN, (int)eSKILL_RANK.RANK_1);
		if(m_iNeedGem3 <= 0)
		{
			isCheck = true;
		}
		if(m_iNeedGold3 <= 0)
		{
			isCheck = true;
		}
		
		float Damage4 = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK, (int)eSKILL_RANK.RANK_1);
		int iCoolTime4 = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK, (int)eSKILL_RANK.RANK_1);
		// The sixth and fifth active skills are held to the higher SKILL_MAX_DAMAGE_150 cap. Their
		// values only set isCheck and are not added to the form.
		if(Damage4 > SingltonBase<DHGlobal>.Instance.SKILL_MAX_DAMAGE_150)
		{
			isCheck = true;
		}
		
		if(iCoolTime4 <= 0)
		{
			isCheck = true;
		}
		
		int m_iNeedGem4 = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK, (int)eSKILL_RANK.RANK_1);
		int m_iNeedGold4 = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK, (int)eSKILL_RANK.RANK_1);
		if(m_iNeedGem4 <= 0)
		{
			isCheck = true;
		}
		if(m_iNeedGold4 <= 0)
		{
			isCheck = true;
		}
		
		float Damage5 = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK, (int)eSKILL_RANK.RANK_1);
		int iCoolTime5 = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK, (int)eSKILL_RANK.RANK_1);
		if(Damage5 > SingltonBase<DHGlobal>.Instance.SKILL_MAX_DAMAGE_150)
		{
			isCheck = true;
		}
		
		if(iCoolTime5 <= 0)
		{
			isCheck = true;
		}
		
		int m_iNeedGem5 = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK, (int)eSKILL_RANK.RANK_1);
		int m_iNeedGold5 = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK, (int)eSKILL_RANK.RANK_1);
		if(m_iNeedGem5 <= 0)
		{
			isCheck = true;
		}
		if(m_iNeedGold5 <= 0)
		{
			isCheck = true;
		}
		
		int m_iNeedGemp3 = DHSkill.GetNeedGemPassive(eSKILL.PASSIVE_CRITICAL_DMG_UP, (int)eSKILL_RANK.RANK_1);
		int m_iNeedGoldp3 = DHSkill.GetNeedGoldPassive(eSKILL.PASSIVE_CRITICAL_DMG_UP, (int)eSKILL_RANK.RANK_1);
		
		if(m_iNeedGemp3 <= 0)
		{
			isCheck = true;
		}
		if(m_iNeedGoldp3 <= 0)
		{
			isCheck = true;
		}

		// On detection, posts the gathered values plus level and current gem count. A blacklist
		// entry is registered only when both a character name and a uuid are stored.
		if(isCheck)
		{
			WWWForm form = new WWWForm();
			yield return new WaitForEndOfFrame();
			string name = null;
			
			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			{
				name = TPlayerPrefs.GetString("PlayerName", string.Empty);
			}
			else
			{
				name = TPlayerPrefs.GetString("curPlayername_"+((int)DHGlobal.g_CurrentPlayerIndex), string.Empty);
			}
			int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
			Debug.Log("imem_id:"+imem_id);
			form.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));
			form.AddField("name", name);
			form.AddField("member_id", imem_id);
			
			form.AddField("sk_1_dmg", (int)Damage);
			form.AddField("sk_1_coolt", iCoolTime);
			form.AddField("sk_1_needgem", m_iNeedGem);
			form.AddField("sk_1_needgold", m_iNeedGold);
			form.AddField("pass_needgem_1", m_iNeedGemp1);
			form.AddField("pass_needgold_1", m_iNeedGoldp1);
			form.AddField("sk_2_dmg", (int)Damage2);
			form.AddField("sk_2_coolt", iCoolTime2);
			form.AddField("sk_2_needgem", m_iNeedGem2);
			form.AddField("sk_2_needgold", m_iNeedGold2);
			form.AddField("pass_needgem_2", m_iNeedGemp2);
			form.AddField("pass_needgold_2", m_iNeedGolp2);
			form.AddField("sk_3_dmg", (int)Damage3);
			form.AddField("sk_3_coolt", iCoolTime3);
			form.AddField("sk_3_needgem", m_iNeedGem3);
			form.AddField("sk_3_needgold", m_iNeedGold3);
			form.AddField("pass_needgem_3", m_iNeedGemp3);
			form.AddField("pass_needgold_3", m_iNeedGoldp3);

			int m_CurrentGem = TPlayerPrefs.GetEncryptGem();
			// Level is read through ObscuredPrefs, while the gem count comes from
			// TPlayerPrefs.GetEncryptGem. Both belong to the current character or account.
			int lv =  ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
			Debug.Log("m_CurrentGem:"+m_CurrentGem+"lv:"+lv);
			form.AddField("lv", lv);
			form.AddField("mygem", m_CurrentGem);

			WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.SKILL_CHEAT_DETECTED), form);
			float fTime = Time.time + 2.0f;
			while (!webRequest.isDone && fTime - Time.time > 0)
			{
				yield return null;
			}
			webRequest.Dispose();

			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			{
				if(!string.IsNullOrEmpty(TPlayerPrefs.GetString("PlayerName", string.Empty)) && !string.IsNullOrEmpty(TPlayerPrefs.GetString("uuid", string.Empty)))
				{
					StartCoroutine("IERegisterBlackList");
				}
			}
			else
			{
				if(!string.IsNullOrEmpty(TPlayerPrefs.GetString("curPlayername_"+(int)DHGlobal.g_CurrentPlayerIndex, string.Empty)) && !string.IsNullOrEmpty(TPlayerPrefs.GetString("uuid", string.Empty)))
				{
					StartCoroutine("IERegisterBlackList");
				}
			}
		}
	}

	/// <summary>
	/// Posts the uuid, name, member id (with negatives clamped to 0) and lock_status 1, and waits
	/// for completion with no timeout. It then sets the local "black_list" flag and saves prefs,
	/// whatever the reply was.
	/// </summary>
	IEnumerator IERegisterBlackList()
	{
		WWWForm form = new WWWForm();
		
		string name = null;
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		}
		else
		{
			name = TPlayerPrefs.GetString("curPlayername_"+((int)DHGlobal.g_CurrentPlayerIndex), string.Empty);
		}

		yield return new WaitForEndOfFrame();
		
		form.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));
		form.AddField("name", name);
		
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
		if(imem_id <= 0)
		{
			imem_id = 0;
		}
		form.AddField("mem_id", imem_id);
		
		form.AddField("lock_status", 1);

		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.REGISTER_SKCHEAT_BLACKLIST), form);

		yield return webRequest;

		TPlayerPrefs.SetBool("black_list", true);
		TPlayerPrefs.Save();
		
		webRequest.Dispose();
	}
	/// <summary>
	/// Posts to the same SKILL_CHEAT_DETECTED URL with the same field names as the skill scan.
	/// Every skill field is zero except two: pass_needgold_1 carries current gold, and sk_2_dmg
	/// carries total attack truncated to an int. Level and gem count are sent as in the scan. It
	/// waits at most 1.5 seconds.
	/// </summary>
	IEnumerator IECheckBlackList()
	{
		WWWForm form = new WWWForm();

		yield return new WaitForEndOfFrame();
		
		int iCurrentPlayer = (int)DHGlobal.g_CurrentPlayerIndex;
		string name = null;
		float atk = 0.0f;
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
			atk = TPlayerPrefs.GetFloat("W_TotalAtk", 0f);
		}
		else
		{
			name = TPlayerPrefs.GetString("curPlayername_"+((int)DHGlobal.g_CurrentPlayerIndex), string.Empty);
			atk = TPlayerPrefs.GetFloat("total_atk_"+(int)iCurrentPlayer, 0f);
		}

		int m_CurrentGem = TPlayerPrefs.GetEncryptGem();
		int lv =  ObscuredPrefs.GetInt("p_lv_"+(int)iCurrentPlayer);
		int currentMoney = TPlayerPrefs.GetEncryptGold();
		
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);

		Debug.Log("imem_id:"+imem_id);
		form.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));
		form.AddField("name", name);
		form.AddField("member_id", imem_id);
		
		form.AddField("sk_1_dmg", 0);
		form.AddField("sk_1_coolt", 0);
		form.AddField("sk_1_needgem", 0);
		form.AddField("sk_1_needgold", 0);
		form.AddField("pass_needgem_1", 0);
		form.AddField("sk_2_coolt", 0);
		form.AddField("sk_2_needgem", 0);
		form.AddField("sk_2_needgold", 0);
		form.AddField("pass_needgem_2", 0);
		form.AddField("pass_needgold_2", 0);
		form.AddField("sk_3_dmg", 0);
		form.AddField("sk_3_coolt", 0);
		form.AddField("sk_3_needgem", 0);
		form.AddField("sk_3_needgold", 0);
		form.AddField("pass_needgem_3", 0);
		form.AddField("pass_needgold_3", 0);
		form.AddField("lv", lv);
		form.AddField("mygem", m_CurrentGem);

		form.AddField("pass_needgold_1", currentMoney);
		form.AddField("sk_2_dmg", (int)atk);

		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.SKILL_CHEAT_DETECTED), form);
		float fTime = Time.time + 1.5f;
		while (!webRequest.isDone && fTime - Time.time > 0)
		{
			yield return null;
		}
		
		webRequest.Dispose();
	}

	/// <summary>
	/// Handles the "SendCheatuser" notification. The payload is ignored, and each notification
	/// starts another IECheckBlackList run.
	/// </summary>
	void SendCheatuser(object obj)
	{
		Debug.Log("=================들어왔다.========================");
		StartCoroutine("IECheckBlackList");
	}
}
