/*
 * Runs one enemy area as a sequence of waves. When OnMakeEnemy is called, it spawns an enemy at
 * each m_EnemyPos slot through EFElement. In HERO, HARD and HELL_GATE stages it also spawns
 * obstacles and extra hero or hell enemies. It then starts OnCheckEnemyCount, which every half
 * second counts the dead and feeds off-screen enemy positions to the UI. It starts the next wave
 * until nRepeat waves are done, then posts the area-clean notice and OnDestoryThisFactory closes
 * the barricade and deactivates the area. Start must run before OnMakeEnemy, because the slot
 * arrays are allocated there.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
public class EPFactory : MonoBehaviour
{
	/// <summary>
	/// On a boss stage a wave counts as cleared with one enemy still alive, or two if
	/// m_bThisisTwinsBossState is set.
	/// </summary>
	public bool m_bThisisBossStage;
	public bool m_bThisisTwinsBossState;

	/// <summary>
	/// Total number of waves for this area; Start clamps it to at most 3.
	/// </summary>
	public int nRepeat;
	int nFiniRepeatCount; // 완료한 반복회수
	public GameObject WallCenter;
	public bool m_bAllEnemyDie;
	public bool m_bCreateEnemy_Collider;
	bool m_bGameOver;
	public bool m_OpenOneTime;
	
	/// <summary>
	/// Each position array is matched index by index with its created array. A null slot means
	/// nothing was spawned there or the object was destroyed.
	/// </summary>
	public Transform[] m_EnemyPos;
	GameObject[] m_EnemyCreatedArr;
	public Transform[] m_EnemyHEROPos;
	GameObject[] m_EnemyHEROCreatedArr;
	public Transform[] m_EnemyHELLPos;
	GameObject[] m_EnemyHELLCreatedArr;
	public Transform[] m_EnemyObtaclePos;
	GameObject[] m_EnemyObtacleCreatArr;
	
	public Transform m_PlayerTran;
	public BWUIManagerBase m_DHUIManager;
	/// <summary>
	/// True while the OnCheckEnemyCount loop runs. OnMakeEnemy checks it so that spawning the next
	/// wave from inside the loop does not start a second loop.
	/// </summary>
	bool bWorking;
	
	DHEnemyPosManager m_DHEnemyPosManager;
	void OnEnable()
	{
	}
	// Use this for initialization
	void Start()
	{
		m_bOnceTime = false;
		m_bGameOver = false;
		bWorking = false;

		nFiniRepeatCount = 0;
		OnWallOnOff(true);
		m_bAllEnemyDie = false;
		m_EnemyCreatedArr = new GameObject[m_EnemyPos.Length];
		if (m_EnemyHEROPos != null)
		{
			m_EnemyHEROCreatedArr = new GameObject[m_EnemyHEROPos.Length];
		}
		if (m_EnemyHELLPos != null)
		{
			m_EnemyHELLCreatedArr = new GameObject[m_EnemyHELLPos.Length];
		}
		// The obstacle array exists only in these modes outside single boss raid. AIStart and
		// AIEnd read its Length under the same conditions. In every other mode the obstacle
		// position objects are destroyed.
		if (DHGlobal.Instance.g_eStageGameMode == eMode.HERO ||
			DHGlobal.Instance.g_eStageGameMode == eMode.HARD ||
			DHGlobal.Instance.g_eStageGameMode == eMode.HELL_GATE)
		{
			if( DHGlobal.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID )
			m_EnemyObtacleCreatArr = new GameObject[m_EnemyObtaclePos.Length];
		}
		else
		{
			// 보스전 아니면 다 지운다
			for (int a = 0; a < m_EnemyObtaclePos.Length; a++)
			{
				if (m_EnemyObtaclePos[a] != null)
				{
					Destroy(m_EnemyObtaclePos[a].gameObject);
				}
			}
		}
		// Requires an object tagged "Player" and a parent that carries DHEnemyPosManager.
		m_PlayerTran = GameObject.FindGameObjectWithTag("Player").transform;
		m_DHEnemyPosManager = transform.parent.GetComponent<DHEnemyPosManager>();
		m_DHUIManager = m_DHEnemyPosManager.m_DHUIManager;
	
		if (nRepeat > 3)
		{
			nRepeat = 3;
		}

		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.THIS_AREA_START);
	}
	// Update is called once per frame

	void Update()
	{
	}

	bool m_bOnceTime;
	/// <summary>
	/// Both Stay and Enter are handled, so a player who is already inside the trigger still counts;
	/// m_bOnceTime limits OnEnter to one call.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (!m_bOnceTime)
		{
			if (other.GetComponent<Collider>().tag == "Player")
			{
				m_bOnceTime = true;
				OnEnter();
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if (!m_bOnceTime)
		{
			if (other.GetComponent<Collider>().tag == "Player")
			{
				m_bOnceTime = true;
				OnEnter();
			}
		}
	}
	void OnEnter()
	{
		m_bCreateEnemy_Collider = true;
		if (m_bCreateEnemy_Collider)
		{
			if (m_bThisisBossStage)
			{
				m_DHEnemyPosManager.SetThisisBossStage(true);
			}
		}
	}
	public void OnWallOnOff(bool InbWall)
	{
		if (WallCenter != null)
		{
			WallCenter.SetActive(InbWall);
		}
	}
	public void OnSendMessage()
	{
		m_OpenOneTime = true;
	}
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so one index from 0 to Length-1 gets the
	/// champion boss, which is flagged to explode when the area finishes.
	/// </summary>
	public void OnMakeExploreBoss()
	{
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.THIS_AREA_START); //"이 구역을 정화하라!!!!"

		// 하나를 정한다.
		int nCount = m_EnemyPos.Length;
		string InMonster = m_DHEnemyPosManager.GetExploreChampBoss(); 
		
		int iRandom = Random.Range(0, nCount);
		m_EnemyCreatedArr[iRandom] = m_EnemyPos[iRandom].GetComponent<EFElement>().OnMakeEnemy(InMonster);
		m_EnemyCreatedArr[iRandom].GetComponent<EnemyAIBase>().m_bIamFinalExplodeMode_Boss = true;//완료할때 폭팔하라.
		m_EnemyCreatedArr[iRandom].SetActive(true);
	}
	/// <summary>
	/// 적 생성시킵니다.
	/// </summary>
	public void OnMakeEnemy()
	{
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.THIS_AREA_START); //"이 구역을 정화하라!!!!"

		int nCount = m_EnemyPos.Length;
		for (int a = 0; a < nCount; a++)
		{
			if (m_EnemyPos[a] != null)
			{
				// After game over the method returns at once, which also skips the extra spawns
				// and the coroutine start below.
				if (m_bGameOver)
				{
					return;
				}
				// In EXPLORE_FOR_PET, boss slots get a random middle boss and the other slots a
				// random enemy name. Other modes pass the current wave index instead.
				if (DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
				{
					if (m_EnemyPos[a].GetComponent<EFElement>().m_bIamBoss)
					{
						string InMonster = m_DHEnemyPosManager.GetMiddleBossRandom();
						m_EnemyCreatedArr[a] = m_EnemyPos[a].GetComponent<EFElement>().OnMakeEnemy(InMonster);
						if ("E_ChampBoss_Butcher" == InMonster)
						{
							m_EnemyPos[a].GetComponent<EFElement>().OnMakeEnemy(InMonster);
						}
					}
					else
					{
						m_EnemyCreatedArr[a] = m_EnemyPos[a].GetComponent<EFElement>().OnMakeEnemy(m_DHEnemyPosManager.GetEnemyRandom());
					}
				}
				else
				{
					m_EnemyCreatedArr[a] = m_EnemyPos[a].GetComponent<EFElement>().OnMakeEnemy(
						nFiniRepeatCount);
				}
			}
		}

		// Obstacle slots are refilled only when null, so obstacles that survive carry over into
		// the next wave.
		if (DHGlobal.Instance.g_eStageGameMode == eMode.HERO ||
			DHGlobal.Instance.g_eStageGameMode == eMode.HARD ||
			DHGlobal.Instance.g_eStageGameMode == eMode.HELL_GATE)
		{
			if( DHGlobal.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID )
			{
				int nCountObtacle = m_EnemyObtaclePos.Length;
				for (int a = 0; a < nCountObtacle; a++)
				{
					if (m_EnemyObtacleCreatArr[a] == null)
					{
						m_EnemyObtacleCreatArr[a] = m_EnemyObtaclePos[a].GetComponent<EFElement_Hard>().OnObtableCreate();
						if (m_EnemyObtacleCreatArr[a] != null)
						{
							m_EnemyObtacleCreatArr[a].SetActive(true);
						}
					}
				}
			}
		}
		// Taken together, HARD gets obstacles only, HERO gets obstacles plus hero extras, and
		// HELL_GATE gets obstacles, hero extras and hell extras.
		if (DHGlobal.Instance.g_eStageGameMode == eMode.HERO ||
			 DHGlobal.Instance.g_eStageGameMode == eMode.HELL_GATE)
		{
			if (DHGlobal.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID)
			{
				// HERO 추가 몬스터 생성 추가

				if (m_EnemyHEROPos != null)
				{
					for (int a = 0; a < m_EnemyHEROPos.Length; a++)
					{
						if (m_EnemyHEROCreatedArr[a] == null)
						{
							m_EnemyHEROCreatedArr[a] = m_EnemyHEROPos[a].GetComponent<EFElement_Hero>().OnMakeEnemy(nFiniRepeatCount);
							m_EnemyHEROCreatedArr[a].SetActive(true);
						}
					}

				}
				/// <<< HERO
			}
		}
		if (DHGlobal.Instance.g_eStageGameMode == eMode.HELL_GATE)
		{
			if (DHGlobal.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID)
			{
				// HELL 추가 몬스터 생성 추가
				if (m_EnemyHELLPos != null)
				{
					for (int a = 0; a < m_EnemyHELLPos.Length; a++)
					{
						if (m_EnemyHELLCreatedArr[a] == null)
						{
							m_EnemyHELLCreatedArr[a] = m_EnemyHELLPos[a].GetComponent<EFElement_Hell>().OnMakeEnemy(nFiniRepeatCount);
							m_EnemyHELLCreatedArr[a].SetActive(true);
						}
					}
				}
				/// <<< HELL
			}
		}
		// When OnCheckEnemyCount calls this for the next wave, bWorking is already true, so the
		// running loop keeps going.
		if (!bWorking)
		{
			StartCoroutine("OnCheckEnemyCount");
		}
		else
		{
			Debug.Log("돌고 있다.");
		}

	}

	/// <summary>
	/// AI 시작 에 호출됨.
	/// </summary>
	public void AIStart()
	{
		// AIStart restarts and AIEnd stops the AI of each obstacle that is active in the
		// hierarchy.
		if (DHGlobal.Instance.g_eStageGameMode == eMode.HERO ||
		    DHGlobal.Instance.g_eStageGameMode == eMode.HARD ||
		    DHGlobal.Instance.g_eStageGameMode == eMode.HELL_GATE)
		{
			if( DHGlobal.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID )
			{
				int nCountObtacle = m_EnemyObtacleCreatArr.Length;
				for (int i = 0; i < nCountObtacle; i++)
				{
					if (m_EnemyObtacleCreatArr[i] != null)
					{
						if (m_EnemyObtacleCreatArr[i].activeInHierarchy)
						{
							m_EnemyObtacleCreatArr[i].GetComponent<DHAIEquipBase>().AIReStart();
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// AI 끝 에 호출됨.
	/// </summary>
	public void AIEnd()
	{
		if (DHGlobal.Instance.g_eStageGameMode == eMode.HERO ||
		    DHGlobal.Instance.g_eStageGameMode == eMode.HARD ||
		    DHGlobal.Instance.g_eStageGameMode == eMode.HELL_GATE)
		{
			if( DHGlobal.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID )
			{
				int nCountObtacle = m_EnemyObtacleCreatArr.Length;
				for (int i = 0; i < nCountObtacle; i++)
				{
					if (m_EnemyObtacleCreatArr[i] != null)
					{
						if (m_EnemyObtacleCreatArr[i].activeInHierarchy)
						{
							m_EnemyObtacleCreatArr[i].GetComponent<DHAIEquipBase>().AIStop();
						}
					}
				}
			}

		}
	}
	/// <summary>
	/// 어에미 전부 죽었는지 체크한다.
	/// </summary>
	int nEnemyCount;
	/// <summary>
	/// Destroyed GameObjects compare equal to null in Unity, so a null slot counts as dead. The
	/// loop waits one frame per live enemy, so with 6 alive a pass takes 6 frames plus the
	/// half-second pause.
	/// </summary>
	IEnumerator OnCheckEnemyCount()
	{
		int nCount = m_EnemyPos.Length;
		int nCountDie = 0;

		bWorking = true;

		if (m_DHUIManager == null)
		{
			GameObject m_uimagner = GameObject.FindGameObjectWithTag("UIRoot_UIManager");
			m_DHUIManager = m_uimagner.GetComponentInChildren<BWUIManagerBase>();
		}

		// All ten UI indicator slots are cleared before the first pass.
		for (int a = 0; a < 10; a++)
		{
			m_DHUIManager.OnPositionEnemy(Vector3.zero, a, false);
		}

		while (bWorking)
		{
			nEnemyCount = 0;
			nCountDie = 0;
			for (int a = 0; a < nCount; a++)
			{
				if (m_EnemyCreatedArr[a] == null)
				{
					nCountDie++;
					OnSendToUIManager(null, nEnemyCount, false);
				}
				else
				{
					// An enemy whose renderer is off-camera gets its UI slot shown with its offset
					// from the player. A visible enemy has its slot hidden.
					if (!m_EnemyCreatedArr[a].GetComponent<EnemyAIBase>().objSkinMeshRender.GetComponent<Renderer>().isVisible)
					{
						OnSendToUIManager(m_EnemyCreatedArr[a], nEnemyCount, true);
					}
					else
					{
						OnSendToUIManager(m_EnemyCreatedArr[a], nEnemyCount, false);
					}
					nEnemyCount++;
					yield return new WaitForEndOfFrame();
				}
			}
			if (m_bThisisBossStage)
			{
				// With 5 positions a boss stage needs 4 dead, and a twins boss stage needs 3.
				int iCount = nCount - 1;
				if (m_bThisisTwinsBossState)
				{
					iCount = nCount - 2;
				}
				if (nCountDie >= iCount)
				{
					if (!m_bGameOver)
					{
						//nFiniRepeatCount에는 현재 스테이지의 소환 횟수가 들어있음
						if (nRepeat <= (nFiniRepeatCount + 1))
						{
							bWorking = false;
							m_bAllEnemyDie = true;
							DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.THIS_AREA_CLEAN); //"이 구역 토벌을 완료했습니다!!"
						}
						else
						{
							nFiniRepeatCount += 1;
							OnMakeEnemy();
						}
					}
					else
					{
						// Game over ends the loop without setting m_bAllEnemyDie, so the factory
						// is not torn down.
						bWorking = false;
					}
				}
			}
			else
			{
				if (nCountDie >= nCount)
				{
					if (!m_bGameOver)
					{
						//nFiniRepeatCount에는 현재 스테이지의 소환 횟수가 들어있음
						if (nRepeat <= (nFiniRepeatCount + 1))//여기서 현재 스테이지의 모든 소환횟수가 끝날때까지 다시 소환시키는듯...
						{
							bWorking = false;
							m_bAllEnemyDie = true;
							DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.THIS_AREA_CLEAN); //"이 구역 토벌을 완료했습니다!!"
						}
						else
						{
							nFiniRepeatCount += 1;
							OnMakeEnemy();
						}
					}
					else
					{
						bWorking = false;
					}
				}
			}
			yield return new WaitForSeconds(0.5f);

		}

		// 죽었다.
		if (m_bAllEnemyDie)
		{
			StartCoroutine("OnDestoryThisFactory");
		}
	}
	/// <summary>
	/// Counts only the main enemy slots and ignores obstacles and hero or hell extras.
	/// </summary>
	public int GetCountRestEnemy()
	{
		int nRestCount = 0;
		int nCount = m_EnemyPos.Length;
		for (int a = 0; a < nCount; a++)
		{
			if (m_EnemyCreatedArr[a] != null)
			{
				nRestCount++;
			}
		}

		if (nRestCount <= 0)
		{
			return 0;
		}

		return nRestCount;
	}
	/// <summary>
	/// Passing true also halts further spawning and ends the check loop at its next pass.
	/// </summary>
	public void SetGameOver(bool InGameOver)
	{
		m_bGameOver = InGameOver;
		if (m_bGameOver)
		{
			DestoryHardEquip();
		}
	}
	/// <summary>
	/// When a wall exists, the barricade animation plays and the wall stays up for one second
	/// before it and the area are hidden.
	/// </summary>
	IEnumerator OnDestoryThisFactory()
	{
		if (WallCenter != null)
		{
			WallCenter.GetComponent<DHBaricateAnim>().SetPlayAnim();
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SHUTDOWN_BARICATE); //"무기고가 닫힙니다."

			yield return new WaitForSeconds(1.0f);
			OnWallOnOff(false);
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(false);
		}

		// On a boss stage the obstacles and hero or hell extras are left in place.
		if (!m_bThisisBossStage)
		{
			DestoryHardEquip();
		}
	}
	/// <summary>
	/// A null array returns early, so any later groups are then left untouched.
	/// </summary>
	void DestoryHardEquip()
	{
		if (DHGlobal.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID)
		{
			if (DHGlobal.Instance.g_eStageGameMode == eMode.HERO ||
				DHGlobal.Instance.g_eStageGameMode == eMode.HARD ||
				DHGlobal.Instance.g_eStageGameMode == eMode.HELL_GATE)
			{
				if (m_EnemyObtacleCreatArr == null)
				{
					return;
				}
				int nCountObtacle = m_EnemyObtacleCreatArr.Length;
				for (int i = 0; i < nCountObtacle; i++)
				{
					if (m_EnemyObtacleCreatArr[i] != null)
					{
						Destroy(m_EnemyObtacleCreatArr[i]);
						m_EnemyObtacleCreatArr[i] = null;
					}
				}
				/////////////////////
				if (m_EnemyHEROCreatedArr == null)
				{
					return;
				}
				int nCountHeroObtacle = m_EnemyHEROCreatedArr.Length;
				for (int i = 0; i < nCountHeroObtacle; i++)
				{
					if (m_EnemyHEROCreatedArr[i] != null)
					{
						Destroy(m_EnemyHEROCreatedArr[i]);
						m_EnemyHEROCreatedArr[i] = null;
					}
				}
				/////////////////////
				if (m_EnemyHELLCreatedArr == null)
				{
					return;
				}
				int nCountHELLObtacle = m_EnemyHELLCreatedArr.Length;
				for (int i = 0; i < nCountHELLObtacle; i++)
				{
					if (m_EnemyHELLCreatedArr[i] != null)
					{
						Destroy(m_EnemyHELLCreatedArr[i]);
						m_EnemyHELLCreatedArr[i] = null;
					}
				}
				/////////////////////
			}
		}
	}

	/// <summary>
	/// Only slots 0 to 9 exist, so enemies past the tenth get no indicator. Hidden slots are sent
	/// Vector3.one as a placeholder position.
	/// </summary>
	void OnSendToUIManager(GameObject InEnemy, int InCount, bool InShow)
	{
		if (InCount >= 10)
		{
			return;
		}
		Vector3 InVector = Vector3.one;
		if (InShow)
		{
			InVector = InEnemy.transform.position - m_PlayerTran.position;
			m_DHUIManager.OnPositionEnemy(InVector, InCount, InShow);
		}
		else
		{
			m_DHUIManager.OnPositionEnemy(InVector, InCount, false);
		}
	}
}
