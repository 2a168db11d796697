/*
 * Runs the explore-mode level selection screen. Start fills three labels from the
 * DHExploreChpLoadText component on the same object, registers handlers with LVEventListener,
 * resets the stored level to 1 and starts an ad coroutine. OnSelectLv passes a picked level to the
 * grid, OnGotoExplore reads the stored level into global state and leaves through DHLoaderScene,
 * and BackToLobby or Escape returns to ExploreModeLobby. Each button handler first posts a
 * PLAYER_NOTIFICATION, and OnCreateSound sets the shared g_bMenuScene flag.
 */
using UnityEngine;
using DungeonDLL;
using UnityEngine.SceneManagement;

public class EXploreChapter : MonoBehaviour , ISoundMessage {
	public GameObject m_UIGridManager;
	DHExploreChpLoadText	m_DHExploreChpLoadText;
	
	public UILabel	m_title;
	public UILabel	m_content;
	public UILabel	m_ok;


	public EXploreChapter()
	{	
	}
	
	void OnEnable()
	{
		// The lookup is by object name, so a sound manager left over from an earlier scene stops a
		// second one being made; OnCreateSound renames its clone to match.
		GameObject uiSound = GameObject.Find("UISoundManager");

		if(null == uiSound)
			OnCreateSound();

	}
	protected void OnCreateSound()	
	{
		//교차 씬 싸운드 문제로 인한 글로벌 변수 셋
		SingltonBase<DHGlobal>.Instance.g_bMenuScene = true;

		//UI Sound Manager
		GameObject objMacro = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UISoundManager"), Vector3.zero, Quaternion.identity);

		objMacro.GetComponent<DHUISoundManager>().ChangeBGM("Sound/BGM/epic-explorers");
		objMacro.name = "UISoundManager";
		objMacro.GetComponent<DHUISoundManager>().CreateEF();
	}
	#region ISoundMessage implementation
	
