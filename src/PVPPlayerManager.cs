using System;
using UnityEngine;
using DungeonDLL;
using System.Collections;


public class PVPPlayerManager : MonoBehaviour {

	/// <summary>
	/// Chooses the character kind: WARRIOR uses three body material slots, the warrior animation id
	/// and warrior-only following in IDLE and ATTACKING. Any other value uses two slots and the
	/// archer branches.
	/// </summary>
	public PLAYER m_SelectedPVPAIPlayer = PLAYER.WARRIOR;
	/// <summary>
	/// Extra seconds added to every skill cooldown. It is shared by all four skill coroutines,
	/// rises by one after each skill, is capped at 8 below pvp_lv 20 and at 5 from level 20 on, and
	/// AddRender resets it to 0. Example: the third skill at level 10 raises it to 3, so that
	/// skill's cooldown is Random.Range(3,6), which gives 3 to 5, plus 3, or 6 to 8 seconds.
	/// </summary>
	int iCoolTimeReplace = 0;

	public Transform m_tranShieldPivot;
	protected bool m_RotatingWorking = false;
    protected Transform targetPlayer = null;    
    protected bool PvpPlayerbHitted = false;
    /// <summary>
    /// Arena slot last received through OnMsgToPvpPlayer. SKILL_ROLL_STATE maps slots 1 to 8 to a
    /// pair of roll targets and picks a random target for any other value.
    /// </summary>
    int iCurrentPosition;
    public GameObject m_objWave;
    public GameObject m_RunAttackFX;
    public DHPlaneFXManager m_PlaneFxManager;    
    public bool bThisisTown = false;
	[HideInInspector] public GameObject AnimPlayer = null;
    [HideInInspector] public bool m_bOnHited = false;
    /// <summary>
    /// Paired X and Z coordinates of the roll destinations. SKILL_ROLL_STATE reads the same index
    /// from both arrays, so they must keep the same length and order.
    /// </summary>
    float[] m_GroundPosX = new float[]{1.51f,1.51f,-1.21f,3.21f,0.52f,4.92f,2.25f,6.73f,3.98f};
    float[] m_GroundPosZ = new float[]{2.02f,2.02f,0.24f,-0.58f,-2.4f,-3.18f,-5.04f,-5.93f,-7.68f};
    /// <summary>
    /// While true, during the revival blink, GetMessageFromPlayerToPvPPlayer ignores every hit.
    /// </summary>
    [HideInInspector] public bool m_bRevivalDelayTime = false;
	[HideInInspector] public GameObject m_PlayerClone = null;
    /// <summary>
    /// One renderer array per player slot, up to DHGlobal.MAX_PLAYER_COUNT. Each entry is filled
    /// from m_TransfomBody, and the blink and outline code index it by
    /// DHGlobal.g_CurrentPlayerIndex, which must stay below that count.
    /// </summary>
    protected SkinnedMeshRenderer[][] skinmeshRender;
    /// <summary>
    /// Equipment renderers in a fixed slot order: helmet, right shoulder, left shoulder, right
    /// weapon group, shield. An entry stays null when that part has no MeshRenderer.
    /// </summary>
    protected MeshRenderer[] meshrenderPlayer;
    protected SkinnedMeshRenderer[] m_skinnedMeshWing;
    protected DHPVPPlayerAnimation m_AnimationPlay = null;
    public delegate void eIDDelegate(GameObject go, float fDemage);
    public eIDDelegate OnEventHPUI;

    /// <summary>
    /// Added to the dungeon sound manager in Initialize_Start, but only outside the PVP lobby and
    /// only when a DungeonManager exists. The hit and message handlers invoke it directly.
    /// </summary>
    public delegate void eIDPvpSndDelegate(GameObject go, eID IneID);
    public eIDPvpSndDelegate OnEventSound;

    /// <summary>
    /// Shaders read in AddRender so the blink, outline and invincible looks can be switched back.
    /// Each index lines up with the material slot or equipment slot it was read from.
    /// </summary>
    protected Shader[] originalBody;
    protected Shader[] originEquipShader;
    protected Shader Blinkshader;
    protected Shader UnlimitModeShader;
    protected Shader OutLineshader;

    /// <summary>
    /// Array sizes for the wing, equipment and body material slots. AddRender lowers
    /// MAX_MATERIALCOUNT to 2 for non-warrior characters before any array is sized.
    /// </summary>
    int MAX_PARTS_WING = 1;
    int MAX_PARTS =5;
    int MAX_MATERIALCOUNT =3;

    
    /// <summary>
    /// Picks which skill routine IDLE_STATE calls: USE_AI_NO1 goes to UseSkill_One, which opens
    /// with two plain attacks, and USE_AI_NO2 goes to UseSkill_Two.
    /// </summary>
    private enum SELECTED_AI
    {
        USE_AI_NO1,
        USE_AI_NO2,
        MAX,
    }
    /// <summary>
    /// Rolled as an integer from 1 to 5 in Initialize_Start. SKILL_WIND_STATE uses it for the
    /// whirlwind length, and a value of 3 or more makes hits be ignored while the global whirlwind
    /// flag is set.
    /// </summary>
    public float PVPSkill2Lv = 1;    
    /// <summary>
    /// eCurrentState names the next coroutine that NextState starts. ePrevState keeps the last of
    /// SKILL_DEFENCE, SKILL_TREMOR or SKILL_WIND, so the skill pickers avoid picking the same skill
    /// twice in a row.
    /// </summary>
    protected EnemyState eCurrentState = EnemyState.APPEAR;
    protected EnemyState ePrevState = EnemyState.APPEAR;
    /// <summary>
    /// Every distance test compares it with sqrMagnitude, so it is a squared distance: 6.5 means
    /// about 2.55 world units.
    /// </summary>
    private float MAX_STOP_DISTANCE = 6.5f;
    /// <summary>
    /// Set for pvp_lv 20 or below. It turns the reactions in GetanimCondition and
    /// GetPlayerCondition_UsingSkill into a Random.Range(0,100) &lt;= 70 roll, which passes for 71
    /// of 100 values.
    /// </summary>
    protected bool m_bLowLevlPlayer = false;

    private BWUIManagerBase m_bwUIManagerBase;
    private DHPlayerPVPEqupment m_DHPlayerEquiptment;

    /// <summary>
    /// Undoes what Initialize_Start and AddRender registered: the sound delegate and the three
    /// notification observers. It then drops the cached renderer, shader and object references.
    /// </summary>
    private void Destroy()
    {
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToPvpPlayer");
		DHNotificationCenter.instance.RemoveObserver(this, "OnMsgToPvpPlayer");	
		skinmeshRender = null;	
		meshrenderPlayer = null;
		m_BodyMatName = null;
		m_EquipmentMatName = null;
        originalBody = null;
        originEquipShader = null;
        DHNotificationCenter.instance.RemoveObserver(this, "OnPvpStartHeat");

		m_objWave = null;m_RunAttackFX = null;AnimPlayer = null;
		m_PlayerClone = null;
		m_AnimationPlay = null;
		 m_cashedTrans = null;
		 m_TransfomBody = null;
    }
    // Use this for initialization
    void Awake()
    {
        // Initialize goes first so the town flag and the UI manager are ready before Start. The
        // ground watchdog then begins.
        Initialize();
        SingltonBase<DHGlobal>.Instance.Initialize();        
        StartCoroutine("IEGroundUp");
    }    
    
    /// <summary>
    /// Watchdog that checks once per second: if the character has sunk below y = -2, it is put back
    /// at y = 1.5 with X and Z kept. The loop ends once the object is no longer active in the
    /// hierarchy.
    /// </summary>
    IEnumerator IEGroundUp()
    {
        // Waits until the end of the first frame, by which time AddRender in Start has normally
        // cached the transform. The cache is filled here only if it is still empty.
        yield return new WaitForEndOfFrame();
        if (m_cashedTrans == null)
        {
            m_cashedTrans = transform;
        }
        bool m_bworking = true;
        while (m_bworking)
        {
            yield return new WaitForSeconds(1);
            if (m_cashedTrans.position.y < -2)
            {
                m_cashedTrans.position = new Vector3(m_cashedTrans.position.x, 1.5f, m_cashedTrans.position.z);
            }

            if (gameObject == null || ! gameObject.activeInHierarchy)
            {
                m_bworking = false;
            }
        }      
    }
   

