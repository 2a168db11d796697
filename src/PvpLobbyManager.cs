/*
 * Runs the PvP lobby scene. Awake posts the player name and uuid to the CHECK_PVP_MYTABLE URL; a
 * reply containing "-1" moves the current PvP win and score counters into best records and zeroes
 * them. Start wires named UI events through LVEventListener, which OnDestroy removes again. It
 * also fills labels from DHPvPRankLoadText, shows currency and sets up page scroll offsets. The
 * arrow handlers page a scroll panel with SpringPanel. Entry spends one enter key or 10 gems, then
 * loads PVP_EnterScene through the additive DHShortLoaderScene, passing scene names in DHGlobal
 * fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class PvpLobbyManager : MonoBehaviour {
    public UILabel m_uiGold;
    public UILabel m_uiGem;
    public UILabel m_uiEnterKey;
    int[] ChapterPosition;
    public UILabel m_iuCounttext;

    public GameObject m_UIGridPannel;

    /// <summary>
    /// Number of list pages, recomputed by ResetListCount before each use.
    /// </summary>
    int m_iUIGridCount;
    public GameObject m_objRewardPp;
    public GameObject m_uiMainObject;
    public GameObject m_objViewPlayer;
    public DHPvPRankLoadText m_DHPvPRankLoadText = null;

    public GameObject m_objPvpEnterPopup;
    public GameObject m_objPvpEnter_Error_PopUp;
    public UILabel m_uiEnterKeyCount;

    public GameObject m_objWifiZone_LoadText;

    public UILabel m_uiErrorMsg;

    public UILabel[] m_uiEnters;
    public UILabel m_uiTitle;
    public UILabel m_uiRewardinfo;
    public UILabel m_uiRewardLv;
    public UILabel m_uiResetTuesday;

    /// <summary>
    /// Current list page, counted from 1; the position lookup subtracts 1.
    /// </summary>
    int Chapter_Index = 1;
    void Awake()
    {
        SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.PVP_LOBBY;

        // Started in Awake, so the server check begins before Start wires the lobby UI.
        StartCoroutine("IECheckMyTable");
    }

    IEnumerator IECheckMyTable()
    {
        bool m_bError = false;
        bool m_NetWorkeConnectFail = false;
        WWWForm form = new WWWForm();
        string strUrl = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_PVP_MYTABLE);
        string name = null;
        // The warrior uses unsuffixed preference keys and every other character appends its PLAYER
        // index; the same rule applies to "enterkey" below.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        }
        else
        {
            name = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
        }

        form.AddField("name", name);

        form.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));

        WWW receive_data = new WWW(strUrl, form);

        // Yielding the WWW suspends the coroutine until the request finishes.
        yield return receive_data;

        float fTime = Time.time + 1.0f;

        // Bounded wait: if the request is still not done, this gives it at most about one more
        // second before going on.
        while (!receive_data.isDone)
        {
            if (fTime - Time.time <= 0)
            {
                break;
            }

            yield return null;
        }

        yield return receive_data;

        string strReceveData = null;

        // Success needs an empty error and non-empty text; a blank reply is handled the same as a
        // network failure.
        if (string.IsNullOrEmpty(receive_data.error) == true && !m_bError && string.IsNullOrEmpty(receive_data.text) == false)
        {
            strReceveData = receive_data.text;
            m_NetWorkeConnectFail = false;
        }
        else
        {
            print("There was an error getting the high score: " + receive_data.error);
            m_NetWorkeConnectFail = true;
        }

        if (m_NetWorkeConnectFail == false)
        {
            // Contains also matches any longer reply that includes "-1", not only the exact value.
            if (strReceveData.Contains("-1") || strReceveData == "-1")
            {
                int current_win = TPlayerPrefs.GetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_nwin", 0);
                int current_lose = TPlayerPrefs.GetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_nlose", 0);
                int current_tscores = TPlayerPrefs.GetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_tscores", 0);

                int best_win = TPlayerPrefs.GetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_bestnwin", 0);
                int best_tscores = TPlayerPrefs.GetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_tbestscores", 0);

                // Best losses are copied only together with a new best win count, so the pair
                // stays one record. Example: current 7 wins and 3 losses against a best of 5
                // stores 7 and 3.
                if (current_win > best_win)
                {
                    TPlayerPrefs.SetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_bestnwin", current_win);
                    TPlayerPrefs.SetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_bestlose", current_lose);
                }

                if (current_tscores > best_tscores)
                {
                    TPlayerPrefs.SetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_tbestscores", current_tscores);
                }
                // Current counters and the win streak restart at zero whether or not a best record
                // was beaten.
                TPlayerPrefs.SetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_nwin", 0);
                TPlayerPrefs.SetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_nlose", 0);
                TPlayerPrefs.SetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_tscores", 0);
                PlayerPrefs.SetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_wins_streak", 0);

                TPlayerPrefs.Save();

            }

        }
        // Disposed on both the success and failure paths.
        receive_data.Dispose();

        yield return new WaitForEndOfFrame();
    }


    void OnDestroy()
    {
        // Names must match those added in Start exactly, including the spelling of
        // "onExitPvpLobby" and "OnExittRewardPp".
        LVEventListener.RemoveListener("OnVisit", this);
        LVEventListener.RemoveListener("OnEnter", this);
        LVEventListener.RemoveListener("OnExitFriendView", this);
        LVEventListener.RemoveListener("onExitPvpLobby", this);
        LVEventListener.RemoveListener("GotoPvpByKey", this);
        LVEventListener.RemoveListener("GotoPvpByGem10", this);
        LVEventListener.RemoveListener("GotoPvpByAds1", this);
        LVEventListener.RemoveListener("GotoPvpByAds2", this);
        LVEventListener.RemoveListener("OnExitPopUp_PVP", this);
        LVEventListener.RemoveListener("OnExitPopUp_Error", this);
        LVEventListener.RemoveListener("Notic_OK", this);

        LVEventListener.RemoveListener("RewardInfo", this);
        LVEventListener.RemoveListener("OnExittRewardPp", this);
        LVEventListener.RemoveListener("OnRightArrow", this);
        LVEventListener.RemoveListener("OnLeftArrow", this);
    }

    private int index = 0;
    public int SelectedIndex
    {
        get { return index; }
        set { index = value; }
    }

    /// <summary>
    /// Wraps the event type with this GameObject in a Noti_Player and posts it as
    /// "PLAYER_NOTIFICATION". Button handlers pass BUTTON_PRESS and the arrows pass DRAG_GRIRD.
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player noti = new Noti_Player();
        noti.player = gameObject;
        noti.playerEvent = DHPlayerEvent.Create(EventType);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti);

    }

    /// <summary>
    /// Swaps the main lobby for the player view and hands strNum to PVPVisitManager.OnShowPlayer;
    /// OnExitFriendView reverses the swap.
    /// </summary>
    void OnVisit(string strNum)
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        m_uiMainObject.SetActive(false);
        m_objViewPlayer.SetActive(true);
        m_objViewPlayer.GetComponent<PVPVisitManager>().OnShowPlayer(strNum);
    }

    void Start()
    {
        // Each event name here matches a method of the same name on this class.
        LVEventListener.AddListener("OnVisit", this);
        LVEventListener.AddListener("OnEnter", this);
        LVEventListener.AddListener("OnExitFriendView", this);
        LVEventListener.AddListener("onExitPvpLobby", this);

        LVEventListener.AddListener("GotoPvpByKey", this);
        LVEventListener.AddListener("GotoPvpByGem10", this);
        LVEventListener.AddListener("GotoPvpByAds1", this);
        LVEventListener.AddListener("GotoPvpByAds2", this);
        LVEventListener.AddListener("OnExitPopUp_PVP", this);

        LVEventListener.AddListener("OnExitPopUp_Error", this);
        LVEventListener.AddListener("Notic_OK", this);

        LVEventListener.AddListener("RewardInfo", this);
        LVEventListener.AddListener("OnExittRewardPp", this);
        LVEventListener.AddListener("OnRightArrow", this);
        LVEventListener.AddListener("OnLeftArrow", this);

        // Must be resolved before the label text below is read from it.
        if (m_DHPvPRankLoadText == null)
        {
            m_DHPvPRankLoadText = GetComponent<DHPvPRankLoadText>();
        }

        m_uiMainObject.SetActive(true);
        m_objViewPlayer.SetActive(false);
        m_objRewardPp.SetActive(false);

        // OnCreateSound names its instance "UISoundManager", so a later Find succeeds and no
        // second sound manager is created.
        GameObject objUISoundManager = GameObject.Find("UISoundManager") as GameObject;
        if (objUISoundManager == null)
        {
            OnCreateSound();
        }

        m_objPvpEnterPopup.SetActive(false);
        m_objPvpEnter_Error_PopUp.SetActive(false);

        int enterkey = 0;

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            enterkey = TPlayerPrefs.GetInt("enterkey", 0);
        }
        else
        {
            enterkey = TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }
        // Shows the key count after a fixed "1 / " prefix.
        m_uiEnterKeyCount.text = "1 / " + enterkey.ToString();

        m_uiEnters[0].text = m_DHPvPRankLoadText.GetList(ePvpRankList.ENTRANCE);
        m_uiEnters[1].text = m_DHPvPRankLoadText.GetList(ePvpRankList.ENTRANCE);
        m_uiEnters[2].text = m_DHPvPRankLoadText.GetList(ePvpRankList.ENTRANCE);
        m_uiEnters[3].text = m_DHPvPRankLoadText.GetList(ePvpRankList.ENTRANCE);

        m_uiTitle.text = m_DHPvPRankLoadText.GetList(ePvpRankList.PVP_TITLE);
        m_uiRewardinfo.text = m_DHPvPRankLoadText.GetList(ePvpRankList.REWARD_INFO);

        m_uiRewardLv.text = m_DHPvPRankLoadText.GetList(ePvpRankList.REWARD_LEVEL);
        m_uiResetTuesday.text = m_DHPvPRankLoadText.GetList(ePvpRankList.RESET_TUESDAY);

        SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
        SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
        // Refreshes the gold, gem and enter key labels from stored values.
        UpdateAsset();

        // Scroll position of each list page: page i sits at y = 150 + 450·i. Page 1 is 150 and
        // page 3 is 1050; OnRightArrow adds pages past 30.
        ChapterPosition = new int[30];
        for (int i = 0; i < 30; i++)
        {
            ChapterPosition[i] = 150 + i * 450;
        }
        // Placeholder text; IEShowList replaces it once the real page count is known.
        m_iuCounttext.text = "(" + 1 + "/" + 5 + ")";

        // The coroutine reads ChapterPosition, so the array has to be built before this point.
        StartCoroutine("IEShowList");

        // The check runs on the stored value before it is incremented. Stored 5 shows the
        // fullscreen buttons and then saves 6. Stored 0 never triggers.
        int adcount = TPlayerPrefs.GetInt("adscount", 0);
        if (adcount > 0 && adcount % 5 == 0)
        {
            StartCoroutine(SingltonBase<DHGlobal>.Instance.CreateFullscreenButtons());
        }

        ++adcount;
        // Wraps the counter back to 0 once it passes 99999.
        if (adcount > 99999)
        {
            adcount = 0;
        }
        TPlayerPrefs.SetInt("adscount", adcount);
        TPlayerPrefs.Save();
    }

    /// <summary>
    /// For about five seconds, destroys the AdMob banner every two seconds, giving calls at roughly
    /// 0, 2 and 4 seconds.
    /// </summary>
    IEnumerator OnHideAds()
    {
        float fTime = Time.time + 5.0f;
        while (fTime - Time.time > 0f)
        {
            SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
            yield return new WaitForSeconds(2.0f);
        }

    }

    /// <summary>
    /// Waits one frame plus 1.5 seconds so the page count is read after that delay rather than on
    /// the first frame. It then resets to page 1 and springs the panel to ChapterPosition[0].
    /// </summary>
    IEnumerator IEShowList()
    {
        yield return new WaitForEndOfFrame();

        yield return new WaitForSeconds(1.5f);

        Chapter_Index = 1;

        ResetListCount();

        m_iuCounttext.text = "(" + Chapter_Index + "/" + m_iUIGridCount + ")";

        Vector3 pos = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);
        // The third argument is the spring strength; the arrow handlers use the same value.
        SpringPanel.Begin(m_UIGridPannel, pos, 5);
    }

    /// <summary>
    /// Gem and gold go through the encrypted getters, and the enter key count uses the
    /// per-character key rule.
    /// </summary>
    void UpdateAsset()
    {
        int iGem = TPlayerPrefs.GetEncryptGem();
        int iGold = TPlayerPrefs.GetEncryptGold();
        int iEnterKey = 0;

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            iEnterKey = TPlayerPrefs.GetInt("enterkey", 0);
        }
        else
        {
            iEnterKey = TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }

        m_uiGold.text = iGold.ToString();
        m_uiGem.text = iGem.ToString();
        m_uiEnterKey.text = iEnterKey.ToString();
    }

    /// <summary>
    /// Loads the sound manager prefab, starts its background music and calls CreateEF on it.
    /// </summary>
    protected void OnCreateSound()
    {
        GameObject obj = (GameObject)Instantiate((PNGResourceLoader.GetPrefab("UISoundManager")), Vector3.zero, Quaternion.identity);
        obj.GetComponent<DHUISoundManager>().ChangeBGM("Sound/BGM/epic-explorers");
        obj.name = "UISoundManager";
        obj.GetComponent<DHUISoundManager>().CreateEF();
    }

    void onExitPvpLobby()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        // Set before the scene change, as every path that leaves the lobby does.
        DHGlobal.m_bJustBackOut = true;
        MoveScene("DHWorldMap");
    }

    void OnExitFriendView()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        m_uiMainObject.SetActive(true);
        m_objViewPlayer.SetActive(false);
    }

    /// <summary>
    /// Steps back one page and clamps at 1, so repeated presses on page 1 keep y at 150.
    /// </summary>
    void OnLeftArrow()
    {
        ResetListCount();
        Chapter_Index--;
        if (Chapter_Index <= 1)
        {
            Chapter_Index = 1;
        }

        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
        m_iuCounttext.text = "(" + Chapter_Index + "/" + m_iUIGridCount + ")";

        Vector3 pos = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);

        SpringPanel.Begin(m_UIGridPannel, pos, 5);
    }

    /// <summary>
    /// Three entries per page with integer division plus one: 0 entries give 1 page, 3 give 2 and 7
    /// give 3.
    /// </summary>
    void ResetListCount()
    {
        m_iUIGridCount = SingltonBase<DHGlobal>.Instance.g_iUIGridCount / 3 + 1;
        m_iuCounttext.text = "(" + Chapter_Index + "/" + m_iUIGridCount + ")";
    }

    void OnRightArrow()
    {
        ResetListCount();

        Chapter_Index++;
        // Clamped to the page count. ChapterPosition grows past 30 pages when the list needs more.
        if (Chapter_Index >= m_iUIGridCount)
        {
            Chapter_Index = m_iUIGridCount;
        }
        // New slots use the same formula as Start. With 40 pages, moving from 30 to 31 resizes to
        // 31 and sets ChapterPosition[30] to 150 + 30·450 = 13650.
        if (Chapter_Index > ChapterPosition.Length)
        {
            int oldLength = ChapterPosition.Length;
            System.Array.Resize<int>(ref ChapterPosition, Chapter_Index);
            for (int i = oldLength; i < Chapter_Index; i++)
            {
                ChapterPosition[i] = 150 + i * 450;
            }
        }

        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
        m_iuCounttext.text = "(" + Chapter_Index + "/" + m_iUIGridCount + ")";

        Vector3 pos = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);

        SpringPanel.Begin(m_UIGridPannel, pos, 5);
    }

    /// <summary>
    /// Does nothing while DHGlobal.g_bSceneLoading is true. Otherwise it records this lobby as the
    /// previous scene and stores the target in m_LoadingSceneName. The target is not loaded
    /// directly; only DHShortLoaderScene is added on top.
    /// </summary>
    void MoveScene(string SceneName)
    {
        if (DHGlobal.g_bSceneLoading == true)
        {
            return;
        }
        if (string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName) == true)
        {
            DHGlobal.m_LoadingSceneName = "PVP_LobbyScene";
        }

        DHGlobal.m_PrevLoadingSceneName = "PVP_LobbyScene";
        DHGlobal.m_LoadingSceneName = SceneName;
        SceneManager.LoadScene("DHShortLoaderScene", LoadSceneMode.Additive);
    }

    void OnEnter()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        m_objPvpEnterPopup.SetActive(true);
    }

    /// <summary>
    /// Entry by key: with no keys it shows the NEE_KEY message in the error popup and stays.
    /// Otherwise it spends one key, saves, and loads PVP_EnterScene.
    /// </summary>
    void GotoPvpByKey()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        int enterkey = 0;

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            enterkey = TPlayerPrefs.GetInt("enterkey", 0);
        }
        else
        {
            enterkey = TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }

        if (enterkey < 1)
        {
            m_objPvpEnter_Error_PopUp.SetActive(true);

            m_uiErrorMsg.text = m_DHPvPRankLoadText.GetList(ePvpRankList.NEE_KEY);
            m_objPvpEnter_Error_PopUp.SetActive(true);
            return;
        }

        // Example: 1 key stores 0 and entry goes ahead; the next attempt then shows the error.
        enterkey--;

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            TPlayerPrefs.SetInt("enterkey", enterkey);
            enterkey = TPlayerPrefs.GetInt("enterkey", 0);
        }
        else
        {
            TPlayerPrefs.SetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, enterkey);
            enterkey = TPlayerPrefs.GetInt("enterkey_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }

        DHGlobal.m_bJustBackOut = true;

        TPlayerPrefs.Save();

        MoveScene("PVP_EnterScene");
    }

    /// <summary>
    /// Entry by gems: below 10 gems it shows the NEED_GEM message and stays. Otherwise it spends 10
    /// gems and loads PVP_EnterScene.
    /// </summary>
    void GotoPvpByGem10()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        int currentGem = TPlayerPrefs.GetEncryptGem();
        if (currentGem < 10)
        {
            m_uiErrorMsg.text = m_DHPvPRankLoadText.GetList(ePvpRankList.NEED_GEM);
            m_objPvpEnter_Error_PopUp.SetActive(true);
            return;
        }

        currentGem -= 10;
        TPlayerPrefs.SetEncryptGem(currentGem);

        // The "checkgem" value drops by the same 10 as the encrypted gem total. Example: 25 gems
        // and a checkgem of 25 both become 15.
        int current_checkgem = TPlayerPrefs.GetInt("checkgem", 0);
        int new_checkgem = current_checkgem - 10;
        TPlayerPrefs.SetInt("checkgem", new_checkgem);

        TPlayerPrefs.Save();

        DHGlobal.m_bJustBackOut = true;
        MoveScene("PVP_EnterScene");
    }

    /// <summary>
    /// Public entry with no cost check and no button notification.
    /// </summary>
    public void GotoPvpEnter()
    {
        DHGlobal.m_bJustBackOut = true;
        MoveScene("PVP_EnterScene");
    }

    /// <summary>
    /// Only posts "OnUnityAdStart" with eID.REVIVAL_PLAYER_INGAME; this handler loads no scene
    /// itself.
    /// </summary>
    void GotoPvpByAds1()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.REVIVAL_PLAYER_INGAME);
    }

    void GotoPvpByAds2()
    {
    }

    /// <summary>
    /// Closes both the entry popup and the error popup.
    /// </summary>
    void OnExitPopUp_PVP()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        m_objPvpEnterPopup.SetActive(false);
        m_objPvpEnter_Error_PopUp.SetActive(false);
    }

    /// <summary>
    /// This handler and Notic_OK do the same thing: each closes only the error popup.
    /// </summary>
    void OnExitPopUp_Error()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        m_objPvpEnter_Error_PopUp.SetActive(false);
    }

    void Notic_OK()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        m_objPvpEnter_Error_PopUp.SetActive(false);
    }

    void OnExittRewardPp()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        m_objRewardPp.SetActive(false);
    }

    /// <summary>
    /// RewardInfo and OnExittRewardPp show and hide the same reward popup.
    /// </summary>
    void RewardInfo()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        m_objRewardPp.SetActive(true);
    }

    void LateUpdate()
    {
        // Escape returns from the player view to the main lobby and does not leave the scene; it
        // also runs when the view is already closed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnExitFriendView();
            return;
        }
    }


    void OnApplicationPause(bool pauseStatus)
    {
    }
}
