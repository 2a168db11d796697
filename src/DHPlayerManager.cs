/*
 * Handles the player's side of combat in a Unity dungeon game: it takes enemy hits, subtracts HP
 * from the shared character info, and plays hit, stun, wave, clone and revival effects. AddRender
 * must run first. It caches the transform, collects the body, equipment and wing renderers, and
 * records their shaders so later shader swaps can restore them. GetMessageFromEnemyToPlayer
 * filters each hit, resolves counter-attacks, applies damage, updates the HP UI and starts
 * OnHited. Flags such as m_bOnHited, m_blinkWorking and m_bStunWorking stop overlapping coroutines
 * from restarting the same effect.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads the DHPlayerEquiptment and DHPlayerAnimation components on AnimPlayer, and reads and
/// writes HP, game mode and state flags on DHGlobal.Instance.
/// </summary>
public class DHPlayerManager : MonoBehaviour {
    /// <summary>
    /// Signature used by OnEventHPUI: the object that was hit and the damage amount.
    /// </summary>
    public delegate void eIDDelegate(GameObject go, float fDemage);
    public Transform m_tranShieldPivot;

    /// <summary>
    /// Guards HITTED_BACK_STATE so that a second call during its one-second reaction does nothing.
    /// Initialize and the end of that coroutine clear it.
    /// </summary>
    private bool PvpPlayerbHitted = false;

    public GameObject m_objWave;
    public GameObject m_RunAttackFX;
    public DHPlaneFXManager m_PlaneFxManager;

    public bool bThisisTown = false;
    public GameObject AnimPlayer;

    public bool m_bOnHited;
    /// <summary>
    /// True during the three-second IEReVivalBlink. While it is set, GetMessageFromEnemyToPlayer
    /// ignores every hit.
    /// </summary>
    public bool m_bRevivalDelayTime = false;
    
    public GameObject m_PlayerClone;

    /// <summary>
    /// Every SkinnedMeshRenderer under m_TransfomBody, filled in AddRender. Code reads materials 0
    /// to MAX_BODY_MATERIAL-1 on each one by index, so each renderer needs at least that many
    /// materials.
    /// </summary>
    protected SkinnedMeshRenderer[] skinmeshRender;
    /// <summary>
    /// Equipment renderers; null slots are allowed. AddRender sizes this array from MAX_PARTS
    /// before the class switch resets that field. A warrior fills five slots; other classes fill
    /// only slot 0, with the shield.
    /// </summary>
    protected MeshRenderer[] meshrenderPlayer;
    protected SkinnedMeshRenderer[] m_skinnedMeshWing;
    public DHPlayerAnimation m_AnimationPlay;

    /// <summary>
    /// Shaders captured in AddRender. They are put back whenever a material is neither blinking nor
    /// in invincible mode.
    /// </summary>
    protected Shader[] originalBody;
    protected Shader[] originEquipShader;
    protected Shader Blinkshader;
    protected Shader UnlimitModeShader;
    /// <summary>
    /// OutLineshader and UnlimitModeShader are looked up by the same name. Only the rim colour and
    /// power set on them later make the two looks differ.
    /// </summary>
    protected Shader OutLineshader;

    public eIDDelegate OnEventHPUI;

    private BWUIManagerBase m_bwUIManagerBase;
    private DHPlayerEquiptment m_DHPlayerEquiptment;
    /// <summary>
    /// Set by OnStartStun and cleared when EIStunStart ends, so a second stun cannot start while
    /// the first runs.
    /// </summary>
    private bool m_bStunWorking = false;
    /// <summary>
    /// True while GetAllMaterials runs. OnBlink refuses to start another pass until it clears.
    /// </summary>
    private bool m_blinkWorking = false;
    /// <summary>
    /// This object's transform, assigned only in AddRender. IEGroundUp, the hit effects, the wave
    /// and the clones all read it.
    /// </summary>
    private Transform m_cashedTrans;
    public Transform m_TransfomBody;
    private string[] m_BodyMatName;
    private string[] m_EquipmentMatName;
    private string[] m_WingMatName;

    private Shader[] originWingShader;

    /// <summary>
    /// Attacker from the latest hit. GetHitedByThisEnemey returns it, and the counter-attack and
    /// blood-splat code use it.
    /// </summary>
    public Transform m_EnemeyAttackMe;

    /// <summary>
    /// The wing count stays at 1. AddRender overwrites the other two per class.
    /// </summary>
    private int MAX_PARTS_WING = 1;
    private int MAX_PARTS = 5;
    private int MAX_BODY_MATERIAL = 3;

    public DHPlayerManager() { }

    /// <summary>
    /// Goes through Destroy so the "OnStartHeat" observer is removed and DHNotificationCenter stops
    /// calling this component.
    /// </summary>
    private void OnDestroy()
    {
        Destroy();
    }

    /// <summary>
    /// Takes no parameters, so it is a separate method from the Object.Destroy(Object) calls in
    /// IEOnConeMotion. It removes the observer added by AddRender and drops the cached references.
    /// </summary>
    void Destroy() {
        skinmeshRender = null;
        meshrenderPlayer = null;
        m_BodyMatName = null;
        m_EquipmentMatName = null;
        originalBody = null;
        originEquipShader = null;

        DHNotificationCenter.instance.RemoveObserver(this, "OnStartHeat");

        m_objWave = null;
        m_RunAttackFX = null;
        AnimPlayer = null;
        m_PlayerClone = null;
        m_AnimationPlay = null;
        m_cashedTrans = null;
        m_TransfomBody = null;
    }

    private void Awake()
    {
        // Sets the town flag and hides the run-attack effect before the global state is
        // initialised.
        Initialize();

        DHGlobal.Instance.Initialize();

        // Starts the fall-recovery loop. Until AddRender sets m_cashedTrans, the loop checks
        // nothing.
        StartCoroutine("IEGroundUp");
    }

    /// <summary>
    /// Once a second, lifts the player back up if it has fallen below y = -2. x and z are kept, so
    /// (4, -3, 7) becomes (4, 1.5, 7). The loop stops once the object is no longer active in the
    /// hierarchy.
    /// </summary>
    IEnumerator IEGroundUp()
    {
        yield return new WaitForEndOfFrame();

        bool m_bworking = true;
        while (m_bworking)
        {
            yield return new WaitForSeconds(1.0f);

            if (m_cashedTrans != null)
            {
                if (m_cashedTrans.position.y < -2f)
                {
                    m_cashedTrans.position = new Vector3(m_cashedTrans.position.x, 1.5f, m_cashedTrans.position.z);
                }
                   
                  
            }
                
            if (gameObject == null)
            {
                m_bworking = false;
            }
            else if (gameObject.activeInHierarchy == false)
            {
                m_bworking = false;
            }
        }
    }
    
    /// <summary>
    /// Must be called after AnimPlayer and m_TransfomBody are set, and before any hit, blink or
    /// effect method, because all of them read the arrays and the transform cached here. It ends by
    /// scheduling OnBlinkDelay, which applies the non-blink shaders one frame later.
    /// </summary>
    public void AddRender()
    {
        m_cashedTrans = transform;
        meshrenderPlayer = new MeshRenderer[MAX_PARTS];//5개

        // Destroy removes this registration.
        DHNotificationCenter.instance.AddObserver(this, OnStartHeat, "OnStartHeat");

        // Shader.Find looks shaders up by name and returns null when the shader is not included in
        // the build.
        Blinkshader = Shader.Find("BloodWarrior/GhostRimSahder");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        UnlimitModeShader = Shader.Find("DungenHunter/RimLighting/Bumped");

        AnimPlayer.SetActive(true);
        
        m_DHPlayerEquiptment = AnimPlayer.GetComponent<DHPlayerEquiptment>();

        skinmeshRender = m_TransfomBody.GetComponentsInChildren<SkinnedMeshRenderer>();


        // Sets the per-class counts. Warrior: 5 equipment slots and 3 body materials. Female
        // archer: 1 and 2. Any other class: 5 and 2.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                MAX_PARTS = 5;
                MAX_BODY_MATERIAL = 3;
                break;
            case PLAYER.FEMALE_ARCHER:
                MAX_PARTS = 1;
                MAX_BODY_MATERIAL = 2;
                break;
            default:
                MAX_PARTS = 5;
                MAX_BODY_MATERIAL = 2;
                break;
        }

        // These arrays are created after the switch, so their lengths match the counts for the
        // current class.
        m_BodyMatName = new string[MAX_BODY_MATERIAL];
        m_EquipmentMatName = new string[MAX_PARTS];
        originalBody = new Shader[MAX_BODY_MATERIAL];
        originEquipShader = new Shader[MAX_PARTS];

        m_WingMatName = new string[MAX_PARTS_WING];
        originWingShader = new Shader[MAX_PARTS_WING];
        m_skinnedMeshWing = new SkinnedMeshRenderer[MAX_PARTS_WING];

        // Warrior slot order is helmet, right shoulder, left shoulder, right weapon group, shield.
        // Other classes use slot 0 for the shield only.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            meshrenderPlayer[0] = m_DHPlayerEquiptment.m_Helmet.GetComponentInChildren<MeshRenderer>();
            meshrenderPlayer[1] = m_DHPlayerEquiptment.m_Shoulder_Right.GetComponentInChildren<MeshRenderer>();
            meshrenderPlayer[2] = m_DHPlayerEquiptment.m_Shoulder_Left.GetComponentInChildren<MeshRenderer>();
            meshrenderPlayer[3] = m_DHPlayerEquiptment.m_WPGroup_Right.GetComponentInChildren<MeshRenderer>();
            meshrenderPlayer[4] = m_DHPlayerEquiptment.m_Shield.GetComponentInChildren<MeshRenderer>();

            m_skinnedMeshWing[0] = m_DHPlayerEquiptment.m_Wing_Center.GetComponentInChildren<SkinnedMeshRenderer>();
        }
        else
        {
            meshrenderPlayer[0] = m_DHPlayerEquiptment.m_Shield.GetComponentInChildren<MeshRenderer>();
            m_skinnedMeshWing[0] = m_DHPlayerEquiptment.m_Wing_Center.GetComponentInChildren<SkinnedMeshRenderer>();
        }

        m_AnimationPlay = AnimPlayer.GetComponent<DHPlayerAnimation>();

        if (meshrenderPlayer.Length > 0)
        {
            // Runs to MAX_PARTS, not to the array length. For the archer, MAX_PARTS is 1, so only
            // slot 0 is read.
            for (int i = 0; i < MAX_PARTS; ++i)
            {
                if (meshrenderPlayer[i] != null)
                {
                    // Renderer.material gives this renderer its own material instance. The shader
                    // name is stored and then resolved again through Shader.Find for later
                    // restores.
                    m_EquipmentMatName[i] = meshrenderPlayer[i].material.shader.name;
                    originEquipShader[i] = Shader.Find(m_EquipmentMatName[i]);
                }        
            }
        }

        if (m_skinnedMeshWing.Length > 0)
        {
            for (int i = 0; i < MAX_PARTS_WING; ++i)
            {
                if (m_skinnedMeshWing[i] != null)
                {
                    m_WingMatName[i] = m_skinnedMeshWing[i].material.shader.name;
                    originWingShader[i] = Shader.Find(m_WingMatName[i]);
                }  
            }
        }
        
        // Each skinned renderer writes into the same slots, so originalBody ends up with the
        // shaders of the last renderer in the list.
        foreach (Renderer _render in skinmeshRender)
        {
            for (int i = 0; i < MAX_BODY_MATERIAL; ++i)
            {
                m_BodyMatName[i] = _render.materials[i].shader.name;
                originalBody[i] = Shader.Find(m_BodyMatName[i]);
            }
        }

        // Waits one frame, then applies the base (non-blink) look.
        StartCoroutine("OnBlinkDelay");
    }

    /// <summary>
    /// For ten seconds, restarts IDLE on every frame that some other animation is playing. It
    /// fetches m_AnimationPlay itself because Start can run it before AddRender.
    /// </summary>
    IEnumerator IEPlayIdle()
    {
        float fTime = Time.time + 10f;

        if (m_AnimationPlay == null)
        {
            m_AnimationPlay = AnimPlayer.GetComponent<DHPlayerAnimation>();
        }

        while (fTime - Time.time > 0)
        {
            if (m_AnimationPlay.IsPlayAnimation(AnimationID.IDLE) != true)
            {
                m_AnimationPlay.PlayAnimation(AnimationID.IDLE);
            }

            yield return new WaitForEndOfFrame();
        }
    }

    public void RiderAttackAnim()
    {  
        // Queues RIDER_ATTACK as the next state rather than playing it at once.
        m_AnimationPlay.SetNextStateAnimation(StateAnim.RIDER_ATTACK, AnimationID.RIDER_ATTACK);
    }

    public void RiderIDLEAnim()
    {
        Debug.Log("=========플레이어 타고 있는 아이들====RiderIDLEAnim==========");
        m_AnimationPlay.PlayAnimation(AnimationID.RIDER_IDLE);
    }

    /// <summary>
    /// The notification payload is unboxed as an int and cast to eID. The ground jump shock spawns
    /// a landing effect; every other id goes to the heat-wave handling.
    /// </summary>
    void OnStartHeat(object obj) {
        eID IneID = (eID)(int)obj;
        if (IneID == eID.FX_GROUND_JUMP_SHOCK)
        {
            OnJumpFXGround();
            return;
        }
        else
        {
            OnIEStartHalfHeat(IneID);
        }
    }

    void OnJumpFXGround()
    {
        // The 0.1 height offset given to Instantiate is overwritten on the next line, so the
        // effect sits exactly at the player's position and facing.
        GameObject _main = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_GROUND_JUMP_SHOCK), m_cashedTrans.position + new Vector3(0, 0.1f, 0), Quaternion.identity);
        _main.transform.position = m_cashedTrans.position;
        _main.transform.rotation = m_cashedTrans.rotation;
        _main.SetActive(true);
    }

    void OnIEStartHalfHeat(eID IneId) {
        // Both branches do the same thing: for any id, only the warrior class spawns a wave.
        switch (IneId)
        {
            case eID.HEAT_WAVE:

                if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                {
                    OnHeatWave(IneId);
                }

                break;

            default:

                if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                {
                    OnHeatWave(IneId);
                }
                break;
        }
    }

    void OnHeatWave(eID IneId)
    {
        GameObject _main = (GameObject)Instantiate(m_objWave, Vector3.zero, Quaternion.identity);
        // The wave is parented to the player first, so the one-unit lift and the -90 degree X tilt
        // are relative to the player. It is then moved to the player's parent, which keeps its
        // world pose, so it stays put when the player moves.
        _main.transform.parent = m_cashedTrans;
        _main.transform.localPosition = new Vector3(0, 1.0f, 0);
        _main.transform.localRotation = Quaternion.Euler(-90.0f, 0.0f, 0.0f);
        _main.transform.parent = m_cashedTrans.parent;
        _main.SetActive(true);

        DHWave _DHWave = _main.GetComponent<DHWave>();
        // Tells the wave which event created it.
        _DHWave.m_eid = IneId;
    }

    IEnumerator OnBlinkDelay()
    {
        yield return new WaitForEndOfFrame();
        // isBlink is false, so the invincible flag decides between the orange rim and the stored
        // original shaders.
        OnBlink(false, 0);
        yield break;
    }

    private void Start()
    {
        // Only in the PvP lobby: adds a DHPlayerAnimation if one is missing, then keeps the model
        // idling for ten seconds.
        if(DHGlobal.Instance.g_eGameMode == eGameMode.PVP_LOBBY)
        {
            if (AnimPlayer.GetComponent<DHPlayerAnimation>() == null)
            {
                AnimPlayer.AddComponent<DHPlayerAnimation>();
            }
           
            StartCoroutine("IEPlayIdle");
        }
    }
    
    void Initialize()
    {
        // The town flag is based only on the active scene being named "DHTown".
        if(SceneManager.GetActiveScene().name == "DHTown")
            bThisisTown = true;

        if (m_RunAttackFX != null)
        {
            m_RunAttackFX.SetActive(false);
        }

        PvpPlayerbHitted = false;
    }

    public void MakePlayer()
    {
        // Spawns a copy of AnimPlayer at the player's current pose and fades it using Blinkshader.
        // This relies on AddRender having set m_cashedTrans and Blinkshader.
        GameObject _main = (GameObject)Instantiate(AnimPlayer, m_cashedTrans.position, m_cashedTrans.rotation);
        DHPlayerFadeOut _DHPlayerFadeOut = _main.AddComponent<DHPlayerFadeOut>();
        _DHPlayerFadeOut.StartFadeInOut(Blinkshader);
    }

    public Transform GetHitedByThisEnemey()
    {
        return m_EnemeyAttackMe;
    }

    /// <summary>
    /// Runs in this order: early exits, recording the attacker, the counter-attack or hit
    /// notification for the mode, HP loss, the UI update, then the hit reaction.
    /// </summary>
    public void GetMessageFromEnemyToPlayer(Transform InEnemyTransform, float InHitedDamage)
    {
        // While rolling or during revival time, the hit is dropped entirely: no HP loss, no UI
        // update, no reaction.
        if (m_AnimationPlay.IsPlayAnimation(AnimationID.ROLL) ||
            m_bRevivalDelayTime == true)
            return;

        if (DHGlobal.Instance.m_bRoll)
        {
            Debug.Log("구루기중 맞는다고 해서 하나 더 넣었다.");
            return;
        }

        // During whirlwind, a saved "act_skill_2" value of 3 or more ignores the hit. A value of 2
        // lets it through as normal.
        if(DHGlobal.Instance.m_bWhileWind)
        {
            int m_actFirst = ObscuredPrefs.GetInt("act_skill_2");

            if (m_actFirst >= 3)
                return;

        }
       
        m_EnemeyAttackMe = InEnemyTransform;

        // In PvP, if the SD attack flag is on and no hit reaction is running, the hit becomes a
        // counter. The attacker is knocked into its hitted-back state and is sent double damage,
        // so 40 incoming sends 80 back. The player still takes the incoming damage below.
        if (DHGlobal.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            if (DHGlobal.g_bSD_ATTACK_WORKDING == true && m_bOnHited == false)
            {
                if (m_EnemeyAttackMe != null)
                {
                    m_EnemeyAttackMe.GetComponent<PVPPlayerManager>().SetHittedBackState();

                    m_EnemeyAttackMe.GetComponent<PVPPlayerManager>().GetMessageFromPlayerToPvPPlayer(m_cashedTrans, InHitedDamage * 2.0f);
                }
                else
                {
                    Debug.Log("====================버그 발생===========" + m_EnemeyAttackMe);
                }

                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SKILL_4_COUNT_ATTACK);

                GameObject _SkillAttack = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SKILL_4_COUNT_ATTACK), m_tranShieldPivot.position, Quaternion.identity);
                _SkillAttack.SetActive(true);

            }
            else
            {
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_HIT);
            }

            // Standing idle without touching the joystick rerolls the damage to between 2.5 and
            // 3.5 times its value. For example, 10 becomes something from 25 to 35, and this
            // larger number is used for both HP and the UI.
            if(m_AnimationPlay.IsPlayAnimation(AnimationID.IDLE) && DHUIScene.DungeonManager.m_PlayerController.m_bPressJoystic != true)
            {
                InHitedDamage = UnityEngine.Random.Range(InHitedDamage * 2.5f, InHitedDamage * 3.5f);
            }
        }
        else
        { 
            // 싱글

            if (DHGlobal.g_bSD_ATTACK_WORKDING == true && m_bOnHited == false)
            {
                EnemyAIBase m_EnemyAIBase = (EnemyAIBase)m_EnemeyAttackMe.GetComponent(typeof(EnemyAIBase));


                float fDmageFromMonsttr = DHCharacterInfo.AtkEnemy(m_EnemyAIBase.fEnemyDef);

                float _PlusDamge = DHCharacterInfo.AtkEnemyBySkill(fDmageFromMonsttr, HIT_TYPE.eUSING_COUNT_ATTACK);

                m_EnemyAIBase.OnEnemyGauge(m_cashedTrans, HIT_TYPE.eUSING_COUNT_ATTACK, fDmageFromMonsttr + _PlusDamge, DHGlobal.Instance.bCritial, eLOOKTARGET.PLYAER);

                // Requests a zoom along with the counter message, then spawns the count-attack
                // effect at the shield pivot.
                DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_USED_SKILL);

                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SKILL_4_COUNT_ATTACK);

                GameObject _SkillAttack = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SKILL_4_COUNT_ATTACK), m_tranShieldPivot.position, Quaternion.identity);
                _SkillAttack.SetActive(true);

            }
            else
            {
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_HIT);
            }
        }

        // HP loses the defence-reduced amount, while the UI below receives the raw InHitedDamage.
        OnHealthCheck(InHitedDamage);

        if (m_bwUIManagerBase == null)
        {
            // Searched for once and then cached.
            m_bwUIManagerBase = FindObjectOfType(typeof(BWUIManagerBase)) as BWUIManagerBase;
        }

        if (DHGlobal.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            m_bwUIManagerBase.OnEventPvPHPUI(InHitedDamage, false);
        }
        else
        {
            m_bwUIManagerBase.OnEventHPUI(this.gameObject, InHitedDamage);
        }

        // During a running hit reaction, damage and UI still apply, but no second reaction starts.
        if (m_bOnHited)
            return;

        StartCoroutine(OnHited(DHGlobal.Instance.g_eGameMode, m_EnemeyAttackMe));
    }

    /// <summary>
    /// Invincibility cuts incoming damage to a tenth before defence is applied, so 50 becomes 5 and
    /// then passes through PlayerDef. HP is not clamped at zero here.
    /// </summary>
    void OnHealthCheck(float fDamageFormEnemy)
    {
        if (DHGlobal.Instance.m_bInvincibleState)
        {
            fDamageFormEnemy *= 0.1f;
        }

        float _DamageFromPlayer = DHCharacterInfo.PlayerDef(fDamageFormEnemy);

        DHGlobal.Instance.g_CharactorInfo.fHP -= _DamageFromPlayer;
    }

    public void SetHittedBackState()
    {
        // Started by name, so it could be stopped by name with StopCoroutine.
        StartCoroutine("HITTED_BACK_STATE");                          
    }

    /// <summary>
    /// Runs the PvP knock-back: zoom, one frame, blink on, red blood effect, a shout message to the
    /// PvP opponent, and the HITED animation. It holds for about a second, turns the blink off, and
    /// releases the guard one frame later.
    /// </summary>
    IEnumerator HITTED_BACK_STATE()
    {
        if (!PvpPlayerbHitted)
        {
            DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.DEFECE_HIT_ZOOM_IN);

            PvpPlayerbHitted = true;

            yield return new WaitForEndOfFrame();

            OnBlink(true, 0);

            GameObject _FidHit = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_cashedTrans.position + new Vector3(0f, 1f, 0f), Quaternion.identity);
            // Parented beside the player rather than under it, so the blood stays where the hit
            // happened.
            _FidHit.transform.parent = this.transform.parent;
            _FidHit.SetActive(true);

            DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.WARRIOR_SMALL_SHOUT);

            m_AnimationPlay.SetAllDirectState(StateAnim.HITED, AnimationID.HITED);

            float fTime = Time.time + 1f;
            while (fTime - Time.time > 0)
            {
                yield return new WaitForEndOfFrame();
            }

            OnBlink(false, 0);

            yield return new WaitForEndOfFrame();

            PvpPlayerbHitted = false;
        }

        yield return new WaitForEndOfFrame();
    }
    
    public void ResetPlayer()
    {
        // The level is saved per class under "p_lv_" plus the class index. A missing or
        // non-positive value is replaced by level 1 and saved back.
        int iPlayerLevel = ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);

        if (iPlayerLevel <= 0)
        {
            iPlayerLevel = 1;
            ObscuredPrefs.SetInt("p_lv_" +(int)DHGlobal.g_CurrentPlayerIndex, 1);
        }

        DHGlobal.Instance.g_CharactorInfo.iLevel = iPlayerLevel;

        // HP is refilled from the warrior health formula for warriors and from the shared formula
        // for every other class.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            DHGlobal.Instance.g_CharactorInfo.fHP = DHCharacterInfo.g_fGetHealth();
        }
        else
        {
            DHGlobal.Instance.g_CharactorInfo.fHP = DHTheOtherPlayersInfo.g_fGetHealth();
        }

        DHMP.ResetMP();
        // The gauge reset is sent as a boxed float zero.
        DHNotificationCenter.instance.PostNotification("OnResetGauge", (float)0);
    }

    public void OnChangeOutLine()
    {
       // Applies the yellow rim outline. ChangeComboSwing does not read the transform argument.
       ChangeComboSwing(AnimPlayer.transform);
    }

    public void m_OnBlink(bool Inbool, float fAlpha)
    {
        OnBlink(Inbool, fAlpha);
    }

    public void OnRevivalBlink()
    {
        StartCoroutine(IEReVivalBlink());
    }

    /// <summary>
    /// For three seconds, about every 0.2 seconds, flips body visibility and then, one frame later,
    /// equipment visibility. Afterwards it forces body, equipment and wings visible and ends the
    /// invulnerability window.
    /// </summary>
    IEnumerator IEReVivalBlink()
    {
        m_bRevivalDelayTime = true;
        float fTime = Time.time + 3f;

        while (fTime - Time.time > 0)
        {
            foreach (Renderer _render in skinmeshRender)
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

        foreach (Renderer _render in skinmeshRender)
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
    /// Gives every body, equipment and wing material the outline shader with a yellow rim at power
    /// 5. The first null equipment slot or null material ends the whole method, so the wings after
    /// it are left unchanged.
    /// </summary>
    void ChangeComboSwing(Transform parent)
    {
        foreach (Renderer _render in skinmeshRender)
        {
            Material[] _materials = _render.materials;
            foreach (Material _material in _materials)
            {
                _material.shader = OutLineshader; 
                _material.SetColor("_RimColor", new Color(1, 1, 0, 0));
                _material.SetFloat("_RimPower", 5f);
            }
        }

        for (int i = 0; i < MAX_PARTS; i++)
        {
            if (meshrenderPlayer[i] == null)
            {
                return;
            }
            Material[] _equipmentmaterial = meshrenderPlayer[i].materials;

            foreach (Material _meashrenderPlayerMAterial in _equipmentmaterial)
            {
                if (_meashrenderPlayerMAterial == null)
                {
                    return;
                }
                else
                {
                    _meashrenderPlayerMAterial.shader = OutLineshader;     
                    _meashrenderPlayerMAterial.SetColor("_RimColor", new Color(1, 1, 0, 0));
                    _meashrenderPlayerMAterial.SetFloat("_RimPower", 5f); 
                }
            }
        }

        for (int i = 0; i < MAX_PARTS_WING; i++)
        {
            if(m_skinnedMeshWing[i] == null)
            {
                return;
            }

            Material[] _equipmentmaterial = m_skinnedMeshWing[i].materials;

            foreach (Material _meashrenderPlayerMAterial in _equipmentmaterial)
            {
                if (_meashrenderPlayerMAterial == null)
                {
                    return;
                }
                _meashrenderPlayerMAterial.shader = OutLineshader;
                _meashrenderPlayerMAterial.SetColor("_RimColor", new Color(1, 1, 0, 0));
                _meashrenderPlayerMAterial.SetFloat("_RimPower", 5f); 
            }
        }
    }


    public void OnSpeedMotionUp(bool InBlink)
    {
        StartCoroutine("ChangeSpeedUpMotion", InBlink);
    }

    /// <summary>
    /// Body materials are handled first, then one frame passes, then equipment and wings. Each
    /// material takes the first matching look: blink (white rim, brightness 1, power 0.3), then
    /// invincible (orange rim, power 3), then its stored original shader. Wings never get the
    /// invincible look.
    /// </summary>
    IEnumerator ChangeSpeedUpMotion(bool isBlink)
    {
        int Index = (int)DHGlobal.g_CurrentPlayerIndex;

        foreach (Renderer _render in skinmeshRender)
        {
            for (int i = 0; i < MAX_BODY_MATERIAL; i++)
            {
                if (isBlink)
                {
                    _render.materials[i].shader = Blinkshader;
                    _render.materials[i].SetColor("_RimColor", new Color(1, 1, 1, 0));
                    _render.materials[i].SetFloat("_Brightness", 1);
                    _render.materials[i].SetFloat("_RimPower", 0.3f);
                }  
                else if (DHGlobal.Instance.m_bInvincibleState)
                {
                    _render.materials[i].shader = UnlimitModeShader;
                    _render.materials[i].SetColor("_RimColor", new Color(0.98f, 0.7f, 0f, 0));
                    _render.materials[i].SetFloat("_RimPower", 3f);
                }
                else if (_render.materials[i].name.Contains("Body"))        // 상체
                {
                    _render.materials[i].shader = originalBody[i];
                    _render.materials[i].SetColor("_Color", new Color(0.9f, 0.9f, 0.9f, 1));
                    _render.materials[i].SetColor("_SpecColor", new Color(0.15f, 0.06f, 0.06f, 1));
                    _render.materials[i].SetFloat("_Shininess", 1f);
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
                            _material.SetColor("_RimColor", new Color(1, 1, 1, 0));
                            _material.SetFloat("_Brightness", 1);
                            _material.SetFloat("_RimPower", 0.3f);
                        }
                        else if (DHGlobal.Instance.m_bInvincibleState)
                        {
                            _material.shader = UnlimitModeShader;
                            _material.SetColor("_RimColor", new Color(0.98f, 0.7f, 0f, 0));
                            _material.SetFloat("_RimPower", 3f);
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
                            _material.SetFloat("_Brightness", 1);
                            _material.SetFloat("_RimPower", 0.3f);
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
    /// DHGlobal.Instance.m_bInvincibleState
    /// 무적상태인지.	
    /// 무적상태일때 처리함..
    /// </summary>
    public void OnStartUnlimodeShader(bool istrue)
    {
        // Calls GetAllMaterials directly rather than through OnBlink, so it runs even while a
        // blink pass holds m_blinkWorking. The istrue argument is not read; the current invincible
        // flag picks the look.
        StartCoroutine(GetAllMaterials(AnimPlayer.transform, false, 0));
    }

    /// <summary>
    /// Same priority as ChangeSpeedUpMotion, but with rim power 0.2 and fAlpha used only as the
    /// body rim alpha. With no skinned renderers it changes nothing. m_blinkWorking stays set until
    /// the end, including the 0.15-second hold after a blink, so OnBlink calls during that time are
    /// dropped.
    /// </summary>
    IEnumerator GetAllMaterials(Transform parent = null, bool isBlink = true, float fAlpha = 0)
    {
        m_blinkWorking = true;

        int Index = (int)DHGlobal.g_CurrentPlayerIndex;
        if (skinmeshRender.Length > 0)
        {
            foreach (Renderer _render in skinmeshRender)
            {
                for (int i = 0; i < MAX_BODY_MATERIAL; i++)
                {
                    if (isBlink)
                    {
                        _render.materials[i].shader = Blinkshader;
                        _render.materials[i].SetColor("_RimColor", new Color(1, 1, 1, fAlpha));
                        _render.materials[i].SetFloat("_RimPower", 0.2f);
                    }
                    else if (DHGlobal.Instance.m_bInvincibleState)
                    {
                        _render.materials[i].shader = UnlimitModeShader;
                        _render.materials[i].SetColor("_RimColor", new Color(0.98f, 0.7f, 0f, 0));
                        _render.materials[i].SetFloat("_RimPower", 3f);
                    }
                    else if (_render.materials[i].name.Contains("Body"))        // 상체
                    {
                        _render.materials[i].shader = originalBody[i];
                        _render.materials[i].SetColor("_Color", new Color(0.9f, 0.9f, 0.9f, 1));
                        _render.materials[i].SetColor("_SpecColor", new Color(0.15f, 0.06f, 0.06f, 1));
                        _render.materials[i].SetFloat("_Shininess", 1f);
                    }
                    else
                    {
                        _render.materials[i].shader = originalBody[i];
                    }

                }

            }

            yield return new WaitForEndOfFrame();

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
                            else if (DHGlobal.Instance.m_bInvincibleState)
                            {
                                _material.shader = UnlimitModeShader;
                                _material.SetColor("_RimColor", new Color(0.98f, 0.7f, 0f, 0));
                                _material.SetFloat("_RimPower", 3f);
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
                            else
                            {
                                _material.shader = originWingShader[i];
                            }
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

        m_blinkWorking = false;
    }

    /// <summary>
    /// A request that arrives while a pass is running is dropped, not queued.
    /// </summary>
    void OnBlink(bool Blink = true, float InAlpha = 0)
    {
        if (!m_blinkWorking)
            StartCoroutine(GetAllMaterials(AnimPlayer.transform, Blink, InAlpha));
    }

    /// <summary>
    /// Guarded by m_bOnHited. It spawns a light hit effect one unit up, turns on the blink and
    /// places a blood splat. If idle, it plays HITED and for 0.25 seconds resets the controller's
    /// flags and position every frame; otherwise it just waits 0.15 seconds. It then turns the
    /// blink off and clears the guard.
    /// </summary>
    IEnumerator OnHited(eGameMode IneGameMode, Transform InEnemTransform)
    {
        if (m_bOnHited == false)
        {
            m_bOnHited = true;

            if (m_cashedTrans != null)
            {
                GameObject _FidHit = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_PLAYER_HIT_LIGHT), m_cashedTrans.position + new Vector3(0f, 1f, 0f), Quaternion.identity);
                _FidHit.SetActive(true);
            }
            else
            {
                Debug.LogError("m_PlayerTransform:" + m_cashedTrans);
            }

            OnBlink(true, 0);
            OnBloodSplate(InEnemTransform);

            if(m_AnimationPlay.IsPlayAnimation(AnimationID.IDLE) == true)
            {
                m_AnimationPlay.SetAllDirectState(StateAnim.HITED, AnimationID.HITED);  
                
                float ftime = Time.time + 0.25f;
                // Time.time - ftime stays negative until 0.25 seconds have passed.
                while (Time.time - ftime < 0)
                {
                    DHUIScene.DungeonManager.m_PlayerController.ResetBool();
                    DHUIScene.DungeonManager.m_PlayerController.ResetPos();

                    yield return new WaitForEndOfFrame();
                }
            }
            else
            {
                yield return new WaitForSeconds(0.15f);
            }  
            
            yield return new WaitForEndOfFrame();

            OnBlink(false, 0);
            m_bOnHited = false;
        }
    }
    /// <summary>
    /// Hands the knock-back to the player controller.
    /// </summary>
    void DamageShockSlip(Vector3 InDirection)
    {
        DHUIScene.DungeonManager.m_PlayerController.DamageShockSlip(InDirection);
    }

    /// <summary>
    /// The splat starts one unit behind the player, 0.01 above the ground to keep it off the floor
    /// surface.
    /// </summary>
    void OnBloodSplate(Transform InEnemyTransform)
    {
        int _random = UnityEngine.Random.Range(0, 100);

        GameObject _FlBloodGroundSpateObj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE), m_cashedTrans.position - m_cashedTrans.forward + new Vector3(0, 0.01f, 0), Quaternion.identity);
        if (InEnemyTransform != null)
        {
            // Measured from attacker to player and not normalised, so the splat moves 1.25 times
            // the gap: an attacker 2 units away pushes it 2.5 units. The splat also faces along
            // this vector.
            Vector3 _Direction = m_cashedTrans.position - InEnemyTransform.position;
            _FlBloodGroundSpateObj.transform.position += _Direction * 1.25f;
            _FlBloodGroundSpateObj.transform.parent = DHUIScene.DungeonManager.transform.parent;
            _FlBloodGroundSpateObj.transform.forward = _Direction;
            if (DHGlobal.Instance.g_eGameMode != eGameMode.PVP_BATTLE)
            {
                EnemyAIBase _EnemyAIBase = (EnemyAIBase)InEnemyTransform.GetComponent<EnemyAIBase>();
                if(_EnemyAIBase != null)
                {
                    // Outside PvP, only boss monsters or the GORDO type knock the player back,
                    // using the unit direction.
                    if(_EnemyAIBase.m_bBossMonster || _EnemyAIBase.m_EnemyType == EnemyType.GORDO)
                    {
                        DamageShockSlip(_Direction.normalized);
                    }
                }
            }
        }

        // Random.Range(0, 100) returns 0 to 99, so 49 of 100 values take the first branch. The
        // other branch mirrors the splat on X and turns it the other way, by 0 to 44 degrees.
        if (_random > 50)
        {
            _FlBloodGroundSpateObj.transform.Rotate(new Vector3(0, UnityEngine.Random.Range(0, 45), 0));
            _FlBloodGroundSpateObj.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            _FlBloodGroundSpateObj.transform.Rotate(new Vector3(0, -UnityEngine.Random.Range(0, 45), 0));
            _FlBloodGroundSpateObj.transform.localScale = new Vector3(-1f, 1f, 1f);
        }

        _FlBloodGroundSpateObj.SetActive(true);
    }

    /// <summary>
    /// The first clone is frozen at 0.3 seconds into atk01 by setting its speed to zero. After 0.25
    /// seconds, a second clone copied from the first plays atk01 at double speed. A further 0.25
    /// seconds later, both clones are destroyed and the run effect is hidden.
    /// </summary>
    IEnumerator IEOnConeMotion()
    {
        m_RunAttackFX.SetActive(true);

        GameObject InplayerClone = (GameObject)Instantiate(m_PlayerClone, m_cashedTrans.position, m_cashedTrans.rotation);//클로닝 캐릭터
        InplayerClone.transform.parent = m_cashedTrans.parent;
        InplayerClone.transform.localScale = m_cashedTrans.localScale;

        InplayerClone.GetComponent<DHPlayerCloneMg>().m_animation.Play("atk01");
        InplayerClone.GetComponent<DHPlayerCloneMg>().m_animation["atk01"].time = 0.3f;
        InplayerClone.GetComponent<DHPlayerCloneMg>().m_animation["atk01"].speed = 0f;

        yield return new WaitForSeconds(0.25f);

        GameObject InplayerClone2 = (GameObject)Instantiate(InplayerClone, m_cashedTrans.position, m_cashedTrans.rotation);
        InplayerClone2.transform.parent = m_cashedTrans.parent;
        InplayerClone2.transform.localScale = m_cashedTrans.localScale;

        InplayerClone2.GetComponent<DHPlayerCloneMg>().m_animation.Play("atk01");
        InplayerClone2.GetComponent<DHPlayerCloneMg>().m_animation["atk01"].speed = 2.0f;

        yield return new WaitForSeconds(0.25f);

        m_RunAttackFX.SetActive(false);

        Destroy(InplayerClone);
        Destroy(InplayerClone2);

        yield break;
    }

    public void OnCloneMotion()
    {
        StartCoroutine("IEOnConeMotion");
    }

    //스턴 스킬 시전
    public void OnStunStart() {
        // Only one stun runs at a time. The flag is set here and cleared at the end of
        // EIStunStart, about 4.5 seconds later.
        if (m_bStunWorking == true)
            return;

        if (m_bStunWorking == false)
        {
            m_bStunWorking = true;
        }

        StartCoroutine("EIStunStart");
    }

    /// <summary>
    /// Attaches the stun effect two units above the player, with its DeadTime set to 3, and posts
    /// PLAYER_STUN_START. It halves seven attack, move and roll animations for 4.5 seconds.
    /// Afterwards it sets them back to 1 whatever their speed was before.
    /// </summary>
    IEnumerator EIStunStart()
    {
        GameObject obj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_STUN), m_cashedTrans.position, Quaternion.identity);
        obj.transform.parent = m_cashedTrans;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localPosition = new Vector3(0, 2f, 0);
        obj.GetComponent<DeadTime>().deadTime = 3;
        obj.SetActive(true);

        yield return new WaitForEndOfFrame();

        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PLAYER_STUN_START);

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

        yield return null;
    }
}
