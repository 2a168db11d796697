/*
 * Drives the ranking screen: it fetches the ranking list and the player's own rank from the
 * server, shows the list in pages of five, and opens a visit view with an equipment popup for a
 * chosen entry. Start registers the UI event handlers, clears the shared DHGlobal.PlayerLists and
 * starts two coroutines. IELoadData posts to the server, parses '$'-separated records of
 * ':'-separated fields, caches each record in TPlayerPrefs under index-suffixed keys and appends
 * it to PlayerLists. When the request fails or returns nothing, OnClientData rebuilds the list
 * from that cache instead. Both paths end by setting FinishLoading on the grid and recomputing the
 * page count. OnVisit must set SelectedIndex and build the atlas array before any slot handler
 * opens the popup, because those handlers index PlayerLists and m_uiAtlas.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using DungeonDLL;

public class DHRankmanager : MonoBehaviour
{
    public GameObject m_UIGridPannel = null;
    public UILabel m_iuCounttext = null;
    /// <summary>
    /// Background sprite of the score board: "Slot_ClassA" when the list comes from the local
    /// cache, "Slot_ClassS" when it comes from the server.
    /// </summary>
    public	UISprite m_uiPoint = null;
    /// <summary>
    /// Equipment atlases indexed by the slot numbers OnShowEquipInfo passes to GetAtals: 0 weapon,
    /// 1 helmet, 2 shoulder, 3 armor, 4 shield, 5 foot, 6 ring, 7 neck, 8 wing, and 9 to 12 the
    /// player-type-1 helmet, shoulder, armor and foot variants.
    /// </summary>
    public  UIAtlas[] m_uiAtlas = null;
    public	UILabel	  m_uiZone = null;
    public  UILabel	  m_uiName = null;
    public	UILabel	  m_uiPopupName = null;
    public	UILabel	  m_uilevel = null;
    public	UILabel	  m_uiLevelValue = null;
    public	UILabel	  m_uiAtk = null;
    public	UILabel	  m_uiAtkValue = null;
    public	UILabel	  m_uiDef = null;
    public	UILabel	  m_uiDefValue = null;
    public  UISprite  m_sprGrade = null;
	public  UISprite  m_sprEquipPhoto = null;
    /// <summary>
    /// Shows the player's own rank, filled by IEMyRank.
    /// </summary>
    public	UILabel	  m_uiMyRank = null;
	
	
	public GameObject m_objRankList = null;
	public GameObject m_objVisitFriend = null;

	public GameObject m_objUIGridList = null;
	private PLAYER_LIST myplayer_info;
	
	public GameObject m_objPopUp = null;
	
	private DHRankLoadText	m_DHRankLoadText = null;
	public GameObject m_objRankErrorPopup = null;
	public  UILabel	  m_uiRankTitle = null;
	
	/// <summary>
	/// Number of cached slots OnClientData scans (0 to 49); IELoadData overwrites it with the
	/// number of '$' pieces in the server reply.
	/// </summary>
	private int MAX_RANK_LIST = 50;
	
	/// <summary>
	/// Vertical scroll target for each list page, filled in Start with 30 entries.
	/// </summary>
	private int[]	ChapterPosition = null;
	/// <summary>
	/// Current page, 1-based; page n scrolls to ChapterPosition[n-1].
	/// </summary>
	private int     Chapter_Index = 1; // 그리드 인덱스
	
	/// <summary>
	/// Backing field of SelectedIndex; the slot handlers read it directly to index PlayerLists.
	/// </summary>
	private  int index = 0;
    private void Awake()
    {
		// Sets the global game mode in Awake, so it is in place before Start on this or any other
		// object runs.
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.VIEW_RANK;
    }
    
    void OnDestroy()
	{
		// Unregisters every name that Start registers; the two lists must stay identical,
		// including the lower-case "onExitRankView".
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnEventRank");
		LVEventListener.RemoveListener("OnVisit",this);
		LVEventListener.RemoveListener("OnExitFriendView",this);
		LVEventListener.RemoveListener("onExitRankView",this);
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
		LVEventListener.RemoveListener("OnRightArrow",this);
		LVEventListener.RemoveListener("OnLeftArrow",this);
		LVEventListener.RemoveListener("OnChatting",this);
		
		m_uiAtlas = null;
	}

    // Use this for initialization
    void Start()
    {
		
		// OnEventRank has an empty body, so this observer currently has no effect on the screen.
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, new DungeonDLL.DHNotificationCenter.NTCFunction(this.OnEventRank), "OnEventRank");
		
		// Each listener name matches a handler method of the same name in this class.
		LVEventListener.AddListener("OnVisit",this);
		LVEventListener.AddListener("OnExitFriendView",this);
		LVEventListener.AddListener("onExitRankView",this);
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
		LVEventListener.AddListener("OnRightArrow",this);
		LVEventListener.AddListener("OnLeftArrow",this);
		LVEventListener.AddListener("OnChatting",this);
      
		// Both loaders only Add to this shared list, so clearing it first keeps entries from an
		// earlier load from being appended again.
		SingltonBase<DHGlobal>.Instance.PlayerLists.Clear();

		m_objRankList.SetActive(true);
		m_objVisitFriend.SetActive(false);
		
		m_objRankErrorPopup.SetActive(false);
		
		// DHRankLoadText must sit on the same GameObject; every localized string on this screen
		// comes from it, and a missing component throws on the next line.
		m_DHRankLoadText = this.gameObject.GetComponent<DHRankLoadText>();
		
		m_uiRankTitle.text = m_DHRankLoadText.GetList(eRankList.Rank);
		
		// IELoadData waits for the end of the frame first, so the rest of Start, including the
		// grid positions, is done before the request is sent.
		OnLoadData();

		// 그리드 위치 셋팅 부분
		ChapterPosition = new int[30];
		for( int i=0; i < 30; ++i )
		{
			// Pages are 600 units apart starting at 265: page 1 is at 265, page 2 at 865, page 3
			// at 1465.
			ChapterPosition[i] = 265 + (i*600);
			
		}
		
		// Chapter_Index is 1 here, so the grid springs to y = 265 with x and z at 0.
		Vector3	uiGridPos = new Vector3(new float(), (float)ChapterPosition[Chapter_Index-1], new float());
		SpringPanel.Begin( m_UIGridPannel, uiGridPos, 5f );
		
		UnityEngine.GameObject SoundManager = UnityEngine.GameObject.Find ("UISoundManager");
		// Creates the sound manager only when no object with that name exists yet.
		if (SoundManager == null)
		{
			OnCreateSound ();		
		}
		// Starts the own-rank request alongside the list request; the two run independently.
		StartCoroutine("IEMyRank");
	}
		
	/// <summary>
	/// Posts the current character's name and shows the part after the first ':' of the reply as
	/// the player's rank.
	/// </summary>
	private System.Collections.IEnumerator IEMyRank(){
		
		m_uiMyRank.text = string.Empty;

		string name = null;
		// The warrior's name is stored under "PlayerName"; other characters use "curPlayername_"
		// plus the numeric value of their PLAYER entry.
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		else
			name = TPlayerPrefs.GetString("curPlayername_"+(int)DHGlobal.g_CurrentPlayerIndex, string.Empty);

		var form = new UnityEngine.WWWForm();
		string url = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_MYWORLD_RANK);
		form.AddField("name", name);

		var webRequest = new WWW(url,form);
		// Wait until the download is done
		yield return webRequest;
		// if there is an error, print to the log
		if(webRequest.error != null || string.IsNullOrEmpty(webRequest.text)) {
			print("There was an error getting the high score: " + webRequest.error);
		}
		else {
			// 文字列取得
			string[] myInfo = webRequest.text.Split (':');
			// A reply such as "x:12" shows "12"; a reply with no ':' shows "-".
			if( myInfo.Length > 1)
				m_uiMyRank.text = myInfo[1];
			else
				m_uiMyRank.text = "-";			
		}
		
		// Frees the request once its text has been read, on both the error and the success path.
		webRequest.Dispose();
	}
	
	protected void OnCreateSound()
	{
		UnityEngine.GameObject process = (UnityEngine.GameObject) GameObject.Instantiate (PNGResourceLoader.GetPrefab ("UISoundManager"), Vector3.zero, Quaternion.identity);
		// Naming the instance lets the GameObject.Find in Start detect it on later visits, so only
		// one sound manager is created.
		process.name = "UISoundManager";
	}
		
	void OnChatting()
	{
	}
	
	private void ResetListCount()
	{
		// Five entries per page plus one: 12 entries give 3 pages, 10 entries also give 3, and an
		// empty list gives 1.
		SingltonBase<DHGlobal>.Instance.g_iUIGridCount = (SingltonBase<DHGlobal>.Instance.PlayerLists.Count / 5)+1 ;
		m_iuCounttext.text = string.Format("({0}/{1})",Chapter_Index,SingltonBase<DHGlobal>.Instance.g_iUIGridCount);
	}
	
	void OnLeftArrow()
	{
		// Steps back one page; the page never goes below 1.
		Chapter_Index--;
		if( Chapter_Index <= 1 )
		{
			Chapter_Index = 1;
		}
		
		// Announces the page change before the counter text and scroll position are updated.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
		m_iuCounttext.text = string.Format("({0}/{1})",Chapter_Index, SingltonBase<DHGlobal>.Instance.g_iUIGridCount);
		
		Vector3	uiGridPos = new Vector3(new float(), (float)ChapterPosition[Chapter_Index-1], new float());
		SpringPanel.Begin( m_UIGridPannel, uiGridPos, 5f );
	}
	
	void OnRightArrow()
	{
		// Steps forward one page; the page never goes above g_iUIGridCount.
		Chapter_Index++;
		if( Chapter_Index >= SingltonBase<DHGlobal>.Instance.g_iUIGridCount)
		{
			Chapter_Index = SingltonBase<DHGlobal>.Instance.g_iUIGridCount;
		}
		OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
		m_iuCounttext.text = string.Format("({0}/{1})",Chapter_Index, SingltonBase<DHGlobal>.Instance.g_iUIGridCount);
		
		Vector3	uiGridPos = new Vector3(new float(), (float)ChapterPosition[Chapter_Index-1], new float());
		SpringPanel.Begin( m_UIGridPannel, uiGridPos, 5f );		
	}
	
	void OnEventRank( object obj )
	{
	}
	
	/// <summary>
	/// Wraps this GameObject and a new event of the given type into a Noti_Player and posts it as
	/// "PLAYER_NOTIFICATION"; button presses and page changes all go through here.
	/// </summary>
	public void OnSendMessageToEventProcess( DHPlayerEvent.Type EventType )
	{
		var info = new Noti_Player();
		
		info.player = this.gameObject;	// player_game Object
		info.playerEvent = DHPlayerEvent.Create(EventType);
		
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION",info);
	}
	
	// Update is called once per frame
	void Update ()
    {	
	}
	
	private void OnLoadData()
	{
		StartCoroutine("IELoadData");		
	}
	
	/// <summary>
	/// Rebuilds the list from the TPlayerPrefs cache that IELoadData writes, using the same
	/// index-suffixed keys.
	/// </summary>
	private void OnClientData()
	{
		this.m_uiPoint.spriteName = "Slot_ClassA";
		
		PLAYER_LIST[] playerlist = new PLAYER_LIST[MAX_RANK_LIST+1];
		
		for(int i = 0; i < MAX_RANK_LIST; i++)
		{
			// A slot counts only if its cached attack score is above zero, so slots that were
			// never written (default 0) are skipped.
			if( TPlayerPrefs.GetInt("rank_atk"+i,0) > 0 )
			{
				playerlist[i] = new PLAYER_LIST();
				if( TPlayerPrefs.GetString("rank_playerName"+i, string.Empty ) != null )
				{
					playerlist[i].strPlayerName = TPlayerPrefs.GetString("rank_playerName"+i, string.Empty );
					playerlist[i].HelmetLV		= TPlayerPrefs.GetInt("rank_hm"+i,0);
					playerlist[i].ShoulderLV	= TPlayerPrefs.GetInt("rank_sh"+i,0);
					playerlist[i].ArmorLV		= TPlayerPrefs.GetInt("rank_ar"+i,0);
					playerlist[i].ShieldLV		= TPlayerPrefs.GetInt("rank_sd"+i,0);
					playerlist[i].FootLV		= TPlayerPrefs.GetInt("rank_ft"+i,0);
					playerlist[i].RingLV		= TPlayerPrefs.GetInt("rank_rg"+i,0);
					playerlist[i].NectLV		= TPlayerPrefs.GetInt("rank_nk"+i,0);
					playerlist[i].WPLV			= TPlayerPrefs.GetInt("rank_wp"+i,0);
					playerlist[i].WingLV		= TPlayerPrefs.GetInt("rank_wg"+i,0);
					playerlist[i].iPlayer_type = TPlayerPrefs.GetInt("rk_playtype"+i,0);	// 아처 아이템 로딩 구분 기능 추가.
					playerlist[i].PlayerLv		= TPlayerPrefs.GetInt("rank_lv"+i,0);	//プレイヤーのレベル
					playerlist[i].atk_score		= TPlayerPrefs.GetInt("rank_atk"+i,0);	//プレイヤーのアタックスコア
					playerlist[i].def_score		= TPlayerPrefs.GetInt("rank_def"+i,0);	//プレイヤーのデイフェンススコア
					playerlist[i].fHP			= TPlayerPrefs.GetFloat("rank_hp"+i,0);		//プレイヤーのHP
					playerlist[i].best_chp		= TPlayerPrefs.GetInt("rank_chp"+i,0);		//ハックアンドスラッシュ記録
					playerlist[i].best_secondtime = TPlayerPrefs.GetInt("rank_sec"+i,0);	//ハックアンドスラッシュ記録
					playerlist[i].pet_Index		= TPlayerPrefs.GetInt("server_pet"+i,0);	//ペットの番号
					playerlist[i].strNationCode = TPlayerPrefs.GetString("nation_code"+i,string.Empty);	// 지역코드
					
					// Cached entries are appended in slot order, so an empty slot does not leave a
					// gap in PlayerLists.
					SingltonBase<DHGlobal>.Instance.PlayerLists.Add( playerlist[i] );
				}
			}
		}
		
		// Tells the grid that the list is ready, then sets the page count and the counter text
		// from the new list size.
		m_objUIGridList.GetComponent<DHRankUIGrid_World>().FinishLoading = true;
		
		ResetListCount();
	}
	
	//サーバーからプレーヤのレンキング情報を受ける
	private IEnumerator IELoadData()
	{
		// Stores a flag under "rank_switch" before the request starts.
		TPlayerPrefs.SetInt("rank_switch", 1);

		yield return new WaitForEndOfFrame();

		string[] strReceveData = null;
		
		string name = null;
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		else
			name = TPlayerPrefs.GetString("curPlayername_"+(int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
		string mem_id = TPlayerPrefs.GetString("member_id", string.Empty);
		// Sent as the "version" form field together with the name and member id.
		int version = 14008;
		
		var form = new UnityEngine.WWWForm();
		string url = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_RANK_DATA);
		
		//Httpアクセス
		form.AddField("name", name);
		form.AddField("mem_id", mem_id);
		form.AddField("version", version);

		var receive_data = new WWW(url,form); // www 연결
		// ダウンロード終わるまで待機
		while (!receive_data.isDone)
		{
			yield return null;
		}

		yield return receive_data;
		
		
		bool m_bError = false;
		if( !string.IsNullOrEmpty(receive_data.error) ){
			UnityEngine.Debug.Log("---------------------------break---------------------------");
			m_bError = true;
		}
		
		// 네트워크 체크 
		if( m_bError || receive_data.size <= 0 )
        {
            OnClientData();
	    }
		else if(receive_data.error != null) 
		{
			print("There was an error getting the high score: " + receive_data.error);
			m_objRankErrorPopup.SetActive(true);
			
			// The [ff0000] and [ffffff] tags are NGUI colour codes: the error text appears in red,
			// the retry hint in white.
			string strContent = m_DHRankLoadText.GetList(eRankList.Error_CODE) +"[ff0000]"+receive_data.error +"\n [ffffff]"+ m_DHRankLoadText.GetList(eRankList.ATTEMP_AGAIN);
			
			m_objRankErrorPopup.GetComponent<DHPausePopUp>().OnSetText(m_DHRankLoadText.GetList(eRankList.Error_Title) 
																		,strContent
																		,m_DHRankLoadText.GetList(eRankList.OK));
		}else{
			// Each '$' piece is one record; MAX_RANK_LIST becomes the piece count, so "a$b$c"
			// gives 3.
			strReceveData = receive_data.text.Split('$');
			MAX_RANK_LIST = strReceveData.Length;

			PLAYER_LIST[] playerlist = new PLAYER_LIST[MAX_RANK_LIST];
			
			//スコアボードの背景を金色にする
			this.m_uiPoint.spriteName = "Slot_ClassS";
	
			var i = 0;
			while (i < MAX_RANK_LIST)
			{
				if (strReceveData[i] != null)
				{
					string[] Rank = strReceveData[i].Split(':');
					// A record needs at least 19 ':' fields and a non-empty name; shorter records
					// leave their slot null and are not added, but i still advances.
					if (Rank.Length > 18 && !string.IsNullOrEmpty(Rank[0]))
					{
						playerlist[i] = new PLAYER_LIST();
						playerlist[i].strPlayerName  = Rank[0];
						// Field order: 0 name, 1 helmet, 2 shoulder, 3 armor, 4 shield, 5 foot, 6
						// ring, 7 neck, 8 weapon, 9 level, 10 attack, 11 defense, 12 HP, 13 and 14
						// best record, 15 pet, 16 nation code, 17 wing, 18 player type. A
						// non-numeric field makes the parse throw, which stops the coroutine
						// before FinishLoading is set.
						playerlist[i].HelmetLV		= int.Parse(Rank[1]);
						playerlist[i].ShoulderLV	= int.Parse(Rank[2]);
						playerlist[i].ArmorLV		= int.Parse(Rank[3]);
						playerlist[i].ShieldLV		= int.Parse(Rank[4]);
						playerlist[i].FootLV		= int.Parse(Rank[5]);
						playerlist[i].RingLV		= int.Parse(Rank[6]);
						playerlist[i].NectLV		= int.Parse(Rank[7]);
						playerlist[i].WPLV			= int.Parse(Rank[8]);
						playerlist[i].PlayerLv      = int.Parse(Rank[9]);
						playerlist[i].atk_score		= int.Parse(Rank[10]);
						playerlist[i].def_score		= int.Parse(Rank[11]);
						playerlist[i].fHP			= float.Parse(Rank[12]);
						playerlist[i].best_chp		= int.Parse(Rank[13]);
						playerlist[i].best_secondtime = int.Parse(Rank[14]);
						playerlist[i].pet_Index		= int.Parse(Rank[15]);					
						playerlist[i].strNationCode	= Rank[16];
						playerlist[i].WingLV		= int.Parse(Rank[17]);
						playerlist[i].iPlayer_type = int.Parse(Rank[18]);
						
						// Cache keys use the record's position in the reply, so OnClientData reads
						// them back under the same suffix. Slots that no record overwrites keep
						// their values from earlier loads.
						TPlayerPrefs.SetString("rank_playerName"+i, playerlist[i].strPlayerName);
						TPlayerPrefs.SetInt("rank_hm"+i,playerlist[i].HelmetLV);
						TPlayerPrefs.SetInt("rank_sh"+i,playerlist[i].ShoulderLV);
						TPlayerPrefs.SetInt("rank_ar"+i,playerlist[i].ArmorLV);
						TPlayerPrefs.SetInt("rank_sd"+i,playerlist[i].ShieldLV);
						TPlayerPrefs.SetInt("rank_ft"+i,playerlist[i].FootLV);
						TPlayerPrefs.SetInt("rank_rg"+i,playerlist[i].RingLV);
						TPlayerPrefs.SetInt("rank_nk"+i,playerlist[i].NectLV);
						TPlayerPrefs.SetInt("rank_wp"+i,playerlist[i].WPLV);	
						TPlayerPrefs.SetInt("rank_wg"+i,playerlist[i].WingLV);
						TPlayerPrefs.SetInt("rank_lv"+i,playerlist[i].PlayerLv);
						
						TPlayerPrefs.SetInt("rank_atk"+i,playerlist[i].atk_score);
						TPlayerPrefs.SetInt("rank_def"+i,playerlist[i].def_score);
						TPlayerPrefs.SetFloat("rank_hp"+i,playerlist[i].fHP);
						TPlayerPrefs.SetInt("rank_chp"+i,playerlist[i].best_chp);
						TPlayerPrefs.SetInt("rank_sec"+i,playerlist[i].best_secondtime);
						TPlayerPrefs.SetInt("server_pet"+i,playerlist[i].pet_Index);
						TPlayerPrefs.SetString("nation_code"+i,playerlist[i].strNationCode);
						TPlayerPrefs.SetInt("rk_playtype"+i,playerlist[i].iPlayer_type);	// 아처 이미지 분리 작업
							
						SingltonBase<DHGlobal>.Instance.PlayerLists.Add( playerlist[i] );
					}
				}
				i++;
			}
			
			// The last '$' piece is also saved raw as "rank_me"; it has already gone through the
			// loop and is in the list only if it had 19 or more fields.
			string _Rank = strReceveData[strReceveData.Length-1];
			TPlayerPrefs.SetString("rank_me",_Rank);
			Debug.Log("_Rank:"+_Rank);
		}
		
		// Reached on every path, including the error popup path, so the grid is always marked as
		// loaded.
		m_objUIGridList.GetComponent<DHRankUIGrid_World>().FinishLoading = true;
		
		ResetListCount();
		// Frees the request only after its text has been fully used.
		receive_data.Dispose();
	}
	
	/// <summary>
	/// strNum is the grid entry's number and is used directly as the PlayerLists index.
	/// </summary>
	void OnVisit(string strNum)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		int	iGridNumber = int.Parse(strNum);
		
		// Must be set before the slot handlers run, because they read index and OnShowEquipInfo
		// reads SelectedIndex.
		SelectedIndex = iGridNumber;
		m_objRankList.SetActive(false);
		// Builds the atlas array on the first visit; later visits reuse it.
		LoadAtlas (SingltonBase<DHGlobal>.Instance.PlayerLists [SelectedIndex].iPlayer_type);	// 아처 아이템 로딩 구분 기능 추가.
		
		m_objVisitFriend.SetActive(true);
	}
	public int SelectedIndex{
		get{ return index; }
		set{ index = value; }
	}

	
	/// <summary>
	/// Returns to the list and closes the equipment popup; OnExitPopup posts a second BUTTON_PRESS.
	/// </summary>
	void OnExitFriendView()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_objRankList.SetActive(true);
		m_objVisitFriend.SetActive(false);
		
		ReMoveUIAtlas();
		OnExitPopup();
	}
	
	void ReMoveUIAtlas()
	{ 
	}

	void onExitRankView()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		// Sets the global m_bJustBackOut flag, then returns to the world map if that is where this
		// scene was entered from, otherwise to "DHTown_".
		DHGlobal.m_bJustBackOut = true;
		if( DHGlobal.m_PrevLoadingSceneName == "DHWorldMap"){
			MoveScene("DHWorldMap");
		}else{
			MoveScene("DHTown_");
		}
	}
	
	/// <summary>
	/// The target scene is not loaded directly: its name goes into DHGlobal.m_LoadingSceneName and
	/// the short loader scene is opened in Single mode, which unloads this scene and runs
	/// OnDestroy.
	/// </summary>
	void MoveScene(string SceneName)
	{
		// Ignores a second request while a scene load is already in progress.
		if( DHGlobal.g_bSceneLoading == true ) return;
		if( string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName ) ) DHGlobal.m_LoadingSceneName = "DHRankScene";
		
		// Records this scene as the previous one, so the next screen can tell where it was opened
		// from.
		DHGlobal.m_PrevLoadingSceneName = "DHRankScene";
		DHGlobal.m_LoadingSceneName		= SceneName;
		UnityEngine.SceneManagement.SceneManager.LoadScene("DHShortLoaderScene", UnityEngine.SceneManagement.LoadSceneMode.Single);
	}

	void LateUpdate()
	{
		// Escape closes only the top layer per press, in this priority: error popup (and the
		// scene), equipment popup, visit view, then the list (leaving the scene).
		if( Input.GetKeyDown(KeyCode.Escape))
		{
			if( m_objRankErrorPopup.activeInHierarchy ){
				m_objRankErrorPopup.SetActive(false);
				onExitRankView();
				return;
			}
			
			if( this.m_objPopUp.activeInHierarchy){
				OnExitPopup();
				return;
			}
			
			if( m_objVisitFriend.activeInHierarchy ){	
				OnExitFriendView();
				return;
			}
			
			if( m_objRankList.activeInHierarchy){
				onExitRankView();
				return;
			}
		}
	}
	
	void OnExitPopup()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		m_objPopUp.SetActive(false);
	}
	
	/// <summary>
	/// Each slot handler posts a button press and opens the popup for the selected player's level
	/// in that slot.
	/// </summary>
	void OnSlot_Ring()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].RingLV,eParts.RING);
	}
	
	void OnSlot_Shoulder()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].ShoulderLV,eParts.SHOULDER);
	}
	
	/// <summary>
	/// The pants slot maps to ArmorLV and eParts.ARMOR, and to the ItemPants table in
	/// OnShowEquipInfo.
	/// </summary>
	void OnSlot_Pants()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].ArmorLV,eParts.ARMOR);
		
	}
	
	void OnSlot_WP()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].WPLV,eParts.WEAPON);
	}
		
	void OnSlot_Neck()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].NectLV,eParts.NECKLARE);
	}
	
	void OnSlot_Helmet()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].HelmetLV,eParts.HELMET);
	}
	
	void OnSlot_Shield()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].ShieldLV,eParts.SHIELD);
	}
	
	void OnSlot_Foot()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].FootLV,eParts.FOOT);
	}
	
	void OnSlot_Wing()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].WingLV,eParts.WING);
	}

	/// <summary>
	/// Index is the slot value from the player's record and is used as the row index into the item
	/// tables; 0 or below means an empty slot and closes the popup.
	/// </summary>
	void OnShowEquipInfo(int Index, eParts InPart)
	{
		if( Index <= 0 )
		{
			m_objPopUp.SetActive(false);
			return;
		}
		
		m_objPopUp.SetActive(true);
		
		m_uiPopupName.text = m_DHRankLoadText.GetList(eRankList.MY_EQUIP);
		m_uiAtk.text = m_DHRankLoadText.GetList(eRankList.ATK)+":";
		m_uiDef.text = m_DHRankLoadText.GetList(eRankList.DEF)+":";
		m_uilevel.text = m_DHRankLoadText.GetList(eRankList.LEVEL)+":";
		
		eItemClass iClass = eItemClass.C;
		
		// First picks the atlas for the part; for player type 1, helmet, shoulder, armor and foot
		// use the alternate atlases 9 to 12. Without LoadAtlas having run, GetAtals returns null
		// for every part.
		switch(InPart)
		{
		case eParts.WEAPON:		 m_sprEquipPhoto.atlas = GetAtals(0); break; 
		case eParts.SHIELD:		 m_sprEquipPhoto.atlas = GetAtals(4); break;
		case eParts.RING:		 m_sprEquipPhoto.atlas = GetAtals(6); break;
		case eParts.NECKLARE:	 m_sprEquipPhoto.atlas = GetAtals(7); break;
		case eParts.WING:		 m_sprEquipPhoto.atlas = GetAtals(8); break;
		case eParts.HELMET:		 if(SingltonBase<DHGlobal>.Instance.PlayerLists[SelectedIndex].iPlayer_type == 1){
							  	 	m_sprEquipPhoto.atlas = GetAtals(9);
						  		 }
						  		 else{
						  		 	m_sprEquipPhoto.atlas = GetAtals(1); 
						  		 }
								 break;
		case eParts.SHOULDER:	 if(SingltonBase<DHGlobal>.Instance.PlayerLists[SelectedIndex].iPlayer_type == 1){
						  		  	m_sprEquipPhoto.atlas = GetAtals(10);
						  		 }
								 else{
						  		    m_sprEquipPhoto.atlas = GetAtals(2); 
								 }
								 break;
		case eParts.ARMOR:		 if(SingltonBase<DHGlobal>.Instance.PlayerLists[SelectedIndex].iPlayer_type == 1){
						  		  	m_sprEquipPhoto.atlas = GetAtals(11);
						  		 }
						  		 else{
							  		m_sprEquipPhoto.atlas = GetAtals(3);
						  		 }
								 break;
		case eParts.FOOT:		 if(SingltonBase<DHGlobal>.Instance.PlayerLists[SelectedIndex].iPlayer_type == 1){
						  			m_sprEquipPhoto.atlas = GetAtals(12); 
						  		 }
						  		 else{
									m_sprEquipPhoto.atlas = GetAtals(5); 
						  		 }
		break;
		}
		
		// Then fills the labels from the part's item table: the name is the shared name row plus
		// that part's suffix from ItemNameEndPoint[1], and the grade string gives both the grade
		// sprite and the level label.
		switch(InPart)
		{
		case eParts.HELMET:
			{
				m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].iZone.ToString();
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].helmet;
				m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fAtk.ToString();
				m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fDef.ToString();
				
				iClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade);
				m_sprGrade.spriteName = DHReInforce.GetSprClassName(iClass,false);
				
				m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strUIName;
				m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade;
			}
			break;
		case eParts.SHOULDER:
			{
				m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].iZone.ToString();
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shoulder;
				m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fAtk.ToString();
				m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fDef.ToString();
				
				iClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade);
				m_sprGrade.spriteName = DHReInforce.GetSprClassName(iClass,false);
				m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strUIName;
				m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade;
			}
			break;
		case eParts.ARMOR:
			{
				m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].iZone.ToString();
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].armor;
				m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].fAtk.ToString();
				m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].fDef.ToString();
				
				iClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade);
				m_sprGrade.spriteName = DHReInforce.GetSprClassName(iClass,false);
				m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strUIName;
				m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade;
			}
			break;
		case eParts.NECKLARE:
			{
				m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].iZone.ToString();
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].necklare;
				m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fAtk.ToString();
				m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fDef.ToString();
				
				iClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade);
				m_sprGrade.spriteName = DHReInforce.GetSprClassName(iClass,false);
				m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strUIName;
				m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade;
			}
			break;
		case eParts.RING:
			{
				m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].iZone.ToString();
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].ring;
				m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].fAtk.ToString();
				m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].fDef.ToString();
				
				iClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade);
				m_sprGrade.spriteName = DHReInforce.GetSprClassName(iClass,false);
				m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strUIName;
				m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade;
			}
			break;
		case eParts.SHIELD:
			{
				m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].iZone.ToString();
				// For player type 1 the shield slot shows the bow suffix and the archer sprite
				// name instead of the shield ones.
				if(SingltonBase<DHGlobal>.Instance.PlayerLists[SelectedIndex].iPlayer_type == 1){
					m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName+ DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].bow;
					m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strArcher_UIName;
				}
				else{
					m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shield;
					m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strUIName;
				}
				
				m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].fAtk.ToString();
				m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].fDef.ToString();
				
				iClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade);
				m_sprGrade.spriteName = DHReInforce.GetSprClassName(iClass,false);
				
				m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade;
			}
			break;
		case eParts.WEAPON:
			{
				m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].iZone.ToString();
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].weapon;
				m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].fAtk.ToString();
				m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].fDef.ToString();
				
				iClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade);
				m_sprGrade.spriteName = DHReInforce.GetSprClassName(iClass,false);
				
				m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strUIName;
				m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade;
			}
			break;
		case eParts.FOOT:
			{
				m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].iZone.ToString();
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].foot;
				m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fAtk.ToString();
				m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fDef.ToString();
				
				iClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade);
				m_sprGrade.spriteName = DHReInforce.GetSprClassName(iClass,false);
				m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strUIName;
				m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade;
			}
			break;
		case eParts.WING:
			{
				m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].iZone.ToString();
				// Wings take their name from a separate table and get no suffix.
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[Index].strContentName;
				m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fAtk.ToString();
				m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fDef.ToString();
				
				iClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade);
				m_sprGrade.spriteName = DHReInforce.GetSprClassName(iClass,false);
				m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strUIName;
				m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade;
			}
			break;
		}	
	}
	
	
	// 아처 아이템 로딩 구분 기능 추가.
	private void LoadAtlas(int PlayerType)
	{
		
		// The array is built only while it is empty, so a non-empty array assigned from elsewhere
		// is used unchanged.
		if(m_uiAtlas.Length <= 0)
		{
			// Each of the 13 entries gets the UIAtlas of a newly instantiated prefab.
			m_uiAtlas = new UIAtlas[13];			
			
			if(m_uiAtlas[0] == null)
			{
				m_uiAtlas[0] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_WPAtlas"))).GetComponent<UIAtlas>();
			}	
			
			if(m_uiAtlas[4] == null)
			{
				m_uiAtlas[4] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_SHieldAtlas"))).GetComponent<UIAtlas>();
			}			
			

			
			if(m_uiAtlas[6] == null)
			{
				m_uiAtlas[6] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_RingAtlas"))).GetComponent<UIAtlas>();
			}
			
			if(m_uiAtlas[7] == null)
			{
				m_uiAtlas[7] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_NeckAtlas"))).GetComponent<UIAtlas>();
			}
		
			if(m_uiAtlas[8] == null)
			{
				m_uiAtlas[8] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_WingAtlas"))).GetComponent<UIAtlas>();
			}
			
			// 아처 이미지 분리 작업			
			m_uiAtlas[9] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_HelmetAtlas_AW"))).GetComponent<UIAtlas>();	// 활전용 투구 이미지 추가
			m_uiAtlas[10] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_ShoulerAtals_AW"))).GetComponent<UIAtlas>();	// 활전용 흉갑 이미지 추가
			m_uiAtlas[11] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_ArmorAtlas_AW"))).GetComponent<UIAtlas>();	// 활전용 갑옷 이미지 추가
			m_uiAtlas[12] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_FootAtlas_AW"))).GetComponent<UIAtlas>();		// 활전용 각반 이미지 추가
				
			m_uiAtlas[1] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_HelmetAtlas"))).GetComponent<UIAtlas>();
			m_uiAtlas[2] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_ShoulerAtals"))).GetComponent<UIAtlas>();
			m_uiAtlas[3] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_ArmorAtlas"))).GetComponent<UIAtlas>();
			m_uiAtlas[5] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab ("UIAtlas/UI_FootAtlas"))).GetComponent<UIAtlas>();
		}
	}
	
	/// <summary>
	/// Returns null for any index outside the array, for example -1 or 13 when the array has 13
	/// entries.
	/// </summary>
	public UIAtlas GetAtals(int Order)
	{	
		if( Order < 0  || Order >= m_uiAtlas.Length)
			return null;
		
		return m_uiAtlas[Order];
	}
}