    /// <summary>
    /// Gets the equipment component from AnimPlayer on first use and forwards the part change to it
    /// unchanged.
    /// </summary>
    public void OnChangeParts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade, int IniZone, int iPlayerType)
    {
        if (m_DHPlayerEquiptment == null)
        {
            m_DHPlayerEquiptment = AnimPlayer.GetComponent<DHPlayerPVPEqupment>();
        }

        m_DHPlayerEquiptment.OnChangeParts(InPart, strPartsName, strNormalName, bInventory, IniGrade, IniZone, iPlayerType);
    }

    /// <summary>
    /// Gets the equipment component on first use like OnChangeParts, then asks it to remove the
    /// given part, always passing 0 as the second argument.
    /// </summary>
    public void removeCurrentEqument(eParts IneParts)
    {
        if (m_DHPlayerEquiptment == null)
        {
            m_DHPlayerEquiptment = AnimPlayer.GetComponent<DHPlayerPVPEqupment>();
        }

        m_DHPlayerEquiptment.removeCurrentEqument(IneParts,0);
    }

    /// <summary>
    /// Builds everything the shader effects need and adds the animation controller. AnimPlayer and
    /// m_TransfomBody must be assigned before Start calls this. It fills the body, equipment and
    /// wing renderer arrays, records each material's current shader by looking its name up again
    /// with Shader.Find, and registers the heat-wave observer. Finally it schedules OnBlinkDelay so
    /// the normal shaders are applied one frame later.
    /// </summary>
    public void AddRender()
    {
		m_cashedTrans = transform;
		// The warrior body has three material slots; other characters have two. Every later loop
		// over body materials depends on this count.
		if(m_SelectedPVPAIPlayer == PLAYER.WARRIOR)
		{
        	MAX_MATERIALCOUNT     =3;
		}
		else
		{
			MAX_MATERIALCOUNT = 2;
		}
       
        meshrenderPlayer = new MeshRenderer[MAX_PARTS];
		// Registered in every mode, including the lobby, unlike the message observers added in
		// Initialize_Start.
		DHNotificationCenter.instance.AddObserver(this, OnPvpStartHeat, "OnPvpStartHeat");
        Blinkshader = Shader.Find("BloodWarrior/GhostRimSahder");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        UnlimitModeShader = Shader.Find("DungenHunter/RimLighting/Bumped");

        // All slots are filled from the same body transform, so whatever value
        // g_CurrentPlayerIndex holds, the effects reach this character's body renderers.
        skinmeshRender = new SkinnedMeshRenderer[SingltonBase<DHGlobal>.Instance.MAX_PLAYER_COUNT][];
        AnimPlayer.SetActive(true);
        if (m_DHPlayerEquiptment == null)
        {
            m_DHPlayerEquiptment = AnimPlayer.GetComponent<DHPlayerPVPEqupment>();
        }
       
        for (int i = 0; i < SingltonBase<DHGlobal>.Instance.MAX_PLAYER_COUNT; i++)
        {
            skinmeshRender[i] = m_TransfomBody.GetComponentsInChildren<SkinnedMeshRenderer>();
        }
        
        m_BodyMatName = new string[MAX_MATERIALCOUNT];
        m_EquipmentMatName = new string[MAX_PARTS];
        originalBody = new Shader[MAX_MATERIALCOUNT];
        originEquipShader = new Shader[MAX_PARTS];
        m_WingMatName = new string[MAX_PARTS_WING];
        originWingShader = new Shader[MAX_PARTS_WING];
        m_skinnedMeshWing = new SkinnedMeshRenderer[MAX_PARTS_WING];
        // Each part transform on the equipment component must exist. GetComponentInChildren gives
        // null for an empty part, and the later loops skip null entries.
        meshrenderPlayer[0] = m_DHPlayerEquiptment.m_Helmet.GetComponentInChildren<MeshRenderer>();
        meshrenderPlayer[1] = m_DHPlayerEquiptment.m_Shoulder_Right.GetComponentInChildren<MeshRenderer>();
        meshrenderPlayer[2] = m_DHPlayerEquiptment.m_Shoulder_Left.GetComponentInChildren<MeshRenderer>();
        meshrenderPlayer[3] = m_DHPlayerEquiptment.m_WPGroup_Right.GetComponentInChildren<MeshRenderer>();
        meshrenderPlayer[4] = m_DHPlayerEquiptment.m_Shield.GetComponentInChildren<MeshRenderer>();

        // Only one wing slot exists (MAX_PARTS_WING is 1), taken from the centre wing transform.
        m_skinnedMeshWing[0] = m_DHPlayerEquiptment.m_Wing_Center.GetComponentInChildren<SkinnedMeshRenderer>();


		// The animation component is added at run time. Its m_eid is set before OnIPlayerSetting
		// is called, which makes it pick warrior or female archer animations.
		if(m_SelectedPVPAIPlayer == PLAYER.WARRIOR)
		{
			DHPVPPlayerAnimation compnent = AnimPlayer.AddComponent<DHPVPPlayerAnimation>();
        	compnent.m_eid = eID.WARRIOR;
		}
		else
		{
			DHPVPPlayerAnimation compnent = AnimPlayer.AddComponent<DHPVPPlayerAnimation>();
        	compnent.m_eid = eID.FEMALE_ARCHER;
		}

        AnimPlayer.GetComponent<DHPVPPlayerAnimation>().OnIPlayerSetting();
        m_AnimationPlay = AnimPlayer.GetComponent<DHPVPPlayerAnimation>();

        // The shader name is stored and looked up again by name, so the restore code can reassign
        // the original shader after a blink or outline has replaced it.
        for (int i = 0; i < MAX_PARTS; i++)
        {
            if (meshrenderPlayer[i] != null)
            {
                m_EquipmentMatName[i] = meshrenderPlayer[i].material.shader.name;
                originEquipShader[i] = Shader.Find(m_EquipmentMatName[i]);
            }   
        }

        for (int i = 0; i < MAX_PARTS_WING;i++ )
        {
            if (m_skinnedMeshWing[i] != null)
            {
                m_WingMatName[i] = m_skinnedMeshWing[i].material.shader.name;
                originWingShader[i] = Shader.Find(m_WingMatName[i]);
            }
        }


        // Only the first body array is read. For each renderer, slots 0 to MAX_MATERIALCOUNT-1 are
        // overwritten, so the last renderer's shader wins for each slot. Every body renderer must
        // have at least MAX_MATERIALCOUNT materials, or the indexer throws.
        foreach (Renderer _render in skinmeshRender[0])
        {
            for (int i = 0; i < MAX_MATERIALCOUNT; i++)
            {
                if (_render.materials[i] != null)
                {
                    m_BodyMatName[i] = _render.materials[i].shader.name;                    
                    originalBody[i] = Shader.Find(m_BodyMatName[i]);
                }
            }
        }

        // Starts the extra cooldown from zero. OnBlinkDelay then applies the non-blink shaders
        // once the frame has finished.
        iCoolTimeReplace = 0;
        StartCoroutine("OnBlinkDelay");
    }

	/// <summary>
	/// The notification payload is a boxed int read as an eID. FX_GROUND_JUMP_SHOCK spawns the
	/// ground shock, and any other id becomes a heat wave carrying that id.
	/// </summary>
	void OnPvpStartHeat(object obj)
	{
		eID id = (eID)(int)obj;
		if(id == eID.FX_GROUND_JUMP_SHOCK)
		{
			OnJumpFXGround();
		}
		else
		{
			OnIEStartHalfHeat(id);
		}
		
	}

    /// <summary>
    /// Spawns a copy of the pooled effect 0.1 above the character, then snaps it to the character's
    /// exact position and facing before activating it.
    /// </summary>
    void OnJumpFXGround()
    {
        GameObject obj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_GROUND_JUMP_SHOCK), m_cashedTrans.position + new Vector3(0,0.1f, 0), Quaternion.identity);
        obj.transform.position = m_cashedTrans.position;
        obj.transform.rotation = m_cashedTrans.rotation;
        obj.SetActive(true);
    }
    /// <summary>
    /// Both the HEAT_WAVE case and the default case go to OnHeatWave, so any id produces a wave.
    /// </summary>
    void OnIEStartHalfHeat(eID IneId)
    {       
        switch (IneId)
        {
            case eID.HEAT_WAVE:
                OnHeatWave(IneId);                
                break;
            default:
                OnHeatWave(IneId);
                break;
        }
    }

    /// <summary>
    /// The wave is parented to the character just long enough to set a local offset of 1 up and a
    /// -90 degree X tilt. It is then moved to the character's parent, which keeps its world pose,
    /// so it stays where it was spawned instead of following the character.
    /// </summary>
    void OnHeatWave(eID IneId)
    {
        GameObject HeatWave = (GameObject)Instantiate(m_objWave, Vector3.zero, Quaternion.identity);
        HeatWave.transform.parent = m_cashedTrans;
        HeatWave.transform.localPosition = new Vector3(0, 1, 0);
        HeatWave.transform.localRotation = Quaternion.Euler(-90, 0, 0);
        HeatWave.transform.parent = m_cashedTrans.parent;
        HeatWave.SetActive(true);
        HeatWave.GetComponent<DHWave>().m_eid = IneId;
    }

    /// <summary>
    /// Waits for the frame end after AddRender and then calls OnBlink(false), which puts the
    /// invincible look or the recorded original shaders on every material.
    /// </summary>
    IEnumerator OnBlinkDelay()
    {
        yield return new WaitForEndOfFrame();
        OnBlink(false,0);
    }


