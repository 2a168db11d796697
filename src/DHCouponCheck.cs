/*
 * Sends a coupon code typed into a UIInput to the server and turns the reply into a mailbox reward
 * or a status message. Start registers OnCouponNum with LVEventListener and caches the text table
 * from m_objManager, and OnDestroy removes the listener. OnCouponNum reads the input's label and
 * starts IECouponCheck. That coroutine posts a form, waits up to three seconds and parses a
 * key=value reply into a gem mail entry in the global mailbox list, also granting a bear or a pet
 * for the p1 and p2 keys. Each stage writes its result to m_uiStateMsg, which OnEnable hides until
 * the next check.
 */
using UnityEngine;
using System.Collections;
using System;
using DungeonDLL;

public class DHCouponCheck : MonoBehaviour 
{
	public GameObject m_objManager;
	DHLoadTextBase m_LoadTextBase;
	/// <summary>
	/// Status label, hidden in OnEnable and shown once a check starts; its text is replaced at each
	/// stage of the request.
	/// </summary>
	public UILabel m_uiStateMsg;	//최근 입력한 쿠폰

	/// <summary>
	/// The UIInput on uiobjIInput, fetched lazily in OnEnable or OnCouponNum so that a check made
	/// before OnEnable still finds it.
	/// </summary>
	UIInput	uiInput;					//눈에 보이는 오브젝트
	public GameObject	uiobjIInput;	//인풋 박스

	void OnDestroy()
	{	
		LVEventListener.RemoveListener("OnCouponNum",this);
		return;
	}

