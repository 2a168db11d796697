/*
 * Holds the game's shared state in a singleton: the active character, its gear, mailbox, pet and
 * experience data loaded from and saved to TPlayerPrefs, scene-routing names, menu and shop flags,
 * and RevMob banner, fullscreen and video ads. The constructor allocates the data containers,
 * restores the selected character when either setup flag is stored, and keeps the screen awake. It
 * then sets the language, builds the static CSV pool and runs RestUpdate before starting the ad
 * session. RestUpdate rebuilds the per-character containers, loads saved gear only for a character
 * whose setup flag is already true, and then sets that flag. SaveDataAll, SaveAllDataToCloude and
 * SaveAllDataToCloudeUI all go through OnSaveDataBase, which writes the current character's data
 * and pauses the stamina and mission timers.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SocialPlatforms;


public partial class DHGlobal : SingltonBase<DHGlobal>
{


    /// <summary>
    /// RewardedVideoCompleted switches on this state and handles only NONE, so in the FRAEND_HELP
    /// state a completed rewarded video is just logged.
    /// </summary>
    public enum eRevMovState
    {
        NONE, FRAEND_HELP
    }


    /// <summary>
    /// Chooses what RewardedVideoCompleted does after a rewarded video finishes. It starts at NONE.
    /// </summary>
    public eRevMovState g_eRevMovState = eRevMovState.NONE;

    /// <summary>
    /// These ad objects are cached between calls. The coroutines create one only while it is null
    /// and reuse it once set. AdDidReceive and RewardedVideoLoaded show rewardedVideo whenever it
    /// is non-null.
    /// </summary>
    public RevMobFullscreen rewardedVideo;
    public RevMobFullscreen video;
    public RevMobFullscreen fullscreen;
    /// <summary>
    /// Created in HeyZapInitilize before the "noadsok" check, so the session exists even when ads
    /// are turned off. The banner show method does nothing while it is null.
    /// </summary>
    public RevMob revmob;
    /// <summary>
    /// One banner shared by both hide methods. Null means no banner is on screen, and only then
    /// will OnTopLeftBannerShow create a new one.
    /// </summary>
    RevMobBanner revmob_banner;
    /// <summary>
    /// Written by ShowInterstitialAd and ShowHZVideoAd from their argument.
    /// </summary>
    public eHeyzapState g_eHeyZapState;


    public bool m_bPassAds = false;

    public float g_gZooomCam = 0;
    /// <summary>
    /// Keyed by platform name and passed whole to RevMob.Start in HeyZapInitilize.
    /// </summary>
    public static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string>
     {
         {"Android", "YOUR_REVMOB_ANDROID_APP_ID"},
         {"IOS", "YOUR_REVMOB_IOS_APP_ID"},
     };



    public int SKILL_MAX_DAMAGE_100 = 100;
    public int SKILL_MAX_DAMAGE_150 = 150;
    public int MAX_PLAYER_LV = 120;
    public int MAX_ANIMAL_LV = 120;


    public int BUNDLE_VERSION = 5;

    public bool g_bRiderPetOrNot = false;
    public bool g_bAttackByWarriorOrNot = false;

    public bool g_bYouAreMaster = false;

    public eMode g_eStageGameMode = eMode.NORMAL;

    public float m_SoundVolmn_BGM = 1.0f;
    public float m_SoundVolmn_EFF = 0.35f;


    public int MaxDisplay = 30;

    public eParts g_m_eParts;
    public bool bCritial = false;


    public float m_fHealerHealthGauge = 1.0f;
    public int g_BossStageIndex = 1;


    /// <summary>
    /// Static, so these scene names are shared by every instance. RewardedVideoCompleted writes the
    /// previous and next scene here before it loads the short loader scene.
    /// </summary>
    public static string m_LoadingSceneName = null;
    public static string m_PrevLoadingSceneName = null;
    public static string m_BackToSceneName = null;
    public static bool m_bJustBackOut = false;
    public Dictionary<string, object> dicBundleList = new Dictionary<string, object>();


    public float g_x = 1f;

    public eGameMode g_eGameMode = eGameMode.SINGLE;
    public eGameMode g_ePrevGameMode = eGameMode.SINGLE;
    public int m_iGameLevel = 1;
    public int MAX_PLAYER_COUNT = 2;
    public bool m_bpetDie = false;
    public int g_dfLevel = 1;
    public int m_iGraphicLv = 3;
    public bool g_bRiderOn = false;
    public GameState g_GameState = GameState.READY_GO;
    public TOWN_POS m_eTownPos;


    public bool m_bChatOn = false;


    public bool m_bGameExit = false;


    public bool m_bWhileWind = false;


    public bool m_bPVPWhileWind = false;


    public float DivHP = 100.0f;


    public int g_iGearTotalCount = 30;
    public bool bDelayTime = false;
    public bool m_bPressDefenseBtn = false;


    public bool m_bUnBeatableMode = false;
    public bool m_bInvincibleState = false;


    public string m_NextChapterOpenName;


    public int m_CountOfMonsterKill;


    public int m_CountOfReset;

    public bool m_bRoll = false;


    /// <summary>
    /// Static and built only while null by LoadCSVData, so the CSV tables load once per process no
    /// matter how many times the constructor runs.
    /// </summary>
    public static DHCSVDataPool s_ScriptCSVPool;
    public bool g_bPHOTON_MULTIPLAY = false;

    /// <summary>
    /// The order matters here. Containers are allocated first, then the stored setup flags decide
    /// whether the saved character choice is used, and RestUpdate later re-reads those flags and
    /// rebuilds the containers. For example, if neither "ON_SETUP" nor "g_bSetupArcher" is true,
    /// any stored "selectedPlayer" is ignored and the warrior is used.
    /// </summary>
    public DHGlobal()
    {
        m_bpetDie = false;
        MAX_PLAYER_LV = 120;
        MAX_ANIMAL_LV = 120;

        if (g_CharactorInfo == null)
        {
            g_CharactorInfo = new CharactorInfo();
        }


        if (g_MailBoxList == null)
        {
            g_MailBoxList = new MailBoxList();
        }


        if (g_Aquired_SlotList == null)
        {
            g_Aquired_SlotList = new Aquired_SlotList();
        }


        if (PetStoreSlot == null)
        {
            PetStoreSlot = new List<Pet>();
        }


        g_bSetUpDone = TPlayerPrefs.GetBool("ON_SETUP", false);
        g_bSetupArcher = TPlayerPrefs.GetBool("g_bSetupArcher", false);


        if (g_bSetUpDone == true || g_bSetupArcher == true)
        {
            // Restores the last chosen character when either character has been set up. It falls
            // back to the warrior when "selectedPlayer" is missing.
            g_CurrentPlayerIndex = (PLAYER)TPlayerPrefs.GetInt("selectedPlayer", (int)PLAYER.WARRIOR);
        }
        else
        {
            g_CurrentPlayerIndex = PLAYER.WARRIOR;
        }


        // Replaces the "[AUTO_SAVED]" field initializer value.
        mAutoSaveName = "Autosaved";

        g_bYouAreMaster = false;



        // Stops the device screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;

        g_bRiderOn = false;
        SetLanguage();
        // The CSV pool is built before RestUpdate, so the reset and load steps run after the
        // static tables exist.
        LoadCSVData();
        RestUpdate();

        HeyZapInitilize();
    }

    void OnHeyZapBroad(string adState, string adTag, string From)
    {

    }

    /// <summary>
    /// Starts the RevMob session in every case, then creates the banner only when the "noadsok"
    /// preference is false.
    /// </summary>
    void HeyZapInitilize()
    {
        revmob = RevMob.Start(REVMOB_APP_IDS, "DHGLobal");
        if (TPlayerPrefs.GetBool("noadsok", false))
            return;

        OnLoadBanner();
    }

    /// <summary>
    /// Hides and drops the one shared banner. It does the same as OnBottmeLeftBannerHide, so either
    /// call removes the banner wherever it was placed.
    /// </summary>
    public void OnTopLeftBannerHide()
    {
        if (revmob_banner != null)
        {
            revmob_banner.Hide();
            revmob_banner = null;
        }
    }

    public void OnBottmeLeftBannerHide()
    {
        if (revmob_banner != null)
        {
            revmob_banner.Hide();
            revmob_banner = null;
        }
    }

    /// <summary>
    /// Does nothing when ads are turned off or a banner is already showing. It also does nothing
    /// before HeyZapInitilize has created the session.
    /// </summary>
    public void OnTopLeftBannerShow()
    {
        if (TPlayerPrefs.GetBool("noadsok", false))
            return;

        if (revmob != null && revmob_banner == null)
        {
            // Places a 922 by 137 banner at the top, with x set to half the screen width minus 389
            // using integer division. For example, on a 1920-wide screen x = 960 - 389 = 571.
            revmob_banner = revmob.CreateBanner(RevMob.Position.TOP, Screen.width / 2 - 389, 0, 922, 137);
            revmob_banner.Show();
        }
    }

    public void OnBottmeLeftBannerShow()
    {
    }

    public void InterstitialAdHeyzap(eHeyzapState IneHeyzapState)
    {
        if (TPlayerPrefs.GetBool("noadsok", false))
            return;
    }

    public void ShowInterstitialAd(eHeyzapState IneHeyzapState)
    {
        g_eHeyZapState = IneHeyzapState;
    }

    public void ShowHZVideoAd(eHeyzapState IneHeyzapState)
    {
        g_eHeyZapState = IneHeyzapState;
    }

    public void OnHideBanner()
    {
        if (TPlayerPrefs.GetBool("noadsok", false))
            return;
    }

    public void HeyZap_Destroy()
    {
        if (TPlayerPrefs.GetBool("noadsok", false))
            return;
    }



    public void OnBannerShow(string CUSTOM_POSITION)
    {
        if (TPlayerPrefs.GetBool("noadsok", false))
            return;
    }

    /// <summary>
    /// Tries to create the rewarded video once, then retries once per frame for about two seconds
    /// of game time while creation returns null. If it is still null after that window, nothing is
    /// shown.
    /// </summary>
    public IEnumerator rewardedVideoRevMob()
    {
        if (rewardedVideo == null)
            rewardedVideo = revmob.CreateRewardedVideo();

        // Deadline for the retry loop. The loop ends when Time.time passes it or when a video
        // object exists.
        float ftime = Time.time + 2f;
        while (ftime - Time.time > 0 && rewardedVideo == null)
        {
            rewardedVideo = revmob.CreateRewardedVideo();
            yield return new WaitForEndOfFrame();
        }

        if (rewardedVideo != null)
            rewardedVideo.ShowRewardedVideo();

    }

    /// <summary>
    /// Obeys "noadsok". With ads on, it creates the fullscreen ad with up to two seconds of
    /// per-frame retries and shows it. A fullscreen object that was already cached skips the loop
    /// and is shown at once, with no wait.
    /// </summary>
    public IEnumerator CreateFullscreenButtons()
    {
        if (!TPlayerPrefs.GetBool("noadsok", false))
        {

            float ftime = Time.time + 2f;
            while (ftime - Time.time > 0 && fullscreen == null)
            {
                if (revmob != null)
                    fullscreen = revmob.CreateFullscreen();
                yield return new WaitForEndOfFrame();
            }

            if (fullscreen != null)
                fullscreen.Show();
        }
        else
        {
            // With ads turned off, waits one frame and shows nothing.
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Uses the same create, retry and show pattern as rewardedVideoRevMob, but for the plain video
    /// object. It does not read "noadsok".
    /// </summary>
    public IEnumerator IEideoRevMob()
    {
        if (video == null)
            video = revmob.CreateVideo();

        float ftime = Time.time + 2f;
        while (ftime - Time.time > 0 && video == null)
        {
            video = revmob.CreateVideo();
            yield return new WaitForEndOfFrame();
        }

        if (video != null)
            video.ShowVideo();
    }

    public void SessionIsStarted()
    {
        Debug.Log(">>> Session Started");
    }

    public void SessionNotStarted(string message)
    {
        Debug.Log(">>> SessionNotStarted: " + message);
    }

    /// <summary>
    /// Shows the cached rewarded video whenever any ad type is received and rewardedVideo is set,
    /// not only when the received ad is a rewarded one.
    /// </summary>
    public void AdDidReceive(string revMobAdType)
    {
        Debug.Log(">>> AdDidReceive: " + revMobAdType);

        if (rewardedVideo != null)
            rewardedVideo.ShowRewardedVideo();
    }

    public void AdDidFail(string revMobAdType)
    {
        Debug.Log(">>> AdDidFail: " + revMobAdType);
    }

    public void AdDisplayed(string revMobAdType)
    {
        Debug.Log(">>> AdDisplayed: " + revMobAdType);
    }

    public void UserClickedInTheAd(string revMobAdType)
    {
        Debug.Log(">>> AdClicked: " + revMobAdType);
    }

    public void UserClosedTheAd(string revMobAdType)
    {
        Debug.Log(">>> AdClosed: " + revMobAdType);
    }

    public void VideoLoaded()
    {
        Debug.Log(">>> VideoLoaded");
    }

    public void VideoNotCompletelyLoaded()
    {
        Debug.Log(">>> VideoNotCompletelyLoaded");
    }

    public void VideoStarted()
    {
        Debug.Log(">>> VideoStarted");
    }

    public void VideoFinished()
    {
        Debug.Log(">>> VideoFinished");
    }

    /// <summary>
    /// A second path that shows the rewarded video. Together with AdDidReceive and
    /// rewardedVideoRevMob, it can start the show as soon as an object exists.
    /// </summary>
    public void RewardedVideoLoaded()
    {
        Debug.Log(">>> RewardedVideoLoaded");


        Debug.Log(">>> RewardedVideoLoaded");
        if (rewardedVideo != null)
            rewardedVideo.ShowRewardedVideo();
    }

    public void RewardedVideoNotCompletelyLoaded()
    {
        Debug.Log(">>> RewardedVideoNotCompletelyLoaded");
    }

    public void RewardedVideoStarted()
    {
        Debug.Log(">>> RewardedVideoStarted");
    }

    public void RewardedVideoFinished()
    {
        Debug.Log(">>> RewardedVideoFinished");
    }

    /// <summary>
    /// Acts only in the NONE state, and returns without loading while g_bSceneLoading is true.
    /// </summary>
    public void RewardedVideoCompleted()
    {
        Debug.Log(">>> RewardedVideoCompleted");


        switch (g_eRevMovState)
        {
            case eRevMovState.NONE:
                {
                    if (DHGlobal.g_bSceneLoading)
                        return;


                    if (String.IsNullOrEmpty(DHGlobal.m_LoadingSceneName))
                        DHGlobal.m_LoadingSceneName = "PVP_LobbyScene";

                    // Records the lobby as the previous scene and the PVP entry scene as the next
                    // one. It then loads DHShortLoaderScene additively, so the current scene stays
                    // loaded underneath it.
                    DHGlobal.m_PrevLoadingSceneName = "PVP_LobbyScene";

                    DHGlobal.m_LoadingSceneName = "PVP_EnterScene";

                    SceneManager.LoadScene("DHShortLoaderScene", LoadSceneMode.Additive);

                }
                break;
        }
    }

    public void RewardedPreRollDisplayed()
    {
        Debug.Log(">>> RewardedPreRollDisplayed");
    }


    /// <summary>
    /// Builds and loads the pool only on first use. Later calls return without reloading.
    /// </summary>
    public void LoadCSVData()
    {
        if (s_ScriptCSVPool == null)
        {
            s_ScriptCSVPool = new DHCSVDataPool();
            s_ScriptCSVPool.LoadCSV();
        }
    }






    public int g_iWayPointNum = 0;

    /// <summary>
    /// Rebuilds all per-character state from preferences. The setup flags are read before loading,
    /// because LoadSlotGearsData only loads gear and mailbox once the current character's flag is true.
    /// </summary>
    public void RestUpdate()
    {
        g_bSetUpDone = TPlayerPrefs.GetBool("ON_SETUP", false);
        g_bSetupArcher = TPlayerPrefs.GetBool("g_bSetupArcher", false);

        // Throws away and reallocates the containers first, so data from a previously active
        // character does not carry over into the one being loaded.
        ResetSlotAndAllocateSlot();
        SetPlayerSlotInfo();
        UpdatePetSlot();
        ResetPlayInfo();
        ResetPlayerSkillAndGears();
        LoadSlotGearsData();
        ResetMission();
        SetSound();
        SetControler();
        // Marks the current character as set up after loading. On a first run the load is skipped,
        // and later calls load the saved gear and mailbox. Any character other than the warrior
        // sets the archer flag.
        if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
            TPlayerPrefs.SetBool("ON_SETUP", true);
        else
            TPlayerPrefs.SetBool("g_bSetupArcher", true);


        // Re-reads both flags so the fields match the stored values after the write above.
        g_bSetUpDone = TPlayerPrefs.GetBool("ON_SETUP", false);
        g_bSetupArcher = TPlayerPrefs.GetBool("g_bSetupArcher", false);

        RequestInterstitial();

    }

    /// <summary>
    /// Uses LoadScene's default single mode, which unloads the scenes that are currently loaded.
    /// </summary>
    public void gLoaderScene(string scenName)
    {
        SceneManager.LoadScene(scenName);

    }






    public int g_ItemCount = 0;
    public int g_CrackOfDiamond;

    public int g_SingleBossClearStage = 0;
    public int g_Explore_PetClearStage = 0;
    public int g_PetCurentIndex = 0;
    public bool g_bPetJoin = false;
    public void OnVibrate()
    {
        Handheld.Vibrate();
    }


    public int g_iManaCount = 0;
    public int g_iHPotionCount = 0;
    public bool g_bCheckAtk10Up = false;
    public bool g_bCheckDef10Up = false;
    public bool g_bCheckExpx2 = false;
    public bool g_bCheckeAutoSkillWorking = false;
    public bool g_bKeyLock = false;
    public eLangugage g_eLangugage;
    public bool g_bHideChatWindow = false;
    public eItemClass g_eItemClassAsReinforce;
    public eItemClass g_eItemClassAsSelectedOne;
    public bool g_bMenuScene = false;
    public bool g_bAUTO_ATTACK_WORKING;
    public bool g_bAutoGotoTarget;

    /// <summary>
    /// Adds the in-session potion counts to the stored totals and then zeroes them, so a second
    /// call adds nothing. For example, a stored "m_potion" of 4 with g_iManaCount 3 becomes 7 and
    /// the count goes back to 0. Counts of zero or below are only reset.
    /// </summary>
    public void AddRestOfMana_HP()
    {
        if (g_iManaCount > 0)
        {
            int MAX = TPlayerPrefs.GetInt("m_potion", 0);
            MAX += g_iManaCount;

            TPlayerPrefs.SetInt("m_potion", MAX);
        }

        if (g_iHPotionCount > 0)
        {
            int MAX = TPlayerPrefs.GetInt("h_potion", 0);
            MAX += g_iHPotionCount;
            TPlayerPrefs.SetInt("h_potion", MAX);
        }

        g_iManaCount = 0;
        g_iHPotionCount = 0;
    }

    /// <summary>
    /// Reads the Android secure "android_id" setting through the Java bridge, using the current
    /// Unity activity's content resolver. It therefore needs an Android player, and it logs the
    /// value it returns.
    /// </summary>
    public static string NativeId()
    {
        AndroidJavaClass clsUnity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject objActivity = clsUnity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject objResolver = objActivity.Call<AndroidJavaObject>("getContentResolver");
        AndroidJavaClass clsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
        String devideId = clsSecure.CallStatic<string>("getString", objResolver, "android_id");

        Debug.Log("DeviceId:" + devideId);
        return devideId;
    }

    /// <summary>
    /// Because the fields are nulled first, every null check passes and each container is replaced
    /// with a fresh empty object. Any other code still holding the old objects keeps them
    /// unchanged.
    /// </summary>
    public void ResetSlotAndAllocateSlot()
    {
        g_CharactorInfo = null;
        g_MailBoxList = null;
        g_Aquired_SlotList = null;
        PetStoreSlot = null;

        if (g_CharactorInfo == null)
        {
            g_CharactorInfo = new CharactorInfo();
        }

        if (g_MailBoxList == null)
        {
            g_MailBoxList = new MailBoxList();
        }


        if (g_Aquired_SlotList == null)
        {
            g_Aquired_SlotList = new Aquired_SlotList();
        }


        if (PetStoreSlot == null)
        {
            PetStoreSlot = new List<Pet>();
        }
    }
    /// <summary>
    /// First saves the mailbox and experience and destroys each gear slot, which needs
    /// g_CharactorInfo to be non-null. It then deletes the current character's stored data, empties
    /// the in-memory lists and clears that character's setup flag. At the end every container is
    /// null, so something like RestUpdate must reallocate them before use. For any other character,
    /// only the slot destruction and the nulling take place.
    /// </summary>
    public void AllDataClear()
    {
        DestroySlotGearsData();

        if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            TPlayerPrefs.Delete_WarriorData();
            RemovePetlist();

            if (g_Aquired_SlotList != null)
            {
                g_Aquired_SlotList.SlotPartItem_Foot.Clear();
                g_Aquired_SlotList.SlotPartItem_Helmet.Clear();
                g_Aquired_SlotList.SlotPartItem_Necklare.Clear();
                g_Aquired_SlotList.SlotPartItem_Pants.Clear();
                g_Aquired_SlotList.SlotPartItem_Shield.Clear();
                g_Aquired_SlotList.SlotPartItem_Soulder.Clear();
                g_Aquired_SlotList.SlotPartItem_WP.Clear();
                g_Aquired_SlotList.SlotPartItem_Ring.Clear();
                g_Aquired_SlotList.SlotPartItem_Wing.Clear();
            }


            if (PetStoreSlot != null) { PetStoreSlot.Clear(); }
            g_PetCurentIndex = 0;


            if (g_MailBoxList != null) { g_MailBoxList.g_MailBoxElementList.Clear(); }
            // With "ON_SETUP" false, the next RestUpdate skips loading warrior gear and the
            // constructor stops restoring "selectedPlayer" unless the archer flag is set.
            TPlayerPrefs.SetBool("ON_SETUP", false);
            Debug.Log("다시 기본 세팅 로비 임");
        }
        else if (g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            TPlayerPrefs.Delete_ArcherData();
            RemovePet_OtherPlayers();

            if (g_Aquired_SlotList != null)
            {
                g_Aquired_SlotList.SlotPartItem_Foot.Clear();
                g_Aquired_SlotList.SlotPartItem_Helmet.Clear();
                g_Aquired_SlotList.SlotPartItem_Necklare.Clear();
                g_Aquired_SlotList.SlotPartItem_Pants.Clear();
                g_Aquired_SlotList.SlotPartItem_Shield.Clear();
                g_Aquired_SlotList.SlotPartItem_Soulder.Clear();
                g_Aquired_SlotList.SlotPartItem_WP.Clear();
                g_Aquired_SlotList.SlotPartItem_Ring.Clear();
                g_Aquired_SlotList.SlotPartItem_Wing.Clear();
            }


            if (PetStoreSlot != null) { PetStoreSlot.Clear(); }
            g_PetCurentIndex = 0;


            if (g_MailBoxList != null) { g_MailBoxList.g_MailBoxElementList.Clear(); }
            TPlayerPrefs.SetBool("g_bSetupArcher", false);
        }


        g_CharactorInfo = null;
        g_MailBoxList = null;
        g_Aquired_SlotList = null;
        PetStoreSlot = null;
    }


    /// <summary>
    /// Saves the current character's data and then calls AutoSaveData. Unlike SaveDataAll, it does
    /// not store the language or call TPlayerPrefs.Save.
    /// </summary>
    public void SaveAllDataToCloude()
    {
        OnSaveDataBase(2);


        AutoSaveData();
    }

    /// <summary>
    /// Saves like the other paths, then calls OnShowSaved_DatadList instead of AutoSaveData.
    /// </summary>
    public void SaveAllDataToCloudeUI()
    {
        OnSaveDataBase(3);
        OnShowSaved_DatadList();
    }
    /// <summary>
    /// Stores the language and the character data, calls TPlayerPrefs.Save, and only then runs
    /// AutoSaveData.
    /// </summary>
    public void SaveDataAll()
    {
        TPlayerPrefs.SetInt("language", (int)g_eLangugage);
        OnSaveDataBase(1);
        TPlayerPrefs.Save();

        AutoSaveData();
    }
    /// <summary>
    /// Saves gear slots, mailbox and experience first, then the pet list for the warrior or the
    /// female archer. It finishes by pausing the stamina and mission timers, which happens on every
    /// save path in this file.
    /// </summary>
    void OnSaveDataBase(int ifrom)
    {
        SaveSlotGearsData();


        // The key includes the numeric player index, so each character has its own experience
        // entry. iEXP is cast to int before it is stored.
        TPlayerPrefs.SetInt("p_" + (int)g_CurrentPlayerIndex + "_exp", (int)g_CharactorInfo.iEXP);
        if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            SavePetList();
        }
        else if (g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            SavePetList_OtherPlayers();
        }


        DHStaminaTimer.OnPauseTimer(true);
        DHMissionManager.OnMissionPauseTimer(true);
    }



    /// <summary>
    /// Writes the mailbox and experience, then each of the nine equipment parts in a fixed order.
    /// </summary>
    public void SaveSlotGearsData()
    {
        SaveMailboxList();
        TPlayerPrefs.SetInt("p_" + (int)g_CurrentPlayerIndex + "_exp", (int)g_CharactorInfo.iEXP);
        SaveSlotData(eParts.HELMET);
        SaveSlotData(eParts.SHIELD);
        SaveSlotData(eParts.SHOULDER);
        SaveSlotData(eParts.WEAPON);
        SaveSlotData(eParts.ARMOR);
        SaveSlotData(eParts.FOOT);
        SaveSlotData(eParts.WING);
        SaveSlotData(eParts.RING);
        SaveSlotData(eParts.NECKLARE);
    }
    /// <summary>
    /// Follows the same part order as SaveSlotGearsData but calls DestorySlotData for each part. It
    /// still saves the mailbox and experience first.
    /// </summary>
    public void DestroySlotGearsData()
    {
        SaveMailboxList();
        TPlayerPrefs.SetInt("p_" + (int)g_CurrentPlayerIndex + "_exp", (int)g_CharactorInfo.iEXP);
        DestorySlotData(eParts.HELMET);
        DestorySlotData(eParts.SHIELD);
        DestorySlotData(eParts.SHOULDER);
        DestorySlotData(eParts.WEAPON);
        DestorySlotData(eParts.ARMOR);
        DestorySlotData(eParts.FOOT);
        DestorySlotData(eParts.WING);
        DestorySlotData(eParts.RING);
        DestorySlotData(eParts.NECKLARE);
    }
    /// <summary>
    /// Picks the flag by character: the warrior uses g_bSetUpDone and any other character uses
    /// g_bSetupArcher. When the flag is false, nothing is loaded and the freshly allocated empty
    /// containers stay as they are.
    /// </summary>
    void LoadSlotGearsData()
    {
        if ((g_CurrentPlayerIndex == PLAYER.WARRIOR ? g_bSetUpDone : g_bSetupArcher) == true)
        {
            LoadMailBoxList();
            LoadSlotData(eParts.HELMET);
            LoadSlotData(eParts.SHIELD);
            LoadSlotData(eParts.SHOULDER);
            LoadSlotData(eParts.WEAPON);
            LoadSlotData(eParts.ARMOR);
            LoadSlotData(eParts.FOOT);
            LoadSlotData(eParts.WING);
            LoadSlotData(eParts.RING);
            LoadSlotData(eParts.NECKLARE);
        }
        else
        {
        }
    }

    /// <summary>
    /// Static flag. While it is true, RewardedVideoCompleted does not start a scene load.
    /// </summary>
    public static bool g_bSceneLoading = false;

    public bool g_bSpeedupAttack = false;
    public bool m_bGraphicChange = false;
    public int check_gold_1 = 0;
    public int check_gold_2 = 0;
    public int check_gold_3 = 0;
    public int check_gold_4 = 0;
    public int check_ston_10 = 0;
    public int check_ston_55 = 0;
    public int check_hp_10 = 0;
    public int check_hp_55 = 0;
    public int check_mp_10 = 0;
    public int check_mp_55 = 0;
    public int check_soul_7 = 0;
    public int check_soul_77 = 0;
    public int check_key_10 = 0;
    public int check_key_55 = 0;



    public bool g_bInsidePetStore = false;
    public bool g_bInsideMailBox = false;

    public bool g_bInsideMode = false;
    public bool g_bInsideMission = false;
    public bool g_gInsideWorldmap = false;
    public bool g_bInsideItemShop = false;
    public bool g_bInsideInventory = false;
    public bool g_bInsideGachar = false;

    /// <summary>
    /// Chapters in one difficulty: normal 1-5, hard 6-10, hero 11-15 and hell 16-20, as
    /// DHClearMode counts them.
    /// </summary>
    public static int g_ChapterLockCh = 5;

    public bool g_bPlayFlurry = false;





    /// <summary>
    /// Static current character, shared by all instances. The constructor restores it, and the
    /// per-character save, load and clear branches and experience keys follow it.
    /// </summary>
    public static PLAYER g_CurrentPlayerIndex = PLAYER.WARRIOR;



    public ITEM_SHOP_TYPE g_ItemShop_Type;


    public INVENTORY_TYPE g_Inventory_Type;



    public CONTROLTYPE g_SelectedControler;

    /// <summary>
    /// Local copy of the "ON_SETUP" preference, refreshed by the constructor and RestUpdate. It
    /// decides whether warrior data is loaded.
    /// </summary>
    public bool g_bSetUpDone = false;

    /// <summary>
    /// Local copy of the "g_bSetupArcher" preference, used to decide loading for every character
    /// other than the warrior.
    /// </summary>
    public bool g_bSetupArcher = false;

    public int g_iUIGridCount = 0;
    public int InGameTempGoldCoin = 0;
    public int InGameTempExp = 0;

    public int nCountOfGem;
    public int nCountOfGold;



    public eInventoryState g_InventoryState;



    public float RemovePartItemMount;


    /// <summary>
    /// These three containers and PetStoreSlot are replaced by ResetSlotAndAllocateSlot and set to
    /// null at the end of AllDataClear.
    /// </summary>
    public MailBoxList g_MailBoxList;
    public Aquired_SlotList g_Aquired_SlotList;
    public CharactorInfo g_CharactorInfo;


    public List<Pet> PetStoreSlot;


    public List<PartsItem> fMountOfExpArr;


    public float nTotalExp;


    public int CurrentSelectedLv;


    public int PreviousSelectedLv;


    public float fTempMouunPercent;



    public float nCurrentExp;




    public List<PLAYER_LIST> PlayerLists;

    public int g_CurrentWayPoint;







    public string strProductId;






    public List<GameObject> SpiderEnemyList;


    public int g_CurrentSelectedPetID;


    public int g_ValuePrice;


    public bool isSetUpFinish = false;



    #region AD
    BannerView bannerView;
    public InterstitialAd interstitial;

    bool m_bAutoSaveFrom;
    #endregion


    public bool g_bUseDisplay = false;

    public static bool g_bSD_PVP_ATTACK_WORKDING = false;

    public static bool g_bSD_ATTACK_WORKDING = false;


    public bool g_LoadingRankDone = false;
    public Texture2D[] g_UIPhoto;
    public Texture2D g_MyUIPhoto;


    private IUserProfile[] m_gIUserProfile;
    TimeSpan mTotalPlayingTime;
    DateTime mStartTime;

    /// <summary>
    /// The constructor replaces this initial value with "Autosaved".
    /// </summary>
    string mAutoSaveName = "[AUTO_SAVED]";
    bool mAuthenticating = false;
    bool mSaving = false;
    string mMsg = string.Empty;
    Texture2D savedImage;
    Texture2D mScreenImage;
    TimeSpan mPlayingTime;
    DateTime mLoadedTime;


    Dictionary<string, bool> mbUnlockedAchievements = new Dictionary<string, bool>();
    Dictionary<string, int> miPendingIncrements = new Dictionary<string, int>();

    string[] SENDER_IDS = new string[] { "YOUR_GCM_SENDER_ID" };
}