#region BASE FUNC.
	/// <summary>
	/// Transform cached by AddRender and, as a fallback, by IEGroundUp. Nearly every movement and
	/// effect routine reads it.
	/// </summary>
	Transform m_cashedTrans;
    // Use this for initialization
    void Start() {
        Initialize_Start();		
    }
    /// <summary>
    /// Marks the scene as the town when the active scene is "DHTown", finds the first
    /// BWUIManagerBase in the scene, which the HP UI update needs, and hides the run-attack effect
    /// if one is assigned.
    /// </summary>
    void Initialize()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "DHTown")
        {
            bThisisTown = true;
        }
        m_bwUIManagerBase      = (BWUIManagerBase)FindObjectOfType(typeof(BWUIManagerBase));
        if(m_RunAttackFX != null)
            m_RunAttackFX.SetActive(false);
    }

    /// <summary>
    /// Root of the body meshes. It must be assigned in the inspector before Start, because
    /// AddRender collects its SkinnedMeshRenderers.
    /// </summary>
    public Transform m_TransfomBody;
    #region Skinformat
    string[] m_BodyMatName;
    string[] m_EquipmentMatName;
    string[] m_WingMatName;
    Shader[] originWingShader;
    #endregion
    /// <summary>
    /// In the PVP lobby it only keeps the idle animation going for ten seconds. In a match it adds
    /// the sound delegate and message observers, finds the object tagged "Player" as the target,
    /// ensures a NavMeshAgent, unlocks skills by the saved pvp_lv level, and starts IESetDelayTime,
    /// which enters the state loop. Both paths then roll the whirlwind level and the AI choice.
    /// </summary>
    void Initialize_Start()
    {
        AddRender();
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_LOBBY)
        {
            StartCoroutine("IEPlayIdle");
        }
        else
        {
            if (DHUIScene.DungeonManager != null)
            {
                OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
            }
		    DHNotificationCenter.instance.AddObserver(this, OnMessageToPvpPlayer, "OnMessageToPvpPlayer");
            DHNotificationCenter.instance.AddObserver(this, OnMsgToPvpPlayer, "OnMsgToPvpPlayer");
            // The target must be a scene object tagged "Player". The distance checks, look-at
            // calls and counter attacks all read its transform.
            targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
            m_bGameFInish = false;
            PvpPlayerbHitted = false;
            isEnemyDie = false;
            addNavMesh();

            // Unlocks by saved level (0 when missing). Up to 5 only roll is unlocked; 6 to 10 adds
            // defence; above 10 adds whirlwind; 14 and up adds jump attack; 20 or below also sets
            // the low-level reaction flag. Example: level 12 gets roll, defence and whirlwind, no
            // jump attack, and the low-level flag.
            int iLv = TPlayerPrefs.GetInt("pvp_lv", 0);
            if (iLv <= 5)
            {
                m_bSkill_Roll = true;
                m_bSkill_Defence = false;
                m_bSkill_WhirlWind = false;
            }
            else if (iLv <= 10)
            {
                m_bSkill_Roll = true;
                m_bSkill_Defence = true;
                m_bSkill_WhirlWind = false;
            }
            else
            {
                m_bSkill_Roll = true;
                m_bSkill_Defence = true;
                m_bSkill_WhirlWind = true;
            }

            if (iLv >= 14)
            {
                m_bSkill_JumpAttack = true;
            }            

            if (iLv <= 20)
            {
                m_bLowLevlPlayer = true;
            }
            else
            {
                m_bLowLevlPlayer = false;
            }

            StartCoroutine("IESetDelayTime");           
        }  
		// The integer overload excludes its maximum, so the value is 1 to 5, stored as a float.
		PVPSkill2Lv = UnityEngine.Random.Range(1,6);        
        OnSelectAI();
    }
    /// <summary>
    /// Opening pause before the fight. After 0.5 s it idles and faces the target for a random whole
    /// 0 to 4 seconds. It leaves early if the target comes within a squared distance of 5, about
    /// 2.24 units, then sets IDLE and makes the first NextState call.
    /// </summary>
    IEnumerator IESetDelayTime()
    {        
        yield return new WaitForSeconds(0.5f);
        float fdealytime = Time.time + UnityEngine.Random.Range(0, 5);
        
        while (fdealytime - Time.time > 0)
        {
            m_AnimationPlay.SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
            m_cashedTrans.LookAt(targetPlayer);
            float enemyDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;

            if (enemyDistance < 5f)
            {
                Debug.Log("=====break========");
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        
        SetNextState(EnemyState.IDLE, 2);
        NextState();
    }

    /// <summary>
    /// Reuses an existing NavMeshAgent or adds one. Speed 3.5 is the base speed that the whirlwind,
    /// hit-back and dash routines restore after boosting it.
    /// </summary>
    void addNavMesh()
    {        
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            this.gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 1f;
        
        agent.speed = 3.5f;
    }
    /// <summary>
    /// Lobby-only idle loop: for ten seconds it restarts the idle animation whenever it is not
    /// playing.
    /// </summary>
    IEnumerator IEPlayIdle()
    {
        float fTime = Time.time + 10;

        if(m_AnimationPlay == null)
        {
            m_AnimationPlay = AnimPlayer.GetComponent<DHPVPPlayerAnimation>();
        }
        while (fTime - Time.time > 0)
        {
            if (!m_AnimationPlay.IsPlayAnimation(AnimationID.IDLE))
            {
                m_AnimationPlay.PlayAnimation(AnimationID.IDLE);
            }
            yield return new WaitForEndOfFrame();
        }
    }
#endregion

    /// <summary>
    /// Unlock flags, set from pvp_lv in Initialize_Start, and cooldown flags, set by each skill
    /// coroutine while it runs and during its cooldown wait.
    /// </summary>
    private bool m_bSkill_Roll;
    private bool m_bSkill_Defence;
    private bool m_bSkill_WhirlWind;
    private bool m_bSkill_JumpAttack;
    private bool m_bCoolTime_Roll;
    private bool m_bCoolTime_JumpAttack;
    protected NavMeshAgent agent;
    private SELECTED_AI m_eSelectedAI;
    
    /// <summary>
    /// Random.Range(0,100) gives 0 to 99, so values 0 to 50, 51 of 100, pick USE_AI_NO2. It also
    /// resets the opening attack counter used by UseSkill_One.
    /// </summary>
    void OnSelectAI()
    {
        int ran = UnityEngine.Random.Range(0, 100);
        if (ran <= 50)
        {
            m_eSelectedAI = SELECTED_AI.USE_AI_NO2;
        }
        else
        {
            m_eSelectedAI = SELECTED_AI.USE_AI_NO1;
        }


        iNextStep = 0;
    }

    /// <summary>
    /// Loops while the state is IDLE. Each frame it stops the agent, faces the target and lets a
    /// skill picker or the follow check record a new state. The loop then ends on the next frame
    /// and NextState starts that state. A picker choosing IDLE keeps the loop going, so it simply
    /// tries again next frame. Once the game is finished it only plays idle.
    /// </summary>
    IEnumerator IDLE_STATE()
    {        
        agent.enabled = true;
        yield return new WaitForEndOfFrame();

        int icount = 0;
        while (eCurrentState == EnemyState.IDLE)
        {
            m_AnimationPlay.SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
            if (m_bGameFInish == false)
            {
                if (agent.enabled)
                {
                    agent.Stop();
                }

                // The female archer picks skills at any distance. The warrior picks only within
                // MAX_STOP_DISTANCE and otherwise switches to FOLLOWING.
                m_cashedTrans.LookAt(targetPlayer);
                float enemyDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;
                #region Change AI case
                if (m_SelectedPVPAIPlayer == PLAYER.FEMALE_ARCHER)
                {
                    if (m_eSelectedAI == SELECTED_AI.USE_AI_NO1)
                    {
                        UseSkill_One();
                    }
                    else
                    {
                        UseSkill_Two();
                    }                    
                }
                #endregion
                else
                {
                    if (enemyDistance < MAX_STOP_DISTANCE)
                    {
                        if (m_eSelectedAI == SELECTED_AI.USE_AI_NO1)
                        {
                            UseSkill_One();
                        }
                        else
                        {
                            UseSkill_Two();
                        }
                    }
                    else
                    {
                        SetNextState(EnemyState.FOLLOWING, 4);
                    }
                }
                
            }
            yield return new WaitForEndOfFrame();
            icount++;            
        }

        icount = 0;
        NextState();
    }
    /// <summary>
    /// Counts plain attacks chosen by UseSkill_One. While it is below 2 only plain attacks are
    /// picked. Every skill coroutine resets it to 0 when it finishes.
    /// </summary>
    protected int iNextStep = 0;
    /// <summary>
    /// True when at least one skill could start now. Tremor needs only its cooldown to be clear;
    /// the other four also need their unlock flag.
    /// </summary>
    private bool GetSkillCondition()
    {
        if (m_bCoolTime_Tremor == false)
        {
            return true;
        }

        if (m_bSkill_Defence == true && m_bCooltime_Defence == false)
        {
            return true;
        }

        if (m_bSkill_WhirlWind == true && m_bCoolTime_WhirWind == false)
        {
            return true;
        }

        if (m_bSkill_Roll == true && m_bCoolTime_Roll == false)
        {
            return true;
        }

        if (m_bSkill_JumpAttack == true && m_bCoolTime_JumpAttack == false)
        {
            return true;
        }

        return false;
    }
 
    /// <summary>
    /// The first two calls after a reset pick a plain attack. After that it rolls a skill type from
    /// 1 to 4, or 1 to 2 while whirlwind is cooling: 1 tremor, 2 defence, 3 or 4 whirlwind. Any
    /// roll blocked by ePrevState falls through to the jump-attack branch. Example: the last skill
    /// was tremor and the roll is 1, so the jump-attack branch runs: ATTACKING if jump attack is
    /// locked, IDLE if it is unlocked but cooling.
    /// </summary>
    private void UseSkill_One()
    {
        if (iNextStep < 2)
        {
            SetNextState(EnemyState.ATTACKING, 12); // Idle Finish
            iNextStep++;
        }
        else
        {
            // Random.Range(1,5) gives 1 to 4, and Random.Range(1,3) gives 1 or 2. So while
            // whirlwind is cooling, only tremor or defence can be rolled, or the jump-attack
            // fallback reached.
            int iSkilType = UnityEngine.Random.Range(1, 5);
						
            if(m_bCoolTime_WhirWind)
            {
                iSkilType = UnityEngine.Random.Range(1, 3);
            }

            bool bSkillCondition = GetSkillCondition();

            if (bSkillCondition == false)
            {
                SetNextState(EnemyState.ATTACKING, 12); // Idle Finish
                iNextStep++;
            }
            else if (iSkilType == 1 && ePrevState != EnemyState.SKILL_TREMOR)
            {
                if (m_bCoolTime_Tremor == false)
                {
                    SetNextState(EnemyState.SKILL_TREMOR, 6);
                }
                else
                {
                    SetNextState(EnemyState.ATTACKING, 6);
                }
                
            }
            else if(iSkilType ==2  && ePrevState != EnemyState.SKILL_DEFENCE)
            {
                if (m_bSkill_Defence && m_bCooltime_Defence == false)
                {
                    SetNextState(EnemyState.SKILL_DEFENCE, 6);
                }
                else if (m_bSkill_Defence == false)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else
                {
                    // Defence is unlocked but cooling, so IDLE keeps IDLE_STATE looping, and the
                    // pick is repeated next frame.
                    SetNextState(EnemyState.IDLE, 6);
                }
            }
            else if (ePrevState != EnemyState.SKILL_WIND && (iSkilType == 4 || iSkilType == 3))
            {
                if (m_bSkill_WhirlWind && m_bCoolTime_WhirWind == false)
                {
                    SetNextState(EnemyState.SKILL_WIND, 6);
                }
                else if (m_bSkill_WhirlWind == false)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else
                {
                    SetNextState(EnemyState.IDLE, 6);
                }
            }
            else if (ePrevState != EnemyState.JUMP_ATTACK)
            {
                if (m_bSkill_JumpAttack && m_bCoolTime_JumpAttack == false)
                {
                    SetNextState(EnemyState.JUMP_ATTACK, 6);
                }
                else if (m_bSkill_JumpAttack == false)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else
                {
                    SetNextState(EnemyState.IDLE, 6);
                }
            }
            else
            {
                SetNextState(EnemyState.ATTACKING, 12);
            }
            
        }
    }
    /// <summary>
    /// Same roll and branches as UseSkill_One but without the opening two plain attacks. The attack
    /// counter rises here only when no skill is available.
    /// </summary>
    private void UseSkill_Two()
    {
        int iSkilType = UnityEngine.Random.Range(1, 5);
        
        if (m_bCoolTime_WhirWind)
        {
            iSkilType = UnityEngine.Random.Range(1, 3);
        }
        

        bool bSkillCondition = GetSkillCondition();

        if (bSkillCondition == false)
        {
            SetNextState(EnemyState.ATTACKING, 12); // Idle Finish
            iNextStep++;
        }
        else if (ePrevState != EnemyState.SKILL_TREMOR && iSkilType == 1)
        {
            if (m_bCoolTime_Tremor == false)
            {
                SetNextState(EnemyState.SKILL_TREMOR, 6);
            }
            else
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }
        }
        else if (ePrevState != EnemyState.SKILL_DEFENCE && iSkilType == 2)
        {
            if (m_bSkill_Defence && m_bCooltime_Defence == false)
            {
                SetNextState(EnemyState.SKILL_DEFENCE, 6);
            }
            else if (m_bSkill_Defence == false)
            {
                SetNextState(EnemyState.ATTACKING, 12);
            }
            else
            {
                SetNextState(EnemyState.IDLE, 6);
            }
        }
        else if (ePrevState != EnemyState.SKILL_WIND && (iSkilType == 4 || iSkilType == 3))
        {
            if (m_bSkill_WhirlWind && m_bCoolTime_WhirWind == false)
            {
                SetNextState(EnemyState.SKILL_WIND, 6);
            }
            else if (m_bSkill_WhirlWind == false)
            {
                SetNextState(EnemyState.ATTACKING, 12);
            }
            else
            {
                SetNextState(EnemyState.IDLE, 6);
            }
        }
        else if (ePrevState != EnemyState.JUMP_ATTACK)
        {
            if (m_bSkill_JumpAttack && m_bCoolTime_JumpAttack == false)
            {
                SetNextState(EnemyState.JUMP_ATTACK, 6);
            }
            else if (m_bSkill_JumpAttack == false)
            {
                SetNextState(EnemyState.ATTACKING, 12);
            }
            else
            {
                SetNextState(EnemyState.IDLE, 6);
            }
        }
        else
        {
            SetNextState(EnemyState.ATTACKING, 12);
        }
    }


    /// <summary>
    /// When true, SetNextState and NextState do nothing, which freezes the state machine.
    /// </summary>
    private bool isEnemyDie;
    #region JUMP_ATTACK_STATE
    /// <summary>
    /// Runs the jump attack once unless its cooldown flag is already set. The agent is stopped and
    /// the animation started. While it plays, for at most 3 s, IDLE is recorded each frame so the
    /// next NextState returns to IDLE. After handing over, the coroutine lives on only to wait out
    /// its cooldown before clearing the flag.
    /// </summary>
    IEnumerator JUMP_ATTACK_STATE()
    {
        if (!m_bCoolTime_JumpAttack)
        {
            m_bCoolTime_JumpAttack = true;
            agent.Stop();   

            if (m_AnimationPlay.IsPlayAnimation(AnimationID.JUMP_ATTACK) == false && m_bGameFInish == false)
            {
                m_AnimationPlay.SetAllDirectState(StateAnim.JUMP_ATTACK, AnimationID.JUMP_ATTACK);
            }

            float fTime = Time.time + 3;
            while (m_AnimationPlay.IsPlayAnimation(AnimationID.JUMP_ATTACK) && m_bGameFInish == false )
            {                
                if (agent.enabled)
                {
                    agent.Stop();
                }
                SetNextState(EnemyState.IDLE, 6);

                if (fTime - Time.time < 0)
                {
                    break;
                }
                yield return new WaitForEndOfFrame();
            }

            iNextStep = 0;
            NextState();
            
            // Random.Range(3,6) gives 3, 4 or 5 seconds, to which the shared extra cooldown is
            // added. Example: at level 25 with the extra already at its cap of 5, the wait is 8 to
            // 10 s.
            float fNextSkillDealy = UnityEngine.Random.Range(3, 6); // Next Atk Delay
            int lv = TPlayerPrefs.GetInt("pvp_lv", 0);
            if (lv < 20)
            {
                if (++iCoolTimeReplace > 8)
                    iCoolTimeReplace = 8;
            }
            else
            {
                if (++iCoolTimeReplace > 5)
                    iCoolTimeReplace = 5;
            }
            yield return new WaitForSeconds(fNextSkillDealy+iCoolTimeReplace);
            m_bCoolTime_JumpAttack = false;
        }
    }
    #endregion
    

    private bool m_bCoolTime_Tremor = false;
    #region SKILL_TREMOR_STATE
    /// <summary>
    /// Same pattern as the jump attack, but for the land-tremor animation and the tremor cooldown
    /// flag. Because the flag is cleared only after the delay, GetSkillCondition reports tremor as
    /// unavailable until then.
    /// </summary>
    IEnumerator SKILL_TREMOR_STATE()
    {       
        if (!m_bCoolTime_Tremor)
        {
            m_bCoolTime_Tremor = true;
            agent.Stop();

            if (m_AnimationPlay.IsPlayAnimation(AnimationID.ATTACK_LAND_TREMOR_SKILL) == false && m_bGameFInish == false)
            {
                m_AnimationPlay.SetAllDirectState(StateAnim.ATTACK_SKILL, AnimationID.ATTACK_LAND_TREMOR_SKILL);
            }

            float fTime = Time.time + 3;
            while (m_AnimationPlay.IsPlayAnimation(AnimationID.ATTACK_LAND_TREMOR_SKILL) && m_bGameFInish == false)
            {
                
                if (agent.enabled)
                {
                    agent.Stop();
                }
                SetNextState(EnemyState.IDLE, 6);
                
                if( fTime - Time.time< 0)
                {
                    break;
                }
                yield return new WaitForEndOfFrame();
            }

            iNextStep = 0;
            NextState();
            float fNextSkillDealy = UnityEngine.Random.Range(3, 6); // Next Atk Delay
            int lv = TPlayerPrefs.GetInt("pvp_lv", 0);
            if (lv < 20)
            {
                if (++iCoolTimeReplace > 8)
                    iCoolTimeReplace = 8;
            }
            else
            {
                if (++iCoolTimeReplace > 5)
                    iCoolTimeReplace = 5;
            }
            yield return new WaitForSeconds(fNextSkillDealy + iCoolTimeReplace);
            m_bCoolTime_Tremor = false;
        }
    }
    #endregion

    private bool m_bCooltime_Defence = false;
    #region SKILL_DEFENCE_STATE
    /// <summary>
    /// Same pattern, but for the shield-dash animation. The agent is resumed before NextState.
    /// Recording IDLE while the current state is SKILL_DEFENCE also stores SKILL_DEFENCE in
    /// ePrevState, so defence is not picked twice in a row.
    /// </summary>
    IEnumerator SKILL_DEFENCE_STATE()
    {
        if (!m_bCooltime_Defence)
        {
            m_bCooltime_Defence = true;
            agent.Stop();
            if (m_AnimationPlay.IsPlayAnimation(AnimationID.ATTACK_SD_DASH) == false && m_bGameFInish == false)
            {
                m_AnimationPlay.SetAllDirectState(StateAnim.ATTACK_SKILL, AnimationID.ATTACK_SD_DASH);
            }

            float fTime = Time.time + 3;
            while (m_AnimationPlay.IsPlayAnimation(AnimationID.ATTACK_SD_DASH) && m_bGameFInish == false)
            {
                SetNextState(EnemyState.IDLE, 6);

                if (fTime - Time.time < 0)
                {
                    break;
                }
                yield return new WaitForEndOfFrame();
            }
            agent.Resume();
            iNextStep = 0;
            NextState();

            float fNextSkillDealy = UnityEngine.Random.Range(3, 6); // Next Atk Delay
            int lv = TPlayerPrefs.GetInt("pvp_lv", 0);
            if (lv < 20)
            {
                if (++iCoolTimeReplace > 8)
                    iCoolTimeReplace = 8;
            }
            else
            {
                if (++iCoolTimeReplace > 5)
                    iCoolTimeReplace = 5;
            }
            yield return new WaitForSeconds(fNextSkillDealy + iCoolTimeReplace);
            m_bCooltime_Defence = false;
        }
        
    }
    #endregion

    #region SKILL_ROLL_STATE
    /// <summary>
    /// Picks a destination, turns toward it over 0.3 s, then slides there over 1 s while the roll
    /// animation plays at 1.5x speed. It waits for the roll to end, restores speed 1 and resumes
    /// the agent. No cooldown guards it, so ATTACKING can trigger it on any frame it decides to
    /// roll.
    /// </summary>
    IEnumerator SKILL_ROLL_STATE()
    {
        // A roll above 50 (49 of 100 values) takes the first destination of the slot's pair. For
        // example, slot 3 goes to index 2 or index 6. Unknown slots pick a random index from 1 to
        // 8.
        int rnd_pos_way = UnityEngine.Random.Range(0, 100);
        int iselected_way = 0;
        switch (iCurrentPosition)
        {
            case 1:
                if (rnd_pos_way > 50)
                {
                    iselected_way = 3;
                }
                else
                {
                    iselected_way = 4;
                }
                break;
            case 2:
                if (rnd_pos_way > 50)
                {
                    iselected_way = 3;
                }
                else
                {
                    iselected_way = 5;
                }
                break;
            case 3:
                if (rnd_pos_way > 50)
                {
                    iselected_way = 2;
                }
                else
                {
                    iselected_way = 6;
                }
                break;
            case 4:
                if (rnd_pos_way > 50)
                {
                    iselected_way = 5;
                }
                else
                {
                    iselected_way = 1;
                }
                break;
            case 5:
                if (rnd_pos_way > 50)
                {
                    iselected_way = 1;
                }
                else
                {
                    iselected_way = 4;
                }
                break;
            case 6:
                if (rnd_pos_way > 50)
                {
                    iselected_way = 3;
                }
                else
                {
                    iselected_way = 2;
                }
                break;
            case 7:
                if (rnd_pos_way > 50)
                {
                    iselected_way = 3;
                }
                else
                {
                    iselected_way = 6;
                }
                break;
            case 8:
                if (rnd_pos_way > 50)
                {
                    iselected_way = 5;
                }
                else
                {
                    iselected_way = 4;
                }
                break;
            default:
                iselected_way = UnityEngine.Random.Range(1, 9);
                break;
        }

        // The current height is kept, so only X and Z come from the table. DHUtility.getAngle
        // turns the XZ direction into the yaw used for the turn.
        Vector3 decide_vPos = new Vector3(m_GroundPosX[iselected_way], m_cashedTrans.position.y, m_GroundPosZ[iselected_way]);
        Vector3 direction = decide_vPos - m_cashedTrans.position;
        float angle = DHUtility.getAngle(0, 0, direction.x, direction.z);
        Quaternion qr = Quaternion.Euler(0, angle, 0);
        float fTime = Time.time + 0.3f;

        float ft = 0;
        while (fTime - Time.time > 0)
        {
            // The blend factor grows by 4x the frame time, so it reaches 1 after about 0.25 s,
            // inside the 0.3 s turn window.
            m_cashedTrans.rotation = Quaternion.Lerp(m_cashedTrans.rotation, qr, ft += Time.deltaTime*4);
            yield return new WaitForEndOfFrame();
        }

        if (m_AnimationPlay.IsPlayAnimation(AnimationID.ROLL) == false && m_bGameFInish == false)
        {
            m_AnimationPlay.SetAllDirectState(StateAnim.ATTACK_ROLL, AnimationID.ROLL);
        }

        // All six outcomes set the same 1.5x roll speed. It is reset to 1 after the roll finishes.
        switch (UnityEngine.Random.Range(0, 6))
        {
            case 0:
            case 1:
                m_AnimationPlay.SetAnimSpeed(1.5f, AnimationID.ROLL);
                break;
            case 2:
                m_AnimationPlay.SetAnimSpeed(1.5f, AnimationID.ROLL);
                break;
            case 3:
                m_AnimationPlay.SetAnimSpeed(1.5f, AnimationID.ROLL);
                break;
            case 4:
                m_AnimationPlay.SetAnimSpeed(1.5f, AnimationID.ROLL);
                break;
            case 5:
                m_AnimationPlay.SetAnimSpeed(1.5f, AnimationID.ROLL);
                break;
        }

        fTime = Time.time + 1f;
        float fTd = 0;
        Debug.Log("선택된 방향....."+iselected_way);
        Vector3 vecTemp = m_cashedTrans.position;
        while (fTime - Time.time > 0)
        {
            
            // The factor grows by the frame time, so the slide reaches the destination at about
            // the end of the 1 s window; Lerp clamps values above 1.
            m_cashedTrans.position = Vector3.Lerp(vecTemp, decide_vPos, fTd+=Time.deltaTime);

            yield return new WaitForEndOfFrame();

            if (m_AnimationPlay.IsPlayAnimation(AnimationID.ROLL) == false)
            {
                m_AnimationPlay.SetAllDirectState(StateAnim.ATTACK_ROLL, AnimationID.ROLL);
            }
        }

        // The agent is enabled if needed and stopped, so pathing does not pull the character back
        // while the roll animation finishes.
        if (agent.enabled)
        {
            agent.Stop();
        }
        else
        {
            agent.enabled = true;
            agent.Stop();
        }

        while (m_AnimationPlay.IsPlayAnimation(AnimationID.ROLL))
        {
            SetNextState(EnemyState.IDLE, 6);
            yield return new WaitForEndOfFrame();
        }

        m_AnimationPlay.SetAnimSpeed(1, AnimationID.ROLL);
        if (agent.enabled)
        {
            agent.Resume();
        }
        else
        {
            agent.enabled = true;
            agent.Resume();
        }
        iNextStep = 0;
        NextState();
    }
    #endregion


    private bool m_bCoolTime_WhirWind = false;
    #region SKILL_WIND_STATE
    /// <summary>
    /// Runs once per cooldown and not after the game ends. It plays the whirlwind start for up to
    /// 0.5 s, then chases the target at speed 10 for a time set by PVPSkill2Lv. It keeps chasing up
    /// to 2 s more while the global whirlwind flag is set, then restores speed 3.5 and picks
    /// FOLLOWING or IDLE by distance before its cooldown wait.
    /// </summary>
    IEnumerator SKILL_WIND_STATE()
    {       
        if (!m_bGameFInish && !m_bCoolTime_WhirWind)
        {
            m_bCoolTime_WhirWind = true;

            m_AnimationPlay.SetNextStateAnimation(StateAnim.ATTACK_SPSKILL, AnimationID.ATTACK_WHIRLWIND_START);

            if (m_bGameFInish == false && m_AnimationPlay.IsPlayAnimation(AnimationID.ATTACK_WHIRLWIND_START) == false)
            {
                m_AnimationPlay.SetAllDirectState(StateAnim.ATTACK_SPSKILL, AnimationID.ATTACK_WHIRLWIND_START);
            }

            float fdelayTime = Time.time + 0.5f;
            bool bClose = false;
            while (m_AnimationPlay.IsPlayAnimation(AnimationID.ATTACK_WHIRLWIND_START) && fdelayTime - Time.time > 0)
            {
                if (m_bGameFInish)
                {
                    fdelayTime = 0;
                    break;
                }
                yield return new WaitForEndOfFrame();
            }

			float fTime = Time.time +1;
			
			// Levels 1 and 2 spin for 1 s, 3 for 1.5 s, 4 for 2 s, 5 for 3 s; any other value uses
			// 1.5 s.
			switch((int)PVPSkill2Lv)
			{
				case 1:
					fTime = Time.time +1;
					break;
				case 2:
					fTime = Time.time + 1;
					break;
				case 3:
					fTime = Time.time + 1.5f;
					break;
				case 4:
					fTime = Time.time + 2;
					break;
				case 5:
					fTime = Time.time + 3;
				break;
				default :
					fTime = Time.time + 1.5f;
				break;
			}
			 

            float PlayerDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;
            while (fTime - Time.time > 0 && m_bGameFInish == false)
            {
                // Posts the whirlwind end effect once, when less than 0.5 s of the spin is left.
                if (bClose == false && fTime- Time.time <0.5f)
                {
                    bClose = true;
                    DHNotificationCenter.instance.PostNotification("OnPvpSequencFX", eID.ATTACK_WHIRL_WIND_END);
                }

                agent.speed = 10;
                PlayerDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;
                // The chase stops inside a squared distance of 6.5 x 0.25 = 1.625, about 1.27
                // units. Beyond that, the agent steers to the target each frame.
                if (PlayerDistance > MAX_STOP_DISTANCE * 0.25f)
                {
                    if (agent.enabled)
                    {
                        agent.Resume();
                        agent.SetDestination(targetPlayer.position);
                    }
                }
                else
                {
                    agent.Stop();
                }
                yield return new WaitForEndOfFrame();
            }

            fTime = Time.time + 2;
            // The global whirlwind flag is set outside this class; while it stays on, the chase
            // goes on for up to 2 more seconds.
            while (SingltonBase<DHGlobal>.Instance.m_bPVPWhileWind && fTime - Time.time > 0)
            {
                agent.speed = 10;
                PlayerDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;
                if (PlayerDistance > MAX_STOP_DISTANCE * 0.25f)
                {
                    if (agent.enabled)
                    {
                        agent.Resume();
                        agent.SetDestination(targetPlayer.position);
                    }
                }
                else
                {
                    agent.Stop();
                }
                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForEndOfFrame();
            iNextStep = 0;
            agent.speed = 3.5f;
            agent.Stop();
            PlayerDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;
            // At or beyond MAX_STOP_DISTANCE (squared), it follows; otherwise it idles and picks
            // again.
            if (PlayerDistance >= MAX_STOP_DISTANCE)
            {
                SetNextState(EnemyState.FOLLOWING, 6);
            }
            else
            {
                SetNextState(EnemyState.IDLE, 6);
            }
            NextState();
            float fNextSkillDealy = UnityEngine.Random.Range(3, 6); // Next Atk Delay
			int lv = TPlayerPrefs.GetInt("pvp_lv", 0);
            if (lv < 20)
            {
                if (++iCoolTimeReplace > 8)
                    iCoolTimeReplace = 8;
            }
            else
            {
                if (++iCoolTimeReplace > 5)
                    iCoolTimeReplace = 5;
            }
            yield return new WaitForSeconds(fNextSkillDealy + iCoolTimeReplace);
            m_bCoolTime_WhirWind = false;
        }
    }
    #endregion
    /// <summary>
    /// Contact tracking: OnTriggerEnter acts only while m_bcheckTime is false, OnTriggerExit clears
    /// it, and MOVE_BACK_STATE resets fTouchtime.
    /// </summary>
    bool m_bcheckTime = false;
    float fTouchtime = 0;
    #region FOLLOWING_STATE
    /// <summary>
    /// Disables the agent for one frame and enables it again before resuming, but only if the game
    /// is not finished. The loop then runs toward the target each frame and records IDLE once
    /// inside MAX_STOP_DISTANCE. The loop ends on the following frame and NextState starts IDLE.
    /// </summary>
    IEnumerator FOLLOWING_STATE()
    {
        if (m_bGameFInish == false)
        {
            agent.enabled = false;
            yield return new WaitForEndOfFrame();
            agent.enabled = true;
            agent.Resume();
        }
        yield return new WaitForEndOfFrame();

        int icount = 0;
        m_AnimationPlay.SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
        if (m_AnimationPlay.IsPlayAnimation(AnimationID.RUN) == false)
		{
			m_AnimationPlay.SetDirectState(StateAnim.RUN, AnimationID.RUN,false);
		}

        if (agent.enabled)
        {
            agent.Resume();
        }
        else
        {
            agent.enabled = true;
            agent.Resume();
        }

        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_AnimationPlay.SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
            m_cashedTrans.LookAt(targetPlayer);
            float PlayerDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;
            // Makes the box collider a trigger when the target is within a squared distance of
            // 1.5, about 1.22 units, so the two characters can overlap instead of pushing each
            // other.
            OnCheckCollider(PlayerDistance);
            if (agent.enabled)
            {
                agent.Resume();
                agent.SetDestination(targetPlayer.position);
            }
            
            if (PlayerDistance < MAX_STOP_DISTANCE)
            {
                SetNextState(EnemyState.IDLE, 6);
            }

            {
                icount++;     
                yield return new WaitForEndOfFrame();
            }                   
        }

        icount = 0;
        NextState();
        
    }
    #endregion

    #region DEFENCE_STATE
    /// <summary>
    /// Stops, plays or queues the defence animation, holds it for 1 s, resumes the agent and
    /// returns to IDLE.
    /// </summary>
    IEnumerator DEFENCE_STATE()
    {
        agent.Stop();
        if (m_AnimationPlay.IsPlayAnimation(AnimationID.DEFENCE) == false)
        {
            m_AnimationPlay.SetAllDirectState(StateAnim.DEFENCE, AnimationID.DEFENCE);
        }
        else
        {
            m_AnimationPlay.SetNextStateAnimation(StateAnim.DEFENCE, AnimationID.DEFENCE);
        }

        yield return new WaitForSeconds(1);
        if (agent.enabled)
        {
            agent.Resume();
        }
        else
        {
            agent.enabled = true;
            agent.Resume();
        }
        SetNextState(EnemyState.IDLE, 6);
        NextState();
    }
    #endregion

    /// <summary>
    /// True when the target's DHPlayerManager is playing ATK01 or ATK02, so the target needs that
    /// component. For a low-level player it passes 71% of the time; otherwise it always passes.
    /// </summary>
    bool GetanimCondition()
    {
        if (targetPlayer.GetComponent<DHPlayerManager>().m_AnimationPlay.IsPlayAnimation(AnimationID.ATK01) ||
           targetPlayer.GetComponent<DHPlayerManager>().m_AnimationPlay.IsPlayAnimation(AnimationID.ATK02))
        {
            if (m_bLowLevlPlayer)
            {
                if (UnityEngine.Random.Range(0, 100) <= 70)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        return false;
    }
    /// <summary>
    /// Same 71% or always rule as GetanimCondition, checked against the target's whirlwind start,
    /// whirlwinding, shield dash and land-tremor animations, in that order.
    /// </summary>
    bool GetPlayerCondition_UsingSkill()
    {
            if (targetPlayer.GetComponent<DHPlayerManager>().m_AnimationPlay.IsPlayAnimation(AnimationID.ATTACK_WHIRLWIND_START))
            {
                if (m_bLowLevlPlayer)
                {
                    if (UnityEngine.Random.Range(0, 100) <= 70)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            else if (targetPlayer.GetComponent<DHPlayerManager>().m_AnimationPlay.IsPlayAnimation(AnimationID.ATTACK_WHIRLWINDING))
            {
                if (m_bLowLevlPlayer)
                {
                    if (UnityEngine.Random.Range(0, 100) <= 70)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            else if (targetPlayer.GetComponent<DHPlayerManager>().m_AnimationPlay.IsPlayAnimation(AnimationID.ATTACK_SD_DASH))
            {
                if (m_bLowLevlPlayer)
                {
                    if (UnityEngine.Random.Range(0, 100) <= 70)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            else if (targetPlayer.GetComponent<DHPlayerManager>().m_AnimationPlay.IsPlayAnimation(AnimationID.ATTACK_LAND_TREMOR_SKILL))
            {
                if (m_bLowLevlPlayer)
                {
                    if (UnityEngine.Random.Range(0, 100) <= 70)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }


            return false;
    }

    #region ATTACKING_STATE
    /// <summary>
    /// Attacks for at most 2 s. Each pass decides, in order: follow if the target is far (warrior
    /// only), escape if it is within a squared 1.35 (about 1.16 units), defend if the target is
    /// attacking, and roll or defend if the target is using a skill. It then presses an attack.
    /// Each pass yields twice, so decisions come about every other frame.
    /// </summary>
    IEnumerator ATTACKING_STATE()
    {        
        float fTime = Time.time + 2; 
        if (agent.enabled)
        {
            agent.Stop();
        }
        
        while (eCurrentState == EnemyState.ATTACKING && fTime - Time.time > 0)
        {
			float PlayerDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;
			OnCheckCollider(PlayerDistance);


			if(m_SelectedPVPAIPlayer == PLAYER.WARRIOR)
			{
				if (PlayerDistance >= MAX_STOP_DISTANCE)
				{
					SetNextState(EnemyState.FOLLOWING, 6);
				}
				else if (PlayerDistance <= 1.35f)
				{
					SetNextState(EnemyState.ESCAPE, 6);
				}
				else if (GetanimCondition())
				{
					SetNextState(EnemyState.DEFENCE, 6);
				}
				else if (GetPlayerCondition_UsingSkill())
				{
					// Values above 40 (59 of 100) choose the roll; the rest choose defence.
					int ran = UnityEngine.Random.Range(0, 100);
					if (ran > 40)
					{
						SetNextState(EnemyState.SKILL_ROLL, 6);
					}
					else
					{
						SetNextState(EnemyState.DEFENCE, 6);
					}

				}
			}
			else
			{
				if (PlayerDistance <= 1.35f)
				{
					SetNextState(EnemyState.ESCAPE, 6);
				}
				else if (GetanimCondition())
				{
					SetNextState(EnemyState.DEFENCE, 6);
				}
				else if (GetPlayerCondition_UsingSkill())
				{
					int ran = UnityEngine.Random.Range(0, 100);
					if (ran > 40)
					{
						SetNextState(EnemyState.SKILL_ROLL, 6);
					}
					else
					{
						SetNextState(EnemyState.DEFENCE, 6);
					}

				}
			}

			if(m_SelectedPVPAIPlayer == PLAYER.WARRIOR)
			{

				#region OnRight_Hand
				if (m_AnimationPlay.m_bSkillsWorking == false)
				{
					OnRight_Hand(true); yield return new WaitForEndOfFrame();
				}
				yield return new WaitForEndOfFrame();
				#endregion
			}
			else
			{
				// The archer uses the ranged right-hand attack beyond a squared distance of 4,
				// i.e. 2 units, and the sword attack when closer.
				if (PlayerDistance > 4)
				{
					if (m_AnimationPlay.m_bSkillsWorking == false)
					{
						OnRight_Hand(true); yield return new WaitForEndOfFrame();
					}
					yield return new WaitForEndOfFrame();
				}
				else
				{


					if (m_AnimationPlay.m_bSkillsWorking == false)
					{
						OnFemaleSwordAttackBase(true); yield return new WaitForEndOfFrame();
					}
					yield return new WaitForEndOfFrame();

				}
			}
            
        }

        // Releases both attack buttons, so the animation component stops seeing a held press after
        // the state ends.
        OnFemaleSwordAttackBase(false);   
        OnRight_Hand(false);   
        yield return new WaitForEndOfFrame();
			
		if (agent.enabled)
        {
            agent.Resume();
        }
        else
        {
            agent.enabled = true;
            agent.Resume();
        }

        // Only a timeout with no other state chosen falls back to IDLE; a state recorded inside
        // the loop runs instead.
        if (eCurrentState == EnemyState.ATTACKING && fTime - Time.time <= 0)
        {
            SetNextState(EnemyState.IDLE, 6);
        }
        NextState();
    }
    #endregion   
    #region PLAYER_DIE_STATE
    /// <summary>
    /// Final state after a lost game: it plays the death animation, makes the collider solid and
    /// retries the animation one frame later if it did not start. It never calls NextState, so the
    /// loop ends here.
    /// </summary>
    protected IEnumerator PLAYER_DIE_STATE()
    {        
        m_AnimationPlay.SetAllDirectState(StateAnim.DIE, AnimationID.DIE);
        GetComponent<BoxCollider>().isTrigger = false;
        yield return new WaitForEndOfFrame();

        if (m_AnimationPlay.IsPlayAnimation(AnimationID.DIE) == false)
        {
            m_AnimationPlay.SetAllDirectState(StateAnim.DIE, AnimationID.DIE);
        }
    }
    #endregion

    #region VICTORY_STATE
    /// <summary>
    /// Final state after a win: all animations stop, then after about 2 s the shout plays. The
    /// PLAYER_SHOUT handler adds sounds, a heat wave and the ready-zoom sequence. One second later
    /// it returns to idle, and it never calls NextState.
    /// </summary>
    protected IEnumerator VICTORY_STATE()
    {        
        m_AnimationPlay.StopAllAnim();
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(2);

        m_AnimationPlay.SetNextStateAnimation(StateAnim.SHOUT, AnimationID.SHOUT);
        if (m_AnimationPlay.IsPlayAnimation(AnimationID.SHOUT) == false)
        {            
            m_AnimationPlay.SetNextStateAnimation(StateAnim.SHOUT, AnimationID.SHOUT);            
            yield return new WaitForEndOfFrame();
        }

        OnMessageToPvpPlayer(eID.PLAYER_SHOUT);        
        GetComponent<BoxCollider>().isTrigger = false;

        yield return new WaitForSeconds(1);
        m_AnimationPlay.SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
    }
    #endregion

    #region ESCAPE_STATE
    /// <summary>
    /// Steps one unit straight away from the target. The blend factor grows by 4x the frame time,
    /// so the move ends after about 0.25 s. The state still lasts 1 s, with the collider as a
    /// trigger and the agent's destination kept on the current position so it does not pull back.
    /// </summary>
    protected IEnumerator ESCAPE_STATE()
    {                
        float fTime = Time.time +1;
        GetComponent<BoxCollider>().isTrigger = true;
        if(targetPlayer == null)
        {
            Debug.Log("target is null:" + targetPlayer);
        }
        if(m_cashedTrans == null)
        {
            Debug.Log("m_cashedTrans:"+m_cashedTrans.name);
        }
        Vector3 diff = m_cashedTrans.position-targetPlayer.position;        
        Vector3 Inversdiffer = diff.normalized;
        Vector3 vecMoved = m_cashedTrans.position + Inversdiffer;
        Vector3 vecOrigine = m_cashedTrans.position;
        float fT = 0;
        while (fTime - Time.time > 0)
        {
            m_cashedTrans.position = Vector3.Lerp(vecOrigine, vecMoved, fT += Time.deltaTime * 4f);            
            if (m_cashedTrans.gameObject != null && m_cashedTrans.gameObject.activeInHierarchy && agent.enabled)
            {
                try
                {
                    agent.SetDestination(m_cashedTrans.position);
                }
                catch
                {
                    Debug.Log("=====name:"+this.gameObject.name);
                }
                
            }
            m_AnimationPlay.IsPlayAnimation(AnimationID.ROLL);
            yield return new WaitForEndOfFrame();
        }

        if (agent.enabled)
        {
            agent.Stop();
        }
        GetComponent<BoxCollider>().isTrigger = false;
        SetNextState(EnemyState.IDLE, 5);
        NextState();
    }
    #endregion

    /// <summary>
    /// Uses the squared distance: at 1.5 or less (about 1.22 units) the collider becomes a trigger;
    /// beyond that it is solid again.
    /// </summary>
    private void OnCheckCollider(float fDistance)
    {
        if (fDistance <= 1.5f)
        {
            GetComponent<BoxCollider>().isTrigger = true;
        }
        else
        {
            GetComponent<BoxCollider>().isTrigger = false;
        }
    }

    /// <summary>
    /// A press is ignored while a skill is working or while ATK01, ATK02 or COMBO_ATTAK2 is already
    /// playing. Otherwise it sets the press flag, queues ATK01 and stops the agent. A release only
    /// clears the flag.
    /// </summary>
    private void OnRight_Hand(bool InbPress)
    {
        if (m_AnimationPlay.m_bSkillsWorking) return;

        if (InbPress)
        {
            if (m_AnimationPlay.IsPlayAnimation(AnimationID.ATK01) || m_AnimationPlay.IsPlayAnimation(AnimationID.ATK02) || m_AnimationPlay.IsPlayAnimation(AnimationID.COMBO_ATTAK2))
            {
                return;
            }
            m_AnimationPlay.m_bAnimPressButton = true;

            m_AnimationPlay.SetNextStateAnimation(StateAnim.ATTACK_RND, AnimationID.ATK01);
            if (agent.enabled)
            {
                agent.Stop();
            }
        }
        else
        {
            m_AnimationPlay.m_bAnimPressButton = false;
        }
    }
    /// <summary>
    /// Same press and release rules as OnRight_Hand, but it queues the archer sword attack and
    /// treats EXTRA_ATTACK_BASE as already attacking.
    /// </summary>
    private void OnFemaleSwordAttackBase(bool InbPress)
    {
        if (m_AnimationPlay.m_bSkillsWorking) return;

        if (InbPress)
        {
            if (m_AnimationPlay.IsPlayAnimation(AnimationID.ATK01) || m_AnimationPlay.IsPlayAnimation(AnimationID.ATK02) || m_AnimationPlay.IsPlayAnimation(AnimationID.EXTRA_ATTACK_BASE))
            {
                return;
            }
            m_AnimationPlay.m_bAnimPressButton = true;

            m_AnimationPlay.SetNextStateAnimation(StateAnim.ARTTACK_SWORD_BASE, AnimationID.EXTRA_ATTACK_BASE);
            if (agent.enabled)
            {
                agent.Stop();
            }
        }
        else
        {
            m_AnimationPlay.m_bAnimPressButton = false;
        }
    }

    /// <summary>
    /// Turns the current state into a method name, e.g. SKILL_WIND becomes "SKILL_WIND_STATE",
    /// finds it among non-public instance methods by reflection and starts it as a coroutine. Every
    /// state passed to SetNextState must have a method with exactly that name and no parameters, or
    /// the lookup finds nothing and the call fails at run time.
    /// </summary>
    protected void NextState()
    {
        if (!isEnemyDie)
        {
            string methodName = this.eCurrentState.ToString() + "_STATE";
            System.Reflection.MethodInfo info = GetType().GetMethod(methodName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if(this.gameObject!=null)
                StartCoroutine((IEnumerator)info.Invoke(this, null));
        }
    }

    /// <summary>
    /// Set by the VICTORY_STAGE and LOSE_GAME messages. State coroutines check it to stop
    /// attacking, chasing or animating.
    /// </summary>
    private bool m_bGameFInish = false;
    /// <summary>
    /// Only records the next state; nothing runs until NextState. Calls are ignored when dead, and
    /// also once the game is finished in PLAYER_DIE, so a later victory message cannot replace
    /// defeat. Leaving a defence, tremor or whirlwind state stores that state in ePrevState.
    /// </summary>
    protected void SetNextState(EnemyState InNext, int id)
    {
        if (isEnemyDie) return;
        if (m_bGameFInish && eCurrentState == EnemyState.PLAYER_DIE) return;

        if (eCurrentState == EnemyState.SKILL_DEFENCE || eCurrentState == EnemyState.SKILL_TREMOR || eCurrentState == EnemyState.SKILL_WIND)
        {
            ePrevState = eCurrentState;
        }

        eCurrentState = InNext;
    }

    private void SetNextStateAndStart(EnemyState InNext, int id)
    {
        // Looping states start the next state themselves when their loop ends.
        bool bLoopRunning = eCurrentState == EnemyState.IDLE || eCurrentState == EnemyState.FOLLOWING || eCurrentState == EnemyState.ATTACKING;
        // Example: a victory message during IDLE only records VICTORY; IDLE_STATE's loop sees the
        // change next frame and starts it. During HITTED, which does not loop, NextState is called
        // here.
        SetNextState(InNext, id);
        if (!bLoopRunning) NextState();
    }

    /// <summary>
    /// Spawns a copy of the visible character at the current pose and gives it a fade-out that uses
    /// the blink shader.
    /// </summary>
    public void MakePlayer()
    {
        GameObject player_clone = (GameObject)Instantiate(AnimPlayer, m_cashedTrans.position, m_cashedTrans.rotation);
        player_clone.AddComponent<DHPlayerFadeOut>().StartFadeInOut(Blinkshader);
    }

    public Transform m_EnemeyAttackMe;
    /// <summary>
    /// Returns the attacker stored by the last hit that got past the roll, revival and whirlwind
    /// checks.
    /// </summary>
    public Transform GetHitedByThisEnemey()
    {        
        return m_EnemeyAttackMe;
    }

    /// <summary>
    /// Only records HITTED_BACK. It runs when a looping state notices the change or the next
    /// NextState call is made.
    /// </summary>
    public void SetHittedBackState()
    {
        SetNextState(EnemyState.HITTED_BACK, 4);
    }


    #region HITTED_BACK_STATE
    /// <summary>
    /// Runs once at a time, guarded by PvpPlayerbHitted, and a repeat while it is running just goes
    /// to IDLE. It zooms the camera, blinks, spawns blood, shouts and plays the hit animation. For
    /// 1 s it steers toward a point two units behind its own facing, measured from the target, at
    /// speed 10, or 3 when stunned. It then restores the normal or stunned speed and picks
    /// ATTACKING or FOLLOWING by distance.
    /// </summary>
    private IEnumerator HITTED_BACK_STATE()
    {
        if (!PvpPlayerbHitted)
        {
            DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.DEFECE_HIT_ZOOM_IN);
            PvpPlayerbHitted = true;

            yield return new WaitForEndOfFrame();
            OnBlink(true, 0);
            GameObject obj2 = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_cashedTrans.position + new Vector3(0, 1f, 0), Quaternion.identity);
            obj2.transform.parent = transform.parent;
            obj2.SetActive(true);
            OnEventSound(this.gameObject, eID.WARRIOR_SMALL_SHOUT);
            m_AnimationPlay.SetDirectState(StateAnim.HITED, AnimationID.HITED, false);
            
            float fTime = Time.time + 1;
            while (fTime - Time.time > 0)
            {
                if (m_bStunWorking)
                {
                    agent.speed = 3;
                }
                else
                {
                    agent.speed = 10;
                }

                if (agent.enabled)
                {
                    agent.SetDestination(this.targetPlayer.position - m_cashedTrans.forward * 2);
                }
                yield return new WaitForEndOfFrame();
            }
            OnBlink(false, 0);
            if (m_bStunWorking)
            {
                agent.speed = 1.5f;
            }
            else
            {
                agent.speed = 3.5f;
            }
            agent.Stop();    

            float enemyDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;
            if (enemyDistance < MAX_STOP_DISTANCE)
            {
                SetNextState(EnemyState.ATTACKING, 12);
            }
            else
            {
                SetNextState(EnemyState.FOLLOWING, 4);
            }

            NextState();            

            yield return new WaitForEndOfFrame();
            // The guard is cleared one frame after the next state has started, so a hit message in
            // that frame still takes the IDLE path.
            PvpPlayerbHitted = false;
        }
        else
        {
            SetNextState(EnemyState.IDLE, 7);
            NextState();
        }

        yield return new WaitForEndOfFrame();
    }
    #endregion

    #region HITTED_STATE
    /// <summary>
    /// Same reaction as HITTED_BACK_STATE without the zoom and the push: blink, blood, shout and
    /// queued hit animation. It then picks ATTACKING or FOLLOWING at once.
    /// </summary>
    protected IEnumerator HITTED_STATE()
    {
        if (!PvpPlayerbHitted)
        {
            PvpPlayerbHitted = true;
            yield return new WaitForEndOfFrame();
            OnBlink(true, 0);
            GameObject obj2 = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_cashedTrans.position + new Vector3(0, 1, 0), Quaternion.identity);
            obj2.transform.parent = transform.parent;
            obj2.SetActive(true);
            OnEventSound(this.gameObject, eID.WARRIOR_SMALL_SHOUT);
            m_AnimationPlay.SetNextStateAnimation(StateAnim.HITED, AnimationID.HITED);

            float enemyDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;
            if (enemyDistance < MAX_STOP_DISTANCE)
            {
                SetNextState(EnemyState.ATTACKING, 12);
            }
            else
            {
                SetNextState(EnemyState.FOLLOWING, 4);
            }

            NextState();

            yield return new WaitForEndOfFrame();
            PvpPlayerbHitted = false;
        }
        else
        {
            SetNextState(EnemyState.IDLE, 7);
            NextState();
        }
        yield return new WaitForEndOfFrame();
    }
    #endregion

    /// <summary>
    /// m_bStunWorking slows hit-back and dash speeds. m_blinkWorking stops OnBlink from starting a
    /// second shader swap while one is running.
    /// </summary>
    bool m_bStunWorking = false;
    bool m_blinkWorking = false;
	/// <param name="InEnemyTransform">maybe,this monster was attacked</param>
	/// <param name="InHitedDamage">Health point</param>
    public void GetMessageFromPlayerToPvPPlayer(Transform InEnemyTransform,float InHitedDamage)
    {
        // Ignores hits during a roll, during revival blinking, or while the global whirlwind flag
        // is set and PVPSkill2Lv is 3 or more. If the global counter flag is set and no hit
        // reaction is running, damage is quartered and the attacker is knocked back and takes
        // double the raw damage. Example: 100 incoming means 25 for this character and 200 sent
        // back. HP and UI are then updated and the hit reaction starts unless it is already
        // running.
        float HitedDefenceValue = 0;

        HitedDefenceValue = InHitedDamage;

		 
        if(m_AnimationPlay.IsPlayAnimation(AnimationID.ROLL) || m_bRevivalDelayTime ) return;

        if(SingltonBase<DHGlobal>.Instance.m_bPVPWhileWind && PVPSkill2Lv>=3)		
		return;
		
        m_EnemeyAttackMe = InEnemyTransform;
        OnEventSound(this.gameObject, eID.MONSTER_HIT);
        if (DHGlobal.g_bSD_PVP_ATTACK_WORKDING && !m_bOnHited)
        {
            HitedDefenceValue = InHitedDamage * 0.25f;
            OnEventSound(this.gameObject, eID.SKILL_4_COUNT_ATTACK);
            if (m_EnemeyAttackMe != null)
            {
                m_EnemeyAttackMe.GetComponent<DHPlayerManager>().SetHittedBackState();
                // The attacker must carry DHPlayerManager, because both the knock-back and the
                // returned damage go through it.
                m_EnemeyAttackMe.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(m_cashedTrans, InHitedDamage * 2);                
            }
            // The counter effect appears at the shield pivot, so m_tranShieldPivot must be
            // assigned.
            GameObject FXFaceTexture = ((GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SKILL_4_COUNT_ATTACK), m_tranShieldPivot.position, UnityEngine.Quaternion.identity));
            FXFaceTexture.SetActive(true);            
        }
        else
        {
            Debug.Log("여러번 들어 온다.================================");
        }
        OnHealthCheck(HitedDefenceValue);

        m_bwUIManagerBase.OnEventPvPHPUI(HitedDefenceValue, true);

        if (m_bOnHited) return;
        StartCoroutine(OnHited(SingltonBase<DHGlobal>.Instance.g_eGameMode, m_EnemeyAttackMe));
    }

    /// <summary>
    /// Converts raw damage with PVPCharacterInfo.PlayerDef and subtracts it from the shared PVP HP.
    /// Below pvp_lv 20 the loss is multiplied by a random float from 1.2 to 2.0, both ends
    /// included. Example: 10 after defence costs 12 to 20 HP.
    /// </summary>
    void OnHealthCheck(float fDamageFormEnemy)
    {
        int iLv = TPlayerPrefs.GetInt("pvp_lv", 0);
        float fDamage = PVPCharacterInfo.PlayerDef(fDamageFormEnemy, false);

        if (iLv < 20)
        {
            PVPCharacterInfo.fPvpCurrentHP -= fDamage * UnityEngine.Random.Range(1.2f, 2.0f);
        }
        else
        {
            PVPCharacterInfo.fPvpCurrentHP -= fDamage;
        }
    }
    
    /// <summary>
    /// Reads the level saved under "p_lv_" plus the current player index through the obscured
    /// prefs. A value of 0 or below is saved as 1. It then sets the global level and HP, resets MP
    /// and posts OnResetGauge so gauges redraw.
    /// </summary>
    public void ResetPlayer()
    {
        int lv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        if (lv <= 0)
        {
            lv = 1;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 1);
        }
        SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel = lv;
        SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP = DHCharacterInfo.g_fGetHealth();
        DHMP.ResetMP();
        DHNotificationCenter.instance.PostNotification("OnResetGauge", 0f);
    }
    #region Bink function
    /// <summary>
    /// Puts the yellow rim outline on the current player's body, equipment and wing materials.
    /// </summary>
    public void OnChangeOutLine()
    {
        ChangeComboSwing(AnimPlayer.transform);
    }

    public void m_OnBlink(bool Inbool, float fAlpha)
    {
        OnBlink(Inbool, fAlpha);      
    }

    /// <summary>
    /// Starts the 3 s revival blink, during which hits are ignored.
    /// </summary>
    public void OnRevivalBlink()
    {
        StartCoroutine(IEReVivalBlink());
    }

    /// <summary>
    /// For 3 s it flips every body renderer on or off, waits a frame, then flips the equipment
    /// renderers, repeating about every 0.2 s. Afterwards everything, wings included, is forced
    /// visible and the revival flag is cleared.
    /// </summary>
    IEnumerator IEReVivalBlink()
    {
        m_bRevivalDelayTime = true;
        int Index = (int)DHGlobal.g_CurrentPlayerIndex;
        float fTime = Time.time + 3;
        while (fTime - Time.time > 0)
        {
            foreach (Renderer _render in skinmeshRender[Index])
            {
                _render.enabled = !_render.enabled;
            }

            yield return new WaitForEndOfFrame();
            for (int i = 0; i < MAX_PARTS; i++)
            {
                if (meshrenderPlayer[i] != null)
                {
                    meshrenderPlayer[i].enabled = !meshrenderPlayer[i].enabled;
                }
            }

            m_bRevivalDelayTime = true;
            yield return new WaitForSeconds(0.2f);            
        }

        foreach (Renderer _render in skinmeshRender[Index])
        {
            _render.enabled = true;
        }
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < MAX_PARTS; i++)
        {
            if (meshrenderPlayer[i] != null)
            {
                meshrenderPlayer[i].enabled = true;
            }
        }

        yield return new WaitForEndOfFrame();
        for (int i = 0; i < MAX_PARTS_WING; i++)
        {
            if (m_skinnedMeshWing[i] != null)
            {
                m_skinnedMeshWing[i].enabled = true;
            }
        }
        
        m_bRevivalDelayTime = false;
        
    }

    /// <summary>
    /// Sets the outline shader with a yellow rim, rim power 5, on every body material. Equipment
    /// and wings follow, but the method returns at the first empty equipment slot or null material,
    /// so later parts and the wings keep their shader.
    /// </summary>
    void ChangeComboSwing(Transform parent) 
    {
        int Index = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (Renderer _render in skinmeshRender[Index])
        {
            foreach (Material _material in _render.materials)
            {
                _material.shader = OutLineshader;
                _material.SetColor("_RimColor", new Color(1, 1, 0, 0));
                _material.SetFloat("_RimPower", 5);
            }
        }
        
        for (int i = 0; i < MAX_PARTS; i++)
        {
            if (meshrenderPlayer[i] == null) return;

            foreach (Material _material in meshrenderPlayer[i].materials)
            {
                if (_material == null) return;

                _material.shader = OutLineshader;
                _material.SetColor("_RimColor", new Color(1, 1, 0, 0));
                _material.SetFloat("_RimPower", 5);
            }
        }
                
        for (int i = 0; i < MAX_PARTS_WING; i++)
        {
            if (m_skinnedMeshWing[i] == null)  return;

            foreach (Material _material in m_skinnedMeshWing[i].materials)
            {
                if (_material == null) return;

                _material.shader = OutLineshader;
                _material.SetColor("_RimColor", new Color(1, 1, 0, 0));
                _material.SetFloat("_RimPower", 5);
            }
        }
        return;
    }

    /// <summary>
    /// Starts the blink or restore swap through the string overload of StartCoroutine, with no
    /// m_blinkWorking guard.
    /// </summary>
    public void OnSpeedMotionUp(bool InBlink) { StartCoroutine("ChangeSpeedUpMotion", InBlink); }
    /// <summary>
    /// Same three-way choice as GetAllMaterials: blink shader with a faint rim (0.3 power), else
    /// the invincible look when the global flag is set, else the recorded originals. Materials
    /// whose name contains "Body" also get a fixed colour, specular colour and shininess when
    /// restored.
    /// </summary>
    IEnumerator ChangeSpeedUpMotion(bool isBlink)
    {
        int Index = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (Renderer _render in skinmeshRender[Index])
        {
            for (int i = 0; i < MAX_MATERIALCOUNT; i++)
            {
                if (isBlink)
                {
                    _render.materials[i].shader = Blinkshader;
                    _render.materials[i].SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                    _render.materials[i].SetFloat("_RimPower", 0.3f);
                }
                else if (SingltonBase<DHGlobal>.Instance.m_bInvincibleState)
                {
                    _render.materials[i].shader = UnlimitModeShader;
                    _render.materials[i].SetColor("_RimColor", new Color(0.85f, 0.92f, 1f, 0f));
                    _render.materials[i].SetFloat("_RimPower", 3.0f);
                }
                else if (_render.materials[i].name.Contains("Body"))
                {
                    _render.materials[i].shader = originalBody[i];
                    _render.materials[i].SetColor("_Color", new Color(0.9f, 0.9f, 0.9f, 1.0f));
                    _render.materials[i].SetColor("_SpecColor", new Color(0.15f, 0.06f, 0.06f, 1.0f));
                    _render.materials[i].SetFloat("_Shininess", 1.0f);
                }
                else
                {
                    _render.materials[i].shader = originalBody[i];
                }
            }
        }

        yield return new WaitForEndOfFrame();
        for (int i = 0; i < MAX_PARTS; i++)
        {
            if (meshrenderPlayer[i] != null)
            {
                foreach (Material _material in meshrenderPlayer[i].materials)
                {
                    if (_material != null)
                    {
                        if (isBlink)
                        {
                            _material.shader = Blinkshader;
                            _material.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                            _material.SetFloat("_RimPower", 0.3f);
                        }
                        else if (SingltonBase<DHGlobal>.Instance.m_bInvincibleState)
                        {
                            _material.shader = UnlimitModeShader;
                            _material.SetColor("_RimColor", new Color(0.85f, 0.92f, 1f, 0f));
                            _material.SetFloat("_RimPower", 3.0f);
                        }
                        else
                        {
                            _material.shader = originEquipShader[i];
                        }
                    }
                }                
            }
        }
        
        for (int i = 0; i < MAX_PARTS_WING; i++)
        {
            if (m_skinnedMeshWing[i] != null)
            {
                foreach (Material _material in m_skinnedMeshWing[i].materials)
                {
                    if (_material != null)
                    {
                        if (isBlink)
                        {
                            _material.shader = Blinkshader;
                            _material.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                            _material.SetFloat("_RimPower", 0.3f);
                        }
                        else if (SingltonBase<DHGlobal>.Instance.m_bInvincibleState)
                        {
                            _material.shader = UnlimitModeShader;
                            _material.SetColor("_RimColor", new Color(0.85f, 0.92f, 1f, 0f));
                            _material.SetFloat("_RimPower", 3.0f);
                        }
                        else
                        {
                            _material.shader = originWingShader[i];
                        }
                    }
                }
            }            
        }

        if (isBlink)
        {
            yield return new WaitForSeconds(0.15f);
        }
        else
        {
            yield return new WaitForEndOfFrame();            
        }
    }


    /// <summary>
    /// Reapplies the non-blink look: the invincible shader while the global flag is set, otherwise
    /// the original shaders. The bool argument is not read.
    /// </summary>
    public void OnStartUnlimodeShader(bool istrue)
    {
        StartCoroutine(GetAllMaterials(AnimPlayer.transform, false));
    }

    /// <summary>
    /// Swaps shaders on body, equipment and wing materials, choosing in this order: blink shader,
    /// invincible look while DHGlobal.m_bInvincibleState is set, recorded original. Only the body
    /// rim takes fAlpha. Equipment and wing restores use the same slot index the shader was
    /// recorded from in AddRender.
    /// </summary>
    IEnumerator GetAllMaterials(Transform parent = null, bool isBlink = true, float fAlpha=0)
    {
        m_blinkWorking = true;
        int Index = (int)DHGlobal.g_CurrentPlayerIndex;
       
        foreach (Renderer _render in skinmeshRender[Index])
        {
            for (int i = 0; i < MAX_MATERIALCOUNT; i++)
            {
                if (isBlink)
                {                    
                    _render.materials[i].shader = Blinkshader;
                    _render.materials[i].SetColor("_RimColor", new Color(1f, 1f, 1f, fAlpha));
                    _render.materials[i].SetFloat("_RimPower", 0.2f);                    
                }
                else if (SingltonBase<DHGlobal>.Instance.m_bInvincibleState)
                {
                    _render.materials[i].shader = UnlimitModeShader;
                    _render.materials[i].SetColor("_RimColor", new Color(0.85f, 0.92f, 1f, 0f));
                    _render.materials[i].SetFloat("_RimPower", 3.0f);
                }
                else if (_render.materials[i].name.Contains("Body"))
                {
                    _render.materials[i].shader = originalBody[i];
                    _render.materials[i].SetColor("_Color", new Color(0.9f, 0.9f, 0.9f, 1.0f));
                    _render.materials[i].SetColor("_SpecColor", new Color(0.15f, 0.06f, 0.06f, 1.0f));
                    _render.materials[i].SetFloat("_Shininess", 1.0f);
                }
                else
                {
                    _render.materials[i].shader = originalBody[i];
                }
            }
        }

        yield return new WaitForEndOfFrame();
        // The flag stays set across the frame yield, so OnBlink calls made before the swap
        // finishes are dropped.
        m_blinkWorking = true;
        for (int i = 0; i < MAX_PARTS; i++)
        {
            if (meshrenderPlayer[i] != null)
            {
                foreach (Material _material in meshrenderPlayer[i].materials)
				{
					if (_material != null)
                    {
                        if (isBlink)
                        {
                            _material.shader = Blinkshader;
                            _material.SetColor("_RimColor", new Color(1, 1, 1, 0));
                            _material.SetFloat("_RimPower", 0.2f);
                        }
                        else if (SingltonBase<DHGlobal>.Instance.m_bInvincibleState)
                        {
                            _material.shader = UnlimitModeShader;
                            _material.SetColor("_RimColor", new Color(0.85f, 0.92f, 1f, 0f));
                            _material.SetFloat("_RimPower", 3.0f);
                        }
                        else
                        {
                            _material.shader = originEquipShader[i];
                        }
                    }
                    
                }
            }   
            
        }

        for (int i = 0; i < MAX_PARTS_WING; i++)
        {
            if (m_skinnedMeshWing[i] != null)
            {
                foreach (Material _material in m_skinnedMeshWing[i].materials)
                {
                    if (_material != null)
                    {
                        if (isBlink)
                        {
                            _material.shader = Blinkshader;
                            _material.SetColor("_RimColor", new Color(1, 1, 1, 0));
                            _material.SetFloat("_RimPower", 0.2f);
                        }
                        else if (SingltonBase<DHGlobal>.Instance.m_bInvincibleState)
                        {
                            _material.shader = UnlimitModeShader;
                            _material.SetColor("_RimColor", new Color(0, 0, 0, 0));
                            _material.SetFloat("_RimPower", 3.0f);
                        }
                        else
                        {
                            _material.shader = originWingShader[i];
                        }
                    }
                    
                }
                
            }            
           
        }

        if (isBlink)
        {
            // A blink keeps the flag set for 0.15 s more. A restore requested in that window, such
            // as OnBlink(false) from a short hit reaction, is not applied.
            yield return new WaitForSeconds(0.15f); 
        }
        else
        {
            yield return new WaitForEndOfFrame();            
        }
        m_blinkWorking = false;
    }
    
    /// <summary>
    /// Starts a shader swap only when no swap is running; otherwise the request is dropped rather
    /// than queued.
    /// </summary>
    void OnBlink(bool Blink = true, float InAlpha = 0)
    {
        if (!m_blinkWorking)
        {            
            StartCoroutine(GetAllMaterials(AnimPlayer.transform, Blink, InAlpha));			
        }
    }
    #endregion
    /// <summary>
    /// Runs once at a time, guarded by m_bOnHited. It spawns the hit light, blinks and splashes
    /// blood. If idle was playing, it queues the hit animation and for 0.5 s resets the player
    /// controller's flags and position every frame; otherwise it waits 0.25 s. It then restores
    /// shaders and clears the guard.
    /// </summary>
    IEnumerator OnHited(eGameMode IneGameMode, Transform InEnemTransform)
    {
        if (m_bOnHited == false)
        {
            m_bOnHited = true;
            if (m_cashedTrans != null)
            {
                GameObject tempEffectObj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_PLAYER_HIT_LIGHT), m_cashedTrans.position + new Vector3(0, 1f, 0), Quaternion.identity);
                tempEffectObj.SetActive(true);
            }
            else
            {
                Debug.LogError("m_PlayerTransform:" + m_cashedTrans);
            }

            #region OnBlink
            {
                OnBlink(true, 0);
            }
            #endregion
            #region OnBloodSplate
            {
                OnBloodSplate(InEnemTransform);
            }
            #endregion

            if (m_AnimationPlay.IsPlayAnimation(AnimationID.IDLE) == true)
            {
                m_AnimationPlay.SetNextStateAnimation(StateAnim.HITED, AnimationID.HITED);
                float ftime = Time.time + 0.5f;
                while (Time.time - ftime < 0)
                {
                    DHUIScene.DungeonManager.m_PlayerController.ResetBool();
                    DHUIScene.DungeonManager.m_PlayerController.ResetPos();
                    yield return new WaitForEndOfFrame();
                }
            }
            else
            {
                yield return new WaitForSeconds(0.25f);
            }
            yield return new WaitForEndOfFrame();
            
            OnBlink(false, 0);
            m_bOnHited = false;
        }
    }
    /// <summary>
    /// Forwards the slip direction to the dungeon's player controller.
    /// </summary>
    private void DamageShockSlip(Vector3 InDirection)
    {
        DHUIScene.DungeonManager.m_PlayerController.DamageShockSlip(InDirection);
    }

    /// <summary>
    /// Spawns a ground splash just behind the character at 0.5 height. When the attacker is known,
    /// the splash is pushed along the attacker-to-character vector by 1.25 times its length and
    /// faces along it. A roll above 50 (49%) turns it by 0 to 44 degrees; otherwise it turns the
    /// other way and is mirrored on X.
    /// </summary>
    void OnBloodSplate(Transform InEnemyTransform)
    {
        int bFlip = UnityEngine.Random.Range(0, 100);
        GameObject obj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE), m_cashedTrans.position - m_cashedTrans.forward + new Vector3(0, 0.5f, 0), Quaternion.identity);
        if (InEnemyTransform != null)
        {
            Vector3 tmpPosition = m_cashedTrans.position - InEnemyTransform.position;
            obj.transform.position = obj.transform.position + (tmpPosition * 1.25f);
            obj.transform.parent = transform.parent;
            obj.transform.forward = tmpPosition;
        }

        if (bFlip > 50) { obj.transform.Rotate(new Vector3(0, UnityEngine.Random.Range(0, 45), 0)); obj.transform.localScale = new Vector3(1, 1, 1); }
        else { obj.transform.Rotate(new Vector3(0, -UnityEngine.Random.Range(0, 45), 0)); obj.transform.localScale = new Vector3(-1, 1, 1); }
        obj.SetActive(true);
    }

    /// <summary>
    /// Shows the run-attack effect with two afterimages. The first copies m_PlayerClone and is
    /// frozen 0.3 s into atk01. After 0.25 s a copy of it plays atk01 at double speed. After
    /// another 0.25 s the effect is hidden and both copies are destroyed.
    /// </summary>
    IEnumerator IEOnConeMotion()
    {
        m_RunAttackFX.SetActive(true);
        GameObject player_clone = (GameObject)Instantiate(m_PlayerClone, m_cashedTrans.position, m_cashedTrans.rotation);
        player_clone.transform.parent = m_cashedTrans.parent;        
        player_clone.transform.localScale = m_cashedTrans.localScale;
        player_clone.GetComponent<DHPlayerCloneMg>().m_animation.Play("atk01");
        player_clone.GetComponent<DHPlayerCloneMg>().m_animation["atk01"].time = 0.3f;
        player_clone.GetComponent<DHPlayerCloneMg>().m_animation["atk01"].speed = 0;

        yield return new WaitForSeconds(0.25f);
        GameObject player_clone2 = (GameObject)Instantiate(player_clone, m_cashedTrans.position, m_cashedTrans.rotation);
        player_clone2.transform.parent = m_cashedTrans.parent;        
        player_clone2.transform.localScale = m_cashedTrans.localScale;
        player_clone2.GetComponent<DHPlayerCloneMg>().m_animation.Play("atk01");
        player_clone2.GetComponent<DHPlayerCloneMg>().m_animation["atk01"].speed = 2;
        yield return new WaitForSeconds(0.25f);
        m_RunAttackFX.SetActive(false);
        Destroy(player_clone);
        Destroy(player_clone2);
    }
   
    public void OnCloneMotion()
	{
		StartCoroutine("IEOnConeMotion");
	}

    /// <summary>
    /// A stun already running makes this return at once; otherwise the flag is set and the stun
    /// coroutine started.
    /// </summary>
    public void OnStunStart()
    {

        if (m_bStunWorking)
        {
            return;            
        }

        if (m_bStunWorking == false)
        {
            m_bStunWorking = true;
            
        }
        StartCoroutine("EIStunStart");
    }

    /// <summary>
    /// Puts a stun effect 2 units above the head that removes itself after 3 s. It posts
    /// PLAYER_STUN_START and halves the speed of seven animations for 4.5 s before restoring them.
    /// When this object observes that message, OnPlayerStunWorking keeps the stun flag set for 3 s
    /// and then clears it, before this coroutine's own reset at 4.5 s.
    /// </summary>
    IEnumerator EIStunStart()
    {
        GameObject Stun = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_STUN), m_cashedTrans.position, Quaternion.identity);
        Stun.transform.parent = m_cashedTrans;
        Stun.transform.localRotation = Quaternion.identity;
        Stun.transform.localPosition = new Vector3(0, 2, 0);
        Stun.GetComponent<DeadTime>().deadTime = 3;
        Stun.SetActive(true);
        yield return new WaitForEndOfFrame();        
        DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.PLAYER_STUN_START);
        m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.RUN);
        m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ATTACK_LAND_TREMOR_SKILL);
        m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ATTACK_WHIRLWIND_START);
        m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ATTACK_WHIRLWINDING);
        m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ATTACK_SD_DASH);
        m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ROLL);
        m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ATK01);

       
        yield return new WaitForSeconds(4.5f);

        m_AnimationPlay.SetAnimSpeed(1f, AnimationID.RUN);
        m_AnimationPlay.SetAnimSpeed(1f, AnimationID.ATTACK_LAND_TREMOR_SKILL);
        m_AnimationPlay.SetAnimSpeed(1f, AnimationID.ATTACK_WHIRLWIND_START);
        m_AnimationPlay.SetAnimSpeed(1f, AnimationID.ATTACK_WHIRLWINDING);
        m_AnimationPlay.SetAnimSpeed(1f, AnimationID.ATTACK_SD_DASH);
        m_AnimationPlay.SetAnimSpeed(1f, AnimationID.ROLL);
        m_AnimationPlay.SetAnimSpeed(1f, AnimationID.ATK01);

        m_bStunWorking = false;
    }

    /// <summary>
    /// Turns toward the target over 1 s; m_RotatingWorking blocks overlapping turns. The blend
    /// factor grows by the frame time, so the turn is complete about when the second ends. The
    /// InTarget argument is not read; the cached target is used.
    /// </summary>
    IEnumerator IERotate(Transform InTarget)
    {
        if (m_RotatingWorking == false)
        {
            m_RotatingWorking = true;
            Vector3 direction = targetPlayer.position - m_cashedTrans.position;
            float angle = DHUtility.getAngle(0, 0, direction.x, direction.z);
            Quaternion qr = Quaternion.Euler(0, angle, 0);

            float fTime = Time.time + 1;
            float ft = 0;
            while (fTime - Time.time > 0)
            {
                m_cashedTrans.rotation = Quaternion.Lerp(m_cashedTrans.rotation, qr, ft += Time.deltaTime);
                yield return new WaitForEndOfFrame();
            }
            m_RotatingWorking = false;
        }

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Keeps the stun flag set every frame for 3 s, then clears it.
    /// </summary>
    IEnumerator OnPlayerStunWorking()
    {
        float fTime = Time.time + 3;
        while (fTime - Time.time > 0)
        {
            m_bStunWorking = true;
            yield return new WaitForEndOfFrame();
        }
        m_bStunWorking = false;
    }

    /// <summary>
    /// Spawns the shout wave just above the ground, and after 1 s posts the ready zoom-out.
    /// </summary>
    IEnumerator OnGameRadyEnd()
    {
        GameObject HeatWave = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHOUT_WAVE), m_cashedTrans.position + new Vector3(0,0.03f, 0), Quaternion.identity);

        HeatWave.SetActive(true);
        yield return new WaitForSeconds(1);
        DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.READY_ZOOM_OUT);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// The payload is a boxed int arena slot that SKILL_ROLL_STATE later reads.
    /// </summary>
    void OnMsgToPvpPlayer(object obj)
    {
        int iCurrentPlayer = (int)obj;
        iCurrentPosition = iCurrentPlayer;  // 플레이어 위치 
    }

	/// <summary>
	/// The payload is read as an int and then as an eID. Shout, move-forward, sound and stun
	/// messages start effects. Victory and defeat set the finish flag first, so running states stop
	/// acting, and then enter their final state through SetNextStateAndStart.
	/// </summary>
	void OnMessageToPvpPlayer(object obj)
	{
		eID id = (eID)(int)obj;
		switch (id)
		{
			case eID.PLAYER_SHOUT:
				 
				OnEventSound(this.gameObject, eID.REVIVAL_PLAYER_INGAME);
				OnEventSound(this.gameObject, eID.PLAYER_SHOUT);
				OnHeatWave(id);
				StartCoroutine("OnGameRadyEnd");
				break;
			case eID.MOVE_FRONT_TO_BACK:
				StartCoroutine("OnMoveFrontToBack");

				break;
			case eID.ATTACK_HOR_RIGHT:
				OnEventSound(this.gameObject, eID.ATTACK_HOR_RIGHT);
				break;
			case eID.SOUND_REUME:
				OnEventSound(this.gameObject, eID.SOUND_REUME);
				break;
			case eID.PLAYER_STUN_START:
				StartCoroutine("OnPlayerStunWorking");
				break;
			case eID.VICTORY_STAGE:
				m_bGameFInish = true;
				SetNextStateAndStart(EnemyState.VICTORY, 6);
				break;
			case eID.LOSE_GAME:
				OnEventSound(this.gameObject,  eID.FX_SOUND_MISSION_CLEAR);
				m_bGameFInish = true;
				SetNextStateAndStart(EnemyState.PLAYER_DIE, 6);
				break;
		}
	}

	/// <summary>
	/// Only when the target is beyond a squared distance of 4.5 (about 2.12 units) does it show the
	/// afterimages and dash for 0.5 s at speed 30, or 10 when stunned. It stops once within a
	/// squared 2.5 (about 1.58 units), then restores the normal or stunned speed. The agent is
	/// stopped in every case.
	/// </summary>
	IEnumerator OnMoveFrontToBack()
	{
		float fTime = Time.time + 0.5f;

		yield return new WaitForEndOfFrame();
		float enemyDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;
		if (enemyDistance > 4.5f)
		{
			OnCloneMotion();
			while (fTime - Time.time > 0)
			{
				enemyDistance = (targetPlayer.position - m_cashedTrans.position).sqrMagnitude;
				if (enemyDistance < 2.5f)
				{
					if (m_bStunWorking)
					{
						agent.speed = 1.5f;
					}
					else
					{
						agent.speed = 3.5f;
					}
					agent.Stop();
				}
				else
				{
					if (m_bStunWorking)
					{
						agent.speed = 10;
					}
					else
					{
						agent.speed = 30;
					}
					if (agent.enabled)
					{
						agent.SetDestination(targetPlayer.position);
					}
				}
				yield return new WaitForEndOfFrame();
			}
			if (m_bStunWorking)
			{
				agent.speed = 1.5f;
			}
			else
			{
				agent.speed = 3.5f;
			}
		}
		agent.Stop();
	}

    /// <summary>
    /// Reacts only to colliders tagged "Player" and only while m_bcheckTime is false.
    /// </summary>
    protected void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player" && !m_bcheckTime)
        {
            StartCoroutine("OnEnterStart",true);                        
        }
    }
    protected void OnTriggerStay(Collider other)
    {

    }
    /// <summary>
    /// Leaving the target's collider clears the contact flag, so the next touch can react again.
    /// </summary>
    protected void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player")
        {
            m_bcheckTime = false;            
        }
    }

    /// <summary>
    /// Waits one frame, then switches to MOVE_BACK through SetNextStateAndStart unless that state
    /// is already current.
    /// </summary>
    IEnumerator OnEnterStart()
    {
        yield return new WaitForEndOfFrame();
        if (eCurrentState != EnemyState.MOVE_BACK)
        {
            SetNextStateAndStart(EnemyState.MOVE_BACK, 5);
        }
        while (m_bcheckTime)
        {
            fTouchtime += Time.deltaTime;
            if (fTouchtime > 3)
            {
                Debug.Log("fTouchtime>>" + fTouchtime + "eCurrentState:" + eCurrentState);

                fTouchtime = 0;                
                if (eCurrentState != EnemyState.MOVE_BACK)
                {
                    Debug.Log("=    NEXT  ===");
                    SetNextState(EnemyState.MOVE_BACK, 5);
                    NextState();
                }

            }
        }
        
    }
    #region MOVE_BACK_STATE
    /// <summary>
    /// Resets the touch timer and steps one unit away from the target. The blend factor grows by
    /// twice the frame time, so the step ends right at the 0.5 s limit. The run animation plays and
    /// the agent's destination follows the current position; then it stops and returns to IDLE.
    /// </summary>
    protected IEnumerator MOVE_BACK_STATE()
    {
        fTouchtime = 0;
        float fTime = Time.time + 0.5f;
        if (m_cashedTrans == null)
        {
            Debug.Log("m_Transform:" + m_cashedTrans.name);
        }
        Vector3 diff = m_cashedTrans.position - targetPlayer.position;
        Vector3 Inversdiffer = diff.normalized;
        Vector3 vecMoved = m_cashedTrans.position + Inversdiffer;
        Vector3 vecOrigine = m_cashedTrans.position;
        float fT = 0;
        while (fTime - Time.time > 0)
        {
            m_cashedTrans.position = Vector3.Lerp(vecOrigine, vecMoved, fT += Time.deltaTime * 2);
            if (agent.enabled)
            {
                agent.SetDestination(m_cashedTrans.position);
            }
            m_AnimationPlay.PlayAnimation(AnimationID.RUN);
            yield return new WaitForEndOfFrame();
        }
        if (agent.enabled)
        {
            agent.Stop();
        }
        SetNextState(EnemyState.IDLE, 5);
        NextState();
    }
    #endregion
}