	void Start () 
	{
		LVEventListener.AddListener("OnCouponNum",this);
		m_LoadTextBase = m_objManager.GetComponent<DHLoadTextBase>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnEnable()
	{
		m_uiStateMsg.enabled = false;
		if (uiInput == null)
		{
			uiInput = uiobjIInput.GetComponent<UIInput>();
		}
	}

	/// <summary>
	/// Handler registered under "OnCouponNum" in Start; it passes the text currently shown on the
	/// input's label to IECouponCheck.
	/// </summary>
	void OnCouponNum()
	{
		if(uiInput == null)
		{
			uiInput = uiobjIInput.GetComponent<UIInput>();
		}
		
		StartCoroutine(IECouponCheck(uiInput.label.text));
	}

	IEnumerator IECouponCheck(string strCouponnum)
	{
		WWWForm form = new WWWForm();
		// Waits until the end of the frame before showing the status label.
		yield return new WaitForEndOfFrame();
		m_uiStateMsg.enabled = true;

		//체크
		if(!string.IsNullOrEmpty(strCouponnum))
		{
			//기본적인 사항
			string name = null;

			// Player slot 0 reads "PlayerName"; any other slot reads "curPlayername_" plus the
			// index, so slot 2 reads "curPlayername_2". A missing key gives an empty name.
			if((int)DHGlobal.g_CurrentPlayerIndex == 0)
			{
				name = TPlayerPrefs.GetString("PlayerName",string.Empty);
			}else{
				name = TPlayerPrefs.GetString( "curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex,string.Empty );
			}
			int imem_id = TPlayerPrefs.GetInt("mem_id");
			// coupon_type is the first four characters, or the whole code if it is shorter:
			// "AB12XYZ" gives "AB12" and "AB" gives "AB".
			string coupon_type = strCouponnum.Substring( 0, Math.Min( 4, strCouponnum.Length ) );		
			
			form.AddField("name",name);
			form.AddField("type","APP");
			form.AddField("member_id",imem_id);
			form.AddField( "coupon_type",coupon_type );
			form.AddField( "coupon_num",strCouponnum );
			WWW webRequest = new WWW( SingltonBase<DHGlobal>.Instance.GetURL( eURLMode.CHECK_COUPONE_NUMBER ), form );
			
			// Polls for up to three seconds and shows the connecting text each frame; a request
			// still unfinished after that is disposed and reported as a connection error.
			float fTime = Time.time + 3.0f;
			while(!webRequest.isDone && fTime - Time.time > 0.0f)
			{
				m_uiStateMsg.text = m_LoadTextBase.GetList( eTownTxt.CONNECT_SERVER );
				yield return null;
			}
			if( !webRequest.isDone )
			{
				m_uiStateMsg.text = m_LoadTextBase.GetList( eTownTxt.CONNECT_ERROR );
				webRequest.Dispose();
				yield break;
			}
			Debug.Log( "webRequest.text:"+webRequest.text );
			if( webRequest.error == null  && !string.IsNullOrEmpty( webRequest.text ) )
			{//쿠폰확인결과
				// The reply is split on both '&' and '=', so "p1=50" gives key "p1" at index 0 and
				// value "50" at index 1, and only this first pair is read. A reply with no numeric
				// second token makes the indexing or int.Parse throw, which ends the coroutine.
				string[] keyAndValue= webRequest.text.Split( new char[] { '&', '=' } );

				//존재하는지체크
				if(!string.IsNullOrEmpty( keyAndValue[0] ))
				{//값이비어있지않다 p1 or p2
					int Value = int.Parse(keyAndValue[1]);
					// A positive value is the gem amount; zero or a negative value is an error
					// signal handled in the else branch.
					if( Value>0 )
					{
						if( keyAndValue[0] == "p1" || keyAndValue[0] == "p2" )
						{
							//타임 스탬프
							System.DateTime now = System.DateTime.Now.ToLocalTime();
							// The timestamp counts whole seconds since a fixed epoch in local
							// time, and the mail start time adds 86400 seconds to it, one day
							// later.
							TimeSpan span = now - new DateTime(2015,1,1, 0,0,0,0).ToLocalTime();
							int timestamp = (int)span.TotalSeconds;

							MailBox_Element PostGift = new MailBox_Element();

							// p1 grants a basic bear plus a gem mail with a greeting message; p2
							// grants a gift pet plus a gem mail with no message. Both show the pet
							// success text.
							if( keyAndValue[0] == "p1")
							{
								//곰인형 주기
								SingltonBase<DHGlobal>.Instance.CreateBasicBear();

								//우편함을 처리한다!
								PostGift.MissionName = eMISSION_NAME.COUPONE_REWARD_SPECIAL_REG;
								PostGift.RewardType = ePostRewardType.GEM;
								PostGift.iVlaue = Value;
								PostGift.iStartTime = timestamp + 86400;
								PostGift.Msg = m_LoadTextBase.GetList( eTownTxt.HAVE_GOOD_DAY );
								SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Add(PostGift);
								DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.COUPONE_SUCCESS_RECEIVE );

								//성공메시지
								m_uiStateMsg.text = m_LoadTextBase.GetList( eTownTxt.SUCESS_RECIEVE_PET );
							}else if( keyAndValue[0] == "p2"){
								//펫보상
								SingltonBase<DHGlobal>.Instance.SetGiftPet();

								//우편함을 처리한다!
								PostGift.MissionName = eMISSION_NAME.COUPONE_REWARD_SPECIAL_REG;
								PostGift.RewardType = ePostRewardType.GEM;
								PostGift.iVlaue = Value;
								PostGift.iStartTime = timestamp + 86400;
								PostGift.Msg = string.Empty;
								SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Add(PostGift);
								DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.COUPONE_SUCCESS_RECEIVE );

								//성공메시지
								m_uiStateMsg.text = m_LoadTextBase.GetList( eTownTxt.SUCESS_RECIEVE_PET );
							}
						}else{//보석
							//타임 스탬프
							System.DateTime now = System.DateTime.Now.ToLocalTime();
							TimeSpan span = now - new DateTime(2015,1,1, 0,0,0,0).ToLocalTime();
							int timestamp = (int)span.TotalSeconds;

							MailBox_Element PostGift = new MailBox_Element();
							// For other keys the key only picks the mission name of the gem mail:
							// fb, nor and c50 share one, while sp and pr each have their own.
							if( keyAndValue[0] == "fb" || keyAndValue[0] == "nor"|| keyAndValue[0] == "c50")
							{
								PostGift.MissionName = eMISSION_NAME.COUPONE_REWARD_FACEBOOK;
							}else if( keyAndValue[0] =="sp" )
							{
								PostGift.MissionName = eMISSION_NAME.COUPONE_REWARD_SPECIAL_REG;
							}else if( keyAndValue[0] =="pr" )
							{
								PostGift.MissionName = eMISSION_NAME.COUPONE_REWARD_PRE_REG;
							}
							//우편함을 처리한다!
							PostGift.RewardType = ePostRewardType.GEM;
							if( PostGift.MissionName == eMISSION_NAME.COUPONE_REWARD_FACEBOOK )
							{
								if( Value<=0 )
								{
									PostGift.iVlaue = 12;
								}else{
									PostGift.iVlaue = Value;
								}
							}else{
								PostGift.iVlaue = Value;
							}
							PostGift.iStartTime = timestamp + 86400;
							PostGift.Msg = string.Empty;
							SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Add(PostGift);
							DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.COUPONE_SUCCESS_RECEIVE );

							m_uiStateMsg.text = m_LoadTextBase.GetList( eTownTxt.SUCEES_RECIEVE_GEM );
						}															
					}else{
						//음수일때의 처리
						int Signal = int.Parse(keyAndValue[1]);
						
						// -1 means the code does not exist and -2 that it was already used; any
						// other non-positive value shows the invalid-input text.
						if( Signal ==  -1)
						{
							m_uiStateMsg.text = m_LoadTextBase.GetList( eTownTxt.THIS_NUMBER_DOES_NOT_EXIST );
						}else if( Signal == -2)
						{
							m_uiStateMsg.text = m_LoadTextBase.GetList( eTownTxt.THIS_NUMBER_USED_ALEADY );
						}else{
							m_uiStateMsg.text = m_LoadTextBase.GetList( eTownTxt.INVALID_INPUT );
						}			
					}				
				}else{
					//오류
					m_uiStateMsg.text = m_LoadTextBase.GetList( eTownTxt.CONNECT_ERROR );
				}
				// Posted after any parsed reply, success or error, but not when the request fails
				// or returns no text.
				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS );
			}else{
				//오류
				m_uiStateMsg.text = m_LoadTextBase.GetList( eTownTxt.CONNECT_ERROR );
			}

			// Reached on both the success and error paths of a finished request; the timeout path
			// disposes before its early exit.
			webRequest.Dispose();
		}else{
			//오류
			m_uiStateMsg.text = m_LoadTextBase.GetList( eTownTxt.INVALID_INPUT );
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS );
		}

		yield return new WaitForEndOfFrame();
	}
}
