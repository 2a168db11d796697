using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using DungeonDLL;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

public class BWLobbyManager : DHUIManagerBase, ISoundMessage
{
    public UISprite m_sprWarriorCheck;
    public UISprite m_sprFemaleArcherCheck;
    public UISprite m_selectedFace;

    public GameObject m_PivotCharacter;
    public GameObject m_objConnect;
    public GameObject m_objCamera;
    public GameObject m_objLv;
    public GameObject m_objUICountry;

    public UILabel m_uiCountyTitle;
    public UILabel m_iuCounttext;
    public GameObject m_objNationCodeList;
    public UISprite m_sprCountryICon;

    public UILabel m_uiCountryNameTxt;
    private bool m_bLoadOnceTime = false;

    public UISprite m_sprOpenEvent1000 = null;
    public UISprite m_sprOpenEvent500  = null;
    public UISprite m_sprOpenEvent100  = null;

    public UILabel m_uiEventContent = null;
    public UILabel m_uiFaceBookContetn = null;
    public UILabel m_uiValiDate_Event2 = null;
    public GameObject m_objSellGemEventPopup;
    public GameObject m_objGotoFaceBook;

    public UILabel m_uiCurrentGem;
    public UILabel m_ExPlain_Character;
    public UILabel m_Title_Character;

    //Pop Up Start==============================================================================
    public GameObject m_objLogInPopUp;
    public GameObject m_objVersionChkPopup;
    public GameObject m_objLoadingFailPopup;
    public UILabel m_txtLodingData;
    public GameObject m_LoadingData;
    public Transform m_CurrentPet = null;
    public GameObject m_ObjDataFromNative = null;
    string strUrl;
    public GUIText m_guiCharacterName;
    public GameObject m_objlLoginName;
    public GameObject m_NotReadyPopUp;
    public GameObject m_objLogInPopuP;
    public GameObject m_objWrongCharacterPopup;
    public GameObject m_objDeleteSlotPopup;
    public GameObject m_objLoginCheckPopup;
    public GameObject m_objLoginCheckPopup_loading;
    public GameObject m_objDeleteButton;
    public GameObject m_objPlayButton;
    public GameObject m_objEmptyButton;
    public GameObject m_objloadSlot;
    //Pop Up End================================================================================

    DHLobbyLoadText m_LobbyLoadText           = null;
    public UILabel m_uilbSelectedCharacter1;
    public UISprite m_sprSelectedCharacter1;

    // lobby UI ==============================================================================
    public UILabel m_uiSlotEmpty;
    public UILabel m_uiSetting;
    public UILabel m_uiQuit;
    public UILabel m_uiLock1;
    public UILabel m_uiLock2;
    public UILabel m_uiDelete;
    public UILabel m_uiGamestart;
    public UILabel m_uiCreatCharecterTitle;
    public UILabel m_uiCreatCharecterOK;
    public UILabel m_uiInputYourName;
    public UILabel m_uiAlarmTitle;
    public UILabel m_uiAlarmOK;
    public UILabel m_UIAlarmContent;
    public UILabel m_uiDeleteTitle;
    public UILabel m_uiDeleteOK;
    public UILabel m_UIDeleteContent;
    public UILabel m_uiExitOk;
    public UILabel m_uiExitContent;

    public UILabel m_uiGooglePlus = null;
    public UITexture m_texture2d;

    public string[] strHangle = {"￦23,000", "￦16,000", "￦4,900"};
    public string[] strEnglish = {"$19.99", "$14.99", "$3.99"};
    public string[] nameFirst = {"A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S"};
    public string[] nameMidEnd = {"qw", "eu", "re", "io", "pe", "wr", "fj", "ds", "ak", "ad", "df", "gh", "jk", "lz", "xc", "vb", "nm"};

    public GameObject m_DisPlayer = null;
    protected DHPlayerEquiptment m_PlayerEquiptment     = null;
    protected DataFromNative m_DataFromNative           = null;

    public GameObject m_UIGridPannel = null;
    int[] ChapterPosition;
    int Chapter_Index            = 1;
    public UILabel m_FreeCharge  = null;
    public UILabel m_Coupon      = null;
    protected eLoginCheck m_eLoginCheck;
    public UILabel[] m_UIPrice;

    public GameObject m_objGoogleNOTLogin;
    public GameObject m_objGoogCloseLogIn;
    public GameObject m_objShowGoogleList;
    private bool m_bShowList = false;

    private bool m_bCanMakePayments = false;
    public UILabel m_debugMsg = null;
    int nCount = 0;
    bool m_bloadingworking = false;
    bool m_PassOncetime = false;
    bool m_PassOncetimeA = false;
    bool sAutoAuthenticate = true;

    string TypingName;

