/*
 * Fills a scrolling NGUI grid with PvP ranking rows from a server, then fills the player's own
 * rank panel from a second request and local preferences. Enabling the object runs Initialize,
 * ClearGrid and OnRefresh in that order; OnRefresh starts the ReceiveData coroutine, which parses
 * the ranking text and calls ReceiveDataFromServerT once per valid row to spawn a row prefab under
 * the grid. m_grid and m_PanelDragger are shared by these steps and only Initialize assigns them.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHPVPRank_UIGRID : MonoBehaviour
{
    public UISprite sprLoading;
    public UIGrid m_grid;
    protected UIScrollView m_PanelDragger = null;
    protected string[] strReceveData = null;
    protected PvpLobbyManager m_PvpLobbyManager = null;
    public GameObject m_objPvpLobbyManager = null;

    private DHPvPRankLoadText m_DHPvPRankLoadText = null;

    public UILabel uiMyRank;
    public UILabel uiMyName;
    public UILabel uiWinLoseCount;

    public UILabel uiMyTotalPoints;
    public UILabel uiMyLeve;
    public UILabel uiMyWins_Streak_max;

    public UISprite sprCountCode;
    public UILabel uiWinLose;

    public GameObject m_sprBGLoading;
    public GameObject m_sprLoagding;

    public UISprite m_sprMyHelmet;
    public UISprite m_sprLevleOfBG;

    /// <summary>
    /// Initialize must run first because ClearGrid and every spawned row use m_grid and
    /// m_PanelDragger.
    /// </summary>
    private void OnEnable()
    {
        Initialize();
        ClearGrid();
        OnRefresh();
    }

    /// <summary>
    /// Wraps this object and a newly created event of the given type in a Noti_Player and posts it
    /// under "PLAYER_NOTIFICATION".
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player obj = new Noti_Player();
        obj.player = this.gameObject;
        obj.playerEvent = DHPlayerEvent.Create(EventType);
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", obj);
    }

    public void OnSetUIGridList()
    {
        if (m_DHPvPRankLoadText == null)
        {
            m_DHPvPRankLoadText = m_objPvpLobbyManager.GetComponent<DHPvPRankLoadText>();
        }
        // The coroutine is started by its name as a string, so renaming ReceiveData breaks this
        // call without a compile error.
        StartCoroutine("ReceiveData");
    }

    IEnumerator ReceiveData()
    {

        sprLoading.enabled = true;

        bool m_bError = false;
        bool m_NetWorkeConnectFail = false;

        string strUrl = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_PVP_RANK);
        WWW receive_data = new WWW(strUrl);

        // Polls for up to about one second of game time; the following yield on the request itself
        // still waits until the download finishes.
        float fTime = Time.time + 1.0f;
        while (!receive_data.isDone && fTime - Time.time > 0.0f)
            yield return null;

        yield return receive_data;

        sprLoading.enabled = false;

        // Success needs no request error and a non-empty body; an empty body takes the failure
        // path.
        if (!m_bError && string.IsNullOrEmpty(receive_data.error) &&
            string.IsNullOrEmpty(receive_data.text) == false)
        {
            strReceveData = receive_data.text.Split('$');
            m_NetWorkeConnectFail = false;
        }
        else
        {
            print("There was an error getting the high score: " + receive_data.error);
            m_NetWorkeConnectFail = true;
        }

        yield return new WaitForEndOfFrame();

        if (m_NetWorkeConnectFail == false)
        {
            string[] rankList = null;
            // The last '$' piece is not read: "a:..$b:..$" splits into three pieces and only the
            // first two are parsed as rows.
            int icount = strReceveData.Length - 1;

            SingltonBase<DHGlobal>.Instance.g_iUIGridCount = icount;

            for (int i = 0; i < icount; i++)
            {
                rankList = null;
                rankList = strReceveData[i].Split(':');
                
                // Rows with fewer than seven ':' fields are skipped, yet the rank shown is i + 1,
                // so a skipped row still uses up its rank number. Fields 0 to 6 are name, helmet
                // level, player level, total points, wins, losses and nation code.
                if (rankList.Length >= 7)
                {
                     ReceiveDataFromServerT (i + 1,
                                             rankList[0],
                                             rankList[1],
                                             rankList[2],
                                             rankList[3],
                                             rankList[4],
                                             rankList[5],
                                             rankList[6]
                                             );
                }
            }

            // The count posted is the raw piece count, one more than the number of rows examined
            // above.
            int ListCount = strReceveData.Length;
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnFinisiList", ListCount);

            WWWForm form = new WWWForm();
            string url = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_PVP_MYRANK);

            // The warrior's name comes from "PlayerName"; any other player uses "curPlayername_"
            // plus the enum's integer value, for example "curPlayername_2" for a value of 2. That
            // name is then posted to the rank service as the "name" field.
            string name = null;
            if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            {
                name = TPlayerPrefs.GetString("PlayerName", string.Empty);
            }
            else
            {
                name = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
            }

            form.AddField("name", name);
            WWW webRequest = new WWW(url, form);
            yield return webRequest;

            if (webRequest.error != null)
            {
                print("There was an error getting the high score: " + webRequest.error);
            }
            else
            {
                // The player's rank is read from the second ':' field; a reply with a single field
                // leaves the rank label unchanged.
                string[] myInfo = webRequest.text.Split(':');
                if (myInfo != null)
                {
                    if (myInfo.Length > 1)
                    {
                        uiMyRank.text = myInfo[1];
                    }
                }
                else
                {
                    uiMyRank.text = "-";
                }
            }

            uiMyName.text = name;
            uiMyTotalPoints.text = "[00FF00]" + m_DHPvPRankLoadText.GetList(ePvpRankList.MATCH_SCORE) + "[FFFFFF]   " + TPlayerPrefs.GetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_tscores", 0).ToString();
            uiWinLoseCount.text = "[00FF00]" + m_DHPvPRankLoadText.GetList(ePvpRankList.MATCH_SCORE);

            // Stat keys are built from the player index, for example "pvp_2_tscores", "pvp_2_nwin"
            // and "pvp_2max_wins_streak" for index 2.
            uiMyWins_Streak_max.text = m_DHPvPRankLoadText.GetList(ePvpRankList.WINNG_STREAK) + "[00FF00]    " + TPlayerPrefs.GetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "max_wins_streak", 0).ToString();
            uiMyLeve.text = "Lv." + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_" + ((int)DHGlobal.g_CurrentPlayerIndex)).ToString();

            sprCountCode.spriteName = TPlayerPrefs.GetString("countrycode", string.Empty);
            uiWinLose.text = TPlayerPrefs.GetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_nwin", 0) + "/" + TPlayerPrefs.GetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_nlose", 0);
            
            // Both loading visuals are hidden only on the success path; after a network failure
            // they are left as they were.
            m_sprBGLoading.SetActive(false);
            m_sprLoagding.SetActive(false);

            
            // The helmet grade picks the background sprite through DHReInforce.GetSprClassName;
            // helmet index 0 means no helmet and shows "NONE", any other index is looked up in the
            // helmet table. The warrior and other players store these values under different keys.
            if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            {
                eItemClass IneItemClass = (eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0);
                m_sprLevleOfBG.spriteName = DHReInforce.GetSprClassName(IneItemClass, false);
                int Index = TPlayerPrefs.GetInt("W_HM_Index", 0);

                if (Index == 0) { m_sprMyHelmet.spriteName = "NONE"; }
                else { m_sprMyHelmet.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strUIName; }
            }
            else
            {
                eItemClass IneItemClass = (eItemClass)TPlayerPrefs.GetInt("hm_grade_" + ((int)DHGlobal.g_CurrentPlayerIndex).ToString(), 0);
                m_sprLevleOfBG.spriteName = DHReInforce.GetSprClassName(IneItemClass, false);
                int Index = TPlayerPrefs.GetInt("hm_index_" + ((int)DHGlobal.g_CurrentPlayerIndex).ToString(), 0);

                if (Index == 0) { m_sprMyHelmet.spriteName = "NONE"; }
                else { m_sprMyHelmet.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strUIName; }
            }
            webRequest.Dispose();
        }
        else
        {
            OnMakeClientData();
        }
    }

    private void OnMakeClientData()
    {
    }

    /// <summary>
    /// Returns false only when there is no grid; otherwise destroys every row under the grid,
    /// resets the scroll view and re-lays the grid and its parent panel.
    /// </summary>
    public bool ClearGrid()
    {
        if (m_grid == null)
        {
            return false;
        }

        foreach (Transform child in m_grid.transform)
        {
            GameObject.Destroy(child.gameObject);
        }

        m_PanelDragger.ResetPosition();
        m_grid.transform.GetComponent<UIGrid>().Reposition();
        m_grid.transform.parent.GetComponent<UIPanel>().Refresh();
        return true;
    }

    protected void OnRefresh()
    {
        OnSetUIGridList();
    }

    void Update()
    {
    }

    /// <summary>
    /// The grid and the parent's scroll view are fetched on every call, while the lobby manager is
    /// fetched once and kept.
    /// </summary>
    public void Initialize()
    {
        m_grid = transform.GetComponent<UIGrid>();
        m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
        if (m_PvpLobbyManager == null)
        {
            m_PvpLobbyManager = m_objPvpLobbyManager.GetComponent<PvpLobbyManager>();
        }
    }

    /// <summary>
    /// Builds and attaches one ranking row; int.Parse throws if the helmet level is not an integer.
    /// </summary>
    void ReceiveDataFromServerT(int iRank,
                                string uesr_name, string hm_lv,
                                string player_lv, string total_points,
                                string nwin, string nlose, string nationcode
                                )
    {

        string changeNation = null;
        string changeFace = null;
        int ilv = int.Parse(hm_lv);

        // A level of 0 or below shows the "NONE" face and uses grade "C" for the background
        // colour; a positive level is used directly as the helmet table index.
        if (ilv <= 0)
        {
            changeFace = "NONE";
            changeNation = "C";
        }
        else
        {
            changeFace = DHGlobal.s_ScriptCSVPool.ItemHelmet[ilv].strUIName;
            changeNation = DHGlobal.s_ScriptCSVPool.ItemHelmet[ilv].strGrade;
        }

        eItemClass eItemCls = DHReInforce.GetEnumClass(changeNation);


        GameObject uiElement = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PvpRankElement"),
                                                                        Vector3.zero, Quaternion.identity);

        uiElement.GetComponent<DHPVPRankElement>().uiWinLose.text = nwin + "/" + nlose;
        uiElement.GetComponent<DHPVPRankElement>().uirank.text = ((int)(iRank)).ToString();
        uiElement.GetComponent<DHPVPRankElement>().uiRankNo.text = "Lv." + player_lv;

        uiElement.GetComponent<DHPVPRankElement>().uiTotalPoints.text = total_points;
        uiElement.GetComponent<DHPVPRankElement>().m_sprFace.spriteName = changeFace;
        uiElement.GetComponent<DHPVPRankElement>().m_ColorOfLvBG.spriteName = DHReInforce.GetSprClassName(eItemCls, false);
        uiElement.GetComponent<DHPVPRankElement>().uiLablName.text = uesr_name;
        uiElement.GetComponent<DHPVPRankElement>().m_sprNation.spriteName = nationcode;
        uiElement.GetComponent<DHPVPRankElement>().m_sprShowInfo.GetComponent<LVUIEventListener>().m_OnClickParam = uesr_name;
        // After reparenting, scale, position and rotation are reset so the grid layout alone
        // places the row, and the layer is copied from the grid's parent so that panel draws it.
        uiElement.transform.parent = m_grid.transform;
        uiElement.transform.localScale = Vector3.one;
        uiElement.transform.localPosition = Vector3.zero;
        uiElement.transform.localRotation = Quaternion.identity;
        uiElement.layer = m_grid.transform.parent.gameObject.layer;

        // repositionNow has the grid lay out its children on its next update rather than at once.
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
