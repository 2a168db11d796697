/*
 * Fills a ranking grid with rows downloaded from a server, then fills a panel with the current
 * player's own rank and stats. OnSetUIGridList clears the run flag, starts the ReceiveData
 * coroutine, sets the localized title labels and loads the two helmet atlases that every row's
 * face sprite uses. ReceiveData splits the server text into records and passes each one to
 * OnReceiveDataFromServerT, which builds a row. It then posts the player's name to a second URL to
 * fetch the rank. If the first download fails, the no-wifi sprite is shown and the count label
 * reads zero.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIGridInfiteRank : DHUIGridRankingBase, ISoundMessage
{
    const bool allowCarrierDataNetwork = true;
    const string pingAddress = "8.8.8.8"; // Google Public DNS server
    const float waitingTime = 2.0f;

    public UISprite sprLoading;
    public UISprite m_uiConnet;
   
    private Ping ping;                      // The ping class
    private float pingStartTime;

    public UISprite m_sprNoWifi;
    /// <summary>
    /// Cleared by OnSetUIGridList and set by InternetAvailable once it has started ReceiveData, so
    /// InternetAvailable starts the download at most once between list setups.
    /// </summary>
    private bool m_bAleayDone = false;
    public UILabel m_uilableListCount;
    public UILabel m_uilabeLv;

    public UISprite m_sprMyNation;

    public UILabel uiTitleCenterRank;
    public UILabel uiTitleRank;
    public UILabel uiTitleName;
    public UILabel uiTitleKillCount;
    public UILabel uiDetailShow;
    public UILabel uiTitleMyRankInfo;
    public UILabel uiButtonGameStart;

    public UILabel uiMyRank;
    public UILabel uiMyName;
    public UILabel uiMyKillCouint;
    public UILabel uiMyLeve;
    public UILabel uiMyLastUpdate;
    public UISprite m_sprMyFace;

    /// <summary>
    /// Index 0 holds the warrior helmet atlas and index 1 the atlas for every other player type.
    /// LoadFaceServerAtlas fills both, and the row builder reads them.
    /// </summary>
    UIAtlas[] m_uiAtlas;

    public GameObject m_sprBGLoading;
    public GameObject m_sprLoagding;
    public UISprite m_LoadingText;

    public UIGridInfiteRank()
    {
    }

    /// <summary>
    /// Wraps the event type and this game object in a Noti_Player and broadcasts it under
    /// "PLAYER_NOTIFICATION".
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player m_Noti_Player = new Noti_Player();
        m_Noti_Player.player = this.gameObject;
        m_Noti_Player.playerEvent = DHPlayerEvent.Create(EventType);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", (object)m_Noti_Player);
    }
    protected override void SetStart()
    {

    }

	void OnDestroy()
	{
	}

    public override void OnSetUIGridList()
    {
        m_bAleayDone = false;
        // A coroutine runs synchronously only up to its first yield, and rows are built only after
        // later yields, so the atlases loaded at the end of this method are ready before any row
        // needs them.
        StartCoroutine("ReceiveData");

        // The lobby component and its text table are created lazily, because every label
        // assignment below reads from them.
        if (m_CrackOfTimeLobby == null)
        {
            m_CrackOfTimeLobby = m_objCrackOfTimeLobby.GetComponent<DHCrackOfTimeLobby>();
        }
        if (m_CrackOfTimeLobby.m_InfiniteLobbyLoadText == null)
        {
            m_CrackOfTimeLobby.CrateText();
        }

        uiTitleCenterRank.text = m_CrackOfTimeLobby.m_InfiniteLobbyLoadText.GetList(eInfiniteLobby.MY_RANK);
        uiTitleRank.text = m_CrackOfTimeLobby.m_InfiniteLobbyLoadText.GetList(eInfiniteLobby.MY_RANK);
        uiTitleName.text = m_CrackOfTimeLobby.m_InfiniteLobbyLoadText.GetList(eInfiniteLobby.MY_NAME);
        uiTitleKillCount.text = m_CrackOfTimeLobby.m_InfiniteLobbyLoadText.GetList(eInfiniteLobby.MY_KILL_COUNT);
        uiDetailShow.text = m_CrackOfTimeLobby.m_InfiniteLobbyLoadText.GetList(eInfiniteLobby.INFO);
        uiButtonGameStart.text = m_CrackOfTimeLobby.m_InfiniteLobbyLoadText.GetList(eInfiniteLobby.GAME_START);
        m_uilabeLv.text = m_CrackOfTimeLobby.m_InfiniteLobbyLoadText.GetList(eInfiniteLobby.STEP);

        LoadFaceServerAtlas(DHGlobal.g_CurrentPlayerIndex);
    }

    private void LoadFaceServerAtlas(PLAYER InPLAYER)
    {
        //////헬멧
        if (m_uiAtlas == null)
        {
            m_uiAtlas = new UIAtlas[2];
        }

        // Each call instantiates new atlas copies from the prefabs and overwrites both array
        // slots.
        m_uiAtlas[0] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/Helmet_Server"))).GetComponent<UIAtlas>();
        m_uiAtlas[1] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/Helmet_Server_Archer"))).GetComponent<UIAtlas>();
        if (PLAYER.WARRIOR == InPLAYER)
        {
            m_sprMyFace.atlas = m_uiAtlas[0];
            // Warriors read the key "W_HM_Index" and other types read a key with the numeric index
            // appended, for example "hm_index_2". A value of 0 means no helmet, which shows the
            // "NONE" sprite.
            int iIndex = TPlayerPrefs.GetInt("W_HM_Index", 0);
            if (iIndex == 0)
            {
                m_sprMyFace.spriteName = "NONE";
            }
            else
            {
                m_sprMyFace.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iIndex].strUIName;
            }
        }
        else
        {
            m_sprMyFace.atlas = m_uiAtlas[1];
            int iIndex = TPlayerPrefs.GetInt("hm_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            if (iIndex == 0)
            {
                m_sprMyFace.spriteName = "NONE";
            }
            else
            {
                m_sprMyFace.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iIndex].strUIName;
            }
        }
    }
 


   /// <summary>
   /// Builds one rank row. int.Parse throws on a non-numeric hm_lv. A value of 0 or less gives icon
   /// "NONE" and grade "C"; otherwise the helmet table entry supplies both. The grade is mapped to
   /// an item class, which picks the background sprite for the level label.
   /// </summary>
   void OnReceiveDataFromServerT(int iRank,string uesr_name, string hm_lv,string player_lv,string kill_count,string chpter,string nationcode,int player_type)
	{
		GameObject newObj = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/InfiteRankElement"), Vector3.zero, Quaternion.identity);
		
        string strResultIcon = "NONE";
        string strGrade = "C";
        int m_iNum = int.Parse(hm_lv);
        if (m_iNum <= 0)
        {
            strResultIcon = "NONE";
            strGrade = "C";
        }
        else
        {
            strResultIcon = DHGlobal.s_ScriptCSVPool.ItemHelmet[m_iNum].strUIName;
            strGrade = DHGlobal.s_ScriptCSVPool.ItemHelmet[m_iNum].strGrade;
        }

        eItemClass eClass = DHReInforce.GetEnumClass(strGrade);
              
        newObj.GetComponent<DHRankListBase>().uirank.text = iRank.ToString();
        newObj.GetComponent<DHRankListBase>().uilabechp.text = chpter;

        // player_type is compared with the integer value of PLAYER.WARRIOR to choose the same
        // atlas split used for the player's own face.
        if (player_type == (int)PLAYER.WARRIOR)
        {
            newObj.GetComponent<DHRankListBase>().m_sprFace.atlas = m_uiAtlas[0];
            newObj.GetComponent<DHRankListBase>().m_sprFace.spriteName = strResultIcon;
        }
        else
        {
            newObj.GetComponent<DHRankListBase>().m_sprFace.atlas = m_uiAtlas[1];
            newObj.GetComponent<DHRankListBase>().m_sprFace.spriteName = strResultIcon;
        }
        
        
		newObj.GetComponent<DHRankListBase>().m_ColorOfLvBG.spriteName = DHReInforce.GetSprClassName(eClass, false);
		newObj.GetComponent<DHRankListBase>().uilabelNo.text = "Lv." + player_lv;
		newObj.GetComponent<DHRankListBase>().uiLabelName.text = uesr_name;
        newObj.GetComponent<DHRankListBase>().uiKillCount.text = kill_count;
        newObj.GetComponent<DHRankListBase>().m_sprNation.spriteName = nationcode;

        // Clicking the row's info sprite passes the user name as its click parameter.
        newObj.GetComponent<DHRankListBase>().m_sprShowInfo.GetComponent<LVUIEventListener>().m_OnClickParam = uesr_name;
		
		// The row was instantiated at the world origin. After reparenting, its local transform and
		// layer are reset to match the grid, and repositionNow makes the grid lay the row out
		// again.
		newObj.transform.parent = m_grid.transform;
		newObj.transform.localScale = Vector3.one;
		newObj.transform.localPosition  = Vector3.zero;
        newObj.transform.localRotation = Quaternion.identity;
        newObj.layer = m_grid.transform.parent.gameObject.layer;
		m_grid.repositionNow = true;
		m_PanelDragger.ResetPosition();
		
	}

    IEnumerator ReceiveData()
    {
        sprLoading.enabled = true;
        bool m_bError = false;
        bool m_NetWorkeConnectFail = false;
        string strUrl = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_TIME_ATTACK_RANK_LIST);
        WWW receive_data = new WWW(strUrl);

        // Polls completion for about one second. The yield on the request that follows still waits
        // until the download finishes, so this loop does not limit the total wait.
        float fTime = Time.time + 1.0f;
        while (!receive_data.isDone)
        {
            if(fTime - Time.time <= 0)
                break;
            yield return null;
        }

        yield return receive_data;

        sprLoading.enabled = false;
        if (!string.IsNullOrEmpty(receive_data.error))
        {
            m_bError = true;

        }

        if (!m_bError && string.IsNullOrEmpty(receive_data.error) && !string.IsNullOrEmpty(receive_data.text))
        {
            // Records are separated by '$' and stored in strReceveData.
            strReceveData = receive_data.text.Split('$');
            m_NetWorkeConnectFail = false;
        }
        else
        {
            print("There was an error getting the high score: " + receive_data.error);
            InternetIsNotAvailable();
            m_NetWorkeConnectFail = true;
        }

        yield return new WaitForEndOfFrame();

        if (!m_NetWorkeConnectFail)
        {
            string[] rankList = null;
            // The last split element is skipped because a trailing '$' leaves an empty final
            // chunk. For example, "a$b$" splits into three parts and two are read. Each record is
            // ':'-separated with at least 7 fields: name, helmet level, player level, kill count,
            // chapter, nation code and player type. A record's rank is its position, i + 1.
            int icount = strReceveData.Length - 1;
            for (int i = 0; i < icount; ++i)
            {
                rankList = null;
                rankList = strReceveData[i].Split(':');
                if (rankList.Length >= 7)
                {
                    int player_type = int.Parse(rankList[6]);
                    OnReceiveDataFromServerT(i + 1, rankList[0], rankList[1], rankList[2], rankList[3], rankList[4], rankList[5], player_type);
                }
            }

            // The shown count and the "OnFinisiList" payload use the full split length, which is
            // one more than the number of records the loop reads.
            int ListCount = strReceveData.Length;
            m_uilableListCount.text = "(" + ListCount.ToString() + ")";
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnFinisiList", (object)ListCount);

            /// 내 정보 불러오기  /////////////////////////////////////////////////////////
            WWWForm form = new WWWForm();

            // Second request: a POST form with a "name" field. Warriors use the "PlayerName" pref
            // and other types use "curPlayername_" plus their index.
            string strMyInfo_url = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.TIME_ATTACK_LOBBY_MY_LIST);
            string strMyName = null;
            
            if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            {
                strMyName = TPlayerPrefs.GetString("PlayerName", string.Empty);
            }
            else
            {
                strMyName = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
            }
            form.AddField("name", strMyName);

            WWW webRequest = new WWW(strMyInfo_url, form);

            yield return webRequest;

            if (webRequest.error != null)
            {
                print("There was an error getting the high score: " + webRequest.error);
            }
            else
            {
                // The reply is ':'-separated, and its second field is the rank. A reply without a
                // ':' shows "-".
                string[] myInfo = webRequest.text.Split(':');

                if (myInfo != null && myInfo.Length > 1)
                {
                    uiMyRank.text = myInfo[1];
                }
                else
                {
                    uiMyRank.text = "-";
                }

                uiMyName.text = strMyName;

                if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                {
                    // Each label joins a localized title, a ':' and a stored pref value, with
                    // warriors using unsuffixed keys and other types using keys suffixed with
                    // their index.
                    uiMyKillCouint.text = m_CrackOfTimeLobby.m_InfiniteLobbyLoadText.GetList(eInfiniteLobby.MY_KILL_COUNT) + ":" + TPlayerPrefs.GetInt("tm_killcount", 0);
                    uiMyLastUpdate.text = 	m_CrackOfTimeLobby.m_InfiniteLobbyLoadText.GetList(eInfiniteLobby.STEP) +":"+ TPlayerPrefs.GetInt("TimeAtkLv_Last", 0);
                }
                else
                {
                    uiMyKillCouint.text = m_CrackOfTimeLobby.m_InfiniteLobbyLoadText.GetList(eInfiniteLobby.MY_KILL_COUNT) + ":" + TPlayerPrefs.GetInt("tm_killcount_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    uiMyLastUpdate.text = m_CrackOfTimeLobby.m_InfiniteLobbyLoadText.GetList(eInfiniteLobby.STEP) +":"+ TPlayerPrefs.GetInt("TimeAtkLv_Last_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                }

                uiMyLeve.text = "Lv." + ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

                m_sprMyNation.spriteName = TPlayerPrefs.GetString("countrycode", string.Empty);
                // The loading text is hidden only after the second request succeeds.
                m_LoadingText.gameObject.SetActive(false);
            }

            webRequest.Dispose();
        }
        else
        {
            // The second request is skipped when the list download failed.
            OnMakeClientData();
        }
    }

    void OnMakeClientData()
    {  
        m_uilableListCount.text = "( 0 )";
       
    }

    void LateUpdate()
    {
    }

    float ft = 0.0f;
    float fAlpha = 0.0f;
    bool bOrder = false;
    /// <summary>
    /// Ping-pongs the sprite's alpha. Each call applies the alpha computed on the previous call,
    /// then advances ft by twice the frame time, so one fade lasts about half a second. At 60 fps,
    /// ft grows by about 0.033 per call and reaches 1 after roughly 30 calls. ft then resets and
    /// the direction flips.
    /// </summary>
    void Fade(UISprite m_InSprite)
    {
        m_InSprite.alpha = fAlpha;

        if (bOrder)
        {
            fAlpha = Mathf.Lerp(1, 0, ft += Time.deltaTime * 2.0f);
            if (ft >= 1.0f)
            {
                ft = 0.0f;
                bOrder = false;
            }
        }
        else
        {
            fAlpha = Mathf.Lerp(0, 1, ft += Time.deltaTime * 2.0f);
            if (ft >= 1.0f)
            {
                ft = 0.0f;
                bOrder = true;
            }
        }
    }

    /// <summary>
    /// Called by ReceiveData when the list download fails or returns empty text.
    /// </summary>
    void InternetIsNotAvailable()
    {
        Debug.Log("No Internet :(");

        m_sprNoWifi.enabled = true;
    }

    /// <summary>
    /// OnSetUIGridList starts ReceiveData itself but leaves the flag false, so the first call here
    /// after a list setup starts one more download run.
    /// </summary>
    void InternetAvailable()
    {
        // When the coroutine ReceiveData is called for the first time, just start it
        if (!m_bAleayDone)
        {
            StartCoroutine("ReceiveData");
            m_bAleayDone = true;
        }

        m_sprNoWifi.enabled = false;
    }

    public void Update()
    {
    }
}
