/*
 * Drives enemy spawning for a stage through an ordered array of factory objects, each carrying an
 * EPFactory component. Start resolves the UI manager and the shared pool, preloads one pooled
 * instance per enemy type listed by the factories' position elements, registers for the
 * "Noty_EnemeyPosManager" notification, and launches a polling coroutine. Once per second that
 * coroutine starts the first unfinished factory when it is ready. On a boss stage it can jump
 * straight to the last factory. When the last index is reached, the game mode decides whether a
 * win is posted, nothing happens, or the boss camera takes over. Notifications switch cameras
 * back, stop or restart factory AI, force an explore boss, or report remaining enemies.
 * nCompareCount, the last factory index, is shared between the coroutines and OnWallOff.
 */
using System.Collections;
using UnityEngine;
using DungeonDLL;

/// <summary>
/// Needs m_EnemyFactory filled in the inspector before Start runs. Every other reference it uses is
/// looked up or replaced in Start, except the optional boss camera.
/// </summary>
public class DHEnemyPosManager : MonoBehaviour
{
	/// <summary>
	/// Replaced in Start by the dungeon manager's m_PoolManager, so any inspector value is
	/// discarded. ADD_ENEMY_RESOURCE reads it, which is why Start assigns it before calling
	/// OnResourcePool.
	/// </summary>
	public DHPoolBase PoolManager;

    /// <summary>
    /// Index order is progression order: OnCheckEnemyFactory walks it from 0, and the last index
    /// (nCompareCount) is treated as the final or boss line. Every element must carry an EPFactory,
    /// because each loop dereferences GetComponent&lt;EPFactory&gt;() directly.
    /// </summary>
    public GameObject[] m_EnemyFactory;				// Enemy를 만들어 내기 위한 스크립트
    /// <summary>
    /// Optional; every use is null-checked. It is activated when polling reaches the last factory
    /// in the default game mode, and deactivated again by the MAIN_CAMERA notification.
    /// </summary>
    public GameObject m_objBossCamera;
    /// <summary>
    /// Overwritten with Camera.main in Start. It is disabled during the boss handover in
    /// OnCheckEnemyFactory and re-enabled by the MAIN_CAMERA notification.
    /// </summary>
    public Camera m_MainCamera;		        // 메인카메라
    /// <summary>
    /// Looked up in Start only when left unassigned. Start then copies it into every factory before
    /// any pooling or spawning happens.
    /// </summary>
    public BWUIManagerBase m_DHUIManager;            // 각 스테이지마다 UIManager가 다르다. 

    /// <summary>
    /// Index of the last factory (Length - 1), written by OnCheckEnemyFactory and
    /// IEExploreBossCreate. OnWallOff and the boss shortcut index with it. With 5 factories it is
    /// 4; with an empty array it becomes -1.
    /// </summary>
    private int nCompareCount;
    /// <summary>
    /// Set through SetThisisBossStage. Start resets it to false, so a call made before Start has
    /// run is lost and must be repeated afterwards.
    /// </summary>
    protected bool m_bThisisBossStage = false;
    /// <summary>
    /// Guards the boss-stage shortcut in OnCheckEnemyFactory so it fires at most once after each
    /// Start.
    /// </summary>
    protected bool m_bJoinOnetime = false;
    private void Awake()
	{

	}

    /// <summary>
    /// Order matters here. The UI manager is resolved before it is copied into the factories.
    /// PoolManager is assigned before OnResourcePool instantiates into it. Both flags are cleared
    /// before polling starts, so the boss shortcut is evaluated from a clean state.
    /// </summary>
    void Start()
    {
        // 각각이 다른 UIManager 나 한번도 설정이 안된 UIManager 
        if(m_DHUIManager == null)
        {
            // Only used when no UI manager was assigned. GetComponentInChildren also checks the
            // tagged object itself, so the manager may sit on that root or on an active child
            // below it.
            GameObject objUIRoot = GameObject.FindGameObjectWithTag("UIRoot_UIManager");
            m_DHUIManager = objUIRoot.GetComponentInChildren<BWUIManagerBase>();
        }

        // Cleared here, so any value set earlier, including one from SetThisisBossStage, is
        // dropped.
        m_bJoinOnetime = false;
        m_bThisisBossStage = false;

        // The tag is assigned at runtime, so whatever tag the object had in the scene is replaced.
        gameObject.tag = "EnemyPosition";
        // Paired with the RemoveObserver call in OnDestroy, which uses the same notification name.
        // The posted payload arrives in Noty_EnemeyPosManager.
        DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(Noty_EnemeyPosManager), "Noty_EnemeyPosManager");

