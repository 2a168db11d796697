/*
 * Shows another player's time-attack record when a name is clicked. OnShowPlayer starts a
 * coroutine that posts the name, together with the locally stored member id and uuid, to a server
 * URL. The reply is split into the Rank field array, which drives the 3D character, the equipment
 * slot icons, the stat labels and the pet. Later slot clicks arrive through LVEventListener; their
 * handlers re-read levels from Rank and fill a detail popup. Start must load the atlas table
 * before any visit, and a visit must finish OnShowEquipment before slot popups work, because that
 * is where m_DHRankLoadText gets assigned.
 */
using UnityEngine;
using System;
using System.Collections;
using DungeonDLL;
using System.Collections.Generic;
using System.Linq;

public class DHVisitTimeAttackPlayer : MonoBehaviour {

	/// <summary>
	/// Root under which the visited character model is rebuilt on every visit; OnEnable hides it
	/// and parks it at local y 100, and a successful load moves it to (0, 0, -3).
	/// </summary>
	public GameObject m_objPlayer = null;
	public GameObject m_objUIPlayer = null;
	/// <summary>
	/// Parent transform for the pet model; OnCheckPet destroys all of its children before spawning
	/// a new one.
	/// </summary>
	public Transform m_CurrentPet;
	
	/// <summary>
	/// 장비 UI 
	/// 투구
	/// </summary>

	public GameObject m_objMainManager = null;

	/// <summary>
	/// Slot icons on the equipment panel; each gets its atlas from LoadAtlas_Sprite and its sprite
	/// name from OnShowEquipment, or the name "Exit" when the slot is empty.
	/// </summary>
	public UISprite 	m_sprHelmet		  = null;
	public UISprite 	m_sprShoulder	  = null;
	public UISprite 	m_sprWp 	      = null;
	public UISprite 	m_sprShied 		  = null;
	public UISprite 	m_sprFoot 		  = null;
	public UISprite 	m_sprRing 		  = null;
	public UISprite 	m_sprArmor 		  = null;
	public UISprite 	m_sprNeck 		  = null;
	public UISprite     m_sprWing         = null;

	/// <summary>
	/// Grade frame drawn over each slot icon; empty slots get the class C frame.
	/// </summary>
	public UISprite 	m_sprHelmetOfLevel 		= null;
	public UISprite 	m_sprShoulderOfLevel 	= null;
	public UISprite 	m_sprWpOfLevel 	   		= null;
	public UISprite 	m_sprShiedOfLevel  		= null;
	public UISprite 	m_sprFootOfLevel 	    = null;
	public UISprite 	m_sprRingOfLevel 	    = null;
	public UISprite 	m_sprArmorOfLevel  		= null;
	public UISprite 	m_sprNeckOfLevel   		= null;
	public UISprite     m_sprWingOfLevel        = null;
	/// <summary>
	/// The character instance created in OnShowEquipment; its DHPlayerEquiptment component receives
	/// every part change, so it must be rebuilt before any part is applied.
	/// </summary>
	public GameObject   m_PlayerWarrior         = null;

	/// <summary>
	/// Stat labels filled from Rank fields 9, 10, 11 and 15 with localized captions from
	/// DHRankLoadText.
	/// </summary>
	public UILabel		m_ShowLevel		   = null;
	public UILabel		m_uiShowDmg        = null;
	public UILabel		m_uiShowArmor      = null;
	public UILabel		m_uiShowLife	   = null;

	/// <summary>
	/// Shows progress text during the request, and red error text when it fails.
	/// </summary>
	public UILabel      m_uiLoading        = null;

	/// <summary>
	/// Thirteen-slot atlas table: 0 weapon, 4 shield, 6 ring, 7 neck, 8 wing; 9 to 12 are helmet,
	/// shoulder, armor and foot for player type 1, and 1, 2, 3 and 5 hold the same parts for every
	/// other type.
	/// </summary>
	public UIAtlas[]	m_uiAtlas     = null;
	public UILabel 		m_uiZone      = null;
	public UILabel 		m_uiTitleName = null;
	public UILabel 		m_uiName      = null;

	public UILabel 		m_uiPopupName = null;
	public UILabel 		m_uilevel 	  = null;
	public UILabel 		m_uiLevelValue= null;
	public UILabel 		m_uiAtk		  = null;
	public UILabel 		m_uiAtkValue  = null;
	public UILabel 		m_uiDef       = null;
	public UILabel 		m_uiDefValue  = null;

	public UISprite 	m_sprGrade 		 	= null;
	public UISprite 	m_sprEquipPhoto 	= null;
		
	/// <summary>
	/// 랭크팝업
	/// </summary>
	public GameObject 	m_objRankList		        = null;
	public GameObject 	m_objVisitFriend    		= null;
	public GameObject 	m_objUIGridList     	    = null;
	PLAYER_LIST 		myplayer_info 			    = new PLAYER_LIST();				///<미니게임 자신의 정보

	public GameObject   m_objPopUp         = null;

	/// <summary>
	/// Fetched from this GameObject on the first successful OnShowEquipment; OnShowEquipInfo uses
	/// it without a null check.
	/// </summary>
	DHRankLoadText      m_DHRankLoadText   = null;