    // Unload resources =====================================================================
    protected override void OnExitGameObject()
    {
        LVEventListener.RemoveListener("select_warrior", this);
        LVEventListener.RemoveListener("select_archer", this);
        LVEventListener.RemoveListener("GoogleShowList", this);
        LVEventListener.RemoveListener("GoogleCloseList", this);
        LVEventListener.RemoveListener("OpenGoogleAchieve", this);
        LVEventListener.RemoveListener("OpenGooglLeaderBoard", this);
        LVEventListener.RemoveListener("LoadData", this);
        LVEventListener.RemoveListener("OnBuyItem_Ads1", this);
        LVEventListener.RemoveListener("OnBuyItem_Ads2", this);
        LVEventListener.RemoveListener("OnBuyItem_Ads3", this);
        LVEventListener.RemoveListener("OnExitGame_ads", this);
        LVEventListener.RemoveListener("Onmove_facebook", this);
        LVEventListener.RemoveListener("OnExitGame_path", this);
        LVEventListener.RemoveListener("OnShareEvent", this);
        LVEventListener.RemoveListener("OnShare", this);
        LVEventListener.RemoveListener("OnShareExit", this);
        LVEventListener.RemoveListener("OnGoogleLogin", this);
        LVEventListener.RemoveListener("OnGuestLogin", this);
        LVEventListener.RemoveListener("NoDelete_Cancel", this);
        LVEventListener.RemoveListener("DeleteCheckedSlot", this);
        LVEventListener.RemoveListener("WrongCharecterOK", this);
        LVEventListener.RemoveListener("BTN_DeleteSlot", this);
        LVEventListener.RemoveListener("OnTouchSlot1", this);
        LVEventListener.RemoveListener("OnExitLogIn", this);
        LVEventListener.RemoveListener("GetLogInNameOK", this);
        LVEventListener.RemoveListener("OnExitPopUp", this);
        LVEventListener.RemoveListener("GotoVilleage", this);
        LVEventListener.RemoveListener("BTN_GameOption", this);
        LVEventListener.RemoveListener("BTN_GameInfo", this);
        LVEventListener.RemoveListener("NotReadyPopUp", this);
        LVEventListener.RemoveListener("GotoFaceBook", this);
        LVEventListener.RemoveListener("OnExitGame", this);
        LVEventListener.RemoveListener("OnExitInputLogIn", this);
        LVEventListener.RemoveListener("SuccessLogin", this);
        LVEventListener.RemoveListener("OnNextTime", this);
        LVEventListener.RemoveListener("OnUpdate", this);
        LVEventListener.RemoveListener("OnResultShow", this);
        LVEventListener.RemoveListener("SelectCountryBtn", this);
        LVEventListener.RemoveListener("OnExit_NationPP", this);
        LVEventListener.RemoveListener("SelectCountry", this);
        LVEventListener.RemoveListener("OnNation_Right", this);
        LVEventListener.RemoveListener("OnNation_Left", this);
        DHNotificationCenter.instance.RemoveObserver(this, "OnMessage");
        DHNotificationCenter.instance.RemoveObserver(this, "OnCheckInApp");

        if (DHGlobal.Instance.dicBundleList != null)
        {
            DHGlobal.Instance.dicBundleList.Clear();
            DHGlobal.Instance.dicBundleList = null;
        }
    }
    // Awake is Called When Object is Activated  ===========================================
    protected override void OnAwake()
    {
        if (!DHGlobal.Instance.g_bMenuScene)
            OnCreateSound();

        DHGlobal.Instance.g_eGameMode = eGameMode.SINGLE_MENU;

        sAutoAuthenticate = true;

        // English And Hangle Language =================================================
        if (TPlayerPrefs.GetInt("language", 0) == 0)
        {
            m_UIPrice[0].text = strHangle[0];
            m_UIPrice[1].text = strHangle[0];

            m_UIPrice[2].text = strHangle[1];
            m_UIPrice[3].text = strHangle[1];

            m_UIPrice[4].text = strHangle[2];
            m_UIPrice[5].text = strHangle[2];
        }
        else
        {
            m_UIPrice[0].text = strEnglish[0];
            m_UIPrice[1].text = strEnglish[0];

            m_UIPrice[2].text = strEnglish[1];
            m_UIPrice[3].text = strEnglish[1];

            m_UIPrice[4].text = strEnglish[2];
            m_UIPrice[5].text = strEnglish[2];
        }
    }
    // Start is Called When Object Starts  ================================================
    protected override void OnStart()
    {
        m_objLv.SetActive(false);

        LVEventListener.AddListener("select_warrior",  this);
        LVEventListener.AddListener("select_archer",   this);

        LVEventListener.AddListener("GoogleShowList",  this);
        LVEventListener.AddListener("GoogleCloseList", this);
        LVEventListener.AddListener("OpenGoogleAchieve",    this);
        LVEventListener.AddListener("OpenGooglLeaderBoard", this);
        LVEventListener.AddListener("LoadData", this);

        LVEventListener.AddListener("OnBuyItem_Ads1", this);
        LVEventListener.AddListener("OnBuyItem_Ads2", this);
        LVEventListener.AddListener("OnBuyItem_Ads3", this);
        LVEventListener.AddListener("OnExitGame_ads", this);
        LVEventListener.AddListener("Onmove_facebook", this);
        LVEventListener.AddListener("OnExitGame_path", this);

        LVEventListener.AddListener("OnShareEvent", this);
        LVEventListener.AddListener("OnShare", this);
        LVEventListener.AddListener("OnShareExit", this);
        LVEventListener.AddListener("OnGoogleLogin", this);
        LVEventListener.AddListener("OnGuestLogin", this);

        LVEventListener.AddListener("NoDelete_Cancel", this);
        LVEventListener.AddListener("DeleteCheckedSlot", this);
        LVEventListener.AddListener("WrongCharecterOK", this);
        LVEventListener.AddListener("BTN_DeleteSlot", this);
        LVEventListener.AddListener("OnTouchSlot1", this);
        LVEventListener.AddListener("OnExitLogIn", this);
        LVEventListener.AddListener("GetLogInNameOK", this);
        LVEventListener.AddListener("OnExitPopUp", this);
        LVEventListener.AddListener("GotoVilleage", this);
        LVEventListener.AddListener("BTN_GameOption", this);
        LVEventListener.AddListener("BTN_GameInfo", this);
        LVEventListener.AddListener("NotReadyPopUp", this);
        LVEventListener.AddListener("GotoFaceBook", this);
        LVEventListener.AddListener("OnExitGame", this);
        LVEventListener.AddListener("OnExitInputLogIn", this);
        LVEventListener.AddListener("SuccessLogin", this);
        LVEventListener.AddListener("OnNextTime", this);
        LVEventListener.AddListener("OnUpdate", this);
        LVEventListener.AddListener("OnResultShow", this);

        LVEventListener.AddListener("SelectCountryBtn", this);
        LVEventListener.AddListener("OnExit_NationPP",  this);
        LVEventListener.AddListener("SelectCountry",    this);
        LVEventListener.AddListener("OnNation_Right",    this);
        LVEventListener.AddListener("OnNation_Left",    this);

        DHNotificationCenter.instance.AddObserver(this, OnMessage, "OnMessage");
        DHNotificationCenter.instance.AddObserver(this, OnCheckInApp, "OnCheckInApp");

        m_objLogInPopuP.SetActive(false);
        m_NotReadyPopUp.SetActive(false);
        m_objWrongCharacterPopup.SetActive(false);
        m_objDeleteSlotPopup.SetActive(false);
        m_guiCharacterName.enabled = false;
        m_objLoginCheckPopup.SetActive(false);
        m_objLoginCheckPopup_loading.SetActive(false);
        m_objLoadingFailPopup.SetActive(false);
        m_objVersionChkPopup.SetActive(false);
        m_objLogInPopUp.SetActive(false);
        m_objloadSlot.SetActive(false);
        m_objSellGemEventPopup.SetActive(false);
        m_objGotoFaceBook.SetActive(false);

        DHGlobal.Instance.g_bPHOTON_MULTIPLAY = false;

        // UI =========================================================================
        m_LobbyLoadText = GetComponent<DHLobbyLoadText>();

        m_uiSlotEmpty.text  = m_LobbyLoadText.GetList(eLobby.Empty);
        m_LoadingData.SetActive(false);
        m_objConnect.SetActive(false);
        m_txtLodingData.text  = m_LobbyLoadText.GetList(eLobby.LOAD_DATA);
        m_uiSetting.text      = m_LobbyLoadText.GetList(eLobby.Setting);
        m_uiQuit.text         = m_LobbyLoadText.GetList(eLobby.Quit);
        m_uiLock1.text        = m_LobbyLoadText.GetList(eLobby.Lock);
        m_uiDelete.text       = m_LobbyLoadText.GetList(eLobby.Delete);
        m_uiGamestart.text    = m_LobbyLoadText.GetList(eLobby.Play);
        m_uiCreatCharecterTitle.text = m_LobbyLoadText.GetList(eLobby.CreateCharater);
        m_uiCreatCharecterOK.text    = m_LobbyLoadText.GetList(eLobby.OK).Replace("\\n","\n");
        m_uiInputYourName.text       = m_LobbyLoadText.GetList(eLobby.InputYouChrNameHere).Replace("\\n","\n");
        m_uiAlarmTitle.text = m_LobbyLoadText.GetList(eLobby.Notic);
        m_uiAlarmOK.text          = m_LobbyLoadText.GetList(eLobby.OK);
        m_UIAlarmContent.text     = m_LobbyLoadText.GetList(eLobby.TYouSetChrLength3_12).Replace("\\n", "\n");
        m_uiDeleteTitle.text = m_LobbyLoadText.GetList(eLobby.Notic).Replace("\\n","\n");
        m_uiDeleteOK.text          = m_LobbyLoadText.GetList(eLobby.OK);
        m_UIDeleteContent.text     = m_LobbyLoadText.GetList(eLobby.DoYouDelSlot).Replace("\\n", "\n");
        m_FreeCharge.text          = m_LobbyLoadText.GetList(eLobby.FREE_CHARGE).Replace("\\n","\n");
  	    m_Coupon.text              = m_LobbyLoadText.GetList(eLobby.COUPON).Replace("\\n","\n");
        m_Title_Character.text   = m_LobbyLoadText.GetList(eLobby.TITLE_WARRIOR);
  	    m_ExPlain_Character.text = m_LobbyLoadText.GetList(eLobby.EXPLAIN_WARRIOR).Replace("\\n","\n");

  	    m_uiCountyTitle.text = m_LobbyLoadText.GetList(eLobby.SELECT_YOUR_COUNTRY).Replace("\\n","\n");

        if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            select_warrior();
        else
            select_archer();

        m_bLoadOnceTime            = false;
        m_PassOncetimeA            = false;
        m_PassOncetime             = false;
        m_bShowList                = false;
        m_objGoogleNOTLogin.SetActive(true);
        m_objShowGoogleList.SetActive(false);
        m_objGoogCloseLogIn.SetActive(false);

        OnCheckPet();

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            OnLoginPopUp_Warror();
        else
            OnLoginPopUp_OtherPlayers();

        m_sprOpenEvent1000.enabled  = false;
        m_sprOpenEvent500.enabled   = false;
        m_sprOpenEvent100.enabled   = false;
        m_objNationCodeList.SetActive(false);

        SetNation();

        // Event Pop UP =====================================================
        DHGlobal.Instance.g_iUIGridCount = DHGlobal.s_ScriptCSVPool.CountryCodeTb.Info_Row/4;
        m_iuCounttext.text = "(" + Chapter_Index + "/"  + DHGlobal.Instance.g_iUIGridCount + ")";

        ChapterPosition = new int [40];
        for(int i =0 ; i < 40 ; ++i)
            ChapterPosition[i] = 220 + (i * 440);

        Vector3 pos = new Vector3(0,ChapterPosition[Chapter_Index - 1],0);
        SpringPanel.Begin (m_UIGridPannel, pos, 5.0f);
        
        UpdateEvent();

        int igem = TPlayerPrefs.GetEncryptGem();
        m_uiCurrentGem.text = igem.ToString();

        if(TPlayerPrefs.GetInt("s3_ievent",0) > 0)
        {        
            InAppInitialize();
            m_uiValiDate_Event2.enabled = true;

            int Index = 1;
            if(TPlayerPrefs.GetInt("s3_ievent",0) > 0)
            {
                m_uiEventContent.enabled = true;
                Index = TPlayerPrefs.GetInt("s3_ievent",0);   

            }
            switch(Index)
            {
                case 1:
                    m_uiEventContent.text =  m_LobbyLoadText.GetList(eLobby.OPEN_EVENT);
                    break;
                case 2:
                    m_uiEventContent.text =  m_LobbyLoadText.GetList(eLobby.HOLLY_DAY_EVENT);
                    break;
                case 3:
                    m_uiEventContent.text =  m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_50);
                    break;
                case 4:
                    m_uiEventContent.text =  m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_100);
                    break;
                case 5:
                    m_uiEventContent.text =  m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_150);
                    break;
                case 6:
                    m_uiEventContent.text =  m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_200);
                    break;
                case 7:
                    m_uiEventContent.text =  m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_300);
                    break;
                case 8:
                    m_uiEventContent.text =  m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_365);
                    break;
                default:
                    m_uiEventContent.text =  m_LobbyLoadText.GetList(eLobby.HOLLY_DAY_EVENT);
                    break;
            }

            m_uiValiDate_Event2.text = "2016." + TPlayerPrefs.GetString("s2m1", string.Empty) + "." + TPlayerPrefs.GetString("s2d1", string.Empty) + "~" + "2016." +
                TPlayerPrefs.GetString("s2m2", string.Empty) +"." + TPlayerPrefs.GetString("s2d2", string.Empty) + 
                m_LobbyLoadText.GetList(eLobby.ONLY_ONCE);
            }
        if(TPlayerPrefs.GetInt("s3_ievent",0) <= 0)
        {
            m_uiEventContent.enabled = false; 

            TPlayerPrefs.SetBool("event2000", false);
            TPlayerPrefs.SetBool("event1000", false);
            TPlayerPrefs.SetBool("event200",  false);
            }
        if(TPlayerPrefs.GetInt("s3_ipath",0) > 0) 
        { 
            m_uiFaceBookContetn.enabled = true;
            switch(TPlayerPrefs.GetInt("s3_ipath",0))
            {
                case 1:
                    m_uiFaceBookContetn.text = m_LobbyLoadText.GetList(eLobby.SCREEN_SHOT_EQUIPMENT);                
                    break;
		        case 2:
                    m_uiFaceBookContetn.text = m_LobbyLoadText.GetList(eLobby.DAYILY_COUPON);
                    break;
            }
        }
        else 
        { 
                m_uiFaceBookContetn.enabled = false; 
        }

        StartCoroutine("IEWorkingEvent");
    }
