/*
 * Runs the boss raid lobby: a boss-stage panel and a companion panel switched by the "OnBossRaide"
 * notification, a paged grid, the start button, an exit popup and a no-network indicator. Button
 * handlers are registered by name with LVEventListener in Start and removed in OnDestroy. Starting
 * needs two chosen companions, which are copied into DHGlobal.PlayerLists. The stage index,
 * difficulty and level are then set from BossRaidTable and the loader scene opens. A coroutine
 * checks reachability and starts a ping every five seconds, Update judges that ping, and
 * LateUpdate blinks the indicator and handles Escape.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

/// <summary>
/// Description  :	보스 레이드 로비 매니저
/// </summary>

public class DHBossRaidLobbyManager : MonoBehaviour,ISoundMessage
{
    // Pingin on/off
    private const bool allowCarrierDataNetwork = true;
    private const string pingAddress = "8.8.8.8"; // Google Public DNS server
    /// <summary>
    /// Seconds Update lets a ping stay pending before the network counts as unreachable.
    /// </summary>
    private const float waitingTime = 2.0f;
    public UILabel uiTitle;
    public UILabel uiLevel;
    public UILabel uiName;
    public UILabel uiPlayTime;
    public UILabel uiPartyJoin;
    public UILabel uiEntry;
    public UILabel m_iuCounttext;

    
    public GameObject m_UIGridPannel;
    public GameObject m_objExitGamePopUp;
    public DHBossRaidLoadText m_DHBossRaidLoadText;
    public Transform m_BossRaidLeft;
    public GameObject m_PopUp;
    public GameObject m_objPause;
    public GameObject m_Select_BossStage;   // 보스 스테이지 선택 창
    public GameObject m_Select_Friends;     // 모험가 선택 창
    public UISprite m_sprNoWifi;
    public UILabel m_uiStartBtn;

    
    /// <summary>
    /// Set by the reachability check and by the ping verdicts; while true, LateUpdate blinks
    /// m_sprNoWifi.
    /// </summary>
    private bool m_bNetWorkingNotReachable = false;

    /// <summary>
    /// 1-based page of the grid; ChapterPosition is read at Chapter_Index - 1.
    /// </summary>
    private int Chapter_Index = 1;
    BossState m_BossState;
    int[] ChapterPosition;
    float ft = 0;
    float fAlpha = 0;
    bool bOrder = false;
    bool isWorkingNetwork = false;
    /// <summary>
    /// Non-null only from its creation in OnCheokNetworking until Update reaches a verdict on it.
    /// </summary>
    Ping ping;
    float pingStartTime;
        
    void Awake()
    {
        // Awake runs before Start, so ResetListCount in Start sees an empty list and shows one
        // page.
        SingltonBase<DHGlobal>.Instance.PlayerLists.Clear();
    }

    // Use this for initialization
    void Start()
    {

        DHNotificationCenter.instance.AddObserver(this, OnBossRaide, "OnBossRaide");

        // EVENT 종료시 넘어오 OnExitGame
        LVEventListener.AddListener("OnExitGame", this);
        LVEventListener.AddListener("OnCancelExit", this);


        LVEventListener.AddListener("OnGotoTown", this);
        //외부에서 Event를 호출
        LVEventListener.AddListener("OnGotoBossRaid", this);
        LVEventListener.AddListener("OnExiPopup", this);

        LVEventListener.AddListener("OnSelectdBossStage", this);
        LVEventListener.AddListener("OnRightArrow", this);
        LVEventListener.AddListener("OnLeftArrow", this);


        m_PopUp.SetActive(false);
        m_DHBossRaidLoadText = GetComponent<DHBossRaidLoadText>();
        m_uiStartBtn.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.START);
        uiTitle.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.VOLUNTEER);
        uiLevel.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.LEVEL);         // 레벨
        uiName.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.NAME);           // 이름
        uiPlayTime.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.PLAY_TIME);  // 플레이시간
        uiPartyJoin.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.ENTRY);     // 허락?..
        uiEntry.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.ENTRY);         // 참여..
        

        // The lobby opens on stage selection, matching m_BossState set below.
        m_Select_BossStage.SetActive(true);
        m_Select_Friends.SetActive(false);
        m_objExitGamePopUp.SetActive(false);

        
        StartCoroutine("OnCheokNetworking");

        m_BossState = BossState.SELECT_BOSS_STAGE;

        ChapterPosition = new int[30];
        for (int i = 0; i < 30; i++)
        {
            // Page y offsets are 390 units apart: page 1 is -200, page 2 is 190, page 3 is 580.
            ChapterPosition[i] = -200 + (i * 390);
        }

        Vector3 pos = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);
        SpringPanel.Begin(m_UIGridPannel, pos, 5f);
        ResetListCount();
        // Counts again a second later so entries added to PlayerLists after Start change the page
        // total.
        Invoke("ResetListCount", 1f);



        SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
        SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();


        StartCoroutine("OnAdsCheck");

        GameObject m_SoundManager = GameObject.Find("UISoundManager");
        // The sound manager is created only when no object named "UISoundManager" exists, so an
        // existing one is reused.
        if (m_SoundManager == null)
        {
            OnCreateSound();
        }

    }

    protected void OnCreateSound()
    {
        GameObject m_objSoundManager = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UISoundManager"), Vector3.zero, Quaternion.identity);
        m_objSoundManager.GetComponent<DHUISoundManager>().ChangeBGM("Sound/BGM/epic-explorers");
        // Renamed so the lookup in Start finds it by name next time.
        m_objSoundManager.name = "UISoundManager";
        m_objSoundManager.GetComponent<DHUISoundManager>().CreateEF();
    }

    void OnDestroy()
    {
        // Class가 부서 지기전에 잠시 휴식을 주자 Destroy 에 Free해준다.
        LVEventListener.RemoveListener("OnExitGame", this);
        LVEventListener.RemoveListener("OnCancelExit", this);
        DHNotificationCenter.instance.RemoveObserver(this, "OnBossRaide");
        LVEventListener.RemoveListener("OnGotoTown", this);
        LVEventListener.RemoveListener("OnGotoBossRaid", this);
        LVEventListener.RemoveListener("OnExiPopup", this);
        LVEventListener.RemoveListener("OnSelectdBossStage", this);
        LVEventListener.RemoveListener("OnRightArrow", this);
        LVEventListener.RemoveListener("OnLeftArrow", this);

        isWorkingNetwork = false;
    }

    void OnGotoBossRaid()
    {
        // 보스 대관 입장!!
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        // Needs at least two temporarily chosen companions; only the first two are copied,
        // replacing whatever PlayerLists held.
        if (m_BossRaidLeft.GetComponent<DHBossRaidSlot>().GetTemp_PlayerAICount() >= 2)
        {
            SingltonBase<DHGlobal>.Instance.PlayerLists.Clear();
            SingltonBase<DHGlobal>.Instance.PlayerLists.Add(m_BossRaidLeft.GetComponent<DHBossRaidSlot>().Temp_PlayerAI[0]);
            SingltonBase<DHGlobal>.Instance.PlayerLists.Add(m_BossRaidLeft.GetComponent<DHBossRaidSlot>().Temp_PlayerAI[1]);

            // Clamps the index into 1..15; stages 1-5 play NORMAL, 6-10 HERO and 11-15 HARD, so
            // index 12 gives HARD.
            if (SingltonBase<DHGlobal>.Instance.g_BossStageIndex <= 0)
                SingltonBase<DHGlobal>.Instance.g_BossStageIndex = 1; // 1부터 1단계 시작하게..

	        if(SingltonBase<DHGlobal>.Instance.g_BossStageIndex > 15)
                SingltonBase<DHGlobal>.Instance.g_BossStageIndex = 15; // 보스레이드는 15까지만 가능하기 때문에..

            // 보스레이드 스테이지 난이도
            SingltonBase<DHGlobal>.Instance.g_eStageGameMode = eMode.NORMAL;    // 핵스엔 슬래쉬(일반) 모드
            if (SingltonBase<DHGlobal>.Instance.g_BossStageIndex > 5 && SingltonBase<DHGlobal>.Instance.g_BossStageIndex <= 10)
            {
                SingltonBase<DHGlobal>.Instance.g_eStageGameMode = eMode.HERO;  // 진격의 핵 슬래쉬
            }
            else if (SingltonBase<DHGlobal>.Instance.g_BossStageIndex > 10)
            {
                SingltonBase<DHGlobal>.Instance.g_eStageGameMode = eMode.HARD;  // 불사의 핵스엔 슬래쉬
            }

            // Level and boss scene both come from the table row for the clamped index.
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHGlobal.s_ScriptCSVPool.BossRaidTable[SingltonBase<DHGlobal>.Instance.g_BossStageIndex].gamePlayLv;

            string SceneName = DHGlobal.s_ScriptCSVPool.BossRaidTable[SingltonBase<DHGlobal>.Instance.g_BossStageIndex].BossSceneName;
            // The raid is on: its mode for the boss map, and the wait until the next raid starts counting.
            SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE_BOSS_RAID;
            DHStaminaTimer.SetBossRaidEnterTime();
            MoveScene(SceneName);
        }
        else
        {
            //팝업창 + 텍스트
            m_PopUp.SetActive(true);
            // Otherwise a notice popup says there are not enough people.
            m_PopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_DHBossRaidLoadText.GetList(eBossRaidtxt.NOT_ENOUGH_PEOPLE),
                m_DHBossRaidLoadText.GetList(eBossRaidtxt.OK),
                m_DHBossRaidLoadText.GetList(eBossRaidtxt.TITLE));
        }
    }

    void ResetListCount()
    {
        // One page per three entries plus one: 0 entries give 1 page, 5 give 2, 6 give 3.
        SingltonBase<DHGlobal>.Instance.g_iUIGridCount = (SingltonBase<DHGlobal>.Instance.PlayerLists.Count / 3) + 1;
        m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";
    }

    void OnLeftArrow()
    {
        ResetListCount();
        Chapter_Index--;
        // Clamped so the index never goes below page 1.
        if (Chapter_Index <= 1)
        {
            Chapter_Index = 1;
        }
        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
        m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";
        Vector3 pos = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);
        SpringPanel.Begin(m_UIGridPannel, pos, 5f);
    }

    void OnRightArrow()
    {
        ResetListCount();
        Chapter_Index++;
        // Clamped to the page count from ResetListCount, which runs first so the count is current.
        if (Chapter_Index >= SingltonBase<DHGlobal>.Instance.g_iUIGridCount)
        {
            Chapter_Index = SingltonBase<DHGlobal>.Instance.g_iUIGridCount;
        }
        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
        m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";
        Vector3 pos = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);
        SpringPanel.Begin(m_UIGridPannel, pos, 5f);
    }

    void MoveScene(String SceneName)
    {
        // With no current loading name, this lobby is recorded as the previous scene.
        if (String.IsNullOrEmpty(DHGlobal.m_LoadingSceneName))
            DHGlobal.m_LoadingSceneName = "DHBossRaidLobby";
        DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;

        DHGlobal.m_LoadingSceneName = SceneName;

        // Single mode replaces the lobby with the loader scene, leaving the target in
        // DHGlobal.m_LoadingSceneName.
        UnityEngine.SceneManagement.SceneManager.LoadScene("DHLoaderScene");
    }

    void OnGotoTown()
    {
        //메인 버튼 눌렀을 때!!
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
        MoveScene("DHTown_");
    }

    void OnExiPopup()
    {
        m_PopUp.SetActive(false);
    }

    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        // Wraps this object and a new event of the given type and posts it as
        // "PLAYER_NOTIFICATION" to DHNotificationCenter observers.
        Noti_Player player_info = new Noti_Player();
        player_info.player = this.gameObject;
        player_info.playerEvent = DHPlayerEvent.Create(EventType);
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", player_info);
    }

    void OnBossRaide(object InObject)
    {
        // A state other than the two below only updates m_BossState, leaving the panels as they
        // are; Escape handling still follows the new state.
        m_BossState = (BossState)(int)InObject;
        if (m_BossState == BossState.SELECT_BOSS_STAGE)
        {
            m_Select_BossStage.SetActive(true);
            m_Select_Friends.SetActive(false);
        }
        else if (m_BossState == BossState.SELECT_CHACTER)
        {
            m_Select_BossStage.SetActive(false);
            m_Select_Friends.SetActive(true);
        }

    }

    void OnSelectdBossStage()
    {
        // Returns to stage selection; Escape on the companion panel also uses this.
        OnBossRaide(BossState.SELECT_BOSS_STAGE);
    }

    IEnumerator OnCheokNetworking()
    {
        isWorkingNetwork = true;
        m_sprNoWifi.enabled = false;
        while (isWorkingNetwork)
        {
            switch (Application.internetReachability)
            {
                // Carrier data counts as no connection here, the same as no network at all; only a
                // local-area connection hides the indicator.
                case NetworkReachability.NotReachable:
                    m_bNetWorkingNotReachable = true;
                    m_sprNoWifi.enabled = true;
                    break;
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    m_bNetWorkingNotReachable = true;
                    m_sprNoWifi.enabled = true;
                    break;
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    m_bNetWorkingNotReachable = false;
                    m_sprNoWifi.enabled = false;
                    break;
                default:
                    m_bNetWorkingNotReachable = false;
                    m_sprNoWifi.enabled = false;
                    break;
            }

            // A fresh ping every five seconds; Update can override the reachability result above
            // once the ping finishes or times out.
            ping = new Ping(pingAddress);
            pingStartTime = Time.time;
            yield return new WaitForSeconds(5f);

        }
      

    }

    void LateUpdate()
    {

        if (m_bNetWorkingNotReachable)
        {
            Fade(m_sprNoWifi);

        }

        // 보스 스테이지 했을 때 뒤로 Back
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape toggles here: the first press in stage selection sets m_bGameExit and shows
            // the exit popup, and the next press cancels it.
            if (m_BossState == BossState.SELECT_BOSS_STAGE)
            {
                if (SingltonBase<DHGlobal>.Instance.m_bGameExit == false)
                {
                    SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
                    OnExitGgmePopup();
                }
                else
                {
                    OnCancelExit();
                }

            }
            else if (m_BossState == BossState.SELECT_CHACTER)
            {
                // On the companion panel, Escape first closes an open notice popup, and only when
                // none is open goes back to stage selection.
                if (m_PopUp.activeInHierarchy)
                {
                    m_PopUp.SetActive(false);
                }
                else
                {
                    OnSelectdBossStage();
                }

            }
        }
    }

    //-----------------------------------------------------
    // EVENT.
    //------------------------------------------------------

    //종료 버튼을 눌러 종료했을 때
    void OnExitGame()
    {
        // Time scale and audio are restored before leaving so the town starts unpaused.
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
        OnGotoTown();
    }

	void OnCancelExit()
    {
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
        // Clearing the flag lets the next Escape open the popup again.
        SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
        m_objExitGamePopUp.SetActive(false);
        Debug.Log("OnCancelExit");
    }

    void OnExitGgmePopup()
    {
        StartCoroutine("OnPausePopupShow");

    }

    IEnumerator OnPausePopupShow()
    {
        m_objExitGamePopUp.SetActive(true);
        // The stored text uses the two characters backslash and n for line breaks; they become
        // real newlines here.
        m_objExitGamePopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_DHBossRaidLoadText.GetList(eBossRaidtxt.GOTO_TOWN).Replace("\\n", "\n"),
                                                                  m_DHBossRaidLoadText.GetList(eBossRaidtxt.OK),
                                                                  m_DHBossRaidLoadText.GetList(eBossRaidtxt.TITLE));

        // Waits while the popup animation plays, for at most 0.6 seconds; nothing runs after the
        // wait.
        float fTime = Time.time + 0.6f;
        while (m_objExitGamePopUp.GetComponent<DHworldMap_NotiPopUp>().m_Animation.isPlaying == true
            && fTime - Time.time > 0)
        {
            yield return new WaitForEndOfFrame();
        }


    }


    //-----------------------------------------------------------
    void Fade(UISprite m_InSprite)
    {
        // The same blink as elsewhere: alpha ramps 0 to 1 over 0.5 s and back, with ft and fAlpha
        // kept only for this indicator.
        m_InSprite.alpha = fAlpha;
        if (bOrder == true)
        {
            fAlpha = Mathf.Lerp(1, 0, ft += Time.deltaTime * 2f);
            if (ft >= 1)
            {
                ft = 0;
                bOrder = false;
            }
        }
        else
        {
            fAlpha = Mathf.Lerp(0f, 1, ft += Time.deltaTime * 2f);
            if (ft >= 1)
            {
                ft = 0;
                bOrder = true;
            }
        }
    }

    void InternetIsNotAvailable()
    {
        Debug.Log("No Internet :(");
        m_bNetWorkingNotReachable = true;
        m_sprNoWifi.enabled = true;
    }
    //PingSucceeded
    void InternetAvailable()
    {
        Debug.Log("Internet is available! ;)");
        m_bNetWorkingNotReachable = false;
        m_sprNoWifi.enabled = false;
    }

    public void Update()
    {
        if (ping != null)
        {
            bool stopCheck = true;

            // Done within 2 s with a round-trip time counts as online; failed, or still pending
            // after 2 s, counts as offline. Either
            // way the ping is dropped so it is judged once.
            if (ping.isDone && ping.time >= 0)
                InternetAvailable();
            else if (!ping.isDone && Time.time - pingStartTime < waitingTime)
                stopCheck = false;
            else
                InternetIsNotAvailable();

            if (stopCheck)
                ping = null;
        }
    }

    // 12/09 global 에서..plus
    IEnumerator OnAdsCheck()
    {

        // The banner is removed before the full-screen ad is requested.
        SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();

        int iIndexAds = TPlayerPrefs.GetInt("s3_iads", 0);
        bool m_bAds = false;
        float fTime = Time.time + 2f;
        // A true "noadsok" preference skips both the request and the showing below.
        if (!TPlayerPrefs.GetBool("noadsok", false))
        {
            if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
            {
                // With g_eLangugage set to HANGLE, an interstitial is requested only when
                // "s3_iads" is above 0; other languages always request one.
                if (iIndexAds > 0)
                    SingltonBase<DHGlobal>.Instance.RequestInterstitial();
            }
            else
            {
                SingltonBase<DHGlobal>.Instance.RequestInterstitial();
            }
        }


        // Polls each frame for at most two seconds until an ad is shown or skipped. With another
        // language and noadsok set, it ends on the first frame; with HANGLE and noadsok set, it
        // shows nothing and runs the full two seconds.
        while (fTime - Time.time > 0 && m_bAds == false)
        {
            if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
            {
                if (!TPlayerPrefs.GetBool("noadsok", false))
                {
                    if (iIndexAds > 0)
                    {
                        if (SingltonBase<DHGlobal>.Instance.OnIsLoading() == true)
                        {
                            SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
                            m_bAds = true;
                        }
                    }
                    else
                    {
                        // With "s3_iads" at 0, the other plugin's interstitial is shown at once on
                        // the first pass.
                        m_bAds = true;
                        TnkAd.Plugin.Instance.prepareInterstitialAdForCPC();
                        TnkAd.Plugin.Instance.showInterstitialAd();
                    }
                }
            }
            else
            {
                if (!TPlayerPrefs.GetBool("noadsok", false))
                {
                    if (SingltonBase<DHGlobal>.Instance.OnIsLoading() == true)
                    {
                        SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
                        m_bAds = true;
                    }
                }
                else
                    m_bAds = true;
            }
            yield return new WaitForEndOfFrame();
        }


    }

} // End of Class..