	public GameObject   m_objRankErrorPopup = null;
	public UILabel 		m_uiRankTitle		= null;

	/// <summary>
	/// Colon-separated fields of the first '$' segment of the reply. Index 0 is the name, 1 to 8
	/// are helmet, shoulder, armor, shield, foot, ring, neck and weapon levels, 9, 10, 11 and 15
	/// are level, attack, defense and life, 14 is the pet, 16 the wing level and 17 the player
	/// type.
	/// </summary>
	private string[] Rank = null;

	/// <summary>
	/// Item levels parsed from Rank; each is used as a row key into the matching CSV item table,
	/// and a value of 0 or less means the slot is empty.
	/// </summary>
	private int iHelmelLv    = 0;
	private int iShoulderLV  = 0;
	private int iWPLV        = 0;
	private int ShieldLV     = 0;
	private int FootLV       = 0;
	private int iArmorLV 	 = 0;
	private int iRingLV      = 0;
	private int iNectLV      = 0;
	private int iWingLV      = 0;
	/// <summary>
	/// Value 1 picks the prefab with archer in its path, the _AW atlases and the archer shield
	/// sprite and name; any other value uses the warrior assets.
	/// </summary>
	private int iPlayer_Type = 0;

	/// <summary>
	/// Unregisters the same ten event names that Start registers, so the listener holds no
	/// reference to a destroyed component; the two lists must be kept in step.
	/// </summary>
	void OnDestroy(){
		LVEventListener.RemoveListener("OnSlot_Ring",this);
		LVEventListener.RemoveListener("OnSlot_Shoulder",this);
		LVEventListener.RemoveListener("OnSlot_Pants",this);
		LVEventListener.RemoveListener("OnSlot_WP",this);
		LVEventListener.RemoveListener("OnSlot_Neck",this);
		LVEventListener.RemoveListener("OnSlot_Helmet",this);
		LVEventListener.RemoveListener("OnSlot_Shield",this);

		LVEventListener.RemoveListener("OnSlot_Foot",this);

		LVEventListener.RemoveListener("OnSlot_Wing",this);
		LVEventListener.RemoveListener("OnExitPopup",this);

		// Drops the atlas table; the atlas objects instantiated in LoadAtlas are not destroyed
		// here.
		m_uiAtlas = null;
	}

	/// <summary>
	/// Each registered name matches a handler method of the same name in this class, such as
	/// OnSlot_Pants, which shows the armor slot.
	/// </summary>
	void Start(){
		LVEventListener.AddListener("OnSlot_Ring",this);
		LVEventListener.AddListener("OnSlot_Shoulder",this);
		LVEventListener.AddListener("OnSlot_Pants",this);
		LVEventListener.AddListener("OnSlot_WP",this);
		LVEventListener.AddListener("OnSlot_Neck",this);
		LVEventListener.AddListener("OnSlot_Helmet",this);
		LVEventListener.AddListener("OnSlot_Shield",this);

		LVEventListener.AddListener("OnSlot_Foot",this);
		
		LVEventListener.AddListener("OnSlot_Wing",this);
		LVEventListener.AddListener("OnExitPopup",this);

		// Atlases are loaded once here, so GetAtals returns filled slots by the time any visit
		// runs.
		LoadAtlas();
	}