        // The camera tagged MainCamera at this moment becomes the one that is toggled around the
        // boss handover.
        m_MainCamera = Camera.main;

        // Must be in place before OnResourcePool below, because every pooled instance is added to
        // this object.
        PoolManager = DHUIScene.DungeonManager.m_PoolManager;

        int nCount = m_EnemyFactory.Length;
        for (int i = 0; i < nCount; ++i)
        {
            // Every factory receives the same UI manager. This happens before OnCheckEnemyFactory
            // starts, so the coroutine never calls a factory before it has one.
            m_EnemyFactory[i].GetComponent<EPFactory>().m_DHUIManager = m_DHUIManager;
        }

        // Preloading happens once, synchronously, before the first poll. A large enemy list
        // therefore lengthens this Start call.
        OnResourcePool();

        // Started by name so IEExploreBossCreate can stop it with StopCoroutine(string). The
        // string form only stops coroutines that were started with the same string.
        StartCoroutine("OnCheckEnemyFactory");
    }

    void OnDestroy()
    {
        
        // Removes the registration made in Start, so the notification centre stops calling
        // Noty_EnemeyPosManager on a destroyed object.
        DHNotificationCenter.instance.RemoveObserver(this, "Noty_EnemeyPosManager");
    }

    // 이 맵이 보스 스테이지인가?
    public void SetThisisBossStage(bool Inbool)
    {
        // Read by OnCheckEnemyFactory after each one-second wait. Setting it while polling runs
        // takes effect on the next tick, as long as the shortcut has not already fired.
        m_bThisisBossStage = Inbool;
    }

    /// <summary>
    /// Warms the pool before play. For every factory it gathers the EnemyType lists of its position
    /// elements and hands each type to ADD_ENEMY_RESOURCE, which creates at most one instance per
    /// pool id. Hero positions are scanned in HERO and HELL_GATE modes, hell positions only in
    /// HELL_GATE, and normal positions in every mode. For example, in HELL_GATE a factory with 2
    /// hero, 1 hell and 3 normal elements has all six scanned; in HERO only five.
    /// </summary>
    public void OnResourcePool()
    {        
        int nLineCount = m_EnemyFactory.Length;
        for (int i = 0; i < nLineCount; ++i)
        {
            // The factory component is fetched once per element and reused for all three position
            // groups below.
            EPFactory Epfactory = m_EnemyFactory[i].GetComponent<EPFactory>();
            
            // 영웅 Pool 
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO || SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                // The hero array may be left unassigned and is then skipped. Null slots inside it
                // are skipped individually.
                if (Epfactory.m_EnemyHEROPos != null)
                {
                    // Each slot must carry an EFElementBase when it is not null, since its
                    // m_EnemyType array is read without a further check.
                    int nENeuiCount = Epfactory.m_EnemyHEROPos.Length;
                    for (int j = 0; j < nENeuiCount; ++j)
                    {
                        if (Epfactory.m_EnemyHEROPos[j] == null)
                            continue;

                        // Each position element lists the enemy types it may produce. Repeats
                        // across elements or factories are harmless, because ADD_ENEMY_RESOURCE
                        // checks the pool before creating anything.
                        int nUnitCount = Epfactory.m_EnemyHEROPos[j].GetComponent<EFElementBase>().m_EnemyType.Length;
                        for (int k = 0; k < nUnitCount; ++k)
                            ADD_ENEMY_RESOURCE(Epfactory.m_EnemyHEROPos[j].GetComponent<EFElementBase>().m_EnemyType[k]);
                    }
                }
            }

            // 지옥문 Pool
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                // Checked independently of the hero branch, so HELL_GATE loads both the hero and
                // the hell sets.
                if (Epfactory.m_EnemyHELLPos != null)
                {
                    int nENeuiCount = Epfactory.m_EnemyHELLPos.Length;
                    for (int j = 0; j < nENeuiCount; ++j)
                    {
                        // Null slots are skipped in the same way as in the hero array.
                        if (Epfactory.m_EnemyHELLPos[j] == null)
                            continue;

                        int nUnitCount = Epfactory.m_EnemyHELLPos[j].GetComponent<EFElementBase>().m_EnemyType.Length;
                        for (int k = 0; k < nUnitCount; ++k)
                            ADD_ENEMY_RESOURCE(Epfactory.m_EnemyHELLPos[j].GetComponent<EFElementBase>().m_EnemyType[k]);
                    }
                }
            }

            // 노멀 Pool
            int nENCount = Epfactory.m_EnemyPos.Length;
            // Normal positions load in every mode. m_EnemyPos itself must be assigned on every
            // factory, because its Length is read directly. Only its null slots are skipped.
            for (int j = 0; j < nENCount; ++j)
            {
                if (Epfactory.m_EnemyPos[j] == null)
                    continue;

                // The same EFElementBase requirement applies here as for the hero and hell
                // positions.
                int nUnitCount = Epfactory.m_EnemyPos[j].GetComponent<EFElementBase>().m_EnemyType.Length;
                for (int k = 0; k < nUnitCount; ++k)
                    ADD_ENEMY_RESOURCE(Epfactory.m_EnemyPos[j].GetComponent<EFElementBase>().m_EnemyType[k]);
            }            
        }         
    }

    /// <summary>
    /// Maps one EnemyType to a pool id and a prefab path under Enemy/. When GetObjectExist reports
    /// nothing stored for that id, it instantiates the prefab at the origin with no rotation and
    /// registers it through AddObjectList, passing this manager's gameObject as the third argument.
    /// Every loading case follows that shape, so a new type needs its own case with a matching id
    /// and path.
    /// </summary>
    void ADD_ENEMY_RESOURCE(EnemyType InEnemy)
    {
        // There is no default branch. An EnemyType without a case pools nothing and raises no
        // error.
        switch (InEnemy)
        {
            case EnemyType.GOBLIN_WARRIOR02:
                {
                    // The existence check keeps the pool at one prefab instance per id, however
                    // many position elements list the type.
                    if (!PoolManager.GetObjectExist(eID.POOL_GOBLIN_WARRIOR02))
                    {
                        // UnityEngine.Object.Instantiate here and the unqualified Instantiate in
                        // later cases are the same method, since MonoBehaviour derives from
                        // Object.
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/Enemy_Goblin_Warrior02"),
                            Vector3.zero, Quaternion.identity);
                        // The instance goes into the pool right after creation. Nothing else in
                        // this method keeps a reference to it.
                        PoolManager.AddObjectList(eID.POOL_GOBLIN_WARRIOR02, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.SKELETON_ARCHER:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SKELETON_ARCHER))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Skeleton_Archer"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SKELETON_ARCHER, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.SKELETON_WARRIOR:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SKELETON_WARRIOR))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Skeleton_Warrior"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SKELETON_WARRIOR, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.UNDEADMAN:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_UNDEADMAN))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_UnDeadman"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_UNDEADMAN, Enemy, gameObject);
                    }
                }
                break;

            // Matched but nothing is pooled for this type. The same holds for FINALCHAMP_BOSS01
            // below.
            case EnemyType.FINAL_CHAMP_BOSS02:
                break;

            case EnemyType.FINALCHAMP_BOSS01:
                break;
            case EnemyType.BAT_BLUE:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_BAT_BLUE))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat_Blue"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_BAT_BLUE, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.BAT_BROWN:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_BAT_BROWN))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat_Brown"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_BAT_BROWN, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.BAT_WHITE:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_BAT_WHITE))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat_White"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_BAT_WHITE, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.BAT:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_BAT))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Bat"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_BAT, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.SPIDER:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SPIDER))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SPIDER, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.SPIDER_BLACK:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SPIDER_BLACK))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_Black"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SPIDER_BLACK, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.SPIDER_PURPLE:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SPIDER_PURPLE))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_Purple"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SPIDER_PURPLE, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.SPIDER_RED:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SPIDER_RED))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_Red"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SPIDER_RED, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.SPIDER_WHITE:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SPIDER_WHITE))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Spider_White"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SPIDER_WHITE, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.INFERNAL_DOG_GRAY:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_INFERNAL_DOG_GRAY))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Infernal_Dog_Gray"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_INFERNAL_DOG_GRAY, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.INFERNAL_DOG_RED:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_INFERNAL_DOG_RED))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Infernal_Dog_Red"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_INFERNAL_DOG_RED, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.INFERNAL_DOG:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_INFERNAL_DOG))
                    {
                        GameObject Enemy = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Infernal_Dog"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_INFERNAL_DOG, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.DEADMAN:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_DEADMAN))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/Enemy_Deadman"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_DEADMAN, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MASKER:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MASKER))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_MaskMonster"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MASKER, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.SMALL_BOMB:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SMALL_BOMB))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_SmallBomb"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SMALL_BOMB, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.GORDO:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_GORDO))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Gordo"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_GORDO, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_BOSS_GORDO:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_BOSS_GORDO))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Gordo_MiddleBoss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_BOSS_GORDO, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_NATURAL:
                {
                    // The pool id's name differs from the enum name in this case, so keep the
                    // pairing in mind when searching for either.
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_BOSS_NATURAL))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Natural_MiddleBoss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_BOSS_NATURAL, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.MIDDEL_CYCLOPS:
                {
                    // Here too the enum name and the pool id are spelled differently. The pairing
                    // lives only in this case.
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_CYCLOP))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_MiddleBoss_Cyclops"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_CYCLOP, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.CHAMP_BOSS_DEADMAN:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_CHAMP_BOSS_DEADMAN))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_DeadMan"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_CHAMP_BOSS_DEADMAN, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.CHAMP_BOSS_WIRINOM:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_CHAMP_BOSS_WIRINOM))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_Whrinom"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_CHAMP_BOSS_WIRINOM, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.GOAT:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_GOAT))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_goat"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_GOAT, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.CHAMP_BOSS_BUTCHER:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_CHAMP_BOSS_BUTCHER))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_Butcher"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_CHAMP_BOSS_BUTCHER, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.CHAMP_BOSS_BIG_BAT:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_CHAMP_BOSS_BIG_BAT))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_BigBat"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_CHAMP_BOSS_BIG_BAT, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_BOSS_GOAT: 
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_BOSS_GOAT))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_Goat_Boss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_BOSS_GOAT, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.CHAMP_BOSS_ARACHNID:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_CHAMP_BOSS_ARACHNID))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_ChampBoss_Arachnid"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_CHAMP_BOSS_ARACHNID, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_BOSS_DEADMAN:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_BOSS_DEADMAN))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/DeadMan_Boss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_BOSS_DEADMAN, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.MIDDLE_BOSS_SKELETON:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_BOSS_SKELETON))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_MiddleBoss_Skel_Warrior"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_BOSS_SKELETON, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.MIDDLE_MASKER:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_MASKER))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/E_MiddlBoss_MaskMonster"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_MASKER, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.SKELETON_WARRIOR2:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SKELETON_WARRIOR2))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/skeleton_warrior2"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SKELETON_WARRIOR2, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_REPTIL:
                {
                    // The enum name lacks the BOSS part that the pool id carries. The same holds
                    // for MIDDLE_REPTIL2 below.
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_BOSS_REPTIL))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/MidldleBoss_Reptil"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_BOSS_REPTIL, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_REPTIL2:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_BOSS_REPTIL2))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/MidldleBoss_Reptil2"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_BOSS_REPTIL2, Enemy, gameObject);
                    }
                }
                break;



            case EnemyType.MAN_ZI:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MAN_ZI))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/Enemy_Manzi"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MAN_ZI, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.SHEREN:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SHEREN))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/sheren_monster"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SHEREN, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.SPOIL_FAT:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SPOIL_FAT))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/spoil_fat_monster"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SPOIL_FAT, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.GREEN_ZOMBIE:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_GREEN_ZOMBIE))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/zombie_green"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_GREEN_ZOMBIE, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.XIEZI:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_XIEZI))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/xiezi_monster"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_XIEZI, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.ZOMBIE_BLACK:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_ZOMBIE_BLACK))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/zombie_black"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_ZOMBIE_BLACK, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_HELL_DOG: ////////////////////////중간보스
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_HELL_DOG))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/devile_dog_middle_boss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_HELL_DOG, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_MAGMA_GREEN: ////////////////////////_중간보스
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_MAGMA_GREEN))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/magma_middle_boss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_MAGMA_GREEN, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_MAGMA_BIG_RED: ////////////////////////_중간보스
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_MAGMA_BIG_RED))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/magma_middle_Red_Boss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_MAGMA_BIG_RED, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.MIDDLE_SHEREN:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_SHEREN))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/sheren_middle_boss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_SHEREN, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_TWOHEAD_GREEN: ////////////////////////_중간보스
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_TWOHEAD_GREEN))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/twohead_middel_boss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_TWOHEAD_GREEN, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_TWOHEAD_RED: ////////////////////////_중간보스
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_TWOHEAD_RED))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/twohaed_middle_red_boss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_TWOHEAD_RED, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_SPOIL_FAT: ////////////////////////_중간보스
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_SPOIL_FAT))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/spoil_fat__middle_boss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_SPOIL_FAT, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_XIEZI: /////////////////////////////_중간보스
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_XIEZI))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/xiezi_MiddleBoss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_XIEZI, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.MIDDLE_ABETH:        ////////////////////////_중간보스
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MIDDLE_ABETH))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/abeth_MiddleBoss"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MIDDLE_ABETH, Enemy, gameObject);
                    }
                }
                break;

            case EnemyType.SKEL_SOLDER_DF:
                {
                    // The enum name and the pool id name differ here as well, so this case is the
                    // only link between them.
                    if (!PoolManager.GetObjectExist(eID.POOL_SKELETON_HELL_SOLDIDER))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/Skeleton_Soldior"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SKELETON_HELL_SOLDIDER, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.MAN_ZI_HELL:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_MAN_ZI_HELL))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/Enemy_Manzi_Hell"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_MAN_ZI_HELL, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.SPOIL_FAT_HELL:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SPOIL_FAT_HELL))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/spoil_fat_monster_Hell"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SPOIL_FAT_HELL, Enemy, gameObject);
                    }
                }
                break;
            case EnemyType.SHEREN_HELL:
                {
                    if (!PoolManager.GetObjectExist(eID.POOL_SHEREN_HELL))
                    {
                        GameObject Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/sheren_monster_hell"),
                            Vector3.zero, Quaternion.identity);
                        PoolManager.AddObjectList(eID.POOL_SHEREN_HELL, Enemy, gameObject);
                    }
                }
                break;
        }
    }

    
    /// <summary>
    /// Started by the FINAL_EXPLORE_BOSS_APPEAR notification. It first halts regular polling, so no
    /// further factory is started. It then asks the first factory that is active in the hierarchy
    /// to make its explore boss. If none is active, it spawns a random champ boss next to the
    /// player itself.
    /// </summary>
    private IEnumerator IEExploreBossCreate()
    {
        // Works only because Start launched OnCheckEnemyFactory with this same string. After this
        // the win and boss-camera checks in that coroutine no longer run.
        StopCoroutine("OnCheckEnemyFactory");

        yield return new WaitForEndOfFrame();

        int nCount = m_EnemyFactory.Length;
        // Recomputed so nCompareCount, and therefore OnWallOff, still points at the last factory.
        nCompareCount = nCount - 1;

        // Despite its m_ prefix this is a local, reset on every run of the coroutine.
        bool m_bCheck_CreatBoss = false;

        for (int i = 0; i < nCount; i++)
        {
            // Only the first active factory in index order is asked; later active ones are not.
            if( m_EnemyFactory[i].activeInHierarchy )
            {
                Debug.Log("=============보스가 나오기 시도 한다.===================");
                // Whether a boss actually appears is left to the factory. Reaching this call
                // counts as success, so the fallback below is skipped.
                m_EnemyFactory[i].GetComponent<EPFactory>().OnMakeExploreBoss();
                m_bCheck_CreatBoss = true;
                break;
            }
        }

        // Fallback when no factory is active. The boss is instantiated directly from its prefab,
        // not taken from the pool.
        if(!m_bCheck_CreatBoss)
        {
            // 몬스터 무조건 나오게 한다.
            Transform targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
            GameObject m_Enemy = null;
            // GetExploreChampBoss returns a bare prefab name that is joined to the Enemy/ folder.
            // For example, a draw of 50 yields E_ChampBoss_Arachnid_EX.
            string strBoss = GetExploreChampBoss();
            // Placed one unit off the player on each axis. An object tagged Player must exist,
            // because its transform is read without a check.
            m_Enemy = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/" + strBoss),
                    targetPlayer.transform.position + new Vector3(1.0f, 1.0f, 1.0f), Quaternion.identity);
            // The prefab must carry an EnemyAIBase. Its m_bIamFinalExplodeMode_Boss flag is set
            // before the object is activated.
            m_Enemy.GetComponent<EnemyAIBase>().m_bIamFinalExplodeMode_Boss = true;
            m_Enemy.SetActive(true);
            Debug.LogError("=============보스가 안나와서 뽑았다.===================");
        }

        yield return new WaitForEndOfFrame();

    }

    /// <summary>
    /// Polls once per second. Each tick looks only at the first factory whose m_bAllEnemyDie is
    /// false. If that factory has m_bCreateEnemy_Collider set and m_OpenOneTime clear, it is told
    /// to send its message and make enemies. Its index then becomes both nNext and the global
    /// g_iWayPointNum. Progress therefore moves strictly in index order: a later factory is never
    /// started while an earlier one is unfinished.
    /// </summary>
    private IEnumerator OnCheckEnemyFactory()
    {
        // Index of the most recently started factory. It is 0 before any start, so with a single
        // factory the end condition holds right after the first wait.
        int nNext = 0;
        int nCount = m_EnemyFactory.Length;
        // With 5 factories this is 4. With an empty array it is -1, which nNext never equals, so
        // polling then repeats forever without effect.
        nCompareCount = nCount - 1;
        bool bWorking = true;
        while(bWorking)
        {
            for (int i = 0; i < nCount; ++i)
            {
                // Finished factories are passed over. The first unfinished one decides this tick.
                if (!m_EnemyFactory[i].GetComponent<EPFactory>().m_bAllEnemyDie)
                {
                    // m_bCreateEnemy_Collider and m_OpenOneTime belong to the factory. This loop
                    // only reads them and never resets them.
                    if (m_EnemyFactory[i].GetComponent<EPFactory>().m_bCreateEnemy_Collider && !m_EnemyFactory[i].GetComponent<EPFactory>().m_OpenOneTime)
                    {
                        m_EnemyFactory[i].GetComponent<EPFactory>().OnSendMessage();
                        m_EnemyFactory[i].GetComponent<EPFactory>().OnMakeEnemy();
                        // Chained assignment: the global waypoint number and the local nNext both
                        // take i.
                        nNext = SingltonBase<DHGlobal>.Instance.g_iWayPointNum = i;
                        
                        break;
                    }
                    // Breaks even when the factory is not ready, so only the first unfinished
                    // factory is ever considered.
                    break;
                }
            }
                           
            // One-second poll interval. The boss and end checks below run after the wait, against
            // the state at that moment.
            yield return new WaitForSeconds(1.0f);
            
            // 보스 방에 왔으니 마지막 라인에서 몹 만들어줌.
            if (m_bThisisBossStage && m_bJoinOnetime == false && nCompareCount > nNext)
            {
                // Set first so the shortcut cannot repeat on later ticks.
                m_bJoinOnetime = true;
                // 첫번 째 라인부터 마지막 라인 몹 데이타를 엔드 시킨다. 
                for (int i = 0; i < nCompareCount - 1; ++i)
                    m_EnemyFactory[i].GetComponent<EPFactory>().m_bAllEnemyDie = true;
                
				// The loop above marks indices 0 to nCompareCount - 2 as finished. With 5
				// factories (nCompareCount 4), factories 0, 1 and 2 are marked, factory 3 is left
				// as it is, and factory 4 is started here and recorded as the waypoint. That makes
				// the end check below true on this same tick.
				nNext = SingltonBase<DHGlobal>.Instance.g_iWayPointNum = nCompareCount;
				// On this path only OnMakeEnemy is called; OnSendMessage, which the regular path
				// calls first, is not.
				m_EnemyFactory[nCompareCount].GetComponent<EPFactory>().OnMakeEnemy();
                
                // Waits until the end of the frame before the end check runs.
                yield return new WaitForEndOfFrame();
            }    

            // Reached once the last factory has been started, either in order or through the boss
            // shortcut. In SINGLE_BOSS_RAID mode nothing happens here and bWorking stays true, so
            // polling continues for the object's lifetime.
            if( nCompareCount == nNext ) 
            {               
                if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
                {
                    // In pet-explore mode the win requires every factory object to be inactive
                    // itself (activeSelf), not merely hidden by an inactive parent. Until then the
                    // loop keeps polling each second.
                    int nCountActive_false = 0;
                    for (int i = 0; i < nCount; i++)
                    {
                        if( !m_EnemyFactory[i].activeSelf )
                        {
                            nCountActive_false++;
                        }
                    }

                    if( nCountActive_false == nCount )
                    {
                        // Posting WIN and clearing bWorking ends the coroutine at the end of this
                        // pass.
                        DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.WIN);                        
                        bWorking = false;
                    }
                }
                else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
                {
                    // 다른 맵 호출해서 하는거니까.. 참탐 보스가 아니라
                }
                else
                {
                    // Any other game mode hands over to the boss fight. The UI is notified, the
                    // main camera is switched off, and the boss camera is switched on if assigned.
                    // The MAIN_CAMERA notification reverses the camera part.
                    DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BOSSBATTLE_TO_UI);
                    m_MainCamera.enabled = false;
                    if(m_objBossCamera != null) m_objBossCamera.SetActive(true);
                    bWorking = false;
                }
            }
        }
    }

    /// <summary>
    /// Single entry point for the "Noty_EnemeyPosManager" notification. The payload is unboxed to
    /// int and then cast to eID, so posters must send a value that unboxes to int. A command that
    /// matches none of the branches is ignored.
    /// </summary>
    void Noty_EnemeyPosManager(object obj)
    {
        eID eCmd = (eID)((int)obj);

        // 보스가 나오면 카메라가 정해진 셋팅캠으로 간다
        if (eCmd == eID.MAIN_CAMERA)
        {
            // Undoes the camera switch made at the end of OnCheckEnemyFactory.
            m_MainCamera.enabled = true;
            if(m_objBossCamera != null) m_objBossCamera.SetActive(false);
            // Called by name through Invoke half a second after the camera switch. It calls
            // OnWallOnOff(false) on the last factory.
            Invoke("OnWallOff", 0.5f);
        }
        // 하드모드 소비템 및 장비 착용으로 인해 AI가 방출
        else if (eCmd == eID.HARD_AI_EQUIPMET_STOP)
        {
            // AIEnd is sent to every factory, finished or not.
            int nCount = m_EnemyFactory.Length;
            for (int i = 0; i < nCount; ++i)
                m_EnemyFactory[i].GetComponent<EPFactory>().AIEnd();
        }
        // 하드모드 소비템 및 장비 착용해제로 인해서 AI가 동작 중으로 전환
        else if (eCmd == eID.HARD_AI_EQUIPMET_START)
        {
            // AIStart likewise reaches every factory, finished or not.
            int nCount = m_EnemyFactory.Length;
            for (int i = 0; i < nCount; ++i)
                m_EnemyFactory[i].GetComponent<EPFactory>().AIStart();
        }
        else if( eCmd == eID.FINAL_EXPLORE_BOSS_APPEAR )
        {
            // Started by name. Another FINAL_EXPLORE_BOSS_APPEAR while one run is still active
            // starts a second instance.
            StartCoroutine("IEExploreBossCreate");
        }
        else if( eCmd == eID.COUNT_ENEMY )
        {
            // 몬스터가 지금 나와있는 라인을 확인하고 몇마리나 남았는지 표시하여준다.
            // 진행 되고 있는 맵 활성화 라인을 확인한다.
            int nCount = m_EnemyFactory.Length;
            for (int i = 0; i < nCount; ++i)
            {
                // Only the first factory active in the hierarchy is counted. If none is active, no
                // message is posted at all.
                if( m_EnemyFactory[i].activeInHierarchy )
                {
                    // A count of 0 or less leads to CLEAR_ALL_AREA; any positive count leads to
                    // SOME_ENEMY_LEFT.
                    int nCountEnemy = m_EnemyFactory[i].GetComponent<EPFactory>().GetCountRestEnemy();
                    if( nCountEnemy > 0 )
                        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SOME_ENEMY_LEFT);
                    else
                        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.CLEAR_ALL_AREA);
                    break;
                }
            }
        }

      
    }

    void OnWallOff()
    {
        // nCompareCount holds the last factory index as set by OnCheckEnemyFactory, so only that
        // final factory receives OnWallOnOff(false).
        m_EnemyFactory[nCompareCount].GetComponent<EPFactory>().OnWallOnOff(false);
    }

    private void Update()
    {
    }

    /// <summary>
    /// Forwards game over to every factory, including ones that have already finished.
    /// </summary>
    public void NotyToFactoryGameOver(bool InGameOver)
    {
        int nCount = m_EnemyFactory.Length;
        for (int i = 0; i < nCount; ++i)
        {
            m_EnemyFactory[i].GetComponent<EPFactory>().SetGameOver(true);
        }
    }

    /// <summary>
    /// Returns a prefab name for a random regular enemy. Of the ten draws only the last is kept,
    /// and Random.Range with int bounds returns 0 to 99. The shares work out to: Skeleton_Archer 35
    /// (0-14, 40-44, 70-84), SmallBomb 35 (20-29, 45-59, 65-69, 85-89), Gordo 15 (30-39, 60-64),
    /// goat 10 (90-99) and Deadman 5 (15-19).
    /// </summary>
    public string GetEnemyRandom()
    {
        int iRandom = 1;
        //=========================================== for문 진짜 이상함 너무 1로만 나옴 ㅡㅡ;;
        for (int i = 0; i < 10; ++i)
            iRandom = UnityEngine.Random.Range(0, 100);

        // Example: a draw of 42 falls in 40-44 and returns E_Skeleton_Archer. Every value from 0
        // to 99 matches one of the branches.
        if (iRandom >= 0 && iRandom < 15)
            return "E_Skeleton_Archer";         // 15 스켈 아처
        else if (iRandom >= 15 && iRandom < 20)
            return "Enemy_Deadman";             //5  undead
        else if (iRandom >= 20 && iRandom < 30)
            return "E_SmallBomb";                // 10 개똥이
        else if (iRandom >= 30 && iRandom < 40)
            return "E_Gordo";                   // 10 거대짱 몹
        else if (iRandom >= 40 && iRandom < 45)
            return "E_Skeleton_Archer";            //5 스켈레톤
        else if (iRandom >= 45 && iRandom < 60)
            return "E_SmallBomb";               // 15 개똥이
        else if (iRandom >= 60 && iRandom < 65)
            return "E_Gordo";                   // 5   거대짱 몹
        else if (iRandom >= 65 && iRandom < 70)
            return "E_SmallBomb";               // 5 개똥이
        else if (iRandom >= 70 && iRandom < 85)
            return "E_Skeleton_Archer";            //15 스켈레톤
        else if (iRandom >= 85 && iRandom < 90)
            return "E_SmallBomb";               // 5 개똥이
        else if (iRandom >= 90 && iRandom < 95)
            return "E_goat"; // 5 도자
        else if (iRandom >= 95 && iRandom <= 100)
            return "E_goat"; // 5 도자

        return null;
    }

    /// <summary>
    /// Returns a prefab name, without folder, for the fallback explore boss. With the last of ten
    /// draws in 0 to 99, the shares are: Arachnid 30 (0-14, 45-59), DeadMan 30 (30-39, 70-89),
    /// Butcher 15 (20-29, 65-69), Whrinom 15 (40-44, 90-99) and BigBat 10 (15-19, 60-64).
    /// </summary>
    public string GetExploreChampBoss()
    {
        int iRandom = 1;
        //=========================================== for문 진짜 이상함 너무 1로만 나옴 ㅡㅡ;;
        for (int i = 0; i < 10; ++i)
            iRandom = UnityEngine.Random.Range(0, 100);

        // Example: a draw of 87 falls in 85-89 and returns E_ChampBoss_DeadMan_EX.
        if (iRandom >= 0 && iRandom < 15)
            return "E_ChampBoss_Arachnid_EX";
        else if (iRandom >= 15 && iRandom < 20)
            return "E_ChampBoss_BigBat_EX";
        else if (iRandom >= 20 && iRandom < 30)
            return "E_ChampBoss_Butcher_EX";
        else if (iRandom >= 30 && iRandom < 40)
            return "E_ChampBoss_DeadMan_EX";
        else if (iRandom >= 40 && iRandom < 45)
            return "E_ChampBoss_Whrinom_EX";
        else if (iRandom >= 45 && iRandom < 60)
            return "E_ChampBoss_Arachnid_EX";
        else if (iRandom >= 60 && iRandom < 65)
            return "E_ChampBoss_BigBat_EX";
        else if (iRandom >= 65 && iRandom < 70)
            return "E_ChampBoss_Butcher_EX";
        else if (iRandom >= 70 && iRandom < 85)
            return "E_ChampBoss_DeadMan_EX";
        else if (iRandom >= 85 && iRandom < 90)
            return "E_ChampBoss_DeadMan_EX";
        else if (iRandom >= 90 && iRandom <= 100)
            return "E_ChampBoss_Whrinom_EX";

        // Fallback when no branch matches. The value is logged at error level and Whrinom is
        // returned, so the caller always gets a name.
        Debug.LogError("iRandom:" + iRandom);
        return "E_ChampBoss_Whrinom_EX";
    }

    /// <summary>
    /// Returns a prefab name for a random middle boss, using the same last-of-ten draw in 0 to 99.
    /// The shares are: Gordo_MiddleBoss 35 (30-59, 90-94), DeadMan_Boss 30 (0-29), Goat_Boss 25
    /// (60-84), ChampBoss_DeadMan 5 (85-89) and ChampBoss_Butcher 5 (95-99).
    /// </summary>
    public string GetMiddleBossRandom()
    {
        int iRandom = 1;
        //=========================================== for문 진짜 이상함 너무 1로만 나옴 ㅡㅡ;;
        for (int i = 0; i < 10; ++i)
            iRandom = UnityEngine.Random.Range(0, 100);

        // Example: a draw of 92 falls in 90-94 and returns E_Gordo_MiddleBoss.
        if (iRandom >= 0 && iRandom < 15)
            return "DeadMan_Boss";
        else if (iRandom >= 15 && iRandom < 20)
            return "DeadMan_Boss";
        else if (iRandom >= 20 && iRandom < 30)
            return "DeadMan_Boss";
        else if (iRandom >= 30 && iRandom < 40)
            return "E_Gordo_MiddleBoss";
        else if (iRandom >= 40 && iRandom < 45)
            return "E_Gordo_MiddleBoss";
        else if (iRandom >= 45 && iRandom < 60)
            return "E_Gordo_MiddleBoss";
        else if (iRandom >= 60 && iRandom < 65)
            return "E_Goat_Boss";
        else if (iRandom >= 65 && iRandom < 70)
            return "E_Goat_Boss";
        else if (iRandom >= 70 && iRandom < 85)
            return "E_Goat_Boss";
        else if (iRandom >= 85 && iRandom < 90)
            return "E_ChampBoss_DeadMan";
        else if (iRandom >= 90 && iRandom < 95)
            return "E_Gordo_MiddleBoss";
        else if (iRandom >= 95 && iRandom <= 100)
            return "E_ChampBoss_Butcher";

        return null;
    }
}