//-----------------------------------------------------------------------
// when you start function
//-----------------------------------------------------------------------
    void SelectedCharacterInstance()
    {
        var curSelCharacter = m_PivotCharacter.transform.GetComponentsInChildren<Transform>(true);
        if (curSelCharacter != null)
        {
            for (int i = 1; i < curSelCharacter.Length; ++i)
            {
                if(curSelCharacter[i] != this.transform)
                {
                    Destroy(curSelCharacter[i].gameObject);
                }
            }
        }
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            m_DisPlayer =  (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/display_warrior"), Vector3.zero, Quaternion.identity);
            m_DisPlayer.transform.parent = m_PivotCharacter.transform;
            m_DisPlayer.transform.localPosition = new Vector3(0, 0, 0);
            m_PivotCharacter.GetComponent<DHRotationMenu>().m_oStand = m_DisPlayer;
            m_PlayerEquiptment = m_DisPlayer.GetComponent<DHPlayerEquiptment>();            
        }
        else
        {
            m_DisPlayer =  (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/display_female_archer"), Vector3.zero, Quaternion.identity);
            m_DisPlayer.transform.parent = m_PivotCharacter.transform;
            m_DisPlayer.transform.localPosition = new Vector3(0, 0, 0);
            m_PivotCharacter.GetComponent<DHRotationMenu>().m_oStand = m_DisPlayer;
            m_PlayerEquiptment = m_DisPlayer.GetComponent<DHPlayerEquiptment>();
        }      
    }

    // 인앱 초기화===========================================================
    void InAppInitialize()
    {
        var publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        Prime31.GoogleIAB.init( publicKey );

        string[] skus = new string[]
        {
            // gem
            "gem_30_sell",  "gem_60_sell",     "gem_110_sell",  "gem_240_sell", "gem_720_sell",  "gem_1300_sell", "gem_2600_sell", "gem_2000_sale", 
            "gem_1000_sale", "gem_200_sale", "no_ads_99",
            // equip_s
            "equip_s_55000",	"equip_s_5500",	"equip_s_2900",	
            // ulpps
            "wing_101", "one_plus_one_60", "one_plus_one_220", "one_plus_one_1440",
        };

       Prime31.GoogleIAB.queryInventory( skus );
    }
    void select_warrior()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        DHGlobal.Instance.SaveDataAll();

        m_sprWarriorCheck.enabled = true;
        m_sprFemaleArcherCheck.enabled = false;
        m_selectedFace.spriteName = "lobby_warrior_Icon";
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        TPlayerPrefs.SetInt("selectedPlayer", (int)DHGlobal.g_CurrentPlayerIndex);

        SelectedCharacterInstance();
        OnEnterCharacterName();
        OnUpdateCondition();
    }
    //-----------------------------------------------------------------------
    void select_archer()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        DHGlobal.Instance.SaveDataAll();

        m_sprWarriorCheck.enabled = false;
        m_sprFemaleArcherCheck.enabled = true;
        m_selectedFace.spriteName = "female_archer_face";
        DHGlobal.g_CurrentPlayerIndex = PLAYER.FEMALE_ARCHER;
        TPlayerPrefs.SetInt("selectedPlayer", (int)DHGlobal.g_CurrentPlayerIndex);

        SelectedCharacterInstance();
        OnEnterCharacterName();
        OnUpdateCondition();
    }
    //-----------------------------------------------------------------------
    IEnumerator IEWorkingEvent()
    {
        bool m_bEventStartPopUP = true;

        bool m_bEvent = false;
        bool m_bPath = false;

        int ievent = TPlayerPrefs.GetInt("s3_ievent",0);
        int ipath = TPlayerPrefs.GetInt("s3_ipath",0);

        if(ievent > 0)
        {
            m_bEvent = true;
        }
        if(ipath > 0)
        {
            m_bPath = true;
        }

        if(m_bEvent)
        {
            while(m_bEventStartPopUP)
            {
                if(!m_objLogInPopUp.activeInHierarchy && !m_objLogInPopuP.activeInHierarchy)
                {   
                    if(!GetComponent<Share>().m_ShowSharePhoto.activeInHierarchy)
                    {                  
                        if(m_bEvent && !m_objSellGemEventPopup.activeInHierarchy)
                        {
                            OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
                            m_bEvent = false;
                            m_objSellGemEventPopup.SetActive(true);
                        }
                        else if (ipath > 0 && !m_objSellGemEventPopup.activeInHierarchy && 
                            !m_objSellGemEventPopup.activeInHierarchy && m_bPath)
                        {
                            OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
                            m_bPath = false;
                            m_objGotoFaceBook.SetActive(true);
                        }
                    }

                    if(!m_bEvent && !m_bPath)
                    { 
                        m_bEventStartPopUP = false;
                    }
                }
                yield return new WaitForSeconds(0.25f);
            }
        }
    }
    //-----------------------------------------------------------------------
    void OnBuyItem_Ads1()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        if(TPlayerPrefs.GetBool("event2000",false) == true)
        {
            return;
        }

        DHGlobal.Instance.g_ValuePrice = 25000;
        DHGlobal.Instance.strProductId = "gem_2000_sale";
        Prime31.GoogleIAB.purchaseProduct( DHGlobal.Instance.strProductId );
    }
    //-----------------------------------------------------------------------
    void OnBuyItem_Ads2()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        if(TPlayerPrefs.GetBool("event1000",false) == true)
        {
            return;
        }

        DHGlobal.Instance.g_ValuePrice = 19000;
        DHGlobal.Instance.strProductId = "gem_1000_sale";
        Prime31.GoogleIAB.purchaseProduct( DHGlobal.Instance.strProductId );
    }
    //-----------------------------------------------------------------------
    void OnBuyItem_Ads3()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        if(TPlayerPrefs.GetBool("event200",false) == true)
        {
            return;
        }

        DHGlobal.Instance.g_ValuePrice = 6000;
        DHGlobal.Instance.strProductId = "gem_200_sale";
        Prime31.GoogleIAB.purchaseProduct( DHGlobal.Instance.strProductId );
    }
    //-----------------------------------------------------------------------
    void OnExitGame_ads()
    {
        OnSendMessageToEventProcess( DHPlayerEvent.Type.BUTTON_PRESS );
        m_objSellGemEventPopup.SetActive(false);
    }
    //-----------------------------------------------------------------------
    void Onmove_facebook()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