	public void OnSendMessageToEventProcess (DHPlayerEvent.Type EventType)
	{
		Noti_Player noti_player = new Noti_Player();
		noti_player.player = this.gameObject;
		noti_player.playerEvent = DHPlayerEvent.Create(EventType);	
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti_player);
	}
	
	#endregion
	
	void OnDestroy()
	{
		// These names must match the ones passed to AddListener in Start so that each registration
		// is removed.
		LVEventListener.RemoveListener( "OnSelectLv", this );
		LVEventListener.RemoveListener( "BackToLobby", this);
		LVEventListener.RemoveListener( "OnGotoExplore", this );
	}
	
	// Use this for initialization
	void Start () {
		m_DHExploreChpLoadText = GetComponent<DHExploreChpLoadText>();
		m_title.text = m_DHExploreChpLoadText.GetList(eExploreRank.LEVEL_SELECT_TITLE);
		m_content.text = m_DHExploreChpLoadText.GetList(eExploreRank.LEVEL_SELCCT_CONTENT);
		m_ok.text = m_DHExploreChpLoadText.GetList(eExploreRank.OK);
		LVEventListener.AddListener( "OnSelectLv", this );
		LVEventListener.AddListener( "BackToLobby", this );
		LVEventListener.AddListener( "OnGotoExplore", this );
		// Every entry into the scene resets the stored level to 1, so OnGotoExplore uses level 1
		// unless something changes it after Start.
		TPlayerPrefs.SetInt("ExploreLv", 1);
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();		
		// The coroutine is started by name, so renaming OnAdsCheck breaks this call without a
		// compile error.
		StartCoroutine("OnAdsCheck");
		
	}
	
	// Update is called once per frame 
	void Update () {
	}
	
	void BackToLobby()
	{
		OnSendMessageToEventProcess( DHPlayerEvent.Type.BUTTON_PRESS );
		SceneManager.LoadScene("ExploreModeLobby");
	}
	
	void OnGotoExplore()
	{
		OnSendMessageToEventProcess( DHPlayerEvent.Type.BUTTON_PRESS );
		
		// The current loading scene name is saved as the previous one before it is overwritten
		// below, just before DHLoaderScene loads.
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.EXPLORE_FOR_PET;
		
		Debug.Log( "selected LV :" + TPlayerPrefs.GetInt("ExploreLv", 0) );
		
		int selectedLVl = TPlayerPrefs.GetInt("ExploreLv", 0);
		
		// A missing or non-positive value falls back to 1, e.g. 0 becomes 1, which then indexes
		// ExploreLVInfoTable.
		if( selectedLVl <= 0 ) {selectedLVl = 1;}
		
		SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHGlobal.s_ScriptCSVPool.ExploreLVInfoTable[selectedLVl].idifficult;
		// 모험 횟수 체크
			int count = TPlayerPrefs.GetInt("adven_cnt", 0);
			// Stored negatives are reset first, so -3 becomes 0 and is saved as 1.
			if( count <= 0 ) {count = 0;}
			count = count + 1;

			TPlayerPrefs.SetInt("adven_cnt", count);

		
		TPlayerPrefs.SetBool("ExplodeWorking",true);
		SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill = 0;
		SingltonBase<DHGlobal>.Instance.g_CrackOfDiamond = 0;		
		string strScene = DHExploreDungeon.GetExplreScene();
		DHGlobal.m_LoadingSceneName = strScene;
		SceneManager.LoadScene("DHLoaderScene");	
	}
	
	void LateUpdate () 
		
	{
		if( Input.GetKeyDown(KeyCode.Escape))
		{
			BackToLobby();
		}		
	}
	
	void OnSelectLv( string strLv )
	{
		OnSendMessageToEventProcess( DHPlayerEvent.Type.BUTTON_PRESS );
		// int.Parse throws a FormatException on a non-numeric string before the grid is told.
		int iLv = int.Parse( strLv );
		
		m_UIGridManager.GetComponent<UIGridExploreStep>().SetSelectec( iLv );
	}
	
	System.Collections.IEnumerator OnAdsCheck()
	{
		SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
		
		int iIndexAds		= TPlayerPrefs.GetInt("s3_iads",0);
		var m_bAds 			= false;
		// Polling stops two seconds after the coroutine starts, whether or not an ad appeared.
		var fTime 			= Time.time + 2f;
		
		if( TPlayerPrefs.GetBool("noadsok", false) == false )
		{
			if( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				// For HANGLE a request is made only when s3_iads is positive; other languages
				// request whenever noadsok is false.
				if( iIndexAds > 0 )
					SingltonBase<DHGlobal>.Instance.RequestInterstitial();
			}
			else SingltonBase<DHGlobal>.Instance.RequestInterstitial();
		}
		
		// m_bAds ends the loop early once an ad is shown or not needed; otherwise the loop checks
		// again once per frame until the deadline.
		while( fTime - Time.time > 0 && !m_bAds )
		{
			if( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				if( TPlayerPrefs.GetBool("noadsok",false) == false )
				{
					if( iIndexAds > 0 )
					{	
						if( SingltonBase<DHGlobal>.Instance.OnIsLoading())
						{
							SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
							m_bAds = true;
						}
					}
					else
					{	
						// With s3_iads at zero or below, the TnkAd plugin is asked once for its
						// interstitial and the loop ends.
						m_bAds = true;
						
						TnkAd.Plugin.Instance.prepareInterstitialAdForCPC();
						TnkAd.Plugin.Instance.showInterstitialAd();
					}
				}
			}
			
			else
			{
				// In the HANGLE branch a true noadsok never sets m_bAds, so that loop waits out
				// the two seconds, while here it ends at once.
				if( TPlayerPrefs.GetBool("noadsok", false) == false )
				{
					if( SingltonBase<DHGlobal>.Instance.OnIsLoading())
					{	
						SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
						m_bAds = true;
					}
				}
				else m_bAds = true;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
	}
}