	/// <summary>
	/// 아틀라스 로드
	/// </summary>
	private void LoadAtlas(){
		// Only fills the table when the inspector left it empty; an array assigned in the
		// inspector is kept as it is.
		if( m_uiAtlas.Length <= 0 ){
			
			// Every slot from 0 to 12 is filled below, each with its own instantiated copy of an
			// atlas prefab.
			m_uiAtlas = new UIAtlas[13];
			m_uiAtlas[0] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WPAtlas"))).GetComponent<UIAtlas>();
			m_uiAtlas[4] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_SHieldAtlas"))).GetComponent<UIAtlas>();
			m_uiAtlas[6] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_RingAtlas"))).GetComponent<UIAtlas>();
			
			m_uiAtlas[7] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_NeckAtlas"))).GetComponent<UIAtlas>();
			m_uiAtlas[8] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WingAtlas"))).GetComponent<UIAtlas>();

			// Slots 9 to 12 hold the type-1 variants, matching the choice in LoadAtlas_Sprite and
			// OnShowEquipInfo.
			m_uiAtlas[9] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_HelmetAtlas_AW"))).GetComponent<UIAtlas>();
			m_uiAtlas[10] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ShoulerAtals_AW"))).GetComponent<UIAtlas>();
			m_uiAtlas[11] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ArmorAtlas_AW"))).GetComponent<UIAtlas>();
			m_uiAtlas[12] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_FootAtlas_AW"))).GetComponent<UIAtlas>();
			//남자
			m_uiAtlas[1] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_HelmetAtlas"))).GetComponent<UIAtlas>();
			// Slots 2, 3 and 5, with slot 1 above, are the non-type-1 helmet, shoulder, armor and
			// foot atlases; slot 4 is the shield, so foot sits at 5.
			m_uiAtlas[2] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ShoulerAtals"))).GetComponent<UIAtlas>();
			m_uiAtlas[3] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ArmorAtlas"))).GetComponent<UIAtlas>();
			m_uiAtlas[5] = ((GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_FootAtlas"))).GetComponent<UIAtlas>();
		}
	}

	/// <summary>
	/// Weapon, shield, ring, neck and wing share one atlas for every player type; only helmet,
	/// shoulder, armor and foot switch atlas by type.
	/// </summary>
	void LoadAtlas_Sprite(int iPlayerType){
		Debug.Log ("========************************===========");
		Debug.Log ("HGlobal.Instance.PlayerLists : " + iPlayerType);
		Debug.Log ("========************************===========");
			m_sprWp.atlas 				= GetAtals(0);
			m_sprShied.atlas 			= GetAtals(4);
			m_sprRing.atlas 			= GetAtals(6);
			m_sprNeck.atlas 			= GetAtals(7);
			m_sprWing.atlas      		= GetAtals(8);

			// Example: type 1 gives helmet atlas 9, while type 0 or 2 gives helmet atlas 1.
			if (iPlayerType == 1) {
					m_sprHelmet.atlas 			= GetAtals(9);
					m_sprShoulder.atlas 		= GetAtals(10);
					m_sprArmor.atlas 			= GetAtals(11);
					m_sprFoot.atlas 			= GetAtals (12);
			}else {
					m_sprHelmet.atlas 			= GetAtals(1);
					m_sprShoulder.atlas 		= GetAtals(2);
					m_sprArmor.atlas 			= GetAtals(3);
					m_sprFoot.atlas 			=GetAtals (5);
				}
	}

	/// <summary>
	/// Resets the view each time the panel opens so a previous visit is hidden until a new load
	/// succeeds.
	/// </summary>
	void OnEnable()
	{
		m_objPlayer.SetActive (false);
		m_objUIPlayer.SetActive (false);
		m_objPopUp.SetActive (false);
		// Keeps the model out of view until VIsitToPlayer moves it to (0, 0, -3) after a
		// successful load.
		m_objPlayer.transform.localPosition = new Vector3 (0, 100, 0);
	}
	//onclick
	public void OnShowPlayer(string strName)
	{
		// Started by its method name as a string, so renaming VIsitToPlayer silently stops this
		// from running.
		StartCoroutine ("VIsitToPlayer",strName);
	}

	/// <summary>
	/// Turns the player object on, posts the request, waits for the reply, then on success parses
	/// it and builds equipment, stats and pet before showing the UI player.
	/// </summary>
	IEnumerator VIsitToPlayer(string name)
	{
		m_objPlayer.SetActive (true);
		yield return new WaitForEndOfFrame();

		string[] strReceveData = null;

		WWWForm form = new WWWForm();
		// Empty strings are sent when no member id or uuid has been stored.
		string mem_id = TPlayerPrefs.GetString("member_id",string.Empty);
		string uuid = TPlayerPrefs.GetString("uuid",string.Empty);
		
		form.AddField("name", name);
		form.AddField("mem_id", mem_id);
		form.AddField("uuid", uuid);
		// The endpoint comes from DHGlobal for the LOAD_TIMEATTACK_PLAYER mode.
		WWW receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_TIMEATTACK_PLAYER), form);
		
		m_uiLoading.enabled = true;

		// Shows "LOADING.." for at most about one second; example: request made at Time.time 5.0
		// gives fTime 6.0, and the loop ends when the reply arrives or when Time.time reaches 6.0.
		float fTime = Time.time + 1.0f;
		while(!receive_data.isDone && fTime - Time.time > 0){
			m_uiLoading.text="LOADING..";
			yield return null;
		}

		// Waits for the request to finish even after the one-second loop has given up, so the code
		// below always sees a completed request.
		yield return receive_data;


		bool m_bError = false;
		// Any non-empty error text marks the request as failed.
		if(!string.IsNullOrEmpty( receive_data.error) ){
			Debug.Log("---------------------------break---------err------------------");
			m_bError = true;
		}
		
		// A failure, or an empty body, clears the title, turns the loading label red and skips
		// building; Rank keeps whatever an earlier visit stored.
		if(m_bError || receive_data.size<=0){
			m_uiTitleName.text = string.Empty;
			m_uiLoading.color = new Color(1, 0, 0, 1);
			m_uiLoading.enabled = true;
			m_uiLoading.text =  "network error try later !";
		}else if(receive_data.error != null){
			m_uiTitleName.text = string.Empty;
			
			m_uiLoading.color = new Color(1, 0, 0, 1);
			m_uiLoading.enabled = true;
			m_uiLoading.text =  "network error try later !";
		}else{
		m_uiTitleName.color = new Color(1, 1, 1, 1);

		// Only the first '$' segment is used below; example: "Kim:3:2:...$extra" gives Rank[0] =
		// "Kim" and Rank[1] = "3".
		strReceveData = receive_data.text.Split('$');
		// Rank is set before OnShowEquipment and OnCheckPet, which both read it and nothing else
		// from the reply.
		Rank = strReceveData[0].Split(':');
		m_uiLoading.text="LOADING....";
		m_objPlayer.SetActive (true);
		// The short waits let the model activate and render a frame before the equipment is
		// swapped in.
		yield return new WaitForSeconds(0.1f);
			yield return new WaitForEndOfFrame();

		// Hiding the loading label here is the success path; on error it stays visible with the
		// red message.
		m_uiLoading.enabled = false;		
			// 이쁘게 플레이어 보이기 위해 추가.
		OnShowEquipment();

		//자신 펫 정보..
		OnCheckPet();
		
		yield return new WaitForEndOfFrame();
		m_objUIPlayer.SetActive (true);
			yield return new WaitForEndOfFrame();

		// Brings the model from its parked position into view only after equipment and pet are in
		// place.
		m_objPlayer.transform.localPosition = new Vector3 (0, 0, -3);

		}
		// Runs on both the success and the error path.
		receive_data.Dispose();
		yield return new WaitForEndOfFrame();
		
		// The UI player is moved back to the origin whether the request failed or succeeded.
		m_objUIPlayer.transform.localPosition = new Vector3 (0, 0, 0);
	}