#if UNITY_EDITOR
        Application.OpenURL("https://www.facebook.com/ExampleStudio/?fref=ts");
#else
        Application.OpenURL("https://www.facebook.com/ExampleStudio/?fref=ts");
#endif      
    }
    //-----------------------------------------------------------------------
    void OnExitGame_path() 
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_objGotoFaceBook.SetActive(false);
    }
    //-----------------------------------------------------------------------
    void UpdateEvent()
    {
        if( TPlayerPrefs.GetBool("event2000",false) == true)
        {
            m_sprOpenEvent1000.enabled = true;
        }

        if( TPlayerPrefs.GetBool("event1000",false) == true)
        {
            m_sprOpenEvent500.enabled = true;
        }

        if( TPlayerPrefs.GetBool("event200",false) == true)
        {
            m_sprOpenEvent100.enabled = true;
        }
    }
    //-----------------------------------------------------------------------
    void LoadData()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        if(DHGlobal.Instance.Authenticated)
	    {
	     	DHGlobal.Instance.LoadAutoSave();
	    }
    }
    //---------------------------------------------------------------------
    void OnCheckInApp(object InSucess)
    {
        bool InBool = (bool)InSucess;
        if(InBool)
        { 
            int igem = TPlayerPrefs.GetEncryptGem();
            int ichkgem = TPlayerPrefs.GetInt("checkgem", 0);

            switch(DHGlobal.Instance.g_ValuePrice)
            {
                case 6000 :
                    TPlayerPrefs.SetEncryptGem(igem + 200 );
                    TPlayerPrefs.SetInt("checkgem",  ichkgem + 200);
                    TPlayerPrefs.SetBool("event200", true);
                    UpdateEvent();
                    break;
                case 19000 :
                    TPlayerPrefs.SetEncryptGem(igem + 1000);
                    TPlayerPrefs.SetInt("checkgem",  ichkgem + 1000);
                    TPlayerPrefs.SetBool("event1000", true);
                    UpdateEvent();
                    break;
                case 25000 :
                    TPlayerPrefs.SetEncryptGem(igem + 2000);
                    TPlayerPrefs.SetInt("checkgem",  ichkgem + 2000);
                    TPlayerPrefs.SetBool("event2000", true);
                    UpdateEvent();
                    break;
                case 9000 :
                    TPlayerPrefs.SetEncryptGem(igem + 100);
                    TPlayerPrefs.SetInt("checkgem",  ichkgem + 100);
                    TPlayerPrefs.SetBool("event100_dis20", true);
                    UpdateEvent();
                    break;
                case 40000 :
                    TPlayerPrefs.SetEncryptGem(igem + 500);
                    TPlayerPrefs.SetInt("checkgem",  ichkgem + 500);
                    TPlayerPrefs.SetBool("event500_dis30", true);
                    UpdateEvent();
                    break;
                case 59000 :
                    TPlayerPrefs.SetEncryptGem(igem + 1000);
                    TPlayerPrefs.SetInt("checkgem",  ichkgem + 1000);
                    TPlayerPrefs.SetBool("event1000_dis50", true);
                    UpdateEvent();
                    break;
            }

            igem = TPlayerPrefs.GetEncryptGem();
            m_uiCurrentGem.text = igem.ToString();

            StartCoroutine("OnNetWorkd_ItemGem"); 
            StartCoroutine( DHGlobal.Instance.IEAddGemToTotalGem( DHGlobal.Instance.g_ValuePrice, 0 ) );
        }
    }
    // POST ITEM RESULT==================================================================
    IEnumerator OnNetWorkd_ItemGem()
    {
        yield return new WaitForSeconds(0.25f);

        WWWForm form = new WWWForm();
        string name   = null;
        if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            name    = TPlayerPrefs.GetString("PlayerName", string.Empty);
        }
        else
        {
            name  = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
        }
        string uuid   = TPlayerPrefs.GetString("uuid", string.Empty);
        Debug.Log("uuid:" + uuid);
        Debug.Log("PlayerName:" + name);
      
        form.AddField("uuid", uuid);
        form.AddField("name", name);
        form.AddField("gem_number", DHGlobal.Instance.g_ValuePrice);
        form.AddField("storetype", "ANDROID");
 
        WWW webRequest = new WWW(DHGlobal.Instance.GetURL(eURLMode.ITEM_SHOP_MODE), form);
        int nCount = 0;
        float elapsedTime = 0.0f;
        while(!webRequest.isDone) 
        {
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            
            nCount++;
            if(nCount > 5)
                nCount = 0;

            if (elapsedTime >= 10)
            {
                break;
            }
            yield return null;
        }

        yield return webRequest;

        if (webRequest.error != null) 
        {
            Debug.Log(" Error: " + webRequest.error);
        }
        else
        {
            Debug.Log("Success:" + webRequest.text);
        }

        webRequest.Dispose();
    }
    //-----------------------------------------------------------------------
    void OnShareExit()
    {
        if(!DHGlobal.Instance.g_bMenuScene)
        {
            Time.timeScale = 1.0f;
        }
        GetComponent<Share>().OnExit();
    }
    //-----------------------------------------------------------------------
    void OnShareEvent()
    {
        StartCoroutine ("IEShareEvent");       
    }
    //-----------------------------------------------------------------------
    IEnumerator IEShareEvent()
    {
        GetComponent<Share>().ScreenShot();
        yield return new WaitForSeconds(0.2f);
        GetComponent<Share>().OnShowSharePopUp();
        yield return new WaitForSeconds(0.2f);   

        if(!DHGlobal.Instance.g_bMenuScene)
        {
            Time.timeScale = 0.0f;
        }
    }
    void OnShare()
    {
        GetComponent<Share>().GotoScreenShot();
    }
    //-----------------------------------------------------------------------
    void OnGoogleLogin()
    {
        if(sAutoAuthenticate)
        {
            m_objLogInPopUp.SetActive(false);
            DHGlobal.Instance.Authenticate();
            sAutoAuthenticate = false;
            m_objGoogleNOTLogin.SetActive(true);
            m_objShowGoogleList.SetActive(false);
            m_objGoogCloseLogIn.SetActive(false);
            m_bShowList = false;
        }
        else
        {
            m_objGoogleNOTLogin.SetActive(true);
            m_objShowGoogleList.SetActive(false);
            m_objGoogCloseLogIn.SetActive(false);
            m_bShowList = false;
        }
    }
    //Nation--------------------------------------------------------------------------------------
    void SetNation()
    {
        if(string.IsNullOrEmpty(TPlayerPrefs.GetString ("countrycode", string.Empty)))
        {
            Getcounty();
        }
        else
        {
            m_sprCountryICon.spriteName = TPlayerPrefs.GetString("countrycode", string.Empty);
            string countryName = DHCountry.GetCountryName(TPlayerPrefs.GetString("countrycode", string.Empty));
            TPlayerPrefs.SetString("countryName", countryName);
            m_uiCountryNameTxt.text =  TPlayerPrefs.GetString("countryName", string.Empty);
        }
    }
    //--------------------------------------------------------------------------------------------
    void Getcounty()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Afrikaans:
                TPlayerPrefs.SetString("countrycode", "ZAF");
                break;
            case SystemLanguage.Arabic:
                TPlayerPrefs.SetString("countrycode", "BHR");
                break;
            case SystemLanguage.Basque:
                TPlayerPrefs.SetString("countrycode", "ESP");
                break;
            case SystemLanguage.Belarusian:
                TPlayerPrefs.SetString("countrycode", "BLR");
                break;
            case SystemLanguage.Bulgarian:
                TPlayerPrefs.SetString("countrycode", "BLR");
                break;
            case SystemLanguage.Catalan:
                TPlayerPrefs.SetString("countrycode", "AGO");
                break;
            case SystemLanguage.Chinese:
                TPlayerPrefs.SetString("countrycode", "HKG");
                break;
            case SystemLanguage.Czech:
                TPlayerPrefs.SetString("countrycode", "CZE");
                break;
            case SystemLanguage.Danish:
                TPlayerPrefs.SetString("countrycode", "DNK");
                break;
            case SystemLanguage.Dutch:
                TPlayerPrefs.SetString("countrycode", "NLD");
                break;
            case SystemLanguage.English:
                TPlayerPrefs.SetString("countrycode", "USA");
                break;
            case SystemLanguage.Estonian:
            case SystemLanguage.Faroese:
            case SystemLanguage.Finnish:
                TPlayerPrefs.SetString("countrycode", "FIN");
                break;
            case SystemLanguage.French:
                TPlayerPrefs.SetString("countrycode", "FRA");
                break;
            case SystemLanguage.German:
                TPlayerPrefs.SetString("countrycode", "DEU");
                break;
            case SystemLanguage.Greek:
                TPlayerPrefs.SetString("countrycode", "GRC");
                break;
            case SystemLanguage.Hebrew:
                TPlayerPrefs.SetString("countrycode", "IND");
                break;
            case SystemLanguage.Hungarian:
                TPlayerPrefs.SetString("countrycode", "HUN");
                break;
            case SystemLanguage.Icelandic:
                TPlayerPrefs.SetString("countrycode", "ISL");
                break;
            case SystemLanguage.Indonesian:
                TPlayerPrefs.SetString("countrycode", "IDN");
                break;
            case SystemLanguage.Italian:
                TPlayerPrefs.SetString("countrycode", "ITA");
                break;
            case SystemLanguage.Japanese:
                TPlayerPrefs.SetString("countrycode", "JPN");
                break;
            case SystemLanguage.Korean:
                TPlayerPrefs.SetString("countrycode", "KOR");
                break;
            case SystemLanguage.Latvian:
                TPlayerPrefs.SetString("countrycode", "LVA");
                break;
            case SystemLanguage.Lithuanian:
                TPlayerPrefs.SetString("countrycode", "LTU");
                break;
            case SystemLanguage.Norwegian:
                TPlayerPrefs.SetString("countrycode", "NOR");
                break;
            case SystemLanguage.Polish:
                TPlayerPrefs.SetString("countrycode", "POL");
                break;
            case SystemLanguage.Portuguese:
                TPlayerPrefs.SetString("countrycode", "PRT");
                break;
            case SystemLanguage.Romanian:
                TPlayerPrefs.SetString("countrycode", "ROU");
                break;
            case SystemLanguage.Russian:
                TPlayerPrefs.SetString("countrycode", "RUS");
                break;
            case SystemLanguage.SerboCroatian:
                TPlayerPrefs.SetString("countrycode", "SRB");
                break;
            case SystemLanguage.Slovak:
                TPlayerPrefs.SetString("countrycode", "SVK");
                break;
            case SystemLanguage.Slovenian:
                TPlayerPrefs.SetString("countrycode", "SVN");
                break;
            case SystemLanguage.Spanish:
                TPlayerPrefs.SetString("countrycode", "ESP");
                break;
            case SystemLanguage.Swedish:
                TPlayerPrefs.SetString("countrycode", "SWE");
                break;
            case SystemLanguage.Thai:
                TPlayerPrefs.SetString("countrycode", "THA");
                break;
            case SystemLanguage.Turkish:
                TPlayerPrefs.SetString("countrycode", "TUR");
                break;
            case SystemLanguage.Ukrainian:
                TPlayerPrefs.SetString("countrycode", "UKR");
                break;
            case SystemLanguage.Vietnamese:
                TPlayerPrefs.SetString("countrycode", "VNM");
                break;
            default:
                TPlayerPrefs.SetString("countrycode", "USA");
                break;
        }
        m_sprCountryICon.spriteName = TPlayerPrefs.GetString("countrycode", string.Empty);
        string countryName = DHCountry.GetCountryName(TPlayerPrefs.GetString("countrycode", string.Empty));
        TPlayerPrefs.SetString("countryName", countryName);
        m_uiCountryNameTxt.text =  TPlayerPrefs.GetString("countryName", string.Empty);
    }
    //-----------------------------------------------------------------------
    void SelectCountryBtn()
    {
        m_objNationCodeList.SetActive(true);
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
    }
    //-----------------------------------------------------------------------
    void OnExit_NationPP()
    {
        SetNation();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_objNationCodeList.SetActive(false);
    }
    //-----------------------------------------------------------------------
    void SelectCountry(string strCode)
    {
        m_objUICountry.GetComponent<DHUIGrid_CountryCode>().SetSelectCountry(strCode);
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
    }

    void OnNation_Right()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        Chapter_Index++;
        if( Chapter_Index >= DHGlobal.Instance.g_iUIGridCount)
            Chapter_Index = DHGlobal.Instance.g_iUIGridCount;

        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
        m_iuCounttext.text = "(" + Chapter_Index + "/"  + DHGlobal.Instance.g_iUIGridCount + ")";
        Vector3 pos = new Vector3(0,ChapterPosition[Chapter_Index - 1],0);
        SpringPanel.Begin (m_UIGridPannel, pos, 5.0f);
    }
    void OnNation_Left()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        Chapter_Index--;
        if( Chapter_Index <= 1)
            Chapter_Index = 1;

        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
        m_iuCounttext.text = "(" + Chapter_Index + "/"  + DHGlobal.Instance.g_iUIGridCount + ")";
        Vector3 pos = new Vector3(0,ChapterPosition[Chapter_Index - 1],0);
        SpringPanel.Begin (m_UIGridPannel, pos, 5.0f);
    }
    //-----------------------------------------------------------------------
    void OnGuestLogin()
    {
        TPlayerPrefs.SetInt("UseLogin", 0);
        m_objLogInPopUp.SetActive(false);
        OnEnterCharacterName();
    }
    //-----------------------------------------------------------------------
    void OnNextTime()
    {
        m_objVersionChkPopup.SetActive(false);
    }
    //-----------------------------------------------------------------------
    void OnUpdate()
    {
        Debug.Log("===1===" + DHGlobal.Instance.dicBundleList["update_ios_url"]);
        Debug.Log("===3===" + DHGlobal.Instance.dicBundleList["update_aos_url"]);
        Application.OpenURL((string)DHGlobal.Instance.dicBundleList["update_aos_url" ]);

        m_objVersionChkPopup.SetActive(false);
    }
    void OnLoginPopUp_OtherPlayers()
    {
        string name = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
        Debug.Log("name>>>>>>>>>>>" + name);
        if(string.IsNullOrEmpty(name))
        {
            m_uilbSelectedCharacter1.text = "Empty";
            m_guiCharacterName.enabled = true;
            m_guiCharacterName.text = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
            m_sprSelectedCharacter1.enabled = false;
            m_objDeleteSlotPopup.SetActive(false);
            m_objDeleteButton.SetActive(false);
            OnGoogleLogin();
        }
        else
        {
            OnSelectedCharacter1();             
        }
        Invoke("OnSnd", 0.2f);
    }
    void OnLoginPopUp_Warror()
    {
        string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        if(string.IsNullOrEmpty(name))
        {
            m_guiCharacterName.enabled = true;
            m_guiCharacterName.text = name;
            m_uilbSelectedCharacter1.text = "Empty";
            m_sprSelectedCharacter1.enabled = false;
            m_objDeleteSlotPopup.SetActive(false);
            m_objDeleteButton.SetActive(false);
            OnGoogleLogin();
        }
        else
        {
            OnSelectedCharacter1();
        }
        Invoke("OnSnd", 0.2f);
    }

    void OnEnterCharacterName()
    {
        m_LoadingData.SetActive(false);

        string name = null;
        if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        }
        else
        {
            name  = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
        }
        if(string.IsNullOrEmpty(name))
        {
            m_guiCharacterName.enabled = true;
            m_guiCharacterName.text = name;
            m_uilbSelectedCharacter1.text = "Empty";
            m_sprSelectedCharacter1.enabled = false;
            m_objLogInPopuP.SetActive(true);       
            m_objDeleteSlotPopup.SetActive(false);
            m_objDeleteButton.SetActive(false);
        }
        else
        {
            OnSelectedCharacter1();                
        }

        Invoke("OnSnd", 0.2f);
    }
    void OnMessage(object obj)
    {
        string strReceivedObj = (string)obj;

        nCount++;
        if(strReceivedObj == "LOAD_DATA")
        {
            m_bloadingworking = false;
            OnEnterCharacterName();
            OnUpdateCondition(); 

            int igem = TPlayerPrefs.GetEncryptGem();
            m_uiCurrentGem.text = igem.ToString();
        }
        else if(strReceivedObj == "DATA_LOAD_FAIL")
        {
            m_bloadingworking = false;
            StartCoroutine("OnLoadDataFail");
        }
        else if(strReceivedObj == "LOADING" )
        {
            StartCoroutine("IELoading");
        }
        else if(strReceivedObj == "CHECKING_DATA")
        {
            m_bLoadOnceTime = true;
            StartCoroutine("IEChecking");
        }
    }
    //-----------------------------------------------------------------------
    IEnumerator IEChecking()
    {
        m_objConnect.SetActive(true);

        while(!m_bLoadOnceTime && m_objConnect.activeInHierarchy)
        {
            OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);             
            m_objConnect.GetComponent<UILabel>().text = "Connecting .";
            yield return new WaitForSeconds(1.5f);

            OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);             
            m_objConnect.GetComponent<UILabel>().text = "Connecting ..";
            yield return new WaitForSeconds(1.5f);

            OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);             
            m_objConnect.GetComponent<UILabel>().text = "Connecting ...";
            yield return new WaitForSeconds(1.5f);

            OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);             
            m_objConnect.GetComponent<UILabel>().text = "Connecting ..";
            yield return new WaitForSeconds(1.5f);   
        }
        m_objConnect.SetActive(false);
        yield return new WaitForSeconds(1.0f);
        m_objConnect.SetActive(false);
    }
    //--------------------------------------------------------------------
    IEnumerator IELoading()
    {
        m_objConnect.SetActive(false);
        m_bloadingworking = true;
        m_bLoadOnceTime = true;
        m_LoadingData.SetActive(true);
        float  fTime = Time.time + 2.0f;
        while(m_bloadingworking && fTime - Time.time > 0)
        {
            yield return new WaitForEndOfFrame();
        }
        m_objConnect.SetActive(false);
        m_LoadingData.SetActive(false);
        m_bloadingworking = false;
        OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
    }
    //--------------------------------------------------------------------
    IEnumerator OnLoadDataFail()
    {
        m_LoadingData.SetActive(false);
        m_bNoTouchScreen = true;
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_objLoadingFailPopup.SetActive(true);
        OnAsPopUpShow(false);
        m_objLoadingFailPopup.GetComponent<DHExitgamePopUp>().OnSetText(m_LobbyLoadText.GetList(eLobby.Notic),
                                                                        m_LobbyLoadText.GetList(eLobby.LOAD_DATA_FAIL),
                                                                        m_LobbyLoadText.GetList(eLobby.OK));
        float fTime = Time.time + 0.6f;
        while(m_objLoadingFailPopup.GetComponent<DHExitgamePopUp>().m_animation.isPlaying && fTime - Time.time > 0)
        {
            yield return new WaitForEndOfFrame();
        }
    }
    //-----------------------------------------------------------------------
    // SetupInit Enquipment
    //-----------------------------------------------------------------------
    void OnUpdateCondition()
    {
        DHGlobal.Instance.RestUpdate();
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR) {
        m_PlayerEquiptment.SetEquipment();
        }
        OnCheckPet();
    }
    //-----------------------------------------------------------------------
    // Check weather the pet has joined the party
    //-----------------------------------------------------------------------
    private void OnCheckPet()
    {
        foreach(Transform child in m_CurrentPet)
        {
            if(child != null)
                Destroy(child.gameObject);
        }

        DHGlobal.Instance.g_bPetJoin = false;
        if(DHGlobal.Instance.PetStoreSlot.Count > 0)
        {
            for(int i = 0 ; i < DHGlobal.Instance.PetStoreSlot.Count ; ++i)
            {
               if(DHGlobal.Instance.PetStoreSlot[i].bSelectedParty)
                {   
                    DHGlobal.Instance.g_bPetJoin = true;
                    DHGlobal.Instance.g_PetCurentIndex = i;
                    string Name =  DHGlobal.Instance.PetStoreSlot[i].Ui_Prefabe_Name;
                    GameObject Pets = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Pets/" + Name), Vector3.zero, 
                            Quaternion.identity);
                    Pets.transform.parent = m_CurrentPet;
                    Pets.transform.localPosition = Vector3.zero;

                    if(Name.Contains("eagle")){
                        Pets.transform.localPosition = Vector3.zero;
                        Pets.transform.localRotation = Quaternion.Euler(0, 45, 0);
                    }else if(Name.Contains("owl")){
                        Pets.transform.localPosition = Vector3.zero;
                        Pets.transform.localRotation = Quaternion.Euler(0, 45, 0);
                        
                    }else if(Name.Contains("crow")){
                        Pets.transform.localPosition = Vector3.zero;
                        Pets.transform.localPosition = new Vector3(0.0f, -1.0f, 0.0f);
                        Pets.transform.localRotation = Quaternion.Euler(0, 35, 0);
                    }else{
                        Pets.transform.localPosition = Vector3.zero;
                        Pets.transform.localRotation = Quaternion.identity;
                    }
                    break;
                }
            }
        }
    }
    //-----------------------------------------------------------------------
    // show my google profile picture
    //-----------------------------------------------------------------------
    private void OnShowMyGoogleImage()
    {
        if(Social.localUser.authenticated)
        {
            m_uiGooglePlus.text = "Sign Out";
            if (Social.localUser.image != null) 
            {
                m_texture2d.mainTexture = Social.localUser.image;
            } 
            else 
            {

            }

        }
        else
        {
            m_uiGooglePlus.text = "Authenticate need";
        }
    }
    void GooglePlus()
    {

    }
    void GoogleShowList()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_bShowList = true;

    }
    void GoogleCloseList()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_bShowList = false;
    }
    void OpenGoogleAchieve()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        DHGlobal.Instance.ShowAchievementsUI();
    }
    void OpenGooglLeaderBoard()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        DHGlobal.Instance.ShowLeaderboardUI();
    }
    //--------------------------------------------------------------------
    void LateUpdate()
    {
        bool bAuthenticating = DHGlobal.Instance.Authenticating;
        bool bAuthenticated = DHGlobal.Instance.Authenticated;
        if(bAuthenticating)
        {
            m_uiGooglePlus.text = "Signing in and loading your progress...";
            if(!m_PassOncetimeA)
            {
                m_objLogInPopuP.SetActive(false);
                m_PassOncetimeA = true;
            }
            m_objGoogleNOTLogin.SetActive(true);
            m_objShowGoogleList.SetActive(false);
            m_objGoogCloseLogIn.SetActive(false);
        }
        else if(bAuthenticated)
        {
            m_uiGooglePlus.text = Social.localUser.userName; 
            if(!m_bShowList)
            {
                m_objGoogleNOTLogin.SetActive(false);
                m_objShowGoogleList.SetActive(false);
                m_objGoogCloseLogIn.SetActive(true);
            }
            else
            {
                m_objGoogleNOTLogin.SetActive(false);
                m_objShowGoogleList.SetActive(true);
                m_objGoogCloseLogIn.SetActive(false);
            }

            if(!m_PassOncetime)
           {
                m_objLogInPopuP.SetActive(false);
                m_PassOncetime = true;
            }
            if(!m_objloadSlot.activeInHierarchy)
            {
                m_objloadSlot.SetActive(true);
            }
        }
        else
        {
            m_uiGooglePlus.text = "Sign in to unlock achievements, post scores\n";
        }
    }
    void OnSnd()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
    }
    void OnSelectedCharacter1()
    {
        if(TPlayerPrefs.GetInt("UseLogin",0) == 1)
        {
            DHGlobal.Instance.Authenticate();
        }

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            m_uilbSelectedCharacter1.text = TPlayerPrefs.GetString("PlayerName", string.Empty);
            m_guiCharacterName.enabled = true;
            m_guiCharacterName.text =  TPlayerPrefs.GetString("PlayerName", string.Empty);
        }
        else
        {
            m_uilbSelectedCharacter1.text = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
            m_guiCharacterName.enabled = true;
            m_guiCharacterName.text =  TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
        }

        m_sprSelectedCharacter1.enabled = true;
        m_objDeleteButton.SetActive(true);
        m_uiInputYourName.text = m_LobbyLoadText.GetList(eLobby.InputYouChrNameHere).Replace("\\n", "\n");
        m_objLogInPopuP.SetActive(false);

        if(string.IsNullOrEmpty(TPlayerPrefs.GetString ("UserId", string.Empty)))
        {
            if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            {
                if( !string.IsNullOrEmpty( TPlayerPrefs.GetString("PlayerName", string.Empty) ))
                {
                    var strNaticeId = DHGlobal.NativeId().Substring(0, 5);
                    var iRandomNUm1 = UnityEngine.Random.Range(0, 18);
                    var iRandomNUm2 = UnityEngine.Random.Range(0, 16);
                    var iRandomNUm3 = UnityEngine.Random.Range(1, 99999);

                    string nameFirst01 = nameFirst[iRandomNUm1];
                    string nameMidEnd01 = nameMidEnd[iRandomNUm2];
                    string strInitName = "u" + iRandomNUm3 + nameFirst01 + nameMidEnd01 + strNaticeId;

                    TPlayerPrefs.SetString("UserId", strInitName);

                    if(TPlayerPrefs.GetEncryptGem() > 5000 || TPlayerPrefs.GetEncryptGold() > 100000 || ObscuredPrefs.GetInt("p_lv_" + (int)0) > 30)
                    {
                        DHNotificationCenter.instance.PostNotification("SendCheatuser", true);
                    }
                }
            }            
            if(DHGlobal.g_CurrentPlayerIndex ==  PLAYER.FEMALE_ARCHER)
            {
                if( !string.IsNullOrEmpty( TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty) ))
                {
                    var strNaticeId = DHGlobal.NativeId().Substring(0, 5);
                    var iRandomNUm1 = UnityEngine.Random.Range(0, 18);
                    var iRandomNUm2 = UnityEngine.Random.Range(0, 16);
                    var iRandomNUm3 = UnityEngine.Random.Range(1, 99999);

                    string nameFirst01 = nameFirst[iRandomNUm1];
                    string nameMidEnd01 = nameMidEnd[iRandomNUm2];
                    string strInitName = "u" + iRandomNUm3 + nameFirst01 + nameMidEnd01 + strNaticeId;

                   TPlayerPrefs.SetString("UserId", strInitName);

                       if(TPlayerPrefs.GetEncryptGem() > 5000 || TPlayerPrefs.GetEncryptGold() > 100000 || ObscuredPrefs.GetInt("p_lv_" + (int)0) > 30)
                    {
                        DHNotificationCenter.instance.PostNotification("SendCheatuser", true);
                    }
                }
            }
        }

    }
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player npObj = new Noti_Player();
        npObj.player = this.gameObject;
        npObj.playerEvent = DHPlayerEvent.Create(EventType);
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", npObj);
    }
    void GotoVilleage()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        if(m_bNoTouchScreen == true)
            return;

        string name = null;
        if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        }
        else
        {
            name  = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
        }

        if(string.IsNullOrEmpty(name) || name.Length < 3 || name.Length > 20)
        {
            m_guiCharacterName.enabled = false;
            m_uilbSelectedCharacter1.text = "Empty";
            m_sprSelectedCharacter1.enabled = false;
            m_objLogInPopuP.SetActive(true);
            OnAsPopUpShow(false);
        }
        else
        {
            if(TPlayerPrefs.GetBool("black_list", false))
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("FraudScene");
            }
            else
            {
                SendDataAndGotoTown();
            }
        }

    }
    void SendDataAndGotoTown()
    {
        if(DHGlobal.g_CurrentPlayerIndex ==  PLAYER.FEMALE_ARCHER)
        {
            DHGlobal.m_PrevLoadingSceneName = SceneManager.GetActiveScene().name;
            DHGlobal.m_LoadingSceneName = "DHTown_";
        }
        else
        {
            DHGlobal.m_PrevLoadingSceneName = SceneManager.GetActiveScene().name;
            if(TPlayerPrefs.GetBool("tutor_Intro", false))
            {
                DHGlobal.m_LoadingSceneName     = "DHTown_";
            }
            else
            {
                DHGlobal.m_LoadingSceneName     = "DHIntroScene";
                TPlayerPrefs.Save();
            }
        }

        UnityEngine.SceneManagement.SceneManager.LoadScene("DHLoaderScene");
    }
    void BTN_GameOption()
    {
        if(m_bNoTouchScreen == true)
            return;

        m_bNoTouchScreen = true;
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_NotReadyPopUp.SetActive(true);
    }
    void BTN_GameInfo()
    {
        if(m_bNoTouchScreen == true)
            return;

        m_bNoTouchScreen = true;
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_NotReadyPopUp.SetActive(true);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (m_objNationCodeList.activeInHierarchy)
            {
                OnExit_NationPP();
            }
            else if (GetComponent<Share>().m_ShowSharePhoto.activeInHierarchy)
            {
                OnShareExit();
            }
            else if(m_objLogInPopUp.activeInHierarchy)
            {
                OnGuestLogin();
            }
            else if(m_objLogInPopuP.activeInHierarchy)
            {
                OnExitInputLogIn();
            }
            else if(m_objLoginCheckPopup.activeInHierarchy)  
            {
                OnExitInputLogIn();
            }
            else if(m_objVersionChkPopup.activeInHierarchy)  
            {
                OnNextTime();
            }
            else if(m_objWrongCharacterPopup.activeInHierarchy)  
            {
                WrongCharecterOK();
            }
            else if(m_objDeleteSlotPopup.activeInHierarchy)  
            {
                NoDelete_Cancel();
            }
            else if(m_objLoadingFailPopup.activeInHierarchy)
            {
                OnExitPopUp();
            }
            else
            {
                if(!DHGlobal.Instance.m_bGameExit)                
                    OnExitGame();
                else
                    OnExitPopUp();
            }
        }
    }
    //-----------------------------------------------------------------------
	void OnExitInputLogIn()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_objLogInPopuP.SetActive(false);
		m_objLoginCheckPopup.SetActive(false);
		OnAsPopUpShow(true);
	}
    //-----------------------------------------------------------------------
    IEnumerator OnQuitGame()
    {
        m_bNoTouchScreen = true;
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_NotReadyPopUp.SetActive(true);
        OnAsPopUpShow(false);
        m_NotReadyPopUp.GetComponent<DHExitgamePopUp>().OnSetText(m_LobbyLoadText.GetList(eLobby.Notic),
                                                                  m_LobbyLoadText.GetList(eLobby.EXIT_CONTENT),
                                                                  m_LobbyLoadText.GetList(eLobby.OK));
        float fTime = Time.time + 0.6f;
        while(m_NotReadyPopUp.GetComponent<DHExitgamePopUp>().m_animation.isPlaying && fTime - Time.time > 0)
        {
            yield return new WaitForEndOfFrame();
        }
    }
    //-----------------------------------------------------------------------
    void OnExitGame()
    {
        if(m_bNoTouchScreen == true)
            return;

        DHGlobal.Instance.m_bGameExit = true;
        StartCoroutine("OnQuitGame");
    }
    //-----------------------------------------------------------------------
    void OnExitPopUp()
    {
        m_objLoadingFailPopup.SetActive(false);
        m_bNoTouchScreen = false;
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_NotReadyPopUp.SetActive(false);
        OnAsPopUpShow(true);
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
        DHGlobal.Instance.m_bGameExit = false;
    }
    //-----------------------------------------------------------------------
    void ShowNotReadyPopUp()
    {
        m_bNoTouchScreen = true;
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_NotReadyPopUp.SetActive(true);
        OnAsPopUpShow(false);
    }
    //-----------------------------------------------------------------------
    public bool checkUnicode(string argStr)
    {
        var textValue = argStr.ToCharArray();
        for(int i = 0; i < textValue.Length ; ++i)
        {
            if(textValue[i] < 0  || textValue[i] > 127 || textValue[i] == 10)
            {
                return false;
            }
        }
        return true;
    }
    public void GetLogInNameOK()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        UIInput input = m_objlLoginName.GetComponent<UIInput>();  
        string newLogInName = input.label.text;
        Debug.Log("newLogInName>>>>>>>>" + newLogInName.Length + "DHGlobal.Instance.g_eLangugage:" + DHGlobal.Instance.g_eLangugage);

        m_objLogInPopuP.SetActive(false);

        if(DHGlobal.Instance.g_eLangugage == eLangugage.ENGLISH)
        {
            if(!checkUnicode(newLogInName))
            {
                m_objWrongCharacterPopup.SetActive(true);
                input.value = string.Empty;
                input.isSelected = true;
                OnAsPopUpShow(false);
                return;
            }
    	    else if( newLogInName.Length < 3 || newLogInName.Length > 20)
    	    {
    	        m_objWrongCharacterPopup.SetActive(true);
                input.value = string.Empty;
                input.isSelected = true;
                OnAsPopUpShow(false);
                return;
    	    }
        }
        else
        {
            Debug.Log("newLogInName.Length:" + newLogInName.Length);
            if(newLogInName.Length < 3 || newLogInName.Length > 20)
            {
                m_objWrongCharacterPopup.SetActive(true);
                input.value = string.Empty;
                input.isSelected = true;
                OnAsPopUpShow(false);
                return;
            }
        }
        TypingName = newLogInName;
        StartCoroutine("OnNetwork_Id_Check", TypingName);
    }
    IEnumerator IELoadVersion()
    {
        string strUpdateUrl = null;
        DHGlobal.Instance.dicBundleList = new Dictionary<string, object>();
       
        strUpdateUrl = DHGlobal.Instance.GetURL(eURLMode.UPDATE_URL_LINK);
        Debug.Log("strUpdateUrl:" + strUpdateUrl);

        WWW www = new WWW(strUpdateUrl);
        float fTime = Time.time + 5;
        while(!www.isDone && fTime - Time.time > 0)
        {           
            yield return null;
        }    
        string jsonText = www.text;        
        DHGlobal.Instance.dicBundleList = UnityEngine.Advertisements.MiniJSON.Json.Deserialize(jsonText) as Dictionary<string, object>;
        foreach(var item in DHGlobal.Instance.dicBundleList.Keys)
        {
            Debug.Log(item);
        }

        if(www.error != null) 
        {
            Debug.Log(www.error);
        }
        www.Dispose();
    }
    IEnumerator OnNetwork_Id_Check(string Name)
    {
        yield return new WaitForEndOfFrame();

        WWWForm form = new WWWForm();
        form.AddField("name", Name);

        strUrl = DHGlobal.Instance.GetURL(eURLMode.LOBBY_ID_CHECK);

        WWW webRequest = new WWW( strUrl, form);

        float fTime = Time.time + 10.0f;
        m_objLoginCheckPopup_loading.SetActive(true);
        while(!webRequest.isDone && fTime - Time.time > 0)
        {
            yield return null;
        }
        m_objLoginCheckPopup_loading.SetActive(false);

        yield return webRequest;

        if (webRequest.error != null) 
        {
            Debug.Log("Add Rank Error: " + webRequest.error);
             m_eLoginCheck = eLoginCheck.GUEST_MODE;
        }
        else
        {
            Debug.Log("Success:" + webRequest.text);
            int NUM = int.Parse(webRequest.text);
            if(NUM == 0)
            {
                m_eLoginCheck = eLoginCheck.YOU_CAN_USE_THIS_ID;
          }
            else
            {
                m_eLoginCheck = eLoginCheck.THIS_ID_ALLEADY_USED;
            }
        }

        m_objLogInPopuP.SetActive(false);
        m_objLoginCheckPopup.SetActive(true);
        switch(m_eLoginCheck)
        {
            case eLoginCheck.YOU_CAN_USE_THIS_ID:
                m_objLoginCheckPopup.GetComponent<DHLoginCheckPopup>().OnShowMessage(m_LobbyLoadText.GetList(eLobby.Notic),
                                                                                           m_LobbyLoadText.GetList(eLobby.YOU_CANE_USE_ID).Replace("\\n", "\n"),
                                                                                           m_LobbyLoadText.GetList(eLobby.OK),false);
                break;
            case eLoginCheck.THIS_ID_ALLEADY_USED:
                m_objLoginCheckPopup.GetComponent<DHLoginCheckPopup>().OnShowMessage(m_LobbyLoadText.GetList(eLobby.Notic),
                                                                                           m_LobbyLoadText.GetList(eLobby.YOU_CAN_NOT_USE).Replace("\\n", "\n"),
                                                                                          m_LobbyLoadText.GetList(eLobby.OK),true);
                break;
            case eLoginCheck.GUEST_MODE:
                m_objLoginCheckPopup.GetComponent<DHLoginCheckPopup>().OnShowMessage(m_LobbyLoadText.GetList(eLobby.Notic),
                                                                                    m_LobbyLoadText.GetList(eLobby.JOIN_TO_GEUST_MODE).Replace("\\n", "\n"),
                                                                                    m_LobbyLoadText.GetList(eLobby.OK),false);
                break;
        }
        webRequest.Dispose();
    }
    void SuccessLogin()
    {
        switch(m_eLoginCheck)
        {
            case eLoginCheck.GUEST_MODE:
            case eLoginCheck.YOU_CAN_USE_THIS_ID:
                if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                {
                    TPlayerPrefs.SetString("PlayerName", TypingName);
                }
                else
                {
                    TPlayerPrefs.SetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, TypingName);
                }
                OnSelectedCharacter1();
                m_objLoginCheckPopup.SetActive(false);
                OnAsPopUpShow(true);
                break;
            case eLoginCheck.THIS_ID_ALLEADY_USED:
                m_objLogInPopuP.SetActive(true);
                m_objLoginCheckPopup.SetActive(false);
                break;
        }
    }
    void OnTouchSlot1()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
           string name = null;
        if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        }
        else
        {
            name  = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
        }

        if(string.IsNullOrEmpty(name))
        {
            m_guiCharacterName.enabled = false;
            m_uilbSelectedCharacter1.text = "Empty";
            m_sprSelectedCharacter1.enabled = false;
            m_objLogInPopuP.SetActive(true);
            
            m_uiInputYourName.text = m_LobbyLoadText.GetList(eLobby.InputYouChrNameHere).Replace("\\n", "\n");
        }
        else
        {
            OnSelectedCharacter1(); 
        }
    }
    void BTN_DeleteSlot()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        Debug.Log("Delete Slot");
        m_objDeleteSlotPopup.SetActive(true);
        OnAsPopUpShow(false);
    }
    void WrongCharecterOK()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_objLogInPopuP.SetActive(true);
        m_objWrongCharacterPopup.SetActive(false);
        OnAsPopUpShow(false);
    }
    void NoDelete_Cancel()
    {
        m_objDeleteSlotPopup.SetActive(false);
        OnAsPopUpShow(true);
    }
    void DeleteCheckedSlot()
    {
        if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            TPlayerPrefs.Delete_WarriorData();
            
        }
        else if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            TPlayerPrefs.Delete_ArcherData();
        }
        OnDeleteAllData();
        m_objDeleteSlotPopup.SetActive(false);
        m_objlLoginName.GetComponent<UIInput>().label.text = string.Empty;
        m_objlLoginName.GetComponent<UIInput>().isSelected = true;

        m_guiCharacterName.enabled = false;
        m_uilbSelectedCharacter1.text = "Empty";
        m_sprSelectedCharacter1.enabled = false;
        m_objDeleteButton.SetActive(false);
        OnAsPopUpShow(true);
        DHGlobal.Instance.RestUpdate();
        m_PlayerEquiptment.SetEquipment();
        OnCheckPet();   
        DHGlobal.Instance.SaveAllDataToCloude();   
    }
    void OnDeleteAllData()
    {

        if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            DHGlobal.Instance.AllDataClear();
        }
        else if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            DHGlobal.Instance.AllDataClear();
        }
    }
    void OnExitLogIn()
    {
        StartCoroutine("GameExit");
    }
    IEnumerator GameExit()
    {
        m_NotReadyPopUp.GetComponent<DHExitgamePopUp>().OnExitWorkingStart( m_LobbyLoadText.GetList(eLobby.EXIT_READY));
        OnApplicationPause(true);
        yield return new WaitForSeconds(1.5f);
        m_NotReadyPopUp.GetComponent<DHExitgamePopUp>().OnExitWorkingMid(m_LobbyLoadText.GetList(eLobby.EXIT_SAVE_DATA_START));
        yield return new WaitForSeconds(1f);
        m_NotReadyPopUp.GetComponent<DHExitgamePopUp>().OnExitWorkingEnd(m_LobbyLoadText.GetList(eLobby.EXIT_SAVE_DATA_END));
        yield return new WaitForSeconds(1f);
        Application.Quit();
    }
    void OnAsPopUpShow(bool isTrue)
    {
        m_objDeleteButton.GetComponent<BoxCollider>().enabled   = isTrue;
        m_objPlayButton.GetComponent<BoxCollider>().enabled     = isTrue;
        m_objEmptyButton.GetComponent<BoxCollider>().enabled    = isTrue;
    }
}
