/*
 * Drives a three-chapter stage map. The arrow handlers move a 1-based chapter index between 1 and
 * MAX, slide m_objPannel to the matching ChapterPosition offset with SpringPanel and update the
 * "(n/3)" counter. OnStageNumber loads DFBattlefield_1 for an unlocked stage, while the back
 * button or Escape loads DHTown_. Handlers are registered with LVEventListener in Start and
 * removed in OnDestroy, and a sound manager is created only when g_bMenuScene is false.
 */
using UnityEngine;
using DungeonDLL;
using UnityEngine.SceneManagement;

public class GDStageManager : MonoBehaviour {

	private int MAX = 3;
	/// <summary>
	/// X offsets are 1800 apart and indexed by Chapter_Index - 1, so only the first MAX entries are
	/// used.
	/// </summary>
	private int[] ChapterPosition = new int[] {0, -1800, -3600, -5400 };
	private int Chapter_Index = 1;

	public UILabel m_iuGearCount;

	public GameObject m_objPannel;
 	public delegate void eIDDelegate(GameObject go,eID IneID);	
	public eIDDelegate OnEventSound;

	void OnDestroy()
	{
		LVEventListener.RemoveListener( "OnBackToTown", this );
		LVEventListener.RemoveListener( "OnStageNumber", this );
		LVEventListener.RemoveListener( "OnRightArrow", this );
		LVEventListener.RemoveListener( "OnLeftArrow", this );
	}

	void Start () {	

		LVEventListener.AddListener( "OnBackToTown", this );
		LVEventListener.AddListener( "OnStageNumber", this );
		LVEventListener.AddListener( "OnRightArrow", this );
		LVEventListener.AddListener( "OnLeftArrow", this );
		Vector3 vTemp = new Vector3(ChapterPosition[Chapter_Index-1],0,0);
		SpringPanel.Begin(m_objPannel, vTemp, 5f);				


		m_iuGearCount.text = "(" + Chapter_Index + "/" + MAX + ")";
		
		// EXploreChapter.OnCreateSound sets this flag to true; the copy made here gets no BGM or
		// effects set up.
		if(SingltonBase<DHGlobal>.Instance.g_bMenuScene == false)
			OnCreateSound();	
	}

	protected void OnCreateSound()	
	{
		//UI Sound Manager
		GameObject objMacro = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UISoundManager"), Vector3.zero, Quaternion.identity);
		objMacro.name = "UISoundManager";
	}

	void SetSoundPool()
	{
	}

	void OnStageNumber( string strNum )
	{
		OnSendMessageToEventProcess( DHPlayerEvent.Type.BUTTON_PRESS );
		bool bStageLv = TPlayerPrefs.GetBool("OpenDfStage_"+strNum , false);
		Debug.Log ("bStageLv>>>" + bStageLv + "strNum:" + strNum);
		// Stage "1" is always playable, while other stages need their OpenDfStage_ flag; a
		// non-numeric string throws in int.Parse.
		if(bStageLv == true || strNum == "1")
		{
			int iNumber = int.Parse(strNum);
			Debug.Log ("iNumber=================" + iNumber);
			TPlayerPrefs.SetInt("CurrentdFStage",iNumber);
			// g_dfLevel takes the value that was just stored, e.g. "7" gives 7.
			SingltonBase<DHGlobal>.Instance.g_dfLevel = TPlayerPrefs.GetInt("CurrentdFStage", 0);
			SceneManager.LoadScene("DFBattlefield_1");

		}
		

	}

	void OnRightArrow()
	{
		OnSendMessageToEventProcess( DHPlayerEvent.Type.WORLDMAP_ARROW );

		Chapter_Index += 1;
		// The index is clamped to MAX, e.g. 3 plus one becomes 4 and then 3, which keeps the panel
		// at -3600.
		if( Chapter_Index >= MAX ) {Chapter_Index = MAX;}

		m_iuGearCount.text = "(" + Chapter_Index +"/"+MAX+")";			
		Vector3 vTemp = new Vector3(ChapterPosition[Chapter_Index-1],0,0);
		SpringPanel.Begin(m_objPannel, vTemp, 5f);		

	}

	void OnLeftArrow()
	{
		OnSendMessageToEventProcess( DHPlayerEvent.Type.WORLDMAP_ARROW );

		Chapter_Index -= 1;
		// The index is clamped to 1, so the lowest lookup is ChapterPosition[0], which is 0.
		if(Chapter_Index <= 1 ) {Chapter_Index = 1;}

		m_iuGearCount.text = "(" + Chapter_Index +"/"+MAX+")";			
		Vector3 vTemp = new Vector3(ChapterPosition[Chapter_Index-1],0,0);
		SpringPanel.Begin(m_objPannel, vTemp, 5f);		

	}

	void OnBackToTown()
	{	
		OnSendMessageToEventProcess( DHPlayerEvent.Type.BUTTON_PRESS );
		SceneManager.LoadScene("DHTown_");
	}

	#region PlayerEvent
	public void OnSendMessageToEventProcess (DHPlayerEvent.Type EventType)
	{
		Noti_Player noti_player = new Noti_Player();
		noti_player.player = this.gameObject;
		noti_player.playerEvent = DHPlayerEvent.Create(EventType);	
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti_player);
	}

	void LateUpdate () 
		
	{
		if( Input.GetKeyDown(KeyCode.Escape))
		{
			// Unlike OnBackToTown, Escape posts no BUTTON_PRESS notification.
			SceneManager.LoadScene("DHTown_");
		}		
		
	}

	#endregion

}
