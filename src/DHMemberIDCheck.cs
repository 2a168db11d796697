/*
 * Handles the server work that follows town entry. On enable it shows the stored member id, or
 * fetches one if none is stored and registers it with uuid and player name. It also asks the
 * server for PVP rewards. On start it checks a server mail box when a member id already exists.
 * Rewards from both server checks become MailBox_Element entries in the shared DHGlobal mail list
 * with a delayed start time. Each request waits only a short time, and an error or empty reply
 * leaves the state unchanged.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using DungeonDLL;

public class DHMemberIDCheck : MonoBehaviour
{
	/// <summary>
	/// Label that shows "member_id:" plus the id; it stays hidden while a new id is being fetched.
	/// </summary>
	public UILabel m_uiMemId;

	void OnEnable()
	{
		// The member id display and fetch only happen once the "tutor_town" flag is set; the PVP
		// reward check below runs regardless.
		if(TPlayerPrefs.GetBool("tutor_town",false) == true)
		{
			m_uiMemId.text = "member_id:";
			int MemID = TPlayerPrefs.GetInt("mem_id",0);
			// A stored id of 0 or less counts as missing, which starts IEMemIdMake to get one from
			// the server.
			if(MemID <= 0)
			{
				m_uiMemId.enabled = false;
				StartCoroutine("IEMemIdMake");
			}
			else
			{
				m_uiMemId.enabled = true;
				m_uiMemId.text = "member_id:" + MemID;
			}
		}

		StartCoroutine("IEPVPRewardCheck");
	}

	/// <summary>
	/// Start runs once, so the mail box is checked only when an id was already stored at that
	/// point; an id fetched later in this session does not trigger it.
	/// </summary>
	void Start()
	{
		int MemID = TPlayerPrefs.GetInt("mem_id",0);
		if(MemID > 0)
			StartCoroutine("IEChkSeverMailBox");
	}

	/// <summary>
	/// Posts uuid and player name to the PVP reward URL and turns any positive gem, gold or key
	/// amounts in the reply into mail box entries.
	/// </summary>
	IEnumerator IEPVPRewardCheck()
	{
		WWWForm form = new WWWForm();
		yield return new WaitForEndOfFrame();

		string sUUIDDD = TPlayerPrefs.GetString("uuid", string.Empty);
		// Slot 0 uses "PlayerName"; other slots use "curPlayername_" plus the slot number.
		string name = (String)((int)DHGlobal.g_CurrentPlayerIndex==0 ? TPlayerPrefs.GetString("PlayerName",string.Empty) : TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex,string.Empty));
		form.AddField("uuid", sUUIDDD);
		form.AddField("name", name);
		
		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.PVP_REWARD),form);
		float fTime = Time.time + 3f;
		// The loop stops when the request finishes or after 3 seconds, whichever comes first.
		while(!webRequest.isDone && (fTime - Time.time) > 0f)
			yield return null;
		
		if (webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
		{
			// Splitting on both '&' and '=' flattens the pairs: "gem=5&gold=100&key=2" becomes
			// ["gem","5","gold","100","key","2"], so names sit at even indexes and amounts at odd
			// ones.
			string[] keyAndValue = webRequest.text.Split( new char[] {'&', '='});
			if(!string.IsNullOrEmpty(keyAndValue[0]))
			{
				// A reply whose first token is "error", or which has fewer than five tokens, adds
				// no mail.
				if(keyAndValue[0] == "error" || keyAndValue.Length < 5)
					yield break;
					
				DateTime UninxTimeNow = DateTime.Now.ToLocalTime();
				// The timestamp counts seconds since local midnight on 1 January 2015; one day
				// after that moment it is 86400.
				TimeSpan Timespan = UninxTimeNow - new DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
				int TimiStamp = (int)Timespan.TotalSeconds;
				
				int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
				// Each reward slot is checked by its name at a fixed position, so the server must
				// send gem, gold and key in that order.
				if(keyAndValue[0] == "gem")
				{
					int igem = Int32.Parse(keyAndValue[1]);
					if(igem > 0)
					{
						MailBox_Element PVP_GEM = new MailBox_Element();
						PVP_GEM.MissionName = eMISSION_NAME.PVP_REWARD_GEM;
						PVP_GEM.RewardType = ePostRewardType.GEM;
						PVP_GEM.iVlaue = igem;
						// The mail entry starts 172800 seconds (two days) after the current
						// timestamp; gold and key use the same offset.
						PVP_GEM.iStartTime = TimiStamp + 172800;
						PVP_GEM.Msg = null;
						SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Add(PVP_GEM);
					}
				}
				if(keyAndValue[2] == "gold")
				{
					int igold = Int32.Parse(keyAndValue[3]);
					if(igold > 0)
					{
						MailBox_Element PVP_GOLD = new MailBox_Element();
						PVP_GOLD.MissionName = eMISSION_NAME.PVP_REWARD_GOLD;
						PVP_GOLD.RewardType = ePostRewardType.GOLD;
						PVP_GOLD.iVlaue = igold;
						PVP_GOLD.iStartTime = TimiStamp + 172800;
						PVP_GOLD.Msg = null;
						SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Add(PVP_GOLD);
					}
				}
				if(keyAndValue[4] == "key")
				{
					int ikey = Int32.Parse(keyAndValue[5]);
					if(ikey > 0)
					{
						MailBox_Element PVP_KEY = new MailBox_Element();
						PVP_KEY.MissionName = eMISSION_NAME.PVP_REWARD_KEY;
						PVP_KEY.RewardType = ePostRewardType.JOINGAME_KEY;
						PVP_KEY.iVlaue = ikey;
						PVP_KEY.iStartTime = TimiStamp + 172800;
						PVP_KEY.Msg = null;
						SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Add(PVP_KEY);
					}
				}
			}
		}
	}
	#region ServerMailBox_____________________________________________________________________
	/// <summary>
	/// After a 0.5 second delay, posts member id and name to the server mail box URL and waits at
	/// most 1.5 seconds.
	/// </summary>
	IEnumerator IEChkSeverMailBox()
	{
		yield return new WaitForSeconds(0.5f);
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
		string name = (String)((int)DHGlobal.g_CurrentPlayerIndex==0 ? TPlayerPrefs.GetString("PlayerName",string.Empty) : TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex,string.Empty));
		
		WWWForm form = new WWWForm();
		form.AddField("member_id",imem_id);
		form.AddField("name", name);
		
		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_SERVER_MAIL_BOX),form);
		float fTime = Time.time + 1.5f;
		while(!webRequest.isDone && (fTime - Time.time) > 0f)
			yield return null;
		
		bool m_bError = false;
		if(!string.IsNullOrEmpty(webRequest.error))
		{
			Debug.Log( "---------------------------break---------------------------");
			m_bError = true;
		}
		
		if(m_bError == false && webRequest.error == null && string.IsNullOrEmpty(webRequest.text) == false)
		{
			string[] keyAndValue = webRequest.text.Split( new char[] {'&', '='});
			// Only a reply that begins with "gem=" is used; its amount becomes one gem mail entry
			// starting 86400 seconds (one day) later, and a success message is posted.
			if(string.IsNullOrEmpty(keyAndValue[0]) == false && keyAndValue[0] == "gem")
			{
				int Value = Int32.Parse(keyAndValue[1]);
				DateTime UninxTimeNow = DateTime.Now.ToLocalTime();
				TimeSpan Timespan = UninxTimeNow - new DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
				int TimiStamp = (int)Timespan.TotalSeconds;
				
				MailBox_Element PostGift = new MailBox_Element();
				PostGift.RewardType = ePostRewardType.GEM;
				PostGift.iVlaue =Value;
				PostGift.iStartTime = TimiStamp + 86400;
				PostGift.Msg = string.Empty;
				SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Add(PostGift);
				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",(object)eID.COUPONE_SUCCESS_RECEIVE);
			}
		}
		webRequest.Dispose();
	}
	#endregion ________________________________________________________________________ServerMailBox


	#region Rank & Id make
	/// <summary>
	/// Requests a new member id with a plain GET and waits at most 2 seconds; the reply text must
	/// be a bare integer.
	/// </summary>
	IEnumerator IEMemIdMake()
	{
		yield return new WaitForEndOfFrame();
		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_MEM_ID));
		float fTime = Time.time + 2f;
		while(!webRequest.isDone && (fTime - Time.time) > 0f)
			yield return null;

		bool m_bError = false;
		if(!string.IsNullOrEmpty(webRequest.error))
		{
			Debug.Log( "---------------------------break---------------------------");
			m_bError = true;
		}
			

		if(m_bError == false && webRequest.error == null && string.IsNullOrEmpty(webRequest.text) == false)
		{			
			int newMemID = System.Int32.Parse( webRequest.text );

			if(newMemID > 0)
			{
				// The id is read back from storage after saving, and that stored value is shown
				// and sent on for registration.
				TPlayerPrefs.SetInt("mem_id",newMemID);
				int MemIDCheck = TPlayerPrefs.GetInt("mem_id", 0);
				m_uiMemId.enabled = true;
				m_uiMemId.text = "member_id:" + MemIDCheck;
				StartCoroutine("IEAddMemIdToLoginTB", MemIDCheck);
			}
			
		}
		webRequest.Dispose();
	}
	
	/// <summary>
	/// Posts the new member id together with uuid and player name to the login table URL and logs
	/// whatever text comes back.
	/// </summary>
	IEnumerator IEAddMemIdToLoginTB(int iMemID)
	{
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		string name = (String)((int)DHGlobal.g_CurrentPlayerIndex==0 ? TPlayerPrefs.GetString("PlayerName",string.Empty) : TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex,string.Empty));
		
		WWWForm form = new WWWForm();
		form.AddField("member_id",iMemID);
		form.AddField("uuid", uuid);
		form.AddField("name", name);
		
		yield return new WaitForEndOfFrame();
		
		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.ADD_MEM_ID_TO_LOGINTABLE),form);
		float fTime = Time.time + 2f;
		while(!webRequest.isDone && (fTime - Time.time) > 0f)
			yield return null;
		
		Debug.Log ("webRequest:" + webRequest.text);
		
		webRequest.Dispose();
	}
	#endregion Rank & Id make


	// Update is called once per frame
	void Update () {
		
	}
}