	/// <summary>
	/// Reads Rank to fill the stat labels, rebuild the character for the player type, then apply
	/// each part's icon, grade frame and 3D piece in turn.
	/// </summary>
	void OnShowEquipment ()
	{
		// Stops with nothing changed when no reply has been parsed or the reply has a single
		// field.
		if( Rank == null )
			return;

		if( Rank[0] == null )
			return;

		if( Rank.Length <= 1 )
			return;
		
		// Fetched lazily and cached; OnShowEquipInfo depends on this assignment having happened.
		if( m_DHRankLoadText == null ) m_DHRankLoadText = GetComponent<DHRankLoadText> ();

		m_uiTitleName.text =  Rank[0];
		// Each label joins a colored localized caption with the raw Rank text; attack, defense and
		// life put the value on a second line.
		m_ShowLevel.text = "[7e84ff]" + m_DHRankLoadText.GetList(eRankList.LEVEL) + "[ffffff]   " + Rank[9];
		m_uiShowDmg.text = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.ATK) + "\n [ffffff]" + Rank[10];
		m_uiShowArmor.text = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.DEF) + "\n [ffffff]" + Rank[11];
		m_uiShowLife.text =  "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.HP) + "\n [ffffff]" + Rank[15];
		string strUIName=null;
		string strNormalName =null;

		Debug.Log("Rank[17]>>>>>>>>>>" + Rank[17]);
		// Parsed first because the prefab, atlases and shield sprite chosen below depend on it; a
		// non-numeric value throws and stops the rest of the method.
		iPlayer_Type = int.Parse (Rank[17]);

		// 투구
		iHelmelLv = int.Parse(Rank[1]);

		//디바이스 뉴 오브젝트 제거
		Transform[]  t = m_objPlayer.transform.GetComponentsInChildren<Transform>(true);
		// GetComponentsInChildren includes the root's own transform at index 0, so starting at 1
		// keeps m_objPlayer and destroys every descendant, grandchildren included; Destroy takes
		// effect at the end of the frame.
		if (t != null)
		{
			for(int i=1;i<t.Length;i++)
				{
					if (t[i] != transform)
						GameObject.Destroy(t[i].gameObject);
				}
		}

		// Both branches parent the new instance under m_objPlayer at the local origin and register
		// it with DHRotationMenu as m_oStand; only the prefab path differs.
		if(iPlayer_Type == 1){
			m_PlayerWarrior	= (GameObject) GameObject.Instantiate (PNGResourceLoader.GetPrefab("Players/display_female_archer") , Vector3.zero, Quaternion.identity);
			m_PlayerWarrior.transform.parent 		= 	m_objPlayer.transform;
			m_PlayerWarrior.transform.localPosition =   new Vector3 (0, 0, 0);
			m_objPlayer.GetComponent<DHRotationMenu>().m_oStand = m_PlayerWarrior;

		}else{
			m_PlayerWarrior	= (GameObject) GameObject.Instantiate (PNGResourceLoader.GetPrefab("Players/display_warrior") , Vector3.zero, Quaternion.identity);
			m_PlayerWarrior.transform.parent 		= 	m_objPlayer.transform;
			m_PlayerWarrior.transform.localPosition =   new Vector3 (0, 0, 0);
			m_objPlayer.GetComponent<DHRotationMenu>().m_oStand = m_PlayerWarrior;
		}

		//아틀라스 로드
		LoadAtlas_Sprite(iPlayer_Type);


		// A level above 0 is a row key into ItemHelmet: the row gives the icon, the model name,
		// the grade and the zone, all passed to OnChangeParts with the player type.
		if(iHelmelLv > 0){
			strUIName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strNormalName;
			m_sprHelmet.spriteName			= strUIName;
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strGrade;
			eItemClass itemClass =  DHReInforce.GetEnumClass(strGrade);
			m_sprHelmetOfLevel.spriteName  = DHReInforce.GetSprClassName(itemClass , true);
			int itemClassInt = (int)itemClass;
			
			int Ki = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].iZone;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.HELMET, strUIName, strNormalName, true, itemClassInt,Ki, iPlayer_Type);
		}else{
			// An empty slot shows the "Exit" sprite with the class C frame and removes the helmet
			// piece from the model.
			m_sprHelmet.spriteName			= "Exit";
			string inString = DHReInforce.GetSprClassName ( eItemClass.C , true);
			m_sprHelmetOfLevel.spriteName	= inString;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.HELMET, 0);
				}
	
		// 어깨
		iShoulderLV = int.Parse(Rank[2]);
		// Same pattern as the helmet, using the ItemShoulder table and Rank[2].
		if(iShoulderLV > 0){
			strUIName 		= DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strUIName;
			strNormalName =   DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strNormalName;
			m_sprShoulder.spriteName		= strUIName;
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strGrade;
			eItemClass itemClass =  DHReInforce.GetEnumClass(strGrade) ;
			int itemClassInt = (int)itemClass;
			
			int Ki = DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].iZone;
			m_sprShoulderOfLevel.spriteName  = DHReInforce.GetSprClassName(itemClass, true);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHOULDER, strUIName, strNormalName, true,itemClassInt,Ki, iPlayer_Type);
		}else{
			m_sprShoulder.spriteName		= "Exit";
			string inString = DHReInforce.GetSprClassName ( eItemClass.C , true);
			m_sprShoulderOfLevel.spriteName	= inString;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHOULDER, 0);
		}
		// 무기
		iWPLV = int.Parse(Rank[8]);
		// Weapon level comes from Rank[8], not from a field next to the other parts.
		if(iWPLV > 0){
			strUIName 		= DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strUIName;
			strNormalName =   DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strNormalName;
			m_sprWp.spriteName				= strUIName;
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strGrade;
			eItemClass itemClass = DHReInforce.GetEnumClass(strGrade) ;
			int itemClassInt = (int)itemClass;
			
			int Ki = DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].iZone;
			m_sprWpOfLevel.spriteName  = DHReInforce.GetSprClassName(itemClass, true);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON, strUIName, strNormalName, true,itemClassInt,Ki,iPlayer_Type);
		}else{
			// 내가보낸것 중에 저장 값이 없을 경우
			m_sprWp.spriteName				= "Exit";
			m_sprWpOfLevel.spriteName	=  DHReInforce.GetSprClassName ( eItemClass.C , true);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WEAPON, 0);
			// After removal, OnChangeParts is still called with "0" as the UI name; strNormalName
			// here holds whatever the last filled part above stored, or null if none was filled.
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON, "0", strNormalName, true,0,0,iPlayer_Type);
		}

		// 카이트 쉴드
		ShieldLV = int.Parse(Rank[4]);

		// Shield uses Rank[4]; type 1 takes its icon from the archer column of the same row.
		if(ShieldLV > 0){

			if(iPlayer_Type == 1 ){
				strUIName = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strArcher_UIName;
				
			}else {
				strUIName 		= DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strUIName;
			}
			
			strNormalName =   DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strNormalName;
			m_sprShied.spriteName			= strUIName;
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strGrade;
			eItemClass itemClass = DHReInforce.GetEnumClass(strGrade) ;
			m_sprShiedOfLevel.spriteName  = DHReInforce.GetSprClassName(itemClass, true);
			int itemClassInt = (int)itemClass;
			
			int Ki = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].iZone;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, strUIName, strNormalName, true,itemClassInt,Ki,iPlayer_Type);
		}else{
			// 내가보낸것 중에 저장 값이 없을 경우
			m_sprShied.spriteName			= "Exit";
			m_sprShiedOfLevel.spriteName 	= DHReInforce.GetSprClassName ( eItemClass.C , true);
			// An empty shield goes through OnChangeParts with "0" and class and zone 0, and is not
			// removed first.
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, "0", strNormalName, true,0,0,iPlayer_Type);
		}
		
		//신발
		FootLV = int.Parse(Rank[5]);
		// Foot, armor and wing pass 0 for class and zone instead of the row's grade and zone.
		if( FootLV > 0){
			strUIName 		= DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strUIName;
			strNormalName =   DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strNormalName;
			m_sprFoot.spriteName			= strUIName;							// 배우창 UI
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strGrade;
			eItemClass itemClass = DHReInforce.GetEnumClass(strGrade) ;
			m_sprFootOfLevel.spriteName  = DHReInforce.GetSprClassName(itemClass, true);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.FOOT, strUIName, strNormalName, true, 0,0,iPlayer_Type);
		}else{
			// 내가보낸것 중에 저장 값이 없을 경우
			m_sprFoot.spriteName		= "Exit";
			m_sprFootOfLevel.spriteName = DHReInforce.GetSprClassName ( eItemClass.C , true);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.FOOT, 0);
		}
		// 갑옷
		iArmorLV = int.Parse(Rank[3]);
		// Armor level comes from Rank[3] and reads the ItemPants table.
		if(iArmorLV > 0){
			strUIName 		= DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strUIName;
			strNormalName =   DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strNormalName;
			m_sprArmor.spriteName			= strUIName;
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strGrade;
			eItemClass itemClass = DHReInforce.GetEnumClass(strGrade) ;
			m_sprArmorOfLevel.spriteName = DHReInforce.GetSprClassName(itemClass, true);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.ARMOR, strUIName, strNormalName, true, 0, 0,iPlayer_Type);
		}else{
			// 내가보낸것 중에 저장 값이 없을 경우
			m_sprArmor.spriteName			= "Exit";
			m_sprArmorOfLevel.spriteName 	= DHReInforce.GetSprClassName ( eItemClass.C , true);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.ARMOR, 0);
		}
		// 반지
		iRingLV = int.Parse(Rank[6]);
		// Ring and necklace only update their icon and grade frame; no model piece is changed for
		// them.
		if(iRingLV > 0){
			strUIName 		= DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strUIName;
			strNormalName =   DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strNormalName;
			m_sprRing.spriteName			= strUIName;
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strGrade;
			eItemClass itemClass = DHReInforce.GetEnumClass(strGrade);
			m_sprRingOfLevel.spriteName  = DHReInforce.GetSprClassName(itemClass, true);
		}else{
			// 내가보낸것 중에 저장 값이 없을 경우
			m_sprRing.spriteName			= "Exit";
			m_sprRingOfLevel.spriteName 	= DHReInforce.GetSprClassName ( eItemClass.C , true);
		}
		// 나약
		iNectLV = int.Parse(Rank[7]);
		// Necklace level comes from Rank[7] and the ItemNecklare table.
		if(iNectLV > 0){
			strUIName 		= DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strUIName;
			strNormalName =  DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strNormalName;

			m_sprNeck.spriteName			= strUIName;
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strGrade;

			eItemClass itemClass = DHReInforce.GetEnumClass(strGrade);
			m_sprNeckOfLevel.spriteName  = DHReInforce.GetSprClassName(itemClass, true);
		}else{
			// 내가보낸것 중에 저장 값이 없을 경우
			m_sprNeck.spriteName			= "Exit";
			m_sprNeckOfLevel.spriteName 	= DHReInforce.GetSprClassName ( eItemClass.C , true);
		}

		//날개
		iWingLV = int.Parse(Rank[16]);
		// Wing level comes from Rank[16], after the stat fields.
		if(iWingLV > 0){
			strUIName 	= DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strUIName;
			strNormalName =  DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strNormalName;
			m_sprWing.spriteName			= strUIName;							// 배우창 UI
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strGrade;
			eItemClass itemClass = DHReInforce.GetEnumClass(strGrade) ;
			m_sprWingOfLevel.spriteName  = DHReInforce.GetSprClassName(itemClass, true);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WING, strUIName, strNormalName, true, 0, 0, iPlayer_Type);
		}else{
			// 내가보낸것 중에 저장 값이 없을 경우
			m_sprWing.spriteName			    = "Exit";
			m_sprWingOfLevel.spriteName = DHReInforce.GetSprClassName ( eItemClass.C , true);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WING, 0);
		}
		
	}

	void Update(){

	}

	/// <summary>
	/// Clears the pet anchor, then maps Rank[14] to a pet prefab name and spawns it under
	/// m_CurrentPet with per-pet offsets.
	/// </summary>
	void OnCheckPet(){

		// Every previous pet is destroyed first, even when this reply yields no pet.
		foreach( Transform child in m_CurrentPet){
			if( child != null){
				GameObject.Destroy(child.gameObject);
			}
		}
		
		//펫을 장착했다면,
		string petName = null;
		Debug.Log("Rank.Length>>>" + Rank.Length);
		// Returns before the lookup when the reply has fewer than 14 fields, leaving the anchor
		// empty.
		if(Rank.Length < 14) {
			return;
		}
		// Codes 1 to 15 are pets and 16 to 20 are saddles; any other value leaves petName null, so
		// nothing is spawned.
		int petLevel = int.Parse(Rank[14]);
		switch(petLevel){
		case 1:
			petName = "bear_1";
			break;
		case 2:
			petName = "boar_1";
			break;
		case 3:
			petName = "crocodile_1";
			break;
		case 4:
			petName = "crow_1";
			break;
		case 5:
			petName = "eagle_1";
			break;
		case 6:
			petName = "fox_1";
			break;
		case 7:
			petName = "goat_1";
			break;
		case 8:
			petName = "lion_1";
			break;
		case 9:
			petName = "owl_1";
			break;
		case 10:
			petName = "rino_1";
			break;
		case 11:
			petName = "stag_1";
			break;
		case 12:
			petName = "wolf_1";
			break;
		case 13:
			petName = "tyannosaurus_1";
			break;
		case 14:
			petName = "spinosaurus_1";
			break;
		case 15:
			petName = "velociraptor_1";
			break;
		//말안장
		case 16:
			petName = "wolf_saddle";
			break;
		case 17:
			petName = "tiger_saddle";
			break;
		case 18:
			petName = "boar_saddle";
			break;
		case 19:
			petName = "rhino_saddle";
			break;
		case 20:
			petName = "horse_saddle";
			break;
		}
		
		// Example: code 9 gives "owl_1", loaded from "Pets/owl_1", and the Contains check below
		// lowers it by 0.22 and turns it 45 degrees.
		if( petName != null ){
			GameObject go = (GameObject) GameObject.Instantiate( PNGResourceLoader.GetPrefab("Pets/"+petName) , Vector3.zero, Quaternion.identity);
			go.transform.parent = m_CurrentPet;
			go.transform.localPosition = Vector3.zero;

			// Matching is by substring, so any name containing "eagle" or "owl" takes this offset.
			if( petName.Contains("eagle") || petName.Contains("owl")){
				go.transform.localPosition = Vector3.zero;
				go.transform.localPosition = new Vector3(0f , -0.22f , 0f);
				go.transform.localRotation = Quaternion.Euler( 0f, 45, 0f );
			}else if( petName.Contains("crow")){
				// A crow is set 1.2 lower and turned 35 degrees.
				go.transform.localPosition = Vector3.zero;
				go.transform.localPosition = new Vector3(0f , -1.2f , 0f);
				go.transform.localRotation = Quaternion.Euler( 0f, 35, 0f );
			}else{
				// Every other pet sits at the anchor with no rotation.
				go.transform.localPosition = Vector3.zero;
				go.transform.localRotation = Quaternion.identity;
			}
			
		}
			
	}
	// 튜토리얼을 수동으로 변경해야할 상황이 있어서 일단 이벤트를 외부로 
	// 빼놓겟습니다..

	public void	OnSendMessageToEventProcess( DHPlayerEvent.Type EventType ){

		// Wraps this GameObject and a new DHPlayerEvent of the given type, then posts them under
		// "PLAYER_NOTIFICATION" for listeners on DHNotificationCenter.
		Noti_Player n = new Noti_Player();
		
		n.player = gameObject;
		n.playerEvent = DHPlayerEvent.Create (EventType) ;
		DHNotificationCenter.instance.PostNotification ("PLAYER_NOTIFICATION",n);
		
	}
	
	/// <summary>
	/// Re-parses every part level and the player type from Rank with the same field layout as
	/// OnShowEquipment, so slot handlers use the data of the last loaded visit.
	/// </summary>
	void resetEquip(){
		// Returns with the cached levels unchanged when no reply has been parsed.
		if( Rank == null )
			return;

		if( Rank.Length <= 0 )
			return;

		// 투구
		iHelmelLv = int.Parse(Rank[1]);
		// 어깨
		iShoulderLV = int.Parse(Rank[2]);
		// 무기
		iWPLV = int.Parse(Rank[8]);
		// 카이트 쉴드
		ShieldLV = int.Parse(Rank[4]);
		//신발
		FootLV = int.Parse(Rank[5]);
		// 갑옷
		iArmorLV = int.Parse(Rank[3]);
		// 반지
		iRingLV = int.Parse(Rank[6]);
		// 나약
		iNectLV = int.Parse(Rank[7]);
		//날개
		iWingLV = int.Parse(Rank[16]);

		// Kept in step with the levels because OnShowEquipInfo picks atlases and shield names from
		// it.
		iPlayer_Type = int.Parse(Rank[17]);

		Debug.Log ("iWingLV:" + iWingLV);
	}

	/// <summary>
	/// Posts a button-press event, then hides the detail popup.
	/// </summary>
	void OnExitPopup(){
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_objPopUp.SetActive(false);
	}

	/// <summary>
	/// Each slot handler follows the same order: refresh levels from Rank, post a button-press
	/// event, then open the popup for that slot's level.
	/// </summary>
	void OnSlot_Ring(){
		resetEquip();
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		OnShowEquipInfo(iRingLV , eParts.RING);
	}

	void OnSlot_Shoulder(){
		resetEquip();
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(iShoulderLV , eParts.SHOULDER);
	}

	/// <summary>
	/// The pants event shows the armor slot, using iArmorLV from Rank[3].
	/// </summary>
	void OnSlot_Pants(){
		resetEquip();
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(iArmorLV , eParts.ARMOR);
	}

	void OnSlot_WP(){
		resetEquip();
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(iWPLV , eParts.WEAPON);
	}

	void OnSlot_Neck(){
		resetEquip();
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(iNectLV , eParts.NECKLARE);
	}

	void OnSlot_Helmet(){
		resetEquip();
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(iHelmelLv , eParts.HELMET);
	}

	void OnSlot_Shield(){
		resetEquip();
		Debug.Log("ShieldLV>>>>>>>>>>>>" + ShieldLV);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(ShieldLV , eParts.SHIELD);
	}

	void OnSlot_Foot(){
		resetEquip();
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(FootLV , eParts.FOOT);
	}

	void OnSlot_Wing(){
		resetEquip();
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(iWingLV , eParts.WING);
	}

	/// <summary>
	/// Fills the detail popup for one part. Index is the item level and serves as the row key into
	/// both the part table and ItemNameInfo.
	/// </summary>
	void OnShowEquipInfo(int Index , eParts InPart)
	{
		// A level of 0 or less means the slot is empty, so the popup is closed instead of filled.
		if( Index <= 0 )
		{
			m_objPopUp.SetActive(false);
			return;
		}

		// Needs m_DHRankLoadText, which only OnShowEquipment assigns, for the localized captions.
		m_objPopUp.SetActive(true);
		m_uiPopupName.text = m_DHRankLoadText.GetList(eRankList.MY_EQUIP);
		m_uiAtk.text = m_DHRankLoadText.GetList(eRankList.ATK) + ":";
		m_uiDef.text = m_DHRankLoadText.GetList(eRankList.DEF) + ":";
		m_uilevel.text = m_DHRankLoadText.GetList(eRankList.LEVEL) + ":";

		// Overwritten in every case below; it stays C only if InPart matches no case.
		eItemClass classes = eItemClass.C;
		//UI 정보 셋팅
		switch(InPart){
		// Atlas choice mirrors LoadAtlas_Sprite, so the popup image matches the slot icon.
		case eParts.WEAPON:
			m_sprEquipPhoto.atlas = GetAtals(0);
			break;
		case eParts.SHIELD:
			m_sprEquipPhoto.atlas = GetAtals(4);
			break;
		case eParts.RING:
			m_sprEquipPhoto.atlas = GetAtals(6);
			break;
		case eParts.NECKLARE:
			m_sprEquipPhoto.atlas = GetAtals(7);
			break;
		case eParts.WING:
			m_sprEquipPhoto.atlas = GetAtals(8);
			break;
		//남자인지 여자인지.	
		case eParts.HELMET:
			// Type 1 uses slots 9 to 12 for helmet, shoulder, armor and foot; other types use 1,
			// 2, 3 and 5.
			if(iPlayer_Type == 1 ){
				m_sprEquipPhoto.atlas = GetAtals(9);
			}else {
				m_sprEquipPhoto.atlas = GetAtals(1);
			}
			break;
		case eParts.SHOULDER:
			if(iPlayer_Type == 1 ){
				m_sprEquipPhoto.atlas = GetAtals(10);
			}else {
				m_sprEquipPhoto.atlas = GetAtals(2);
			}
			break;
		case eParts.ARMOR:
			if(iPlayer_Type == 1 ){
				m_sprEquipPhoto.atlas = GetAtals(11);
			}else {
				m_sprEquipPhoto.atlas = GetAtals(3);
			}
			break;
		case eParts.FOOT:
			if(iPlayer_Type == 1 ){
				m_sprEquipPhoto.atlas = GetAtals(12);
			}else {
				m_sprEquipPhoto.atlas = GetAtals(5);
			}
			break;
		}
		// Each case reads zone, attack, defense, grade and icon from the part's own table, and
		// builds the name from ItemNameInfo plus a part suffix taken from row 1 of
		// ItemNameEndPoint.
		switch(InPart){
		case eParts.HELMET:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].iZone.ToString();				// 지역
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].helmet;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fAtk.ToString();			//atk
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fDef.ToString();			// def
			classes = DHReInforce.GetEnumClass( DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade );
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(classes , false);		//장비 급
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strUIName;							// 장비 슬롯
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade;
			break;
		case eParts.SHOULDER:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].iZone.ToString();				// 지역
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shoulder;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fAtk.ToString();			// atk
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fDef.ToString();			// def
			classes = DHReInforce.GetEnumClass( DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade );
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(classes , false);	// 장비 증폭 급
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strUIName;						// 장비 슬롯
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade;
			break;
		case eParts.ARMOR:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].armor;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].fDef.ToString();
			classes = DHReInforce.GetEnumClass( DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade );
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(classes , false);
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade;
			break;
		case eParts.NECKLARE:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].necklare;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fDef.ToString();
			classes = DHReInforce.GetEnumClass( DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade );
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(classes , false);
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade;
			break;
		case eParts.RING:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].ring;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].fDef.ToString();
			classes = DHReInforce.GetEnumClass( DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade );
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(classes , false);
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade;
			break;
		case eParts.SHIELD:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].iZone.ToString();
			// Type 1 uses the bow suffix and the archer icon column; other types use the shield
			// suffix and the normal icon.
			if(iPlayer_Type == 1) {
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].bow;
				m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strArcher_UIName;
			}else {
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strUIName;
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shield;
			}
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].fDef.ToString();
			classes = DHReInforce.GetEnumClass( DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade );
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(classes , false);
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade;
			break;
		case eParts.WEAPON:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].weapon;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].fDef.ToString();
			classes = DHReInforce.GetEnumClass( DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade );
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(classes , false);
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade;
			break;
		case eParts.FOOT:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].foot;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fAtk.ToString();			// atk
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fDef.ToString();	
			classes = DHReInforce.GetEnumClass( DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade );	
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(classes , false);
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strUIName;						// 사진
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade;
			break;
		case eParts.WING:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].iZone.ToString();				// 지역
			// Wing takes its full name from ItemWingNameInfo with no suffix.
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[Index].strContentName;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fAtk.ToString();			// atk
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fDef.ToString();
			classes = DHReInforce.GetEnumClass( DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade );
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(classes , false);
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strUIName;						// 사진
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade;
			break;
		}
		
		return;
	}
	
	
	// UI 읽어오기
	public UIAtlas GetAtals(int Order)
	{
		// Out-of-range indexes return null instead of throwing; example: with 13 slots,
		// GetAtals(13) or GetAtals(-1) gives null.
		if( Order < 0 || Order >= m_uiAtlas.Length )
			return null;
		return m_uiAtlas[Order];
	}

}
