/*
 * Spawns enemies for an endless timed mode from a colon-separated layout table, grants periodic
 * rewards while the mode runs, and returns the player to town when it ends. Awake starts
 * CachMemory, which instantiates each enemy prefab once and destroys it again. Start resets the
 * session counters, subscribes CractOfTimeState to the "CractOfTimeState" notification and calls
 * LoadNote to fill the layout grid. A start notification runs the OnCractOfTime coroutine, which
 * walks a row/column cursor through the grid through GetEnemy and OnCheckMaxCount, while Update
 * hands out rewards. The end and lobby notifications stop spawning, record results and leave the
 * scene. m_EnemyStore, the cursor fields and m_eID are shared across these calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

/// <summary>
/// Needs at least eight m_FXGround entries assigned, since OnCractOfTime reads indexes 0 through 7
/// as spawn markers.
/// </summary>
public class CrackOfTimeEnemyManager : MonoBehaviour
{
	/// <summary>
	/// Holds the layout asset only while LoadNote reads it; the asset is unloaded at the end of
	/// that method.
	/// </summary>
	private TextAsset _txtFile;
	/// <summary>
	/// Despite its name, this holds the full text of the layout asset, not a path.
	/// </summary>
	private string fileFullPath;
	private string[] stringList;
	/// <summary>
	/// Layout grid, indexed [row, column], filled by LoadNote and read by GetEnemy; cells that no
	/// line or field reached stay null.
	/// </summary>
	protected string[,] stringListArray = new string[21, 45];
	/// <summary>
	/// Loop condition of OnCractOfTime; set true on start and false when the end notification
	/// arrives.
	/// </summary>
	private bool isGameWorking					=	 true;
	
	/// <summary>
	/// 获得奖励数量
	/// </summary>
	public int		nCountGem						=	 3;
	public int		nCountItem						=	 1;//道具
	
	/// <summary>
	/// 敌人的类型
	/// </summary>
	public EnemyType			m_EnemyType;
	
	/// <summary>
	/// 在地面显示出来的技能
	/// </summary>
	public GameObject[]			m_FXGround;
	public Animation			m_Animation;
	
	public ArrayList			m_EnemyStore;//玩完结束后清除掉 不然会挂
	
	/// <summary>
	/// Reset to false in Start and set true once OnCractOfTime reaches its fourth marker; only when
	/// true does the lobby notification call DHMissionManager.TryTimeAttackMode.
	/// </summary>
	private bool				m_bMissionDoneCheck ;
	/// <summary>
	/// Last state received through CractOfTimeState; Update grants rewards only while this equals
	/// CRACK_OF_TIME_START.
	/// </summary>
	private eID m_eID;
	
	/// <summary>
	/// 先后纵坐标的计数器
	/// </summary>
	private int x_horzoneData						=	0;
	/// <summary>
	/// Column index of the layout cursor, advanced once per spawn and reset to 0 when it reaches
	/// 31.
	/// </summary>
	private int y_verticalData						=	0;
	
	private static Dictionary< string , int > bbt;
	
	
	/// <summary>
	/// Named Destroy, not OnDestroy; OnDestroy below calls it on teardown so the observer removal
	/// and list clearing run.
	/// </summary>
	private void OnDestroy()
	{
		// Runs the cleanup in the parameterless Destroy below when Unity tears the component down.
		Destroy();
	}
	
	private void Destroy()
	{
		stringListArray			=  null;
		stringList				=  null;
		m_EnemyStore.Clear();
		m_EnemyStore			=  null;
		
		// Paired with the AddObserver call in Start, so no later notification reaches this
		// destroyed component.
		DHNotificationCenter.instance.RemoveObserver(this, "CractOfTimeState");
	}
	
	private void Awake()
	{
		// Created in Awake so it exists before CachMemory adds to it and before any spawn.
		m_EnemyStore	=	new ArrayList();
		// StartCoroutine runs CachMemory at once up to its first yield, so the first prefab batch
		// is created during Awake.
		GetMemoryCash();
	}
	
	void Start()
	{
		m_bMissionDoneCheck			=	false;//主线任务完成检查 true是完成 false是未完成
		// Clears the per-session gem and gold totals that Update adds to. Both the unsuffixed
		// keys, used by the warrior, and the keys suffixed with the current player index are
		// zeroed.
		TPlayerPrefs.SetInt("tt_cr_gem",0);
		TPlayerPrefs.SetInt("tt_cr_gold",0);
		TPlayerPrefs.SetInt("tt_cr_gem_"+ (int)DHGlobal.g_CurrentPlayerIndex,0);
		TPlayerPrefs.SetInt("tt_cr_gold_"+ (int)DHGlobal.g_CurrentPlayerIndex,0);
		
		// The notification name here must match the one removed in Destroy and the one other
		// components post.
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(CractOfTimeState), "CractOfTimeState");
		isGameWorking = true;
		
		// Session reward counters on the global singleton start at zero; Update overwrites them
		// with each grant.
		SingltonBase<DHGlobal>.Instance.nCountOfGem = 0;
		SingltonBase<DHGlobal>.Instance.nCountOfGold = 0;
		LoadNote();
	}
	/// <summary>
	/// 根据章节读取对应的无限塔怪物分布
	/// </summary>
	void LoadNote()
	{
		// Flags are tested from chapter 5 down, so the highest cleared chapter picks the layout; a
		// player with no flag set gets InfiniteNote1.
		if (TPlayerPrefs.GetBool("chap_normal_5_9",false)==true)//判断玩家是否打过战士1-5 
		{
			//读取通关第一轮的地图
			_txtFile = (TextAsset)Resources.Load("CSV/InfiniteNote5");

		}
		else if (TPlayerPrefs.GetBool("chap_normal_4_9",false)==true) 
		{
			//读取通关第一轮的地图
			_txtFile = (TextAsset)Resources.Load("CSV/InfiniteNote4");
		}
		else if (TPlayerPrefs.GetBool("chap_normal_3_9",false)==true)
		{
			//读取通关第一轮的地图
			_txtFile = (TextAsset)Resources.Load("CSV/InfiniteNote3");
		}
		else if (TPlayerPrefs.GetBool("chap_normal_2_9",false)==true)
		{
			//读取通关第一轮的地图
			_txtFile = (TextAsset)Resources.Load("CSV/InfiniteNote2");
		}
		else
		{
			//读取未通关的地图
			_txtFile = (TextAsset)Resources.Load("CSV/InfiniteNote1");
		}
		
		
        fileFullPath = _txtFile.text;
        // Each line becomes one grid row and each ':'-separated field becomes one column. The
        // asset must therefore have at most 21 lines and 45 fields per line to fit
        // stringListArray.
        stringList = fileFullPath.Split('\n');
        int nTotal = stringList.Length;
        string[] aTmp = null;
        for (int i = 0; i < nTotal; ++i)
        {
            aTmp = null;
            aTmp = stringList[i].Split(':');
            for (int j = 0, nCountCol = aTmp.Length; j < nCountCol; ++j)
            {
                // Trim removes spaces and a trailing '\r' from CRLF text, so cells compare exactly
                // against the two-letter codes in GetEnemy.
                stringListArray[i, j] = aTmp[j].Trim();
            }
        }
        // The text has already been split into strings, so the asset can be released here.
        Resources.UnloadAsset(_txtFile);
	}
	
	private void CractOfTimeState(System.Object obj)
	{
		// The notification payload is expected to be a boxed int holding an eID value; the cast
		// chain fails on any other payload type.
		eID eTmpID 			= 	(eID)((int)obj);
		m_eID				=	eTmpID;
		switch(eTmpID)
		{
			case eID.CRACK_OF_TIME_START:
			   	isGameWorking = true;
				// Started by name so the StopCoroutine("OnCractOfTime") call in the end case can
				// stop it; Unity stops coroutines by string only if they were started by string.
				StartCoroutine("OnCractOfTime");
			
			break;
		
			case eID.CRACk_OF_TIME_END:
				isGameWorking = false;
				StopCoroutine("OnCractOfTime");
				// Spawning stops before the store sweep starts, so no new enemies are added while
				// DestroyAllEnemy walks the list.
				StartCoroutine("DestroyAllEnemy");
			break;
		
			case eID.GOTO_CRACK_OF_TIME_LOBBY:
				// The join flag is set and the join count goes up by one each time the lobby
				// notification arrives.
				TPlayerPrefs.SetBool("m_bJoinTimeAttackCount",true);
				int nCount = TPlayerPrefs.GetInt("m_iJoinTimeAttackCount",0);
				nCount++;
				TPlayerPrefs.SetInt("m_iJoinTimeAttackCount",nCount);
				
				// Uses >=, so a run that only equals the stored best time still sets the "new
				// best" flag and rewrites the value.
				if ( DHGameTimer.GetTotalTime() 
					>=  TPlayerPrefs.GetInt("TimeAttackBestTime",0) )
				{
					TPlayerPrefs.SetBool("TimeAttackBestTimeNew",true);
					TPlayerPrefs.SetInt("TimeAttackBestTime", DHGameTimer.GetTotalTime());
				}
				
				//主线任务完成检查 true是完成 false是未完成
				//主线任务完成检查 m_bMissionDone
				if(m_bMissionDoneCheck)
				{
					DHMissionManager.TryTimeAttackMode();
				}
				
				StartCoroutine("IEGotoTown");
				break;
		}
		
	}
	
	/// <summary>
	/// 回城
	/// </summary>
    private	 IEnumerator IEGotoTown()
    {	
		// Waiting for the end of the frame lets the preference writes in CractOfTimeState land
		// before any scene load.
		yield return new WaitForEndOfFrame();
		if(TPlayerPrefs.GetBool("black_list", false))
		{
			// A black-listed player is sent to a separate scene, and no HP/mana top-up or town
			// move happens.
			UnityEngine.SceneManagement.SceneManager.LoadScene("FraudScene");
		}
		else if( SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill > 5 )
		{
			// Only runs with more than 5 kills. When GetCheck passes, the server send coroutine is
			// started and this method itself loads no scene.
			if( GetCheck() )
			{
				// 기록 갱신 정보 서버에 Push
				StartCoroutine(SingltonBase<DHGlobal>.Instance.OnSendDataToServer(true));
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
				MoveScene("DHTown_");
			}
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
			MoveScene("DHTown_");
		}
    }
	
	void MoveScene(string SceneName)
	{	
		// The previous and target scene names are passed only through these static DHGlobal
		// fields, then the loader scene is opened.
		DHGlobal.m_PrevLoadingSceneName	=	DHGlobal.m_LoadingSceneName	;
		DHGlobal.m_LoadingSceneName		=	SceneName					;
		UnityEngine.SceneManagement.SceneManager.LoadScene("DHLoaderScene");
	}
	
	
	
	/// <summary>
	/// 进行排名的判断
	/// </summary>
	/// <returns></returns>
	private bool GetCheck()
	{
		// The warrior reads unsuffixed preference keys; every other class reads the same keys
		// suffixed with "_" and its player index.
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
		{
			int nTmpTime 		= 	TPlayerPrefs.GetInt("TimeAtkLv" , 0 );				//本次所选关卡	
			int nTmpKill		=	TPlayerPrefs.GetInt("tm_killcount" , 0 );			//抵达该关卡时所需要杀死的怪物数量
			int nLastTime 		= 	TPlayerPrefs.GetInt("TimeAtkLv_Last" , 0 );			//上次选择的关卡
			
			// Same level as last time: passes only if this run's kills reach the stored
			// requirement. Higher level than last time: always passes. Lower level: falls through
			// to false. Example: level 5, last 5, requirement 40, kills 42 gives true; level 6,
			// last 5 gives true with any kill count; level 4, last 5 gives false.
			if( nTmpTime == nLastTime  )//是否为上次选择的关卡	
			{
				if( SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill >= nTmpKill )
				{
					return true;
				}
			}
			else 
			{
				if( nTmpTime > nLastTime )
				{
					return true;
				}			
			}
		}
		else
		{
			int nTmpTime 		= 	TPlayerPrefs.GetInt("TimeAtkLv_" + (int)DHGlobal.g_CurrentPlayerIndex , 0 );				//本次所选关卡	
			int nTmpKill		=	TPlayerPrefs.GetInt("tm_killcount_" + (int)DHGlobal.g_CurrentPlayerIndex , 0 );			//抵达该关卡时所需要杀死的怪物数量
			int nLastTime 		= 	TPlayerPrefs.GetInt("TimeAtkLv_Last_" + (int)DHGlobal.g_CurrentPlayerIndex , 0 );		//上次选择的关卡
			
			if( nTmpTime == nLastTime  )//是否为上次选择的关卡	
			{
				if( SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill >= nTmpKill )
				{
					return true;
				}
			}
			else 
			{
				if( nTmpTime > nLastTime )
				{
					return true;
				}			
			}
		}
		
		return false;
	}

	void OnEable()
	{
	}
#region GetMemoryCach
	/// <summary>
	/// 此处做怪的内存预缓存
	/// </summary>
	private	void 		GetMemoryCash()
    {
		StartCoroutine("CachMemory");
    }
	private IEnumerator CachMemory()
	{
		// Each prefab is instantiated once so its assets are loaded before real spawns need them.
		// Object.Destroy defers removal until the end of the frame.
		GameObject _obj1	= 	(GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/Enemy_Deadman"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj1);
		// With an argument this resolves to UnityEngine.Object.Destroy, not the parameterless
		// private Destroy of this class.
		Destroy(_obj1);
		
		GameObject _obj2	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/DeadMan_Boss"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj2);
		Destroy(_obj2);
		
		GameObject _obj3	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat_Brown"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj3);
		Destroy(_obj3);
		
		GameObject _obj4	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Infernal_Dog_Gray"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj4);
		Destroy(_obj4);
		
		GameObject _obj6	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_DeadMan"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj6);
		Destroy(_obj6);
		
		GameObject _obj7	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj7);
		Destroy(_obj7);
		
		GameObject _obj8	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Skeleton_Archer"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj8);
		Destroy(_obj8);
		
		GameObject _obj9	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_SmallBomb"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj9);
		Destroy(_obj9);
		
		GameObject _obj10	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Gordo"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj10);
		Destroy(_obj10);
		
		GameObject _obj11	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Gordo_MiddleBoss"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj11);
		Destroy(_obj11);
		
		GameObject _obj12	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_Butcher"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj12);
		Destroy(_obj12);
		
		GameObject _obj13	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_Black"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj13);
		Destroy(_obj13);
		
		GameObject _obj14	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj14);
		Destroy(_obj14);
		
		GameObject _obj15	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Skeleton_Warrior"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj15);
		Destroy(_obj15);
		
		GameObject _obj16	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_BigBat"), 
										new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj16);
		Destroy(_obj16);
		
		GameObject _obj17	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat_Blue"), 
										new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj17);
		Destroy(_obj17);
		
		int _i				= 	m_EnemyStore.Count-1;
		GameObject _obj;
		// Walks backward so removing an entry does not shift the indexes still to be visited.
		while(_i >= 0)
		{
			_obj			= 	(GameObject)m_EnemyStore[_i];
			if(_obj == null)
			{
				m_EnemyStore.Remove(_obj);
			}
			_i--;
		}
		// The store is emptied after each batch, so none of the cached copies remain in it when
		// spawning begins.
		m_EnemyStore.Clear();
		
		
		// The second batch is created one frame later, splitting the instantiation work over two
		// frames.
		yield return new WaitForEndOfFrame();
		
		GameObject _obj18	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_Red"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj18);
		Destroy(_obj18);
		
		GameObject _obj19	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_goat"), 
										new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj19);
		Destroy(_obj19);
		
		GameObject _obj20	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Goat_Boss"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj20);
		Destroy(_obj20);
		
		GameObject _obj21	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj21);
		Destroy(_obj21);
		
		GameObject _obj22	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_White"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj22);
		Destroy(_obj22);
		
		GameObject _obj23	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Infernal_Dog_Red"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj23);
		Destroy(_obj23);
		
		GameObject _obj24	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_Arachnid"), 
										new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj24);
		Destroy(_obj24);
		
		GameObject _obj25	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat_White"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj25);
		Destroy(_obj25);
		
		GameObject _obj26	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_Purple"), 
										new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj26);
		Destroy(_obj26);
		
		GameObject _obj27	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_MaskMonster"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj27);
		Destroy(_obj27);
		
		GameObject _obj28	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_MiddlBoss_MaskMonster"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj28);
		Destroy(_obj28);
		
		GameObject _obj29	= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_Whrinom"), 
											new Vector3(0,0,0), Quaternion.identity);
		m_EnemyStore.Add(_obj29);
		Destroy(_obj29);
		
		
		// Same backward sweep as the first batch, followed by a full clear.
		int i				= 	m_EnemyStore.Count-1;
		while(i >= 0)
		{
			_obj			= 	(GameObject)m_EnemyStore[i];
			if(_obj == null)
			{
				m_EnemyStore.Remove(_obj);
			}
			i--;
		}
		
		m_EnemyStore.Clear();
		
		yield return new WaitForEndOfFrame();
	}
#endregion  //GetMemoryCach
	
	void Update()
	{
		// Runs each frame but acts only when the global reset counter reaches 25 during an active
		// run. The counter goes back to 0 at once, so each time it reaches 25 there is one grant.
		if( m_eID == eID.CRACK_OF_TIME_START 
			&&  SingltonBase<DHGlobal>.Instance.m_CountOfReset >= 25 )
		{
			SingltonBase<DHGlobal>.Instance.m_CountOfReset = 0;
			
			// The encrypted gem total is read before the branch so the gem branch can add the new
			// reward to it.
			int nTmpGem = TPlayerPrefs.GetEncryptGem();
			int nChapterLevel	=	1;
			int _nLevel			=	1;
			if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
			{
				_nLevel		=	TPlayerPrefs.GetInt( "TimeAtkLv" , 0 );
			}
			else
			{
				_nLevel		=	TPlayerPrefs.GetInt( "TimeAtkLv_" + (int)DHGlobal.g_CurrentPlayerIndex ,0 );
			}
			
			// A missing or zero stored level is treated as level 1, matching the lookup in
			// OnCractOfTime, so the reward table is never read at index 0 through this path.
			if( _nLevel <= 0 )
			{
				_nLevel = 1;
			}
			
			nChapterLevel		=	DHUtilityItem.GetChapterLevel( _nLevel );
			
			// One roll of 0 to 999 picks both rewards. Above 500 gives a necklace, otherwise a
			// ring. 401 to 699 gives gems, anything else gold. Example: 600 gives necklace and
			// gems, 300 gives ring and gold, 800 gives necklace and gold.
			int nRandomItemID	=	Random.Range(0,1000);
			if( nRandomItemID	>	500 ) 
			{
				// Random.Range with ints excludes the upper bound, so chapter level 2 yields an
				// item value from 28 to 101.
				DHUtilityItem.AddItemToPlayer( eParts.NECKLARE , Random.Range( 26 + nChapterLevel , 100 + nChapterLevel ) );
			}
			else
			{
				DHUtilityItem.AddItemToPlayer( eParts.RING , Random.Range( 26 + nChapterLevel , 100 + nChapterLevel ) );
			}
			
			if( nRandomItemID < 700 && nRandomItemID > 400 )
			{
				// The gem amount comes from the reward table row for the current level, and the
				// difficulty rises by 2 per grant.
				SingltonBase<DHGlobal>.Instance.nCountOfGem 	= 	DHGlobal.s_ScriptCSVPool.TimeAtkInfoTable[_nLevel].IRewardGem + 0; 
				SingltonBase<DHGlobal>.Instance.m_iGameLevel 	+= 	2;
				
				int gem	=	0;
				if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
				{
					gem		=	TPlayerPrefs.GetInt( "tt_cr_gem" , 0);
				}
				else
				{
					gem			=	TPlayerPrefs.GetInt( "tt_cr_gem_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
				}
				// The session gem total is read, increased and written back under the same
				// class-specific key.
				gem				+=	SingltonBase<DHGlobal>.Instance.nCountOfGem;
				
				if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
				{
					TPlayerPrefs.SetInt("tt_cr_gem",gem);
				}
				else
				{
					TPlayerPrefs.SetInt( "tt_cr_gem_" + (int)DHGlobal.g_CurrentPlayerIndex, gem);
				}
				
				nTmpGem			+=	SingltonBase<DHGlobal>.Instance.nCountOfGem;
				TPlayerPrefs.SetEncryptGem(nTmpGem);

				// The same gem amount is also added to the "checkgem" running total, next to the
				// encrypted balance.
				int coutGem = TPlayerPrefs.GetInt("checkgem",0);
				int checkGem = coutGem + SingltonBase<DHGlobal>.Instance.nCountOfGem;
				TPlayerPrefs.SetInt("checkgem",checkGem);
				DHNotificationCenter.instance.PostNotification ("OnMessageToPlayer" , eID.GIVE_REWARD_GEM_TIMEATTACK );
			}
			else
			{
				
				SingltonBase<DHGlobal>.Instance.nCountOfGold	=	 DHGlobal.s_ScriptCSVPool.TimeAtkInfoTable[_nLevel].IRewardGold + 0; 
				SingltonBase<DHGlobal>.Instance.m_iGameLevel	+= 2;
				
				if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
				{
					int gold		=	TPlayerPrefs.GetInt("tt_cr_gold" , 0);
					gold			+=	SingltonBase<DHGlobal>.Instance.nCountOfGold;
					TPlayerPrefs.SetInt("tt_cr_gold" , gold);
				}
				else
				{
					int gold		=	TPlayerPrefs.GetInt( "tt_cr_gold_" + (int)DHGlobal.g_CurrentPlayerIndex ,0);
					gold			+=	SingltonBase<DHGlobal>.Instance.nCountOfGold;
					TPlayerPrefs.SetInt( "tt_cr_gold_" + (int)DHGlobal.g_CurrentPlayerIndex , gold );
				}
				
				// The gold reward is added to both the session total and the encrypted gold
				// balance before the player is notified.
				int gold2 = TPlayerPrefs.GetEncryptGold() + SingltonBase<DHGlobal>.Instance.nCountOfGold;
				TPlayerPrefs.SetEncryptGold(gold2);
				DHNotificationCenter.instance.PostNotification ("OnMessageToPlayer" , eID.GIVE_REWARD_GOLD_TIMEATTACK );
			}		
			
			// Difficulty is capped at 650 however many grants occur.
			if( SingltonBase<DHGlobal>.Instance.m_iGameLevel > 650 )
			{
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 650;
			}
		}
	}
	
	/// <summary>
	/// 无限塔的流程（次数无限 直到玩家离开）
	/// </summary>
	IEnumerator OnCractOfTime()
	{
		int _nLevel		=	1;
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
		{
			_nLevel		=	TPlayerPrefs.GetInt("TimeAtkLv" , 0);
		}
		else
		{
			_nLevel		=	TPlayerPrefs.GetInt( "TimeAtkLv_" + (int)DHGlobal.g_CurrentPlayerIndex ,0);
		}
		
		if( _nLevel <= 0 )
		{
			_nLevel = 1;
		}
		
		// Difficulty starts from the table row of the selected level, with levels of 0 or below
		// mapped to 1. Each reward grant in Update raises it by 2.
		SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHGlobal.s_ScriptCSVPool.TimeAtkInfoTable[_nLevel].idifficult;
		yield return new WaitForEndOfFrame();
		// The cursor restarts at the top of the grid each time the mode starts.
		x_horzoneData					=  0;
		y_verticalData					=  0;
		
		while(isGameWorking)
		{
			yield return new WaitForEndOfFrame();
			m_FXGround[0].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			// Each marker shows its ground effect, waits 0.25s, spawns the cell at the cursor and
			// moves it onto the marker, then waits again. The cursor advances after every spawn.
			GetEnemy(x_horzoneData,y_verticalData).transform.position = m_FXGround[0].transform.position; //重置位置
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();
			
			m_FXGround[1].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData,y_verticalData).transform.position = m_FXGround[1].transform.position;
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();
			
			m_FXGround[2].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData,y_verticalData).transform.position = m_FXGround[2].transform.position;
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();
			
			m_FXGround[3].SetActive(true);
			// The mission flag is set once the fourth marker is reached in any pass. This marker
			// has one wait instead of two.
			m_bMissionDoneCheck			=	 true;
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData,y_verticalData).transform.position = m_FXGround[3].transform.position;
			y_verticalData++;
			OnCheckMaxCount();

			m_FXGround[4].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData,y_verticalData).transform.position = m_FXGround[4].transform.position;
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();
			
			m_FXGround[5].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData,y_verticalData).transform.position = m_FXGround[5].transform.position;
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();
			
			m_FXGround[6].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData,y_verticalData).transform.position = m_FXGround[6].transform.position;
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();
			
			GameObject _obj					= 	null; 
			// Throttle before the eighth spawn: each frame, destroyed entries, which compare equal
			// to null in Unity, are removed. The loop continues only once fewer than 6 entries
			// remain. After seven spawns in a pass, at least two must be destroyed elsewhere.
			while(m_EnemyStore.Count >= 6 )
			{
				int i0						= 	m_EnemyStore.Count-1;
				while(i0 >= 0)
				{
					_obj					= 	(GameObject)m_EnemyStore[i0];
					if(_obj == null)
					{
						m_EnemyStore.Remove(_obj);
					}
					i0--;
				}
				yield return new WaitForEndOfFrame();
			}
			
			m_FXGround[7].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			// One pass advances the column by 8. Example: a pass starting at (0,24) uses columns
			// 24 to 30 for markers 0 to 6; the advance to 31 wraps the cursor to (1,0), so marker
			// 7 reads row 1, column 0.
			GetEnemy(x_horzoneData,y_verticalData).transform.position = m_FXGround[7].transform.position;
			yield return new WaitForSeconds(0.25f);
			// Checked here too, so the next loop's first marker reads a y within the row.
			y_verticalData++;
			OnCheckMaxCount();
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// 对最大值做一个判断
	/// </summary>
	private void OnCheckMaxCount()
	{
		// With 31 columns per row, y runs 0..30. Every marker advances y and checks the bound,
		// so y is reset before it can be read as 31; GetEnemy clamps only values above 31.
		if( y_verticalData >= 31 )
		{
			// Moving past column 30 starts the next row. Rows run 0 to 19 and then wrap to 0, so
			// row 20 of the grid is never reached by the cursor.
			y_verticalData = 0;
			x_horzoneData++;
			
			if( x_horzoneData > 19 )
			{
				x_horzoneData = 0;
			}
		}
	}
	
	
	/// <summary>
	/// 根据放置点放置怪物    放置用的透明物体
	/// </summary>
	/// <returns>The enemy.</returns>
	/// <param name="x">horzone.</param>
	/// <param name="y">vertical.</param>
	private	GameObject GetEnemy(int x , int y)
	{
		// The clamps keep indexes inside the grid and log the value that was clamped.
		if(x > 19)
		{
			Debug.LogError("x overflow"+x);
			x					=	19;
		}

		if(y > 31)
		{
			Debug.LogError("y overflow" + y);
			y					= 	31;
		}
		
		// The two-letter code in the cell picks the prefab. A cell left null by LoadNote, or any
		// unknown code, goes to the default case.
		string val				= 	stringListArray[x,y]; //云导表放置的怪物种类
		GameObject _objEnemy	=	null;

		switch(val)
		{
			//小怪
			case "da":	//    Enemy/Enemy_Deadman
				// Some cases spawn at the world origin and others at this component's position.
				// OnCractOfTime moves every spawn onto its marker right away, so this position
				// does not last.
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/Enemy_Deadman"), 
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			case "ud":	//     Enemy/E_UnDeadman
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_UnDeadman"), 
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			case "dm":	//    Enemy/DeadMan_Boss
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/DeadMan_Boss"),
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			case "de":     //  Enemy/E_Bat_Brown
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat_Brown"), transform.position, Quaternion.identity);
				break;
			case "g1":     //  Enemy/E_Infernal_Dog_Gray
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Infernal_Dog_Gray"), transform.position, Quaternion.identity);
				break;
			
			case "d1":     //  Enemy/E_Infernal_Dog
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Infernal_Dog"), transform.position, Quaternion.identity);
				break;
				
				/* boss1*/
			case "b1":    //   Enemy/E_ChampBoss_DeadMan
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_DeadMan"), 
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
				
			// "s1" and "s2" both spawn the Enemy/E_Spider_Black prefab.
			case "s1":     //   Enemy/E_Spider_Black
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_Black"), transform.position, Quaternion.identity);
				break;
			
			case "sm":    //   Enemy/E_MiddleBoss_Skel_Warrior
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_MiddleBoss_Skel_Warrior"),
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			case "sa":         //Enemy/E_Skeleton_Archer
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Skeleton_Archer"), 
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			case "sb":   //         Enemy/E_SmallBomb
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_SmallBomb"), 
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			
			case "gd":   //        Enemy/E_Gordo
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Gordo"), 
				                             new Vector3(0,0,0), Quaternion.identity);
				break;
			
			case "gm":   //       Enemy/E_Gordo_MiddleBoss
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Gordo_MiddleBoss"),
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			
			case "b2":   //         Enemy/E_ChampBoss_Butcher
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_Butcher"), 
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			
				/* 2*/
			case "s2":      //   Enemy/E_Spider_Black
				
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_Black"), transform.position, Quaternion.identity);
				break;
			
			case "sw":      //   Enemy/E_Skeleton_Warrior
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Skeleton_Warrior"), 
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			
			case "b3":     //  Enemy/E_ChampBoss_BigBat
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_BigBat"),
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			case "t3":      //   Enemy/E_Bat_Blue
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat_Blue"), 
				                                              transform.position, Quaternion.identity);
				break;
			case "s3":    //   Enemy/E_Spider_Red
				
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_Red"), 
				                                              transform.position, Quaternion.identity);
				break;
			case "ga":    //   Enemy/E_goat
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_goat"), 
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			
			case "gt":    //   Enemy/E_Goat_Boss
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Goat_Boss"), new Vector3(0,0,0), Quaternion.identity);
				break;
			
			case "eb":   //   Enemy/E_Bat
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat"), 
				                                              new Vector3(0,0,0), Quaternion.identity);
				break;
			
				/*3*/
			
			case "s4":    //   Enemy/E_Spider_White
				
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_White"),
				                                              transform.position, Quaternion.identity);
				break;
			
			case "d4":   //   Enemy/E_Infernal_Dog_Red
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Infernal_Dog_Red"), transform.position, Quaternion.identity);
				break;
			
			case "b4":   //   Enemy/E_ChampBoss_Arachnid
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_Arachnid"),
				                                              transform.position, Quaternion.identity);
				break;
			
			case "t5":  //   Enemy/E_Bat_White
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat_White"), 
				                                              transform.position, Quaternion.identity);
				break;
			
			case "es":   //   Enemy/E_Spider_Purple
				
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_Purple"),
				                                              transform.position, Quaternion.identity);
				break;
				
				/*4*/
			case "mm":   //   Enemy/E_MaskMonster
				
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_MaskMonster"), transform.position, Quaternion.identity);
				break;
			
			case "em":  //    Enemy/E_MiddlBoss_MaskMonster
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_MiddlBoss_MaskMonster"),
				                                              transform.position, Quaternion.identity);
				break;
			
			case "b5":    //   Enemy/E_ChampBoss_Whrinom  
				_objEnemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_Whrinom"),
				                                              transform.position, Quaternion.identity);
				break;
			
			default:
				// Nothing is instantiated for this cell, so the method returns null.
				Debug.LogError("DotEnemy:"+val+"x:"+x + "y:" + y);
				
				break;
		}


		// Every call adds its result to the store, including null from the default case; the
		// throttle in OnCractOfTime counts these entries.
		m_EnemyStore.Add(_objEnemy);
		return _objEnemy;
	}
	
	private IEnumerator DestroyAllEnemy()
	{
		// Walks the store backward and removes entries whose enemy is already destroyed; objects
		// still alive stay in the list.
		int i	= m_EnemyStore.Count-1;
		
		while(i>=0)
		{
			GameObject _obj			= 	(GameObject)m_EnemyStore[i];
			
			if(_obj == null)
			{
				m_EnemyStore.Remove(_obj);
			}
			
			i--;
		}
		// Two end-of-frame waits follow the sweep before the coroutine finishes.
		yield return new WaitForEndOfFrame();
	
		yield return new WaitForEndOfFrame();
	}
}
