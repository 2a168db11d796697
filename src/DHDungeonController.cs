/*
 * Drives the player avatar in dungeon, field, PvP and town scenes. It turns joystick and button
 * input into CharacterController movement, attacks and skills, runs an automatic fight-and-search
 * mode as coroutines named after the PlayerState values they serve, reacts to game events
 * funnelled through OnState, and changes scenes through a loader scene. Initialize relies on
 * InitialAwake having found the UI manager; it then finds the player, animation, camera and sound
 * handlers, subscribes to their events and resets per-run state, and OnExit removes those
 * subscriptions again. Movement is applied every FixedUpdate from fields the input handlers write
 * (vecCurrent, vec3DeltaRot, moveDirection), either to the player or, while riding, to the pet's
 * own controller. Input and skills coordinate through shared flags: m_bPressButton, m_bDoubleTap,
 * m_bSkillTwoWorking and m_bOneMoveup here, plus the auto-attack, rider, whirlwind and game-state
 * values on the DHGlobal singleton.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using UnityEngine.SceneManagement;

//-----------------------------------------------------------
//-----------------------------------------------------------
public class DHDungeonController : DHControlBase
// Description	: collction of functions what game play need to contorller with user input
//-----------------------------------------------------------
{
    /// <summary>
    /// Pet transform, filled lazily from the pool by AddRider or RivalPet and then kept. Riding,
    /// pet revival, PET_DELAY_IDLE and the rider attack handlers dereference it, so those paths
    /// need a pet to have been found first.
    /// </summary>
    public Transform m_tranPetRider = null;
    /// <summary>
    /// Set by the SHUTDOWN_BARICATE message and cleared by THIS_AREA_START and Initialize. While
    /// true, it ends the one-second wait in CHECK_ENEMY_REST_OF_EXIST_STATE at once.
    /// </summary>
    bool m_bBarricateShotdown = false;
    /// <summary>
    /// Set by SOME_ENEMY_LEFT and cleared by CLEAR_ALL_AREA. CHECK_ENEMY_REST_OF_EXIST_STATE clears
    /// it before posting COUNT_ENEMY, so only a reply that arrives inside that state's one-second
    /// window sends the player back along the waypoints.
    /// </summary>
    bool m_bEnemyExist = false;
    /// <summary>
    /// True between THIS_AREA_START and THIS_AREA_CLEAN. A barricade straight ahead only triggers
    /// the remaining-enemy check in InCheckWrongWay while this is set.
    /// </summary>
    bool m_bBaricateClose = false;
    /// <summary>
    /// True for the three seconds of OnPlayerStunWorking. The joystick controller and
    /// SetDestination then scale their moves by 0.35, so a 0.1-unit step becomes 0.035.
    /// </summary>
    bool m_bStunWorking = false;
    /// <summary>
    /// True while OnFrontMoveBeforeFiveMeter dashes toward an enemy, and the joystick controller
    /// skips its own movement meanwhile. Processing clears it after 0.5 s without a held button, so
    /// it does not stay set after a dash.
    /// </summary>
    bool m_bOneMoveup;
    /// <summary>
    /// Set when an enemy, boss or other player hits the avatar. OnAutoSkillWorking only picks a
    /// skill once this is set and 2.5 s have passed, and clears it after firing one.
    /// </summary>
    bool m_bHittedPlayer = false;
        /// <summary>
        /// Set from UNLIMITED_MODE_START to UNLIMINTED_MODE_END. While it is set and the player is
        /// not already invincible, entering ATTACK_ENEMY_STATE switches to UNLIMIT_MODE.
        /// </summary>
        bool m_bCheckAutoMode_Unlimit = false;
        /// <summary>
        /// When true, joystick and auto movement speed rise by 30 percent and SetDistance uses its
        /// alternative attack ranges. SetParameters and BodyScale(false) clear it.
        /// </summary>
        bool m_bScaleTwice = false;
    /// <summary>
    /// True after PET_DIE until PET_RIVIVAL. PlayerExp only splits experience with a pet that has
    /// joined and is not dead.
    /// </summary>
    bool bPetDie = false;


    /// <summary>
    /// Seconds left on the result countdown in GameVictoryResult. It starts at 7 and is clamped at
    /// 0; SendEndTime hands it out and the UI is told on each whole second.
    /// </summary>
    protected int m_CurrentTime;

    /// <summary>
    /// Joystick velocity in world space, already scaled to m_fSpeed. OnJoysticController steers
    /// moveDirection toward it each physics step, and ResetPos zeros it.
    /// </summary>
    Vector3 vecCurrent;
    Quaternion currentRotation;
    RaycastHit hit;
    /// <summary>
    /// Time accumulated by Processing while a double tap or dash lock is pending and the button is
    /// not held. Both flags clear once it passes 0.5 s, and each attack press resets it.
    /// </summary>
    float fDelayDoubeltapTime = 0f;
    public Transform other;
    bool bRun_to_enemy;
    bool bAuto_attack_and_searching;
    bool bStart_working;
    bool bCheckWrongWay;
    /// <summary>
    /// NavMeshAgent used for town auto-walk and for resuming auto mode. It stays null until
    /// SetValue creates or fetches it, so every user checks for null or calls SetValue first.
    /// </summary>
    protected NavMeshAgent agent;

    /// <summary>
    /// Agent speed, copied from the character's move speed in ResetAbility. SetValue also derives
    /// the agent's acceleration from it as twice this value.
    /// </summary>
    protected float fAgentSpeed = 5;

    /// <summary>
    /// When true, SOMTHING_WRONG_WAY_STATE spends one extra second calling SetDestination on the
    /// player's own position before choosing the next state, then clears it.
    /// </summary>
    bool m_bSideBackToAgentUse = false;

    /// <summary>
    /// Set by InCheckWrongWay when the ray hits an object named Cube_A or Cube_B.
    /// SOMTHING_WRONG_WAY_STATE then shifts its waypoint target along x.
    /// </summary>
    bool m_bSideBack = false;
    /// <summary>
    /// True while the auto mode walks back toward earlier waypoints because enemies remain.
    /// SOMTHING_WRONG_WAY_STATE loops on it and clears it on exit.
    /// </summary>
    bool m_bBack = false;

    /// <summary>
    /// Current enemy, or breakable tagged hitItem, targeted by the auto mode. The search and run
    /// states set it, ATTACK_ENEMY_STATE reads it, and OnCloseEnemy returns it.
    /// </summary>
    Transform CloseEnemy;
    /// <summary>
    /// Item the auto mode walks to when no enemy target is set. RUN_TO_ENEMY_STATE searches again
    /// whenever it becomes null.
    /// </summary>
    Transform CloseItem;

    /// <summary>
    /// Guard for IERotate. While one rotation runs, the calls that ATTACK_ENEMY_STATE starts every
    /// frame return without turning.
    /// </summary>
    bool m_RotatingWorking;
    /// <summary>
    /// Objects recorded by OnRayCastWorking. It is created in SetParameters, so the Clear in OnExit
    /// relies on Initialize having run first.
    /// </summary>
    List<GameObject> ListStoreSelected;
    Vector3 m_MovePoint;

    /// <summary>
    /// Time of the last attack-button release. The next press compares it with the current time to
    /// decide m_bDoubleTap.
    /// </summary>
    float fTimeEnd = 0;
    float fTime_DoubleTap = 0f;

    /// <summary>
    /// Squared distance at which the auto mode stops running and attacks. It is 2.5 (about 1.6
    /// units) for melee and 35 for the archer, and SetDistance recomputes it per target.
    /// </summary>
    protected float fMaxDistanveEP = 2.50f;

    /// <summary>
    /// Restarts the auto mode's waypoint walk at index 0 as part of the Initialize sequence.
    /// </summary>
    void Initialize_AutoControler()
    {
        SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint = 0;
    }

    public override void OnUpdateWayPoint()
    {
    }

    /// <summary>
    /// Resets per-run counters before the game timer restarts. When the ExplodeWorking preference
    /// is set, kill and diamond counters are kept and the game level is raised by 2 instead, so
    /// level 3 becomes 5. Rider, reset, gem and waypoint counters are zeroed in either case.
    /// </summary>
    void SetTime()
    {
        //set play start time value
        if (TPlayerPrefs.GetBool("ExplodeWorking", false) == false)
        {
            SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill = 0;
            SingltonBase<DHGlobal>.Instance.g_CrackOfDiamond = 0;
        }
            else
            {
                SingltonBase<DHGlobal>.Instance.m_iGameLevel = SingltonBase<DHGlobal>.Instance.m_iGameLevel + 2;
            }

        SingltonBase<DHGlobal>.Instance.g_bRiderOn = false;
        SingltonBase<DHGlobal>.Instance.m_CountOfReset = 0;
        SingltonBase<DHGlobal>.Instance.nCountOfGem = 0;

        SingltonBase<DHGlobal>.Instance.g_iWayPointNum = 0;

        DHGameTimer.ResetTimer();
        DHGameTimer.StartTimer();
    }
    void SetStunTime()
    {
        DHStun.Initialize();
    }

    /// <summary>
    /// Posts OnPlayerGoldCoin with an amount of 0 at the start of a run. The leaving paths post
    /// -100 on the same channel instead.
    /// </summary>
    void SetUI()
    {
        DHNotificationCenter.instance.PostNotification("OnPlayerGoldCoin", 0);
    }

    /// <summary>
    /// Runs before a game scene is left for the shop or menu. It posts OnPlayerGoldCoin with -100
    /// and stores the character's experience under the key player_0exp, because the key is built
    /// from the literal 0.
    /// </summary>
    void EndGameResult()
    {
        DHNotificationCenter.instance.PostNotification("OnPlayerGoldCoin", -100);
        TPlayerPrefs.SetFloat("player_" + 0 + "exp", (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP);
    }

    /// <summary>
    /// Resets the player manager and recomputes abilities, then copies the resulting move speed to
    /// both the agent speed and the joystick speed. The warrior reads DHCharacterInfo and every
    /// other class reads DHTheOtherPlayersInfo. Called at start and again on each revival.
    /// </summary>
    void ResetAbility()
    {
        m_playerManager.ResetPlayer();

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            DHCharacterInfo.UpdateAbility(DHGlobal.g_CurrentPlayerIndex, true);
            fAgentSpeed = DHCharacterInfo.fPlayerMoveSpeed;
            m_fSpeed = DHCharacterInfo.fPlayerMoveSpeed;
        }
        else
        {
            DHTheOtherPlayersInfo.UpdateAbility(DHGlobal.g_CurrentPlayerIndex, true);
            fAgentSpeed = DHTheOtherPlayersInfo.fPlayerMoveSpeed;
            m_fSpeed = DHTheOtherPlayersInfo.fPlayerMoveSpeed;
        }
    }

    /// <summary>
    /// Caches the pet from the pool on first use. If the pool has no PET entry, the field stays
    /// null and a later call tries again.
    /// </summary>
    void AddRider()
    {
        if(m_tranPetRider == null)
        {
            if (m_DungueonManager.m_PoolManager.GetObjectList(eID.PET) != null)
                        {
                m_tranPetRider = m_DungueonManager.m_PoolManager.GetObjectList(eID.PET).transform;
            }
        }
    }
    /// <summary>
    /// Mounts the player on the pet. The rider flag is set before the pet lookup, so it is true
    /// even when no pet is found.
    /// </summary>
    void Rider_On()
    {
        SingltonBase<DHGlobal>.Instance.g_bRiderOn = true;
        AddRider();


        if (m_tranPetRider != null)
        {
            if (m_tranPetRider.GetComponent<PetAIBase>().m_transRiderPivot != null)
            {
                // The player's NavMeshAgent and CharacterController are switched off, so only the
                // pet's controller moves the pair while the player is parented to the pet.
                if (Target_CurrentPlayer.GetComponent<NavMeshAgent>() != null
                    && Target_CurrentPlayer.GetComponent<NavMeshAgent>().enabled == true)
                {
                    Target_CurrentPlayer.GetComponent<NavMeshAgent>().enabled = false;
                }

                controller.enabled = false;

                // The player sits at the pet's rider pivot with a fixed local rotation of (0, 45,
                // -180). IERider_ON reapplies this rotation every frame for the first second.
                Target_CurrentPlayer.parent = m_tranPetRider.GetComponent<PetAIBase>().m_transRiderPivot;
                Target_CurrentPlayer.localPosition = new Vector3(0, 0f, 0);
                Target_CurrentPlayer.localRotation = Quaternion.Euler(0, 45, -180f);

                // The pet needs its own CharacterController for the rider branch of
                // OnJoysticController. A missing one is added with the same center, height and
                // radius that AddCharacterController gives the player.
                m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet = m_tranPetRider.GetComponent<CharacterController>();

                if(m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet == null)
                {
                    m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet = m_tranPetRider.gameObject.AddComponent<CharacterController>();
                    m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet.center = new Vector3(0, 0.95f, 0);
                    m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet.height = 2f;
                    m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet.radius = 0.45f;
                }

                m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet.enabled = true;
            }

            // Pet AI is stopped and its box collider disabled while the pet is ridden. Rider_Off
            // restores both.
            m_tranPetRider.GetComponent<PetAIBase>().StopAI();
            m_tranPetRider.GetComponent<BoxCollider>().enabled = false;

            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RIDER_IDLE, AnimationID.RIDER_IDLE);

            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.ATTACK_RIDER_VER_RIGHT);
        }
    }

    /// <summary>
    /// Dismounts. It reparents the player to the pet's parent and restores unit scale and idle. It
    /// re-enables the player's controller after switching the pet's off, then restarts pet AI and
    /// posts PLAYER_APPEAR on the zoom channel.
    /// </summary>
    void Rider_Off()
    {
        SingltonBase<DHGlobal>.Instance.g_bRiderOn = false;

        Target_CurrentPlayer.parent = m_tranPetRider.parent;
        Target_CurrentPlayer.localScale = Vector3.one;

        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);

        // Places the player one unit along x from the pet's position, keeping the pet's height and
        // depth values.
        Target_CurrentPlayer.localPosition = new Vector3(m_tranPetRider.position.x + 1f, m_tranPetRider.position.y , m_tranPetRider.position.z);

        if(m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet != null)
        {
            m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet.enabled = false;
        }

        m_tranPetRider.GetComponent<BoxCollider>().enabled = true;


        controller.enabled = true;
        

        if (m_tranPetRider != null)
        {
            m_tranPetRider.GetComponent<PetAIBase>().StartAIAgain();
        }

        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.PLAYER_APPEAR);
    }

    void SetEquipment()
    {
    }

    void AddRender()
    {
        DHUIScene.DungeonManager.m_SelectedPlayer.SetActive(true);
    }
    /// <summary>
    /// Finds the object tagged Player and makes sure it carries a DHPlayerManager. The waypoint
    /// manager is looked up in every mode except PvP battle.
    /// </summary>
    void AddFindTarget()
    {
        Target_CurrentPlayer = GameObject.FindGameObjectWithTag("Player").transform;

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.PVP_BATTLE)
        {
            m_WayPointManger = GameObject.FindGameObjectWithTag("WayPoint").GetComponent<WayPointManager>();
        }

        if (Target_CurrentPlayer.GetComponent<DHPlayerManager>() == null)
        {
            Target_CurrentPlayer.gameObject.AddComponent<DHPlayerManager>();
        }
        m_playerManager = Target_CurrentPlayer.GetComponent<DHPlayerManager>();
    }

    /// <summary>
    /// Applies the stored control type (default 0, the joystick), turns auto attack off and gives
    /// the player a CharacterController of fixed size. Both branches at the end rewrite the
    /// SelectedControler preference and notify the UI.
    /// </summary>
    void AddCharacterController()
    {
        SingltonBase<DHGlobal>.Instance.g_SelectedControler = (CONTROLTYPE)TPlayerPrefs.GetInt("SelectedControler", 0);
        SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING = false;

        controller = Target_CurrentPlayer.GetComponent<CharacterController>();
        if (controller == null)
        {
            controller = Target_CurrentPlayer.gameObject.AddComponent<CharacterController>();
        }
        controller.center = new Vector3(0, 0.95f, 0);
        controller.height = 2f;
        controller.radius = 0.45f;

        // PvP modes use a slope limit of 0 degrees; all other modes allow 45.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_LOBBY)
        {
            controller.slopeLimit = 0f;
        }
        else
        {
            controller.slopeLimit = 45f;
        }

        if ((int)SingltonBase<DHGlobal>.Instance.g_SelectedControler == 0)
        {
            DeAttachTouchController();
        }
        else
        {
            AttachTouchController();

        }
    }
    /// <summary>
    /// Lazily takes the DHPlayerAnimation from the selected player. OnCurrentAnimPlay also calls
    /// this when the field is null.
    /// </summary>
    void AddPlayerAnimationManager()
    {
        if (m_AnimationPlay == null)
        {
            m_AnimationPlay = DHUIScene.DungeonManager.m_SelectedPlayer.GetComponent<DHPlayerAnimation>();
        }
    }

    /// <summary>
    /// Finds the follow camera and the dungeon manager on the parent, then wires events for either
    /// the menu or the game. GameSetting needs m_UIManager and m_AnimationPlay, which is why
    /// Initialize runs AddPlayerAnimationManager before this.
    /// </summary>
    void AddCamera()
    {
        m_FollowCamera = FindObjectOfType(typeof(PNGFollowCamera)) as PNGFollowCamera;
        m_DungueonManager = transform.parent.gameObject.GetComponent<DHDungueonManager>();

        onEventCamera += m_FollowCamera.onEventCamera;

        if (SingltonBase<DHGlobal>.Instance.g_bMenuScene == true)
        {
            MenuSetting();
        }
        else
        {
            GameSetting();
        }
    }

    /// <summary>
    /// Connects button, gauge, animation and sound events to the UI and sound managers. OnGameExit
    /// removes each of these subscriptions.
    /// </summary>
    void GameSetting()
    {
        OnEventBtnToUIManager += m_UIManager.OnEventBtn;
        OnEventGauge += m_UIManager.OnEventGauge;
        m_AnimationPlay.onEventAnim += m_UIManager.onEventUI;
        m_AnimationPlay.OnEventPlayerAnimSound += m_DungueonManager.m_SoundManager.OnEventSound;
        OnEventSound += m_DungueonManager.m_SoundManager.OnEventSound;
    }

    /// <summary>
    /// Finds the UI manager and subscribes to its controller events. GameSetting and OnGameExit use
    /// the m_UIManager set here.
    /// </summary>
    public override void InitialAwake()
    {
        m_UIManager = FindObjectOfType(typeof(BWUIManagerBase)) as BWUIManagerBase;
        m_UIManager.onEventController += this.OnEventUIManager;
    }
    void MenuSetting()
    {

    }

    /// <summary>
    /// Unsubscribes according to the scene type, removes the three scene-change listeners that
    /// AddNotify registered, and empties ListStoreSelected.
    /// </summary>
    public override void OnExit()
    {
        if (SingltonBase<DHGlobal>.Instance.g_bMenuScene == true)
        {
            OnLobbyExit();
        }
        else
        {
            OnGameExit();
        }

        LVEventListener.RemoveListener("OnGotoWorldMap", this);
        LVEventListener.RemoveListener("OnGotoShop", this);
        LVEventListener.RemoveListener("OnGotoInventory", this);

        ListStoreSelected.Clear();
    }

    /// <summary>
    /// Lobby teardown. Removing a delegate handler that was never added does nothing in C#, so the
    /// sound handlers can be removed even though MenuSetting subscribes none.
    /// </summary>
    void OnLobbyExit()
    {
        onEventCamera -= m_FollowCamera.onEventCamera;
        OnEventSound -= m_DungueonManager.m_SoundManager.OnEventSound;
        m_AnimationPlay.OnEventPlayerAnimSound -= m_DungueonManager.m_SoundManager.OnEventSound;
        // The animation component is destroyed here, so m_AnimationPlay cannot be used after exit.
        Destroy(m_AnimationPlay);
    }

    /// <summary>
    /// Game teardown. It mirrors GameSetting, InitialAwake and the observer from AddNotify, then
    /// destroys the animation component.
    /// </summary>
    void OnGameExit()
    {
        OnEventBtnToUIManager -= m_UIManager.OnEventBtn;
        OnEventGauge -= m_UIManager.OnEventGauge;

        
        m_UIManager.onEventController -= this.OnEventUIManager;

        onEventCamera -= m_FollowCamera.onEventCamera;
        OnEventSound -= m_DungueonManager.m_SoundManager.OnEventSound;
        m_AnimationPlay.onEventAnim -= m_UIManager.onEventUI;
        m_AnimationPlay.OnEventPlayerAnimSound -= m_DungueonManager.m_SoundManager.OnEventSound;
        Destroy(m_AnimationPlay);

        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerMovingStop");
    }

    /// <summary>
    /// Sets bMovingStop. A true value restarts the delay coroutine by name, so a second call
    /// replaces the pending one and the flag stays set for InDelayTime counted from the latest
    /// call.
    /// </summary>
    protected override void SetMovingStop(string str, bool move, float InDelayTime)
    {
        bMovingStop = move;
        if (bMovingStop == true)
        {
            this.StopCoroutine("OnMovingStop");
            this.StartCoroutine("OnMovingStop", InDelayTime);
        }
    }

    /// <summary>
    /// Clears bMovingStop after the delay. SetMovingStop stops and restarts it by name.
    /// </summary>
    IEnumerator OnMovingStop(float fDelayTime)
    {
        yield return new WaitForSeconds(fDelayTime);
        bMovingStop = false;
    }

    /// <summary>
    /// Registers the scene-change listeners, whose names match OnGotoWorldMap, OnGotoShop and
    /// OnGotoInventory, and the OnPlayerMovingStop observer. OnExit and OnGameExit remove them.
    /// </summary>
    protected void AddNotify()
    {
        LVEventListener.AddListener("OnGotoWorldMap", this);
        LVEventListener.AddListener("OnGotoShop", this);
        LVEventListener.AddListener("OnGotoInventory", this);
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, this.OnPlayerMovingStop, "OnPlayerMovingStop");
    }

    void OnPlayerMovingStop(System.Object n)
    {

    }

    /// <summary>
    /// Returns the player's animation component and creates the reference on demand. It logs and
    /// returns null while the component is disabled, and most callers chain on the result directly.
    /// </summary>
    public override DHPlayerAnimation OnCurrentAnimPlay()
    {
        int nPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        if (m_AnimationPlay == null)
        {
            this.AddPlayerAnimationManager();
        }

        if (m_AnimationPlay.enabled == false)
        {
            Debug.LogError("is Enable false");
            return null;
        }

        return m_AnimationPlay;
    }

    /// <summary>
    /// The three navigation handlers share one pattern: store the current target scene as the
    /// previous one, set the new target, then load DHLoaderScene.
    /// </summary>
    void OnGotoWorldMap()
    {
        DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
        DHGlobal.m_LoadingSceneName = "DHWorldMap";
        SceneManager.LoadScene("DHLoaderScene");
    }
    void OnGotoShop()
    {
        DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
        DHGlobal.m_LoadingSceneName = "DHItemShop";
        SceneManager.LoadScene("DHLoaderScene");
    }
    void OnGotoInventory()
    {
        // With no current target yet, DHLobby is used, so the previous-scene value is not null
        // here.
        if (DHGlobal.m_LoadingSceneName == null)
            DHGlobal.m_LoadingSceneName = "DHLobby";
        DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
        DHGlobal.m_LoadingSceneName = "DHInventoryScene";
        SceneManager.LoadScene("DHLoaderScene");
    }
    /// <summary>
    /// Per-run setup, where order matters. AddFindTarget supplies the player and its manager that
    /// ResetAbility and AddCharacterController use, and SetParameters creates ListStoreSelected. It
    /// ends in READY_GO and starts OnRightSwing, which later moves the game to ON_GAME.
    /// </summary>
    public override void Initialize()
    {
        //start play to setting
        SingltonBase<DHGlobal>.Instance.m_bpetDie = false;
        DHGlobal.g_bSD_PVP_ATTACK_WORKDING = false;
        DHGlobal.g_bSD_ATTACK_WORKDING = false;
        SingltonBase<DHGlobal>.Instance.g_bSpeedupAttack = false;
        m_bHittedPlayer = false;
        SingltonBase<DHGlobal>.Instance.m_bGameExit = false;

        m_bStunWorking = false;
        bPetDie = false;
        m_bEnemyExist = false;
        m_bBarricateShotdown = false;

        // Stage result preferences are cleared for this run, both globally and for the current
        // character index.
        TPlayerPrefs.SetBool("LvDone", false);
        TPlayerPrefs.SetBool("LvDone_" + (int)DHGlobal.g_CurrentPlayerIndex, false);
        TPlayerPrefs.SetBool("Fail", false);
        m_bPlayerDead = false;

        AddFindTarget();

        AddPlayerAnimationManager();
        AddCamera();
        AddRender();

        //set init warrior
        Initialize_Warrior();

        //set Ability
        ResetAbility();

        Initialize_TouchControler();
        Initialize_AutoControler();

        //add/setting collider of player
        AddCharacterController();

        AddNotify();

        SetUI();

        SetParameters();
        SetTime();
        SetStunTime();

        SingltonBase<DHGlobal>.Instance.g_GameState = GameState.READY_GO;
        //set render
        m_playerManager.AddRender();

        // m_EnemyPosManager is only looked up outside PvP battle, battlefield, town and time
        // attack. OnVictoryScene calls it under a matching mode check.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {
            case eGameMode.PVP_BATTLE:
            case eGameMode.DF_BATTLE_FIELD:
            case eGameMode.TOWN:
            case eGameMode.CRACK_OF_TIME:
                break;
            default:
                m_EnemyPosManager = GameObject.FindGameObjectWithTag("EnemyPosition").GetComponent<DHEnemyPosManager>();
                break;
        }

        // In PvP battle no pet rider is fetched.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.PVP_BATTLE)
        {
            AddRider();
        }

        this.StartCoroutine("OnRightSwing");
    }

    /// <summary>
    /// Start sequence. A press and, one physics step later, a release of the right-hand attack play
    /// a single swing. Banners hide after 0.25 s; after 1 s in total the town resumes sound, while
    /// other modes enter ON_GAME 0.5 s later, about 1.5 s after Initialize.
    /// </summary>
    IEnumerator OnRightSwing()
    {
        OnRight_Hand(eEventState.PRESS);
        yield return new WaitForFixedUpdate();
        OnRight_Hand(eEventState.RELEASE);

        yield return new WaitForSeconds(0.25f);

        SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
        SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();

        yield return new WaitForSeconds(0.75f);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
        {
            OnEventSound.Invoke(this.gameObject, eID.SOUND_REUME);
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.TOWN)
        {
            StartCoroutine("OnGameStart");
        }
    }

    /// <summary>
    /// Keeps removing the ad banner for five seconds. It calls at about 0, 2 and 4 s, and the loop
    /// ends at 6 s.
    /// </summary>
    IEnumerator OnHideAds()
    {
        float fTime = Time.time + 5;
        while((fTime - Time.time) > 0)
        {
            SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
            yield return new WaitForSeconds(2f);
        }
    }

    /// <summary>
    /// Brings the pet back: it marks the pet joined, activates it with AI on, places it next to the
    /// player and spawns a level-up effect there. The y offset adds the player's height again, so a
    /// player at y = 1 puts the pet at 1 + 1 + 0.5 = 2.5.
    /// </summary>
    void RivalPet()
    {
        SingltonBase<DHGlobal>.Instance.g_bPetJoin = true;

        if (m_tranPetRider == null)
        {
            m_tranPetRider = m_DungueonManager.m_PoolManager.GetObjectList(eID.PET).transform;
        }

        if (m_tranPetRider != null)
        {
            m_tranPetRider.gameObject.SetActive(true);
            m_tranPetRider.GetComponent<PetAIBase>().enabled = true;

            m_tranPetRider.GetComponent<PetAIBase>().OnRivalBackShader();
            m_tranPetRider.position = Target_CurrentPlayer.position + new Vector3(0.5f, Target_CurrentPlayer.position.y + 0.5f, 0f);

            GameObject Particle_instance = (GameObject)Instantiate(m_DungueonManager.m_PoolManager.GetObjectList(eID.EFFECT_LEVELUP),
                           m_tranPetRider.position + new Vector3(0, 0.01f, 0),
                          Quaternion.identity);

            Particle_instance.SetActive(true);
        }
    }
    /// <summary>
    /// Switches to ON_GAME half a second after OnRightSwing finishes its waits.
    /// </summary>
    IEnumerator OnGameStart()
    {
        yield return new WaitForSeconds(0.5f);
        SingltonBase<DHGlobal>.Instance.g_GameState = GameState.ON_GAME;
    }

    /// <summary>
    /// Shout for PLAYER_SHOUT. It sends camera and sound events and spawns a wave effect just above
    /// the player's local position, then zooms out one second later.
    /// </summary>
    IEnumerator OnGameRadyEnd()
    {
        onEventCamera(this.gameObject, eID.ATTACK_SECOND_SKILL);
        OnEventSound(this.gameObject, eID.PLAYER_SHOUT);

        GameObject obj = (GameObject)Instantiate(m_DungueonManager.m_PoolManager.GetObjectList(eID.SHOUT_WAVE),
                              Target_CurrentPlayer.localPosition + new Vector3(0, 0.03f, 0),
                              Quaternion.identity);
        obj.SetActive(true);
        yield return new WaitForSeconds(1f);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.READY_ZOOM_OUT);
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Holds READY_GO for one second before playing the shout animation.
    /// </summary>
    IEnumerator OnGameReady()
    {
        SingltonBase<DHGlobal>.Instance.g_GameState = GameState.READY_GO;
        yield return new WaitForSeconds(1f);

        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.SHOUT, AnimationID.SHOUT);

    }
    /// <summary>
    /// Resets per-run flags and counters on DHGlobal and on this controller, and creates the list
    /// that OnRayCastWorking and OnExit use.
    /// </summary>
    void SetParameters()
    {
        SingltonBase<DHGlobal>.Instance.m_bPassAds = false;
        m_bGameOver = false;
        SingltonBase<DHGlobal>.Instance.m_bInvincibleState = false;
        SingltonBase<DHGlobal>.Instance.g_ItemCount = 0;
        SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();

        SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin = 0;
        SingltonBase<DHGlobal>.Instance.InGameTempExp = 0;

        m_bSkillTwoWorking = false;
        m_bOneMoveup = false;

        ListStoreSelected = new List<GameObject>();
        TPlayerPrefs.SetBool("Revival", false);
        m_bScaleTwice = false;
    }
    /// <summary>
    /// Every write also copies the value into the animation component, so held attacks are visible
    /// to the animation side. Writes go through OnCurrentAnimPlay and therefore need an enabled
    /// animation component.
    /// </summary>
    protected override bool m_bPressButton
    {
        set
        {
            m_bPressbtn = value;

            OnCurrentAnimPlay().m_bAnimPressButton = m_bPressbtn;
        }
        get
        {
            return m_bPressbtn;
        }
    }

    public override void OnSelectedPlayer(eID m_eid)
    {
    }

    /// <summary>
    /// Notification entry point. The payload is unboxed as Int32 and handled by OnState as an eID.
    /// </summary>
    protected override void OnMessageToPlayer(System.Object obj)
    {
        eID IneID = (eID)(System.Int32)obj;
        OnState(IneID);
    }

    /// <summary>
    /// PvP win. ONGAME_END is marked first so repeated PVP_VICTORY_STAGE messages are ignored, and
    /// the timer stops. It swings once and shouts after 1 s. About 2 s later it posts -100 gold,
    /// marks the player dead so joystick input stops, plays the victory sound and zooms in.
    /// </summary>
    IEnumerator OnPvPVictoryScene()
    {
        SingltonBase<DHGlobal>.Instance.g_GameState = GameState.ONGAME_END;
        DHGameTimer.StopTimer();
        yield return new WaitForFixedUpdate();

        OnRight_Hand(eEventState.PRESS);
        yield return new WaitForSeconds(1f);
        m_bPressButton = false;


        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.SHOUT, AnimationID.SHOUT);
        yield return new WaitForSeconds(1.5f);
        m_bPressButton = false;

        yield return new WaitForSeconds(0.5f);

        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPlayerGoldCoin", -100);

        m_bPressButton = false;
        m_bPlayerDead = true;

        OnEventSound(this.gameObject, eID.VICTORY_STAGE);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_OVER_ZOOMIN);
        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
    }

    public int SendEndTime()
    {
        return m_CurrentTime;
    }

    /// <summary>
    /// Victory for the non-PvP modes, lasting about 3 s before the mode-specific handling.
    /// ONGAME_END is set at once, so OnState ignores further VICTORY_STAGE messages and
    /// OnAutoAttackWorkingAgain no longer restarts auto mode.
    /// </summary>
    IEnumerator OnVictoryScene()
    {

        OnEventSound(this.gameObject, eID.SND_STAGE_CLEAR);
        SingltonBase<DHGlobal>.Instance.g_GameState = GameState.ONGAME_END;

         // Only the normal and boss stages unlock the next chapter's preference key.
         if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
        {
            TPlayerPrefs.SetBool(SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName, true);
        }

        // A synthetic release ends any warrior whirlwind before the victory pose. The whirlwind
        // flags are also cleared here and the three end notices are posted directly.
        DHControl IceControl = new DHControl();
        IceControl.m_EventState = eEventState.RELEASE;
        OnWhirlWind(IceControl);
        OnCurrentAnimPlay().m_bWhirlWindCancel = true;
        SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;

        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.ATTACK_WHIRL_WIND_END);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_WHIRL_WIND_END);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.ATTACK_WHIRL_WIND_END);

        DHGameTimer.StopTimer();
        yield return new WaitForFixedUpdate();

        ResetPos();

        SetNextState(PlayerState.NONE, 1);
        m_bGameOver = true;

        OnEventBtnToUIManager(this.gameObject, eID.VICTORY_STAGE);

        DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_ZOOM_IN);

        // One attack press, then the shout 1.1 s later. m_bPressButton is cleared right away, so
        // the press does not count as held.
        OnRight_Hand(eEventState.PRESS);
        m_bPressButton = false;
        yield return new WaitForSeconds(1.1f);

        OnCurrentAnimPlay().SetDirectState(StateAnim.SHOUT, AnimationID.SHOUT, false);
        yield return new WaitForSeconds(1.4f);
        m_bPressButton = false;

        yield return new WaitForSeconds(0.5f);

        // Healer and sub-warrior listeners receive PLAYER_DIE after 3 s of victory animation.
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnAlarmPlayerDieToHealer", eID.PLAYER_DIE);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnAlarmPlayerDieToSubWarrior", eID.PLAYER_DIE);

        // Town and PvP have no enemy factory; the time-attack and battlefield modes have no
        // position manager.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.TOWN
            && SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.PVP_BATTLE)
        {
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.CRACK_OF_TIME
                && SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.DF_BATTLE_FIELD)
            {
                m_EnemyPosManager.NotyToFactoryGameOver(true);
            }

            // Enemies are only told when the event has subscribers, since invoking a null delegate
            // throws.
            if (OnEventEnemy != null && OnEventEnemy.GetInvocationList() != null)
            {
                if (OnEventEnemy.GetInvocationList().Length > 0)
                {
                    OnEventEnemy(this.gameObject, eID.VICTORY_STAGE);
                }
            }
        }

        SetNextState(PlayerState.NONE, 4);
        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);

        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING = false;
        }

        // Mode-specific end. The boss stage opens the final talk, and the countdown starts later
        // on BOSS_STAGE_TALK_LAST_END. Raid and explore record the attempt and count down; time
        // attack and PvP skip the countdown; all other modes count down, with SINGLE also counting
        // the world clear.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
        {
            OnEventBtnToUIManager(this.gameObject, eID.BOSS_STAGE_TALK_LAST_START);
            DHMissionManager.WorldModeClearCount();
            DHMissionManager.ChapterClearCheck();
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            DHMissionManager.TrySingleBossMode();
            StartCoroutine("GameVictoryResult");
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            Debug.Log("여기 지나면서 초기화 해준다.");
            DHMissionManager.TryExploreMode();
            // the cleared level and its time go to the explore ranking (SAVE_EXPLORE_DATA)
            StartCoroutine(SingltonBase<DHGlobal>.Instance.OnSendDataToServer(false));
            StartCoroutine("GameVictoryResult");
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            DHMissionManager.TryTimeAttackMode();
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_OVER_ROTATE);
        }
        else
        {
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE)
            {
                DHMissionManager.WorldModeClearCount();
            }

            StartCoroutine("GameVictoryResult");
        }
        // Auto attack is switched off for every mode, after any mode-specific handling.
        SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING = false;

    }

    /// <summary>
    /// Result countdown lasting about 8 s. Each time a whole second accumulates, m_CurrentTime
    /// drops by it and the UI is told, so the display shows 6, 5 and so on down to 0, where it
    /// stays. Afterwards the game is closed out with ALL_GAME_END.
    /// </summary>
    IEnumerator GameVictoryResult()
    {
        float fDealyTime = Time.time + 8;
        float ftAddTime = 0;
        m_CurrentTime = 7;
        while ((fDealyTime - Time.time) > 0)
        {
            ftAddTime += Time.deltaTime;
            if (ftAddTime >= 1)
            {
                // The part above one second is dropped when the accumulator resets, so a 1.03 s
                // tick counts as exactly 1.
                m_CurrentTime -= (int)ftAddTime;
                ftAddTime = 0;

                if (m_CurrentTime < 0)
                {
                    m_CurrentTime = 0;
                }

                OnEventBtnToUIManager(this.gameObject, eID.GAME_END_DELAY_TIME);
            }

            yield return new WaitForEndOfFrame();
        }

        OnEventBtnToUIManager(this.gameObject, eID.ALL_GAME_END);

        DHNotificationCenter.instance.PostNotification("OnPlayerGoldCoin", -100);

        m_bPressButton = false;

        OnEventSound(this.gameObject, eID.VICTORY_STAGE);
        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);

        m_bPlayerDead = true;
        // Raid and explore post DESTORY_PURSE instead of rotating the game-over camera.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {
            case eGameMode.SINGLE_BOSS_RAID:
            case eGameMode.EXPLORE_FOR_PET:
                DHNotificationCenter.instance.PostNotification("OnPurseState", eID.DESTORY_PURSE);
                break;

            default:
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_OVER_ROTATE);
                break;
        }
    }






    /// <summary>
    /// Central dispatcher for eID messages from notifications, animation and other controllers. The
    /// id is stored in m_eCurrentID first. Cases that start coroutines use their string names, so a
    /// StopCoroutine with the same name can end them.
    /// </summary>
    public override void OnState(eID IneID)
    {
        m_eCurrentID =  IneID;

        switch (IneID)
        {
            case eID.FEMALE_ARCHER_SKILL_WRILWIND:
                OnFemailArcherWhrilwind();
                break;
            // Needs m_tranPetRider. OnJoysticRiderPet sends this when the stick is released while
            // riding.
            case eID.PET_DELAY_IDLE:
                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RIDER_IDLE, AnimationID.RIDER_IDLE);
                m_tranPetRider.GetComponent<PetAIBase>().RiderIdleDelay();
                break;

            case eID.SAVE_GAME_SUCCESS:
                OnEventBtnToUIManager(this.gameObject, eID.SAVE_GAME_SUCCESS);
                break;
            case eID.SAVE_GAME_FAIL:
                OnEventBtnToUIManager(this.gameObject, eID.SAVE_GAME_FAIL);
                break;

            case eID.MONSTER_HIT:
                OnEventSound(this.gameObject, eID.MONSTER_HIT);
                OnEventBtnToUIManager(this.gameObject, eID.MONSTER_HIT);
                break;

            case eID.SKILL_4_COUNT_ATTACK:
                OnEventSound(this.gameObject, eID.SKILL_4_COUNT_ATTACK);
                break;

            case eID.GAME_READY:
                OnEventSound(this.gameObject, eID.GAME_READY);
                break;
            case eID.GAME_START:
                OnEventSound(this.gameObject, eID.GAME_START);
                break;
            case eID.WARRIOR_SMALL_SHOUT:
                OnEventSound(this.gameObject, eID.WARRIOR_SMALL_SHOUT);
                break;
            // Every branch shows PET_DIE; only a rideable pet that is currently ridden also
            // dismounts the player first.
            case eID.PET_DIE:
                bPetDie = true;
                if (SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot == true)
                {
                    if (SingltonBase<DHGlobal>.Instance.g_bRiderOn == true)
                    {
                        OnEventBtnToUIManager(this.gameObject, eID.PET_DIE);
                        Rider_Off();
                    }
                    else
                    {
                        OnEventBtnToUIManager(this.gameObject, eID.PET_DIE);
                    }
                }
                else
                {
                    OnEventBtnToUIManager(this.gameObject, eID.PET_DIE);
                }
                break;
            // RivalPet runs a second time when the pet is still not active in the hierarchy after
            // the first call.
            case eID.PET_RIVIVAL:
                bPetDie = false;
                RivalPet();
                OnEventBtnToUIManager(this.gameObject, eID.PET_RIVIVAL);
                OnEventSound(this.gameObject, eID.FX_SOUND_MISSION_CLEAR);

                if (m_tranPetRider.gameObject.activeInHierarchy == false)
                {
                    RivalPet();
                }
                break;

            // Sends a synthetic AUTO_ATTACK press. OnButtonControl toggles the mode on that press,
            // so this turns auto mode off when it is already on.
            case eID.ON_AUTO_MODE_AUTOMATICALLY:
                DHControl ie = new DHControl();
                ie.m_EventState = eEventState.PRESS;
                ie.m_eID = eID.AUTO_ATTACK;
                OnButtonControl(ie);
                break;

            // Barricade flags for the current area: entering an area closes it and resets the
            // shutdown flag, and cleaning the area opens it again.
            case eID.THIS_AREA_START:
                m_bBaricateClose = true;
                m_bBarricateShotdown = false;
                break;
            case eID.THIS_AREA_CLEAN:

                m_bBaricateClose = false;
                break;
            // Releases the joystick through a synthetic unpress.
            case eID.RELEASE_KEY:
                OnPressKeyRelese();
                break;

            case eID.PLAYER_STUN_START:
                StartCoroutine("OnPlayerStunWorking");
                break;

            case eID.PAUSE_TO_GAME:
                OnPauseToGame();
                break;

            case eID.GOTO_WORLDMAP:
                OnPauseGotoWorldMap();
                break;

            case eID.FX_SOUND_MISSION_CLEAR:
                OnEventSound(this.gameObject, eID.FX_SOUND_MISSION_CLEAR);
                break;

            case eID.GET_CRACK_OF_DIAMOND:
                OnEventSound(this.gameObject, eID.SND_LEVEL_UP);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.GET_CRACK_OF_DIAMOND);

                break;

            case eID.GIVE_REWARD_GEM_TIMEATTACK:
                OnEventSound(this.gameObject, eID.SND_LEVEL_UP);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.GIVE_REWARD_GEM_TIMEATTACK);
                break;

            case eID.GIVE_REWARD_GOLD_TIMEATTACK:
                OnEventSound(this.gameObject, eID.SND_LEVEL_UP);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.GIVE_REWARD_GOLD_TIMEATTACK);

                break;

            case eID.MOVE_TO_PORTAL:
                m_bPlayerDead = false;
                break;

            // Ignored once the game has ended, so only the first victory message starts the scene.
            case eID.PVP_VICTORY_STAGE:
                if (SingltonBase<DHGlobal>.Instance.g_GameState == GameState.ONGAME_END)
                    return;
                StartCoroutine("OnPvPVictoryScene");
                break;

            case eID.MONSTER_PUASE:
                if (OnEventEnemy != null && OnEventEnemy.GetInvocationList().Length > 0)
                {
                    OnEventEnemy(this.gameObject, eID.MONSTER_PUASE);
                }
                break;
            // Resuming monsters reuses the REVIVAL_PLAYER_INGAME id for enemy listeners.
            case eID.MONSTER_RESUME:
                if (OnEventEnemy != null && OnEventEnemy.GetInvocationList().Length > 0)
                {
                    OnEventEnemy(this.gameObject, eID.REVIVAL_PLAYER_INGAME);
                }
                break;

            case eID.MOVE_NEXT_STAGE_EXPLORE:
                OnEventSound(this.gameObject, eID.SND_LEVEL_UP);
                OnEventBtnToUIManager(this.gameObject, eID.MOVE_NEXT_STAGE_EXPLORE);
                break;
            case eID.VICTORY_STAGE:
                if (SingltonBase<DHGlobal>.Instance.g_GameState == GameState.ONGAME_END)
                    return;
                StartCoroutine("OnVictoryScene");
                break;

            // The boss stage's final talk has ended, so the result countdown starts.
            case eID.BOSS_STAGE_TALK_LAST_END:
                StartCoroutine("GameVictoryResult");
                break;

            // Player death. It dismounts first so the body is no longer parented to the pet, posts
            // -100 gold, clears input and whirlwind state, marks the player dead and plays the
            // death effects. The mode then decides the outcome.
            case eID.PLAYER_DIE:
                if (SingltonBase<DHGlobal>.Instance.g_bRiderOn == true)
                {
                    OnEventBtnToUIManager(this.gameObject, eID.RIDER_MODE_OFF);
                    Rider_Off();
                }

                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPlayerGoldCoin", -100);

                SetNextState(PlayerState.NONE, 1);
                SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;

                m_bPressButton = false;
                
                m_bPlayerDead = true;

                OnEventSound(this.gameObject, eID.PLAYER_DIE);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.PLAYER_DIE);
                OnEventBtnToUIManager(this.gameObject, eID.PLAYER_DIE);

                DungeonDLL.DHNotificationCenter.instance.PostNotification("MessageToPet", (eID)eID.PLAYER_DIE);


                OnCurrentAnimPlay().SetAllDirectState(StateAnim.DIE, AnimationID.DIE);


                // PvP replays the death animation for 2 s and resets the win streak stored under
                // pvp_<index>_wins_streak. Raid, time attack and explore record the attempt. All
                // other modes mark the game over, tell enemies and zoom in.
                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
                {
                    StartCoroutine("PlayerDieAgain");
                    TPlayerPrefs.SetInt("pvp_" + (int)DHGlobal.g_CurrentPlayerIndex + "_wins_streak", 0);
                }
                else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
                {
                    DHMissionManager.TrySingleBossMode();
                }
                else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                {
                    DHMissionManager.TryTimeAttackMode();
                }
                else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
                {
                    DHMissionManager.TryExploreMode();
                }
                else
                {
                    OnCurrentAnimPlay().SetGameOver(true);

                    if (OnEventEnemy != null && OnEventEnemy.GetInvocationList().Length > 0)
                    {
                        OnEventEnemy(this.gameObject, eID.PLAYER_DIE);
                    }

                    DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_OVER_ZOOMIN);
                }



                break;

            // Boss intro. Both paths hold the BOSS_SHOW_WAITING state, but only manual play starts
            // OnBossShowState to keep the player idle and still.
            case eID.BOSSBATTLE_TO_UI:

                if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == false)
                {

                    SetNextState(PlayerState.BOSS_SHOW_WAITING, 1);
                    StartCoroutine("OnBossShowState");
                }
                else
                {
                    SetNextState(PlayerState.BOSS_SHOW_WAITING, 1);
                }

                SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;

                m_bPressButton = false;

                if (OnEventEnemy != null && OnEventEnemy.GetInvocationList().Length > 0)
                {
                    OnEventEnemy(this.gameObject, eID.BOSSBATTLE_TO_UI);
                }

                break;

            // Back to play after the boss intro. It clears bStart_working so START_WORKING_STATE
            // can run again, drops to the NONE states and switches to the joystick controller.
            case eID.BOSSBATTLE_TO_GAME:
                bStart_working = false;
                SetNextState(PlayerState.NONE, 4);
                SemiAI_SetNextState(Semi_PlayerState.SEMIAI_NONE);

                DeAttachTouchController();

                if (OnEventEnemy != null && OnEventEnemy.GetInvocationList() != null)
                {
                    if (OnEventEnemy.GetInvocationList().Length > 0)
                    {
                        OnEventEnemy(this.gameObject, eID.BOSSBATTLE_TO_GAME);
                    }
                }
                break;
            // Attack ids raised from animation are forwarded to the camera with the player as
            // sender.
            case eID.ATTACK_RIGHT_LEFT_COMBO:
            case eID.ATTACK_HOR_RIGHT:
            case eID.ATTACK_HOR_LEFT_HAND:
            case eID.ATTACK_BACK_TO_FRONT_COMBO:
                onEventCamera(Target_CurrentPlayer.gameObject, IneID);
                break;

            case eID.ATTACK_DEFAULT_SWING_SND:
                OnEventSound(this.gameObject, eID.ATTACK_HOR_RIGHT);
                break;

            case eID.PLAYER_SHOUT:
                StartCoroutine("OnGameRadyEnd");
                break;

            // Step ids start movement coroutines by name; MOVE_FRONT_STOP stops OnFrontMove by the
            // same name.
            case eID.MOVE_FRONT:
                StartCoroutine("OnFrontMove", true);
                break;

            case eID.FRONT_MOVE_SPEEDUP:
                StartCoroutine("OnCheckFrontEnemy");
                break;

            case eID.MOVE_FRONT_TO_BACK:
                StartCoroutine("OnMoveFrontToBack");
                break;

            case eID.MOVE_FRONT_STOP:
                StopCoroutine("OnFrontMove");
                break;

            // Whirlwind end raised from the animation side: idle, whirlwind flag cleared, movement
            // reset.
            case eID.ATTACK_WHIRL_WIND_END:
                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
                SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;
                ResetPos();
                break;

            case eID.SET_STATND_FOR_TUTORIAL:
                StartCoroutine("OnSetStand");
                break;

            case eID.SET_RUN_AND_STATND:
                StartCoroutine("OnSetRunAndStand");
                break;
            case eID.ATTACK_SECOND_SKILL:
            case eID.SKILL_SHAKE_EVENT_WOKRING:
                onEventCamera(this.gameObject, eID.SKILL_SHAKE_EVENT_WOKRING);
                break;

            // The joystick is also released only while auto-walking in town toward the item shop.
            case eID.WANT_TO_SHOP:
            case eID.WANT_TO_GACHA:
                if(SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget == true)
                {
                    if(SingltonBase<DHGlobal>.Instance.m_eTownPos == TOWN_POS.ITEM_SHOP)
                    {
                        OnPressKeyRelese();
                    }
                }

                OnEventSound(this.gameObject, eID.UPDATEA_MYASSET);
                break;

            case eID.WANT_TO_INVENTORY:
                OnEventSound(this.gameObject, eID.SND_OPEN_BOX);
                OnPressKeyRelese();
                break;

            case eID.OPEN_GACHA_POPUP:
                OnEventSound(this.gameObject, eID.SND_LEVEL_UP);
                OnPressKeyRelese();
                break;

            case eID.UNLIMITED_MODE_START:
                m_bCheckAutoMode_Unlimit = true;
                break;

            // Ends unlimited mode. It hides the aura, removes invincibility and shrinks back
            // through BodyScale(false), which also clears m_bScaleTwice.
            case eID.UNLIMINTED_MODE_END:
                m_bCheckAutoMode_Unlimit = false;
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_PlaneFxManager.
                    GetComponent<DHPlaneFXManager>().m_objUnlimitMode.SetActive(false);

                SingltonBase<DHGlobal>.Instance.m_bInvincibleState = false;
                OnEventSound(this.gameObject, eID.UNLIMINTED_MODE_END);
                StartCoroutine("BodyScale", false);

                break;

            // Shutting a barricade lets CHECK_ENEMY_REST_OF_EXIST_STATE stop waiting.
            case eID.SHUTDOWN_BARICATE:
                OnEventSound(this.gameObject, eID.GET_ITEM_INGAME);
                m_bBarricateShotdown = true;
                break;
            case eID.SOUND_REUME:
                OnEventSound(this.gameObject, eID.SOUND_REUME);
                break;
            case eID.CRACK_OF_TIME_COUNT:
                OnEventSound(this.gameObject, eID.SND_LEVEL_UP);
                break;

            case eID.MISSIONT_CLOSE:
                SingltonBase<DHGlobal>.Instance.g_bHideChatWindow = false;
                OnEventSound(this.gameObject, eID.UPDATEA_MYASSET);
                OnEventBtnToUIManager(this.gameObject, eID.MISSIONT_CLOSE);
                m_bPressJoystic = false;

                break;

            case eID.MISSSION_OPEN:
                // The first open message after m_bJustBackOut is set is consumed without effect.
                if (DHGlobal.m_bJustBackOut == true)
                    {
                    DHGlobal.m_bJustBackOut = false; // 딜레이 시간이 너무 짧아 그 시간 동안 처리되지 않는 이벤트 메시지를 중복적으로 수신하는 문제
                    return;
                    }

                SingltonBase<DHGlobal>.Instance.g_bHideChatWindow = true;
                OnEventSound(this.gameObject, eID.UPDATEA_MYASSET);
                OnEventBtnToUIManager(this.gameObject, eID.MISSSION_OPEN);
                OnPressKeyRelese();
                break;

            // Portal, world map, mail and chat popups open the same way as missions: hide chat
            // where relevant, play a sound, tell the UI and release the joystick. Their close
            // cases skip the release.
            case eID.PORTAL_GAME_OPEN:
                SingltonBase<DHGlobal>.Instance.g_bHideChatWindow = true;
                OnEventSound(this.gameObject, eID.SND_LEVEL_UP);
                OnEventBtnToUIManager(this.gameObject, eID.PORTAL_GAME_OPEN);
                OnPressKeyRelese();
                break;

            case eID.PROTAL_GAME_CLOSE:
                SingltonBase<DHGlobal>.Instance.g_bHideChatWindow = false;
                OnEventSound(this.gameObject, eID.UPDATEA_MYASSET);
                OnEventBtnToUIManager(this.gameObject, eID.PROTAL_GAME_CLOSE);
                break;

            case eID.WORLDMAP_POPUP_OPEN:
                OnEventSound(this.gameObject, eID.UPDATEA_MYASSET);
                OnEventBtnToUIManager(this.gameObject, eID.WORLDMAP_POPUP_OPEN);
                OnPressKeyRelese();
                break;

            case eID.UPDATEA_MYASSET:
                OnEventSound(this.gameObject, eID.UPDATEA_MYASSET);
                OnEventBtnToUIManager(this.gameObject, eID.UPDATEA_MYASSET);
                break;

            case eID.MAIL_BOX_OPEN:
                SingltonBase<DHGlobal>.Instance.g_bHideChatWindow = true;
                OnEventSound(this.gameObject, eID.UPDATEA_MYASSET);
                OnEventBtnToUIManager(this.gameObject, eID.MAIL_BOX_OPEN);
                OnPressKeyRelese();
                break;

            case eID.MAIL_BOX_CLOSE:
                SingltonBase<DHGlobal>.Instance.g_bHideChatWindow = false;
                OnEventSound(this.gameObject, eID.UPDATEA_MYASSET);
                OnEventBtnToUIManager(this.gameObject, eID.MAIL_BOX_CLOSE);

                break;

            case eID.CHAT_CLOSE:
                SingltonBase<DHGlobal>.Instance.m_bChatOn = false;
                OnEventSound(this.gameObject, eID.UPDATEA_MYASSET);
                OnEventBtnToUIManager(this.gameObject, eID.CHAT_CLOSE);
                break;

            case eID.CHAT_OPEN:
                SingltonBase<DHGlobal>.Instance.m_bChatOn = true;
                OnEventSound(this.gameObject, eID.UPDATEA_MYASSET);
                OnEventBtnToUIManager(this.gameObject, eID.CHAT_OPEN);
                OnPressKeyRelese();
                break;

            // Upgrades the pet only when one has been found.
            case eID.PET_UPGRADE_LEVEL_UP:
                if (m_tranPetRider != null)
                {
                    m_tranPetRider.GetComponent<PetAIBase>().PetUpGrade();
                }
                break;

            case eID.SND_OPEN_BOX:
                OnEventSound(this.gameObject, eID.SND_OPEN_BOX);

                break;
            case eID.SND_SHOW_GOLD:
                OnEventSound(this.gameObject, eID.SND_SHOW_GOLD);

                break;
            case eID.SND_BROKEN_BOX:
                OnEventSound(this.gameObject, eID.SND_BROKEN_BOX);

                break;
            case eID.SND_BROKEN_JUG:
                OnEventSound(this.gameObject, eID.SND_BROKEN_JUG);

                break;

            case eID.GOING_TO_DIE:
                onEventCamera(this.gameObject, eID.GOING_TO_DIE);
                break;

            case eID.EXPLORE_BOSS_APEAR:
                onEventCamera(this.gameObject, eID.EXPLORE_BOSS_APEAR);
                break;

            case eID.RECOVER_FROM_DIE:
                onEventCamera(this.gameObject, eID.RECOVER_FROM_DIE);
                break;

            case eID.FX_ROLL_ATTACK_SKILL:
                break;

            case eID.SND_POTION:
                OnEventSound(this.gameObject, eID.SND_POTION);
                break;

            // Remaining-enemy replies read by CHECK_ENEMY_REST_OF_EXIST_STATE.
            case eID.SOME_ENEMY_LEFT:
                m_bEnemyExist = true;
                break;
            case eID.CLEAR_ALL_AREA:
                m_bEnemyExist = false;
                break;
            // Revival granted by message, which starts DHGlobal's OnNetwork_Ads(6). Unlike the
            // button path in OnButtonControl, no gems are charged. Time scale returns to 1 if it
            // was slowed, abilities are recomputed, and enemies, pet, camera, UI and the player
            // itself are told.
            case eID.REVIVAL_PLAYER_INGAME:

                if (Time.timeScale < 1)
                {
                    Time.timeScale = 1f;
                }
                TPlayerPrefs.SetBool("Revival", true);

                StartCoroutine(SingltonBase<DHGlobal>.Instance.OnNetwork_Ads(6));
                OnCurrentAnimPlay().SetGameOver(false);

                m_bPlayerDead = false;

                ResetAbility();

                if (OnEventEnemy != null && OnEventEnemy.GetInvocationList() != null)
                {
                    if (OnEventEnemy.GetInvocationList().Length > 0)
                    {
                        OnEventEnemy(this.gameObject, eID.REVIVAL_PLAYER_INGAME);
                    }
                    else
                    {
                        Debug.LogError("OnEventEnemy.GetInvocationList().Length:" + OnEventEnemy.GetInvocationList().Length);
                    }
                }

                OnEventSound(this.gameObject, eID.REVIVAL_PLAYER_INGAME);
                OnEventBtnToUIManager(this.gameObject, eID.REVIVAL_PLAYER_INGAME);

                DungeonDLL.DHNotificationCenter.instance.PostNotification("MessageToPet", (eID)eID.REVIVAL_PLAYER_INGAME);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.REVIVAL_PLAYER_INGAME);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RECOVER_FROM_DIE);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.REVIVAL_PLAYER_INGAME);

                            // Re-attaching the chosen controller clears press flags and, under
                            // auto mode, restarts the auto state machine.
                            if ((int)SingltonBase<DHGlobal>.Instance.g_SelectedControler == 0)
                            {
                                DeAttachTouchController();
                            }
                            else
                            {
                                AttachTouchController();
                            }

                OnCurrentAnimPlay().OnRevival();
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().OnRevivalBlink();

                break;
        }

    }

    /// <summary>
    /// PvP death pose. For 2 s, any frame where DIE is not playing restarts it; then the game is
    /// marked over.
    /// </summary>
    IEnumerator PlayerDieAgain()
    {
        float fTime = Time.time + 2f;
        OnEventSound(this.gameObject, eID.PLAYER_DIE);
        while ((fTime - Time.time) > 0)
        {
            if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.DIE) == false)
            {
                OnCurrentAnimPlay().StopAnimation();
                OnCurrentAnimPlay().SuperAnimatoinNextState(StateAnim.DIE, AnimationID.DIE);
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }

        OnCurrentAnimPlay().SetGameOver(true);
    }

    /// <summary>
    /// Dashes forward unless an enemy is already close. A ray from 0.1 above the feet, along the
    /// horizontal facing times 10 with a 0.1 upward tilt, checks 20 units ahead. IEMoveFront runs
    /// unless the hit is an enemy within squared distance 4, which is 2 units.
    /// </summary>
    IEnumerator OnMoveFrontToBack()
    {
        Vector3 fwd = Target_CurrentPlayer.transform.TransformDirection(Vector3.forward);

        yield return new WaitForEndOfFrame();

        RaycastHit FrontHit;
        if (Physics.Raycast(Target_CurrentPlayer.transform.position + new Vector3(0, 0.1f, 0),
            new Vector3(0, 0.1f, 0) + new Vector3(fwd.x, 0, fwd.z) * 10f, out FrontHit, 20f))
        {
            if (FrontHit.collider.tag.Equals("enemy"))
            {
                Transform InEnemyTarget = FrontHit.collider.transform;

                float distance = (InEnemyTarget.position - Target_CurrentPlayer.position).sqrMagnitude;

                if (distance > 4f)
                {
                    StartCoroutine("IEMoveFront");
                }
            }
            else
            {
                StartCoroutine("IEMoveFront");
            }
        }
        else
        {
            StartCoroutine("IEMoveFront");
        }
    }

    /// <summary>
    /// Decelerating forward push lasting 0.3 s. The speed is Lerp(5, -10, elapsed), falling from 5
    /// to 0.5 units/s at 0.3 s (3.5 at 0.1 s), so it never reverses. It only moves while the
    /// controller is enabled, and the controller is off while riding.
    /// </summary>
    IEnumerator IEMoveFront()
    {
        float fTime = Time.time + 0.3f;
        float ftd = 0;
        float flerp = 0;

        Vector3 movDir = Target_CurrentPlayer.position;

        while ((fTime - Time.time) > 0)
        {
            float a, c = 5f, d = -10f;
            ftd = a = ftd + Time.deltaTime;
            flerp = Mathf.Lerp(c, d, a);

            movDir = Target_CurrentPlayer.forward * flerp * Time.deltaTime;

            if (controller.enabled == true)
            {
                controller.Move(movDir);
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// With the joystick held, it scans for up to 0.5 s with the same forward ray, sets
    /// g_bSpeedupAttack while scanning, and starts the dash once an enemy is hit. Without it, it
    /// asks DHUtility.TurnToEnemyAndMoveUp for a target, passing 8. In both cases no dash starts
    /// while m_bOneMoveup is set.
    /// </summary>
    IEnumerator OnCheckFrontEnemy()
    {
        Transform m_enemyTarget = null;

        if (m_bPressJoystic == true)
        {
            bool bCheckEnemy = true;
            float ftimed = Time.time + 0.5f;
            SingltonBase<DHGlobal>.Instance.g_bSpeedupAttack = false;
            int iCount = 0;
            while (((ftimed - Time.time) > 0) && (bCheckEnemy == true))
            {
                Vector3 fwd = Target_CurrentPlayer.transform.TransformDirection(Vector3.forward);

                SingltonBase<DHGlobal>.Instance.g_bSpeedupAttack = true;
                RaycastHit FrontHit;
                if (Physics.Raycast(Target_CurrentPlayer.transform.position + new Vector3(0, 0.1f, 0),
                    new Vector3(0, 0.1f, 0) + new Vector3(fwd.x, 0, fwd.z) * 10f, out FrontHit, 20f))
                {
                    if (FrontHit.collider.tag.Equals("enemy"))
                    {
                        bCheckEnemy = false;
                        m_enemyTarget = FrontHit.collider.transform;

                        if (m_bOneMoveup == false)
                        {
                            StartCoroutine("OnFrontMoveBeforeFiveMeter", m_enemyTarget);
                        }
                    }

                    iCount++;
                    if (iCount > 3)
                    {
                        iCount = 0;
                    }

                }

                yield return new WaitForEndOfFrame();
            }

            SingltonBase<DHGlobal>.Instance.g_bSpeedupAttack = false;
        }
        else
        {
            m_enemyTarget = DHUtility.TurnToEnemyAndMoveUp(Target_CurrentPlayer.transform, 8);
            if (m_enemyTarget != null && !m_bOneMoveup)
            {
                StartCoroutine("OnFrontMoveBeforeFiveMeter", m_enemyTarget);
            }
        }

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// A synthetic joystick release. OnJoysticPlayer then idles the avatar and clears
    /// g_bAutoGotoTarget unless the player is dead; while riding, OnJoysticRiderPet idles the
    /// rider.
    /// </summary>
    void OnPressKeyRelese()
    {
        DHControl ioe = null;

        ioe = new DHControl();
        ioe.m_touch.bPress = false;
        OnJoysticControl(ioe);
    }

    /// <summary>
    /// Short scripted run. moveDirection keeps growing, so from rest the four moves are about 0.05,
    /// 0.15, 0.25 and 0.35 units forward, 0.8 in total, before the avatar idles and ResetPos runs.
    /// </summary>
    IEnumerator OnSetRunAndStand()
    {
        yield return new WaitForEndOfFrame();
        moveDirection += Target_CurrentPlayer.forward * 0.05f;
        controller.Move(moveDirection);

        yield return new WaitForEndOfFrame();


        // Auto mode is set to NONE before the scripted steps.
        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            SetNextState(PlayerState.NONE, 17);
        }

        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
        moveDirection += Target_CurrentPlayer.forward * 0.1f;
        controller.Move(moveDirection);

        yield return new WaitForEndOfFrame();
        moveDirection += Target_CurrentPlayer.forward * 0.1f;
        controller.Move(moveDirection);

        yield return new WaitForEndOfFrame();
        moveDirection += Target_CurrentPlayer.forward * 0.1f;
        controller.Move(moveDirection);

        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
        m_bPressButton = false;
        ResetPos();
    }

    /// <summary>
    /// Stands still after one frame: the auto state is set to NONE, the avatar idles, the press is
    /// cleared and movement is zeroed.
    /// </summary>
    IEnumerator OnSetStand()
    {
        yield return new WaitForEndOfFrame();

        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            SetNextState(PlayerState.NONE, 17);
        }

        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
        m_bPressButton = false;
        ResetPos();
    }

    /// <summary>
    /// Dash toward an enemy, using squared distances. It runs only when 2.5 &lt; d² ≤ 25 (≤ 8 in
    /// auto mode), roughly between 1.6 and 5 units (2.8 in auto), and adds speed-motion and a voice
    /// beyond d² = 4. It faces the target and moves for 0.5 s, stopping the push once d² ≤ 2.5.
    /// </summary>
    IEnumerator OnFrontMoveBeforeFiveMeter(Transform InEnemyTarget)
    {
        float distance = (InEnemyTarget.position - Target_CurrentPlayer.position).sqrMagnitude;
        SingltonBase<DHGlobal>.Instance.g_bSpeedupAttack = false;


        float fMaxDisgtance = 25f;

        if(SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            fMaxDisgtance = 8f;
        }

        // Casting InEnemyTarget to bool uses Unity's object test, which is false for a destroyed
        // target.
        if (distance > 2.5 
            && distance <= fMaxDisgtance && m_bOneMoveup == false && (bool)InEnemyTarget)
        {
            m_bOneMoveup = true;

            float fTime = Time.time + 0.5f;
            float fTimeDelay = 0;
            Vector3 movDir = Target_CurrentPlayer.position;
            Vector3 direction = InEnemyTarget.position - Target_CurrentPlayer.position;
            float angle = DHUtility.getAngle(0, 0, direction.x, direction.z);

            Target_CurrentPlayer.localRotation = Quaternion.Euler(0, angle, 0);

            if (distance > 4)
            {
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().OnSpeedMotionUp(true);
                OnEventSound(this.gameObject, eID.MALE_VOICE_ATTACK);

            }

            // PvP keeps a larger gap: the lerp target is d² minus 2 instead of d² minus 1.
            float fdis = 1f;
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
            {
                fdis = 2;
            }

            // fTimeDelay grows four times as fast as time, so the lerp reaches its full value
            // after 0.25 s. Example at d² = 16, outside PvP, with 0.02 s frames: the first frame
            // gives fTimeDelay 0.08, speed 0.08 × 15 = 1.2 and a step of 0.024 units. d² is
            // measured again each frame and feeds the next lerp.
            while (((fTime - Time.time) > 0))
            {
                fTimeDelay += Time.deltaTime * 4f;
                float moveLerpDistance = Mathf.Lerp(0f, distance - fdis, fTimeDelay);

                if (InEnemyTarget != null)
                {
                    SingltonBase<DHGlobal>.Instance.g_bSpeedupAttack = true;

                    movDir = Target_CurrentPlayer.forward * moveLerpDistance * Time.deltaTime;

                    distance = (InEnemyTarget.position - Target_CurrentPlayer.position).sqrMagnitude;

                    if (distance > 2.5f && controller.enabled == true)
                    {
                        controller.Move(movDir);
                    }
                }

                yield return new WaitForEndOfFrame();
                m_bOneMoveup = true;
            }

            // Clearing the dash lock lets the joystick move the player again.
            m_bOneMoveup = false;
            Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().OnSpeedMotionUp(false);

            yield return new WaitForEndOfFrame();
        }
        SingltonBase<DHGlobal>.Instance.g_bSpeedupAttack = false;
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Three-frame lunge toward the target that DHUtility.TurnToEnemyAndMoveUp returns when passed
    /// 5, only when d² &gt; 2. moveDirection accumulates, so from rest auto mode steps 0.15, 0.30
    /// and 0.45 units forward, and manual play steps 0.2, 0.35 and 0.5.
    /// </summary>
    IEnumerator OnFrontMove(bool bMove)
    {
        float distance = 0;
        Transform m_enemyTarget = DHUtility.TurnToEnemyAndMoveUp(Target_CurrentPlayer.transform, 5);

        if(m_enemyTarget != null)
        {
            distance = (m_enemyTarget.position - Target_CurrentPlayer.position).sqrMagnitude;
            
        }
        
        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            if((m_enemyTarget != null) && (distance > 2f))
            {
                moveDirection += Target_CurrentPlayer.forward * 0.15f;

                if (controller.enabled == true)
                {
                    controller.Move(moveDirection);
                }

                yield return new WaitForEndOfFrame();

                moveDirection += Target_CurrentPlayer.forward * 0.15f;

                if (controller.enabled == true)
                {
                    controller.Move(moveDirection);
                }

                yield return new WaitForEndOfFrame();

                moveDirection += Target_CurrentPlayer.forward * 0.15f;

                if (controller.enabled == true)
                {
                    controller.Move(moveDirection);
                }

                yield return new WaitForEndOfFrame();
            }
        }
        else
        {
            if ((m_enemyTarget != null) && (distance > 2f))
            {
                moveDirection += Target_CurrentPlayer.forward * 0.2f;

                if (controller.enabled == true)
                {
                    controller.Move(moveDirection);
                }

                yield return new WaitForEndOfFrame();

                moveDirection += Target_CurrentPlayer.forward * 0.15f;

                if (controller.enabled == true)
                {
                    controller.Move(moveDirection);
                }

                yield return new WaitForEndOfFrame();

                moveDirection += Target_CurrentPlayer.forward * 0.15f;

                if (controller.enabled == true)
                {
                    controller.Move(moveDirection);
                }
                yield return new WaitForEndOfFrame();
            }
        }
    }

    /// <summary>
    /// Leave from the pause menu. It marks the town tutorial preference, unpauses, calls
    /// AddRestOfMana_HP and tells the UI. Battlefield, raid, explore and time attack then go to the
    /// town; other modes go to the world map.
    /// </summary>
    void OnPauseGotoWorldMap()
    {
        if(!TPlayerPrefs.GetBool("tutor_town", false))
        {
            TPlayerPrefs.SetBool("tutor_town", true);
        }

        OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        UnPauseGame();
        SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
        OnEventBtnToUIManager(this.gameObject, eID.GOTO_WORLDMAP);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            MoveScene("DHTown_");
        }
        else
        {
            MoveScene("DHWorldMap");
        }
    }

    /// <summary>
    /// With m_bGraphicChange set, only the UI receives PAUSE_TO_GAME and time is not resumed.
    /// Otherwise the flags are cleared, chat is shown again and time resumes.
    /// </summary>
    void OnPauseToGame()
    {
        if(SingltonBase<DHGlobal>.Instance.m_bGraphicChange == true)
        {
            OnEventBtnToUIManager(this.gameObject, eID.PAUSE_TO_GAME);
        }
        else
        {
            SingltonBase<DHGlobal>.Instance.m_bGraphicChange = false;
            SingltonBase<DHGlobal>.Instance.m_bGameExit = false;


            SingltonBase<DHGlobal>.Instance.g_bHideChatWindow = false;
            OnEventSound(this.gameObject, eID.BUTTON_PRESS);
            UnPauseGame();

            OnEventBtnToUIManager(this.gameObject, eID.PAUSE_TO_GAME);
        }
    }

    /// <summary>
    /// Mount sequence. Auto mode is fully stopped and useAutoBefore set false; after a frame the
    /// rider UI and Rider_On run. For one second, the NONE state and the seated rotation are
    /// applied again every frame.
    /// </summary>
    IEnumerator IERider_ON()
    {
        SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING = false;
        TPlayerPrefs.SetBool("useAutoBefore", false);
        SetNextState(PlayerState.NONE, 12);
        m_bPressButton = false;
        m_bDoubleTap = false;
        StopCoroutine("OnAutoSkillWorking");
        OnEventBtnToUIManager(this.gameObject, eID.AUTO_ATTACK);

        yield return new WaitForEndOfFrame();

        OnEventBtnToUIManager(this.gameObject, eID.RIDER_MODE_ON);
        Rider_On();

        float fTime = Time.time + 1f;

        while ((fTime - Time.time) > 0)
        {
            SetNextState(PlayerState.NONE, 12);

            Target_CurrentPlayer.localRotation = Quaternion.Euler(0, 45, -180f);

            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// 인-게임 버튼중 액션을 할당해 준다.
    /// </summary>
    /// <param name="e"></param>
    public override void OnButtonControl(DHControl e)
    {

        switch (e.m_eID)
        {
            // Toggles riding on release, reviving the pet first if it is inactive.
            case eID.RIDER_MODE_ON:

                if (e.m_EventState == eEventState.RELEASE)
                {
                    if (m_tranPetRider.gameObject.activeInHierarchy == false)
                    {
                        RivalPet();
                    }


                    if (SingltonBase<DHGlobal>.Instance.g_bRiderOn == false)
                    {
                        StartCoroutine("IERider_ON");
                    }
                    else
                    {
                        OnEventBtnToUIManager(this.gameObject, eID.RIDER_MODE_OFF);
                        Rider_Off();
                    }
                }
                break;


            case eID.GOTO_CRACK_OF_TIME_LOBBY:
                if (e.m_EventState == eEventState.RELEASE)
                {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("CractOfTimeState", eID.GOTO_CRACK_OF_TIME_LOBBY);
                OnEventBtnToUIManager(this.gameObject, eID.GOTO_CRACK_OF_TIME_LOBBY);
                }
                break;

            case eID.MULTI_PUASE_MENU:
                if (e.m_EventState == eEventState.RELEASE)
                {
                    PauseGame();
                    OnEventBtnToUIManager(this.gameObject, eID.MULTI_PUASE_MENU);
                }
                break;

            // The multiplayer lobby exits follow the same pattern as OnGotoInventory: the null
            // check keeps the previous-scene value set.
            case eID.MULTI_GOTO_PVP_LOBBY:
                if (e.m_EventState == eEventState.RELEASE)
                {
                    UnPauseGame();
                    if (DHGlobal.m_LoadingSceneName == null)
                    {
                        DHGlobal.m_LoadingSceneName = "DHMultiPvPLobby";
                    }
                    DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
                    DHGlobal.m_LoadingSceneName = "DHMultiPvPLobby";
                    SceneManager.LoadScene("DHLoaderScene");
                }
                break;

            case eID.MULTI_GOTO_BOSSMODE_LOBBY:
                if (e.m_EventState == eEventState.RELEASE)
                {
                    UnPauseGame();
                    if (DHGlobal.m_LoadingSceneName == null)
                    {
                        DHGlobal.m_LoadingSceneName = "DHMultiPlayLobby";
                    }
                    DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
                    DHGlobal.m_LoadingSceneName = "DHMultiPlayLobby";
                    SceneManager.LoadScene("DHLoaderScene");
                }
                break;

            case eID.MULTI_GAME_RESUME:
                if (e.m_EventState == eEventState.RELEASE)
                {
                    UnPauseGame();
                    OnEventBtnToUIManager(this.gameObject, eID.MULTI_GAME_RESUME);
                }
                break;

            // Rotation input stays on for exactly as long as the button is held.
            case eID.ROTATE_BUTTON:
                isRotate = (e.m_EventState == eEventState.PRESS) ? true : false;
                break;

            // Manual skill buttons are ignored while auto attack runs with auto skills enabled.
            case eID.SKILL_4_COUNT_ATTACK:
                if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true
                    && SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking == true)
                    return;
                OnSkill_CountAttack(e);
                break;

            // Only the warrior and the archer have a base attack on this button; other classes do
            // nothing.
            case eID.ATTACK_HOR_RIGHT:
                switch(DHGlobal.g_CurrentPlayerIndex)
                {
                    case PLAYER.WARRIOR:
                        OnRight_Hand(e.m_EventState);
                        break;

                    case PLAYER.FEMALE_ARCHER:
                        OnBaseFemaleArcherShot(e.m_EventState);
                        break;
                }
                break;
            // The jump attack exists only for the warrior.
            case eID.SKILL_6_JUMPATTACK:

                switch (DHGlobal.g_CurrentPlayerIndex)
                {
                    case PLAYER.WARRIOR:
                        OnJumpAttackSkill6(e.m_EventState);
                        break;

                    case PLAYER.FEMALE_ARCHER:

                        break;
                }

                break;
            case eID.ATTACK_HOR_LEFT_HAND:
                OnFemaleSwordAttackBase(e.m_EventState);
                break;

            case eID.ATTACK_SD_DASH_SKILL:
                if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true
                    && SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking == true)
                    return;
                OnShieldDash(e);
                break;
            case eID.ATTACK_WHIRL_WIND:

                switch (DHGlobal.g_CurrentPlayerIndex)
                {
                    case PLAYER.WARRIOR:

                        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true
                            && SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking == true)
                            return;
                        OnWhirlWind(e);

                        break;

                    case PLAYER.FEMALE_ARCHER:

                        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true
                            && SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking == true)
                            return;
                        OnWhirlWind_femaleArcher(e);

                        break;
                }

                break;

            case eID.ATTACK_SECOND_SKILL:

                if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true
                    && SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking == true)
                    return;


                switch (DHGlobal.g_CurrentPlayerIndex)
                {
                    case PLAYER.WARRIOR:
                        OnSecondSkill(e);
                        break;

                    case PLAYER.FEMALE_ARCHER:
                        OnSecondSkill_Sky(e);
                        break;
                }

                break;

            case eID.SKILL_POWER_SPEED_MOVE:

                if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true
                    && SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking == true)
                    return;

                OnPowerSpeedMoveUp(e);
                break;

            // The pause is applied 0.5 s later by IEPuaseGame. UnPauseGame stops that coroutine,
            // so resuming within 0.5 s cancels the pause.
            case eID.GAME_TO_PAUSE:
                if (e.m_EventState == eEventState.RELEASE)
                {
                    SingltonBase<DHGlobal>.Instance.g_bHideChatWindow = true;
                    OnEventSound(this.gameObject, eID.BUTTON_PRESS);
                    StartCoroutine("IEPuaseGame");
                    
                    OnEventBtnToUIManager(this.gameObject, eID.GAME_TO_PAUSE);
                }

                break;

            case eID.PAUSE_TO_GAME:
                if (e.m_EventState == eEventState.RELEASE)
                {
                    OnPauseToGame();
                }
                break;

            // Flips the stored BGM preference on press. A missing value counts as false, so the
            // first press turns it on.
            case eID.FX_BG_ON_OFF:
                if (e.m_EventState == eEventState.PRESS)
                {
                    if (TPlayerPrefs.GetBool("ON_SND_BGM", false) == true)
                    {
                        TPlayerPrefs.SetBool("ON_SND_BGM", false);
                    }
                    else
                    {
                        TPlayerPrefs.SetBool("ON_SND_BGM", true);
                    }
                    OnEventSound(this.gameObject, eID.FX_BG_ON_OFF);
                    OnEventBtnToUIManager(this.gameObject, eID.FX_BG_ON_OFF);
                }
                break;

            // Same toggle for the effect-sound preference ON_SND_EF.
            case eID.FX_EF_ON_OFF:
                if (e.m_EventState == eEventState.PRESS)
                {
                    Debug.Log("TPlayerPrefs.GetBoolON_SND_E :" + TPlayerPrefs.GetBool("ON_SND_EF", false));
                    if (TPlayerPrefs.GetBool("ON_SND_EF", false) == true)
                    {
                        TPlayerPrefs.SetBool("ON_SND_EF", false);
                    }
                    else
                    {
                        TPlayerPrefs.SetBool("ON_SND_EF", true);
                    }
                    OnEventSound(this.gameObject, eID.FX_EF_ON_OFF);
                    OnEventBtnToUIManager(this.gameObject, eID.FX_EF_ON_OFF);
                }
                break;

            case eID.GOTO_WORLDMAP:
                if (e.m_EventState == eEventState.RELEASE)
                {
                    OnPauseGotoWorldMap();
                }
                break;

            case eID.WANT_TO_GACHA_OUTSIDE:
                if (e.m_EventState == eEventState.RELEASE)
                {
                    OnEventSound(this.gameObject, eID.BUTTON_PRESS);
                    OnEventBtnToUIManager(this.gameObject, eID.WANT_TO_GACHA_OUTSIDE);
                }
                break;

            // GAME_AGAIN acts on release; the dungeon and field moves act on press after
            // unpausing.
            case eID.GAME_AGAIN:
                if (e.m_EventState == eEventState.RELEASE)
                {
                    MoveScene("FZMainMenu");
                }
                break;
            case eID.MOVE_TO_DUNGEON:
                if (e.m_EventState == eEventState.PRESS)
                {
                    UnPauseGame();
                    MoveScene("FZDungeon");
                }
                break;
            case eID.MOVE_TO_FIELD:
                if (e.m_EventState == eEventState.PRESS)
                {
                    UnPauseGame();
                    MoveScene("FZField");
                }
                break;

            case eID.MONSTER_GAUGE:
                break;

            // Acts only on release. The town uses MoveDirectScene, which records the active scene
            // as previous; other scenes use MoveScene, which records the last loading target.
            // m_BackToSceneName is set to DHTown_ or DHWorldMap before the move.
            case eID.WANT_TO_INVENTORY:
                if (e.m_EventState != eEventState.RELEASE)
                    break;
                UnPauseGame();
                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
                {
                    DHGlobal.m_BackToSceneName = "DHTown_";
                    MoveDirectScene("DHInventoryScene");
                }
                else
                {
                    DHGlobal.m_BackToSceneName = "DHWorldMap";
                    MoveScene("DHInventoryScene");
                }

                break;

            // Shop buttons choose the shop tab. Outside the town, EndGameResult runs first, so
            // -100 gold is posted and experience saved before leaving.
            case eID.GOTO_ITEMSHOP_DEFAULT:
                SingltonBase<DHGlobal>.Instance.g_ItemShop_Type = ITEM_SHOP_TYPE.RECHARGE;
                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
                {
                    MoveDirectScene("DHItemShop");
                }
                else
                {
                    EndGameResult();
                    MoveScene("DHItemShop");
                }
                break;
            case eID.GOTO_ITEMSHOP_ETC:
                SingltonBase<DHGlobal>.Instance.g_ItemShop_Type = ITEM_SHOP_TYPE.ETC;
                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
                {
                    MoveDirectScene("DHItemShop");
                }
                else
                {
                    EndGameResult();
                    MoveScene("DHItemShop");
                }
  
                break;
            case eID.GOTO_ITEMSHOP_GEM:
                SingltonBase<DHGlobal>.Instance.g_ItemShop_Type = ITEM_SHOP_TYPE.GEM;
                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
                {
                    MoveDirectScene("DHItemShop");
                }
                else
                {
                    EndGameResult();
                    MoveScene("DHItemShop");
                }
  
                break;
            case eID.GOTO_ITEMSHOP_GOLD:
                SingltonBase<DHGlobal>.Instance.g_ItemShop_Type = ITEM_SHOP_TYPE.GOLD;
                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
                {
                    MoveDirectScene("DHItemShop");
                }
                else
                {
                    EndGameResult();
                    MoveScene("DHItemShop");
                }
        
                break;

            // Paid revival on release, costing 2 gems. With fewer, the UI shows LESS_DIAMOND and
            // nothing else happens. For example, 5 gems become 3, and the checkgem counter drops
            // by 2 as well.
            case eID.REVIVAL_PLAYER_INGAME:

                if (e.m_EventState == eEventState.RELEASE)
                {

                    if (Time.timeScale < 1)
                    {
                        Time.timeScale = 1f;
                    }

                    int iGetRhyB = TPlayerPrefs.GetEncryptGem();

                    if (iGetRhyB < 2)
                    {
                        OnEventBtnToUIManager(this.gameObject, eID.LESS_DIAMOND);
                        return;
                    }

                    iGetRhyB -= 2;

                    TPlayerPrefs.SetEncryptGem(iGetRhyB);
                    int checkgem = TPlayerPrefs.GetInt("checkgem", 0);
                    int temp = checkgem - 2;
                    TPlayerPrefs.SetInt("checkgem", temp);

                    TPlayerPrefs.SetBool("Revival", true);
                    OnCurrentAnimPlay().SetGameOver(false);

                    m_bPlayerDead = false;

                    ResetAbility();

                    // With no enemy left, nothing is subscribed to OnEventEnemy.
                    if (OnEventEnemy != null && OnEventEnemy.GetInvocationList().Length > 0)
                    {
                        OnEventEnemy(this.gameObject, eID.REVIVAL_PLAYER_INGAME);
                    }


                    OnEventSound(this.gameObject, eID.REVIVAL_PLAYER_INGAME);
                    OnEventBtnToUIManager(this.gameObject, eID.REVIVAL_PLAYER_INGAME);

                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MessageToPet", (eID)eID.REVIVAL_PLAYER_INGAME);
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.REVIVAL_PLAYER_INGAME);
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RECOVER_FROM_DIE);
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.REVIVAL_PLAYER_INGAME);


                            if ((int)SingltonBase<DHGlobal>.Instance.g_SelectedControler == 0)
                            {
                                DeAttachTouchController();
                            }
                            else
                            {
                                AttachTouchController();
                            }

                    OnCurrentAnimPlay().OnRevival();
                    Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().OnRevivalBlink();
                }

                break;

            case eID.SHOW_MYBAG:
                if (e.m_EventState == eEventState.RELEASE)
                {
                    OnEventBtnToUIManager(this.gameObject, eID.SHOW_MYBAG);
                }
                break;
            // Restarts by loading the active scene again through the loader.
            case eID.RESTART_GAME:
                string CurrentScene = SceneManager.GetActiveScene().name;
                if (e.m_EventState == eEventState.RELEASE)
                {
                    MoveScene(CurrentScene);
                }
                break;
            // Survival returns to the multiplayer lobby. Battlefield calls AddRestOfMana_HP and
            // EndGameResult and goes to the town. Every other mode does the same but goes to the
            // world map.
            case eID.GOTO_MENU:
                if (e.m_EventState == eEventState.RELEASE)
                {
                    if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SURVIVAL)
                    {
                        MoveScene("DHMultiPlayLobby");
                    }
                    else if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
                    {
                        SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
                        EndGameResult();
                        MoveScene("DHTown_");
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
                        EndGameResult();
                        MoveScene("DHWorldMap");
                    }
                }

                break;

            case eID.VICTORY_STAGE:
                break;

            case eID.SELECTED_CONTROLER:
                OnEventBtnToUIManager(this.gameObject, eID.SELECTED_CONTROLER);
                break;

            // The joystick and touch switches rewrite the stored preference and notify the UI
            // themselves, before this second UI notice.
            case eID.SELECTED_JOYSTIC:
                DeAttachTouchController();
                OnEventBtnToUIManager(this.gameObject, eID.SELECTED_JOYSTIC);

                break;

            case eID.SELECTED_TOUCH:
                AttachTouchController();
                OnEventBtnToUIManager(this.gameObject, eID.SELECTED_TOUCH);
                break;

            case eID.CONTROL_TO_PUASE_MENU:
                OnEventBtnToUIManager(this.gameObject, eID.CONTROL_TO_PUASE_MENU);
                break;

            // Auto attack toggles on press. Turning it on clears states, starts START_WORKING and
            // the auto-skill loop, and records useAutoBefore. Turning it off stops the loop and
            // idles the avatar unless a whirlwind is spinning.
            case eID.AUTO_ATTACK:
                if (e.m_EventState == eEventState.PRESS)
                {
                    SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING = !SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING;

                    if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
                    {
                        SetNextState(PlayerState.NONE, 4);
                        SemiAI_SetNextState(Semi_PlayerState.SEMIAI_NONE);
                        SetNextState(PlayerState.START_WORKING, 0);
                        NextState();
                        StartCoroutine("OnAutoSkillWorking");

                        TPlayerPrefs.SetBool("useAutoBefore", true);

                    }
                    else
                    {
                        TPlayerPrefs.SetBool("useAutoBefore", false);
                        SetNextState(PlayerState.NONE, 12);
                        m_bPressButton = false;
                        m_bDoubleTap = false;
                        StopCoroutine("OnAutoSkillWorking");
                        if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == false)
                        {
                            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
                        }
                    }


                    OnEventBtnToUIManager(this.gameObject, eID.AUTO_ATTACK);
                }
                break;

            case eID.UNLIMITED_MODE_START:

                if (e.m_EventState == eEventState.RELEASE)
                {
                    OnUnLimitModeStart();
                }

                break;

                // The pet store opens only when the stored level p_lv_<character index> is at
                // least 5; otherwise the popup closes with a sound. The value is read on press
                // too, but only used on release.
                case eID.GOTO_PETSTORE:
                    ObscuredInt iSelectedIndex = (ObscuredInt)ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
                    if (e.m_EventState == eEventState.RELEASE)
                    {
                    if(iSelectedIndex >= 5)
                        {
                        MoveDirectScene("BWPetStoreScene");
                        }
                        else
                        {
                        OnEventSound(this.gameObject, eID.UPDATEA_MYASSET);
                        OnEventBtnToUIManager(this.gameObject, eID.PETSTORE_POPUP_CLOSE );
                        }
                }
                    break;

            // Full reset on release. It deletes every stored preference, empties all nine
            // acquired-slot lists and resets DHGlobal and pet data.
            case eID.RESET_DATA:

                if(e.m_EventState == eEventState.RELEASE)
                {
                    int nPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
                    TPlayerPrefs.DeleteAll();

                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Clear();
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Clear();
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Clear();
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Clear();
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Clear();
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Clear();
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Clear();
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Clear();

                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Clear();

                    SingltonBase<DHGlobal>.Instance.RestUpdate();
                    SingltonBase<DHGlobal>.Instance.ResetPetData();
                }

                break;
        }
    }

    /// <summary>
    /// Starts unlimited mode: UI, sound, aura effect, invincibility, and the growth animation in
    /// BodyScale(true).
    /// </summary>
    void OnUnLimitModeStart()
    {
        OnEventBtnToUIManager(this.gameObject, eID.UNLIMITED_MODE_START);
        OnEventSound(this.gameObject, eID.UNLIMITED_MODE_START);

        Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_PlaneFxManager.
            GetComponent<DHPlaneFXManager>().m_objUnlimitMode.SetActive(true);

        SingltonBase<DHGlobal>.Instance.m_bInvincibleState = true;
        StartCoroutine("BodyScale", true);
    }

    /// <summary>
    /// Unlimited-mode visual. With true, after one frame it posts scale, heat and zoom events,
    /// shouts, turns on the shader and grows a shouting clone. The clone's scale is Lerp(1, 4, 2 ×
    /// elapsed), 2.5 at 0.25 s and 4 at 0.5 s, after which it is destroyed and m_bSkillTwoWorking
    /// is held while the shout plays. With false, it turns the shader off and clears m_bScaleTwice.
    /// </summary>
    IEnumerator BodyScale(bool ScaleExtend)
    {

        yield return new WaitForEndOfFrame();

        float fTime = Time.time + 0.5f;
        float ft = 0;
        float fScale = 0;

        if(ScaleExtend == true)
        {
            DHNotificationCenter.instance.PostNotification("OnSKillWorking", (object)eID.SCALE_OUT);
            DHNotificationCenter.instance.PostNotification("OnStartHeat", (object)eID.HEAT_WAVE_TREMOR);
            DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.READY_ZOOM_OUT);
            OnCurrentAnimPlay().SetDirectState(StateAnim.SHOUT, AnimationID.SHOUT,false);

            Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().OnStartUnlimodeShader(true);
            GameObject InplayerClone = (GameObject)Instantiate(Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_PlayerClone,
                                                     Target_CurrentPlayer.position,
                                                     Target_CurrentPlayer.rotation);

            InplayerClone.transform.parent = Target_CurrentPlayer.parent;
            InplayerClone.transform.localScale = Target_CurrentPlayer.localScale;
            
            // The clone's Shout clip starts 0.5 s in, at normal speed.
            InplayerClone.GetComponent<DHPlayerCloneMg>().m_animation.Play("Shout");
            InplayerClone.GetComponent<DHPlayerCloneMg>().m_animation["Shout"].time = 0.5f;
            InplayerClone.GetComponent<DHPlayerCloneMg>().m_animation["Shout"].speed = 1f;

            GameObject obj = (GameObject)Instantiate(m_DungueonManager.m_PoolManager.GetObjectList(eID.FX_SOUTING),
               Target_CurrentPlayer.localPosition + new Vector3(0, 2f, 0),
              Quaternion.identity);
            obj.SetActive(true);


            InplayerClone.transform.parent = InplayerClone.transform.parent;

            while ((fTime - Time.time) > 0)
            {
                float a, c = 1f, d = 4f;

                ft = a = ft + Time.deltaTime * 2;
                fScale = Mathf.Lerp(c, d, a);
                InplayerClone.transform.localScale = new Vector3(fScale, fScale, fScale);
                yield return new WaitForEndOfFrame();
            }

            Destroy(InplayerClone);
        }

        if (ScaleExtend == false)
        {
            Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().OnStartUnlimodeShader(false);
        }

        if (ScaleExtend == true)
        {
            // m_bSkillTwoWorking blocks base attacks and joystick runs until the shout ends or the
            // player dies.
            while (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.SHOUT) && !m_bPlayerDead)
            {
                m_bSkillTwoWorking = true;
                yield return new WaitForEndOfFrame();
            }

            m_bSkillTwoWorking = false;


        }
        else
        {
            m_bScaleTwice = false;
        }
    }
    /// <summary>
    /// Chooses the entry pose per character id: idle for warrior and warlock, the appear animation
    /// for the archer and any other id.
    /// </summary>
    void OnPlayChangeAnimation(eID IneID)
    {
        switch (IneID)
        {
            case eID.WARRIOR:
                OnCurrentAnimPlay().SetDirectState(StateAnim.IDLE, AnimationID.IDLE,false);
                
                break;
            case eID.FEMALE_ARCHER:
                OnCurrentAnimPlay().SetDirectState(StateAnim.APPEAR, AnimationID.APPEAR,false);
                break;
            case eID.WARLOCK:
                OnCurrentAnimPlay().SetDirectState(StateAnim.IDLE, AnimationID.IDLE,false);
                break;

            default:
                OnCurrentAnimPlay().SetDirectState(StateAnim.APPEAR, AnimationID.APPEAR,false);
                break;
        }
    }

    /// <summary>
    /// Immediate pause. It saves the current time scale and freezes time; the town keeps audio
    /// running and plays a pause sound, while other modes pause all audio.
    /// </summary>
    void PauseGame()
    {
        savedTimeScale = Time.timeScale;
        Time.timeScale = 0f;// 정지상태;

        if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
        {
            OnEventSound(this.gameObject, eID.GAME_TO_PAUSE);
        }
        else
        {
            AudioListener.pause = true;
        }

    }

    /// <summary>
    /// Delayed pause used by GAME_TO_PAUSE. WaitForSeconds uses scaled time, which still runs
    /// because time is only frozen after the wait.
    /// </summary>
    IEnumerator IEPuaseGame()
    {
        yield return new WaitForSeconds(0.5f);

        savedTimeScale = Time.timeScale;
        Time.timeScale = 0f;// 정지상태

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
        {
            OnEventSound(this.gameObject, eID.GAME_TO_PAUSE);
        }
        else
        {
            AudioListener.pause = true;
        }
    }

    /// <summary>
    /// Resumes. It stops a pending delayed pause and restores the saved time scale, but a saved
    /// value of 0.5 or less becomes 1. For example, pausing twice saves 0 the second time; without
    /// the floor the resume would leave time frozen.
    /// </summary>
    void UnPauseGame()
    {
        StopCoroutine("IEPuaseGame");

        if(savedTimeScale <= 0.5)
        {
            savedTimeScale = 1;
        }

        Time.timeScale = savedTimeScale;
        
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
        {
            OnEventSound(this.gameObject, eID.PAUSE_TO_GAME);
        }
        else
        {
            AudioListener.pause = false;
        }
    }

    /// <summary>
    /// Scene move used from the town: the active scene becomes the previous scene, and DHGlobal
    /// loads the target itself.
    /// </summary>
    void MoveDirectScene(string SceneName)
    {

        if(SceneName == "DHItemShop")
        {
            // Run on DHGlobal, which outlives this scene, so the check is not cut off by the scene change.
            SingltonBase<DHGlobal>.Instance.StartCoroutine(SingltonBase<DHGlobal>.Instance.IECheckBlackList());
        }

        OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        DHGlobal.m_PrevLoadingSceneName = SceneManager.GetActiveScene().name;
        DHGlobal.m_LoadingSceneName = SceneName;
        SingltonBase<DHGlobal>.Instance.gLoaderScene(DHGlobal.m_LoadingSceneName);

    }

    /// <summary>
    /// Scene move through DHLoaderScene: the previous loading target becomes the previous scene.
    /// </summary>
    void MoveScene(string SceneName)
    {
        if(SceneName == "DHItemShop")
        {
            // Run on DHGlobal, which outlives this scene, so the check is not cut off by the scene change.
            SingltonBase<DHGlobal>.Instance.StartCoroutine(SingltonBase<DHGlobal>.Instance.IECheckBlackList());
        }

        OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
        DHGlobal.m_LoadingSceneName = SceneName;
        SceneManager.LoadScene("DHLoaderScene");
    }

    /// <summary>
    /// Posts the shield-dash skill event 0.75 s after start.
    /// </summary>
    IEnumerator OnOnceAttackJump()
    {
        yield return new WaitForSeconds(0.75f);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_SD_DASH_SKILL);
        yield return new WaitForSeconds(0.05f); // shake을 위하여 한프레임을 강제로 멈추게 해준다.
    }

    public override void OnDragControl(DHControl e)
    {
    }


    /// <summary>
    /// 좌측 조이스틱을 지원하기 위한 함수
    /// </summary>
    public override void OnJoysticController()
    {

        if (SingltonBase<DHGlobal>.Instance.g_bRiderOn == true)
        {
            if (m_bPressJoystic == false || m_bPlayerDead == true)
            {
                ResetPos();
            }
            else
            {
                // vecPrev3Delta keeps the latest joystick velocity while the stick is held.
                vecPrev3Delta = vecCurrent;
            }

            // A running dash owns movement, so this step does nothing.
            if (m_bOneMoveup == true)
            {
                return;
            }

            if (m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet.isGrounded == true)
            {
                moveDirection = Vector3.RotateTowards(moveDirection, vecCurrent, 200.0f * Time.deltaTime, 10f);

                // With the button held and the stick released, the avatar faces the nearest enemy,
                // passing 4 (7 for the archer) to DHUtility.FindNearestTarget. The local
                // moveDirection here only feeds the angle and leaves the field untouched.
                if (m_bPressJoystic == false && m_bPressButton == true)
                {
                    int nEnemyLayer = 4;

                    if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
                    {
                        nEnemyLayer = 7;
                    }

                    Transform Enemy = DHUtility.FindNearestTarget(m_tranPetRider, nEnemyLayer, "enemy");

                    if (Enemy != null)
                    {


                        Vector3 direction = Enemy.position - m_tranPetRider.position;

                        Vector3 moveDirection = direction.normalized;
                        float angle = DHUtility.getAngle(0, 0, moveDirection.x, moveDirection.z);

                        vec3DeltaRot = Vector3.zero;

                        m_tranPetRider.localRotation = Quaternion.Euler(0, angle, 0);
                    }
                }
                else if (vec3DeltaRot != Vector3.zero)
                {
                    // Otherwise the pet faces the last joystick direction.
                    m_tranPetRider.rotation = Quaternion.LookRotation(vec3DeltaRot);
                }
            }

            // Gravity accumulates in moveDirection.y every step. ResetPos keeps y, so falling
            // continues across resets.
            moveDirection.y -= gravity * Time.deltaTime;

            // A stun scales the step to 35 percent.
            if (m_bStunWorking == true)
            {
                m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet.Move((moveDirection * Time.deltaTime) * 0.35f);
            }
            else
            {
                m_tranPetRider.GetComponent<PetAIBase>().m_controllerPet.Move(moveDirection * Time.deltaTime);
            }
        }
        else
        {
            if (m_bPressJoystic == false || m_bPlayerDead == true)
            {
                ResetPos();
            }
            else
            {
                vecPrev3Delta = vecCurrent;
            }

            // In auto attack or town auto-walk with the stick released, the state and walk
            // coroutines move the player, so this step does nothing.
            if(SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true && m_bPressJoystic == false)
            {
                return;
            }

            if(SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget == true && m_bPressJoystic == false)
            {
                return;
            }

            if (m_bOneMoveup == true)
            {
                return;
            }

            if (controller.isGrounded == true)
            {
                moveDirection = Vector3.RotateTowards(moveDirection, vecCurrent, 200.0f * Time.deltaTime, 10f);

                if (m_bPressJoystic == false && m_bPressButton == true)
                {
                    int nEnemyLayer = 4;

                    if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
                    {
                        nEnemyLayer = 7;
                    }

                    Transform Enemy = DHUtility.FindNearestTarget(Target_CurrentPlayer, nEnemyLayer, "enemy");

                    if (Enemy != null)
                    {

                        
                        Vector3 direction = Enemy.position - Target_CurrentPlayer.position;

                        Vector3 moveDirection = direction.normalized;
                        float angle = DHUtility.getAngle(0, 0, moveDirection.x, moveDirection.z);

                        vec3DeltaRot = Vector3.zero;

                        Target_CurrentPlayer.localRotation = Quaternion.Euler(0, angle, 0);
                    }
                }
                else if (vec3DeltaRot != Vector3.zero)
                {
                    Target_CurrentPlayer.rotation = Quaternion.LookRotation(vec3DeltaRot);
                }
            }

            moveDirection.y -= gravity * Time.deltaTime;

            if (m_bStunWorking == true)
            {
                controller.Move((moveDirection * Time.deltaTime) * 0.35f);
            }
            else
            {
                controller.Move(moveDirection * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Joystick input for the player on foot, ignored once dead. Pressing during auto attack exits
    /// the auto state and disables the agent; releasing resumes the agent and restarts
    /// START_WORKING. Outside a whirlwind, during a held attack, a double tap or a running skill
    /// other than the roll, only the facing is updated.
    /// </summary>
    void OnJoysticPlayer(DHControl e)
    {
        if (m_bPlayerDead == true)
            return;

        m_bPressJoystic = e.m_touch.bPress;
        currentRotation = Quaternion.Euler(0, SingltonBase<DHGlobal>.Instance.g_x, 0);

        Vector3 deltaPosition = new Vector3(e.m_touch.deltaPosition.x, 0, e.m_touch.deltaPosition.y);

        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true
            && m_bGameOver == false)
        {
            if (m_bPressJoystic == true)
            {
                if (agent != null && agent.enabled == true)
                {
                    agent.enabled = false;
                }

                SetNextState(PlayerState.EXIT, 15);
                m_bPressButton = false;
                SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = false;
            }
            else
            {
                if (agent != null)
                {
                    agent.enabled = true;
                    agent.speed = fAgentSpeed;
                    agent.Resume();
                    agent.SetDestination(Target_CurrentPlayer.position);
                }

                SetNextState(PlayerState.START_WORKING, 1);
                NextState();
            }
        }

        if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == false)
        {
            bool bSkillStop = false;

            if (m_bSkillTwoWorking == true)
            {
                bSkillStop = true;

                if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ROLL) == true)
                {
                    bSkillStop = false;
                }
            }

            if (m_bPressButton == true || m_bDoubleTap == true || bSkillStop == true)
            {
                ResetPos();

                vec3DeltaRot = currentRotation * deltaPosition;
                return;
            }
        }

        // The stick delta becomes a world velocity: rotated by the camera yaw g_x and scaled to
        // m_fSpeed. Example: delta (3, 4) with yaw 0 and m_fSpeed 5 normalizes to (0.6, 0, 0.8)
        // and becomes (3, 0, 4), so only the direction of the drag matters.
        vecCurrent = currentRotation * deltaPosition;
        vec3DeltaRot = vecCurrent.normalized * m_fSpeed;
        vecCurrent = vec3DeltaRot;

        // Unlimited scale adds 30 percent, so (3, 0, 4) becomes (3.9, 0, 5.2).
        if (m_bScaleTwice == true)
        {
            vecCurrent = vecCurrent + (vecCurrent * 0.3f);
        }

        if (m_bPressJoystic == true)
        {
            if (agent != null && agent.enabled == true)
            {
                agent.enabled = false;
            }


            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == false)
            {
                OnRunAndDirectRun();
            }
        }
        else
        {
            // Releasing the stick cancels town auto-walk, which ends the loop in
            // OnGotoTargetPoint, and idles the avatar unless a whirlwind is spinning.
            SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = false;
            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == false)
            {
                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
            }
        }
    }

    /// <summary>
    /// Joystick input while riding. It uses the same direction math as on foot plus a fixed 25
    /// percent, which compounds with the 30 percent scale boost to 1.3 × 1.25 = 1.625 times. A held
    /// stick plays the rider run on both player and pet; a release goes to PET_DELAY_IDLE.
    /// </summary>
    void OnJoysticRiderPet(DHControl e)
    {
        if (m_bPlayerDead == true)
            return;

        m_bPressJoystic = e.m_touch.bPress;

        currentRotation = Quaternion.Euler(0, SingltonBase<DHGlobal>.Instance.g_x, 0);

        Vector3 deltaPosition = new Vector3(e.m_touch.deltaPosition.x, 0, e.m_touch.deltaPosition.y);

        if (m_bPressButton == true || m_bDoubleTap == true)
        {
            ResetPos();

            vec3DeltaRot = currentRotation * deltaPosition;
            return;
        }

        vecCurrent = currentRotation * deltaPosition;
        vec3DeltaRot = vecCurrent.normalized * m_fSpeed;
        vecCurrent = vec3DeltaRot;

        if (m_bScaleTwice == true)
        {
            vecCurrent = vecCurrent + (vecCurrent * 0.3f);
        }

        vecCurrent = vecCurrent + (vecCurrent * 0.25f);

        if (m_bPressJoystic == true)
        {
            if (m_bPressButton == false)
            {
                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RIDER_RUN, AnimationID.RIDER_RUN);
                m_tranPetRider.GetComponent<PetAIBase>().RiderRun();
            }
        }
        else
        {
            OnState(eID.PET_DELAY_IDLE);
        }
    }
    /// <summary>
    /// Routes joystick events by the rider flag.
    /// </summary>
    public override void OnJoysticControl(DHControl e)
    {
        if (SingltonBase<DHGlobal>.Instance.g_bRiderOn == true)
        {
            OnJoysticRiderPet(e);
        }
        else
        {
            OnJoysticPlayer(e);
        }
    }

    void OnRiderRun()
    {
    }

    /// <summary>
    /// Starts or keeps the run animation. From idle or whirlwinding it switches at once, and while
    /// already running it queues run again. Otherwise it queues the run during a whirlwind and
    /// switches at once from any other clip.
    /// </summary>
    void OnRunAndDirectRun()
    {

        if (OnCurrentAnimPlay().GetCurrentAnim() == AnimationID.IDLE || OnCurrentAnimPlay().GetCurrentAnim() == AnimationID.RUN
            || OnCurrentAnimPlay().GetCurrentAnim() == AnimationID.ATTACK_WHIRLWINDING)
        {
            if (OnCurrentAnimPlay().GetCurrentAnim() != AnimationID.RUN)
            {
                OnCurrentAnimPlay().SetDirectState(StateAnim.RUN, AnimationID.RUN, false);
            }
            else
            {
                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
            }
        }
        else if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
        {
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
        }
        else
        {
            OnCurrentAnimPlay().SetDirectState(StateAnim.RUN, AnimationID.RUN, false);
        }
    }

    void FixedUpdate()
    {
        OnJoysticController();
    }

    /// <summary>
    /// Per-frame expiry of tap state. While the button is not held, a pending double tap or dash
    /// lock lasts 0.5 s; then both clear and the pet's copy of the double-tap flag is synced.
    /// Holding the button keeps the timer at 0.
    /// </summary>
    public override void Processing()
    {
        if (m_bPressButton == false)
        {
            if (m_bDoubleTap == true || m_bOneMoveup == true)
            {
                fDelayDoubeltapTime = fDelayDoubeltapTime + Time.deltaTime;

                if (fDelayDoubeltapTime > 0.5f)
                {
                    fDelayDoubeltapTime = 0;
                    m_bDoubleTap = false;
                    m_bOneMoveup = false;

                    if (SingltonBase<DHGlobal>.Instance.g_bRiderOn == true)
                    {
                        m_tranPetRider.GetComponent<PetAIBase>().m_bDoubleKey = m_bDoubleTap;
                    }
                }
            }
        }
        else
        {
            fDelayDoubeltapTime = 0f;
        }
    }
    /// <summary>
    /// Stops horizontal motion; the vertical part stays so gravity keeps acting.
    /// </summary>
    public override void ResetPos()
    {
        vecCurrent = new Vector3(0f, 0, 0);
        moveDirection = new Vector3(0, moveDirection.y, 0);
    }
    void OnSendPressButtonState(bool InBPush)
    {
    }
    /// <summary>
    /// UI callback in which only EFFECT_LEVELUP has an effect.
    /// </summary>
    public void OnEventUIManager(GameObject go, eID IneID)
    {
        switch (IneID)
        {
            case eID.EFFECT_LEVELUP:
                StartCoroutine("OnLevelUp");
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Adds kill experience; raid, explore and time attack give none. With a joined, living pet,
    /// the player and the pet each get half, and the double-exp flag adds a tenth. All divisions
    /// are integer: for addExp = 25 the outcomes are 12 + 2 = 14 (pet, double), 12 (pet), 25 + 2 =
    /// 27 (solo, double) and 25 (solo).
    /// </summary>
    void PlayerExp(int addExp)
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
            {
            return;
            }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            return;
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            return;
        }

        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin == true && bPetDie == false)
        {
            if (SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 == true)
            {
                SingltonBase<DHGlobal>.Instance.InGameTempExp += (addExp / 2) + (addExp / 10);
                SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP += (addExp / 2) + (addExp / 10);
                OnEventBtnToUIManager(this.gameObject, eID.PLAYER_EXPX2);

                SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp += (addExp / 2) + (addExp / 10);
            }
            else
            {
                SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP += addExp / 2;
                SingltonBase<DHGlobal>.Instance.InGameTempExp += addExp / 2;

                SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp += addExp / 2;
            }
        }
        else
        {
            if (SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 == true)
            {
                SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP += addExp + (addExp / 10);
                SingltonBase<DHGlobal>.Instance.InGameTempExp += addExp + (addExp / 10);

                OnEventBtnToUIManager(this.gameObject, eID.PLAYER_EXPX2);
            }
            else
            {
                SingltonBase<DHGlobal>.Instance.InGameTempExp += (int)addExp;
                SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP += addExp;
            }
        }
    }

    /// <summary>
    /// 적과의 대결을 해서 적의 신호를 받았을 경우 처리하는 부분
    /// </summary>
    /// <param name="go"></param>
    /// <param name="IneID"></param>
    public override void GetHitedMessage(GameObject go, eID IneID)
    {
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.PLAYER_HIT_ENEMY);
        switch (IneID)
        {
            case eID.PLAYER_PARTNER_DIE:
                Debug.Log("디펜스 모드에서 파트너죽었디=ㅏ");
                break;
            case eID.MONSTER_DIE:
                PlayerExp(go.GetComponent<EnemyAIBase>().iEnemyExpToPlayer);
                OnEventGauge(this.gameObject, eID.MONSTER_DIE);
                OnEventBtnToUIManager(this.gameObject, eID.MONSTER_DIE);
                break;
            case eID.MONSTER_HIT:
                OnEventGauge(this.gameObject, eID.MONSTER_HIT);
                onEventCamera(this.gameObject, eID.MONSTER_HIT);
                break;

            case eID.PLAYER_HITED_BY_ENEMY:
            case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
            case eID.PLAYER_HITED_BY_CHAMP_BOSS:
            // All hit sources share the champion-boss hit sound and set m_bHittedPlayer for the
            // auto-skill loop.
            case eID.PLAYER_HITED_BY_ANOTHER_PLAYER:
                onEventCamera(this.gameObject, IneID);
                OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_CHAMP_BOSS);
                m_bHittedPlayer = true;
                break;
        }
    }

    /// <summary>
    /// Level-up feedback: a sound plus an effect spawned just above the player's local position.
    /// </summary>
    IEnumerator OnLevelUp()
    {
        OnEventSound(this.gameObject, eID.SND_LEVEL_UP);

        GameObject Particle_instance = (GameObject)Instantiate(m_DungueonManager.m_PoolManager.GetObjectList(eID.EFFECT_LEVELUP),
                       Target_CurrentPlayer.localPosition + new Vector3(0, 0.01f, 0),
                      Quaternion.identity);

        Particle_instance.SetActive(true);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Auto-skill loop started together with auto attack. It only runs if auto skills were on when
    /// it started, and then loops until auto attack turns off. After a hit and 2.5 s, while
    /// attacking or running to an enemy, it draws a random choice from 0 to 4 that differs from
    /// nPreCount and tries that skill on the nearest enemy.
    /// </summary>
    IEnumerator OnAutoSkillWorking()
    {

        float distance = 0;
        float fTime = 0;
        int nCount = 0;
        int nPreCount = 0;

        if (SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking == true)
        {
            while (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
            {
                fTime += Time.deltaTime;


                if (m_bHittedPlayer == true && fTime > 2.5)
                {
                    if (eCurrentState == PlayerState.ATTACK_ENEMY
                       || eCurrentState == PlayerState.RUN_TO_ENEMY)
                    {
                        nCount = UnityEngine.Random.Range(0, 5);

                        // Up to five draws per frame; if all of them match, it waits a frame and
                        // draws again.
                        while (nCount == nPreCount)
                        {
                            for (int i = 0; i < 5; i++)
                            {
                                nCount = UnityEngine.Random.Range(0, 5);
                                if (nCount != nPreCount)
                                {
                                    break;
                                }
                            }
                            yield return new WaitForEndOfFrame();
                        }

                        DHControl ieAtuo = new DHControl();
                        ieAtuo.m_EventState = eEventState.PRESS;
                        Transform InTranform = DHUtility.FindNearestTarget(Target_CurrentPlayer, 6, "enemy");

                        // Choices 0 and 4 try the tremor, 1 the whirlwind and 2 the shield dash; 3
                        // has no skill. Each needs an unlocked level, enough MP and a close enemy:
                        // squared distance below 4, or below 3 and only inside ATTACK_ENEMY for
                        // the dash. If nothing fires, fTime keeps growing and the next frame tries
                        // again.
                        switch (nCount)
                        {
                            case 0:
                            case 4:
                                if (ObscuredPrefs.GetInt("act_skill_1") > 0 && DHMP.fCurrentMP > DHMP.fSpent_Tremor)
                                {
                                    if (InTranform != null)
                                    {
                                        distance = (InTranform.position - Target_CurrentPlayer.position).sqrMagnitude;
                                        if (distance < 4)
                                        {

                                            OnEventBtnToUIManager(this.gameObject, eID.ATTACK_SECOND_SKILL);
                                            // Press, one frame, release: the same pair a player's
                                            // tap produces. Resetting fTime and m_bHittedPlayer
                                            // makes the loop wait for the next hit.
                                            OnSecondSkill(ieAtuo);

                                            yield return new WaitForEndOfFrame(); // 강제 발동

                                            ieAtuo.m_EventState = eEventState.RELEASE;
                                            OnSecondSkill(ieAtuo);
                                            fTime = 0f;
                                            m_bHittedPlayer = false;
                                        }
                                    }
                                }
                                break;

                            case 1:
                                if (ObscuredPrefs.GetInt("act_skill_2") > 0 && DHMP.fCurrentMP > DHMP.fSpent_WhirlWind)
                                {
                                    if (InTranform != null)
                                    {
                                        distance = (InTranform.position - Target_CurrentPlayer.position).sqrMagnitude;
                                        if (distance < 4)
                                        {
                                            OnEventBtnToUIManager(this.gameObject, eID.ATTACK_WHIRL_WIND);
                                            OnWhirlWind(ieAtuo);

                                            yield return new WaitForEndOfFrame(); // 강제 발동

                                            ieAtuo.m_EventState = eEventState.RELEASE;
                                            OnWhirlWind(ieAtuo);
                                            fTime = 0f;
                                            m_bHittedPlayer = false;
                                        }
                                    }
                                }
                                break;

                            case 2:

                                if (ObscuredPrefs.GetInt("act_skill_3") > 0 && InTranform != null)
                                {
                                    Debug.Log("방배치기   강타 :distance:" + distance);

                                    if (DHMP.fCurrentMP > DHMP.fSpent_ShieldDash)
                                    {
                                        distance = (InTranform.position - Target_CurrentPlayer.position).sqrMagnitude;
                                        if (distance < 3f && eCurrentState == PlayerState.ATTACK_ENEMY)
                                        {
                                            OnEventBtnToUIManager(this.gameObject, eID.ATTACK_SD_DASH_SKILL);
                                            OnShieldDash(ieAtuo);

                                            yield return new WaitForEndOfFrame(); // 강제 발동

                                            ieAtuo.m_EventState = eEventState.RELEASE;
                                            OnShieldDash(ieAtuo);
                                            fTime = 0f;
                                            m_bHittedPlayer = false;
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }

                    }
                }

                yield return new WaitForEndOfFrame();
            }
        }

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Knockback entry point used when the player is hit.
    /// </summary>
    public override void DamageShockSlip(Vector3 InDirection)
    {
        StartCoroutine(IeDamageShockSlip(InDirection));
    }

    /// <summary>
    /// Pushes the player for 0.25 s with a growing step, because m_AddPlayer accumulates. At 0.02 s
    /// frames and a unit direction the steps are 0.004, 0.008 and so on for about 12 frames,
    /// roughly 0.31 units in total. Auto mode then resets movement.
    /// </summary>
    IEnumerator IeDamageShockSlip(Vector3 InDirection)
    {
        float fTime = Time.time + 0.25f;
        Vector3 m_AddPlayer = Vector3.zero;

        while ((fTime - Time.time) > 0)
        {

            m_AddPlayer += InDirection * 0.2f * Time.deltaTime;
            controller.Move(m_AddPlayer);
            yield return new WaitForEndOfFrame();
        }

        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            ResetPos();
        }

    }

    /// <summary>
    /// Stun. It shows the UI, plays the hit reaction and keeps m_bStunWorking set for 3 s; the
    /// first 1 s value of fTime is replaced before use. It then ends the stun and restarts auto
    /// mode if it is on.
    /// </summary>
    IEnumerator OnPlayerStunWorking()
    {
        float fTime = Time.time + 1;

        OnEventBtnToUIManager(this.gameObject, eID.PLAYER_STUN_START);

        OnCurrentAnimPlay().SetDirectState(StateAnim.HITED, AnimationID.HITED, false);

        fTime = Time.time + 3f;
        while ((fTime - Time.time) > 0)
        {
            m_bStunWorking = true;
            yield return new WaitForEndOfFrame();
        }

        m_bStunWorking = false;

        OnEventBtnToUIManager(this.gameObject, eID.PLAYER_STUN_END);

        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            SetNextState(PlayerState.START_WORKING, 1);

            NextState();
        }
    }

    /// <summary>
    /// Archer base shot, routed by whether the player is riding.
    /// </summary>
    void OnBaseFemaleArcherShot(eEventState InEventState)
    {
        if (SingltonBase<DHGlobal>.Instance.g_bRiderOn == true)
        {
            OnAtkFemaleArcherAsRiding(InEventState);
        }
        else
        {
            OnFemaleAttackBase(InEventState);
        }
    }

    /// <summary>
    /// Archer attack while riding; a running skill cancels the press. A press is ignored while the
    /// rider attack plays or a whirlwind spins, and a pending double tap swallows the press and
    /// clears itself. Otherwise the double-tap flag is set from the time since the last release and
    /// the attack is queued. On release, the time is recorded and the pet receives the press and
    /// double-tap flags.
    /// </summary>
    void OnAtkFemaleArcherAsRiding(eEventState InEventState)
    {
        if (m_bSkillTwoWorking == true)
        {
            m_bPressButton = false;
            ResetPos();
            return;
        }


        if (InEventState == eEventState.PRESS)
        {
            fDelayDoubeltapTime = 0;

            if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.RIDER_PLAYER_ATTACK) == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
            {
                m_bDoubleTap = false;
            }

            if (m_bDoubleTap == true)
            {
                m_bDoubleTap = false;
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }


            if ((fTimeEnd - Time.time) < 0.2f)
            {
                m_bDoubleTap = true;
            }
            else
            {
                m_bDoubleTap = false;
            }
            m_bPressButton = true;
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RIDER_PLAYER_ATTACK, AnimationID.RIDER_PLAYER_ATTACK);
        }
        else
        {
            fTimeEnd = Time.time;

            m_bPressButton = false;
            ResetPos();

            m_tranPetRider.GetComponent<PetAIBase>().m_bDoubleKey = m_bDoubleTap;
            m_tranPetRider.GetComponent<PetAIBase>().m_bPressKey = m_bPressButton;
        }
    }

    /// <summary>
    /// Archer base attack on foot, with the same tap rules as the warrior's OnAttackBase. It is
    /// blocked while ATK01, ATK02 or COMBO_ATTAK2 plays and, in PvP, while the player is being hit.
    /// </summary>
    void OnFemaleAttackBase(eEventState InEventState)
    {
        if (m_bSkillTwoWorking == true)
        {
            m_bPressButton = false;
            ResetPos();
            return;
        }


        if (InEventState == eEventState.PRESS)
        {
            fDelayDoubeltapTime = 0;

            if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATK01) == true
                || OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATK02) == true
                || OnCurrentAnimPlay().IsPlayAnimation(AnimationID.COMBO_ATTAK2) == true)
            {
                return;
            }

            if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE &&
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_bOnHited == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
            {
                m_bDoubleTap = false;
            }

            if (m_bDoubleTap == true)
            {
                m_bDoubleTap = false;
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }


            if ((fTimeEnd - Time.time) < 0.2f)
            {
                m_bDoubleTap = true;
            }
            else
            {
                m_bDoubleTap = false;
            }
            m_bPressButton = true;
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.ATTACK_RND, AnimationID.ATK01);
        }
        else
        {
            fTimeEnd = Time.time;

            m_bPressButton = false;
            ResetPos();
        }
    }

    /// <summary>
    /// Sword base attack on the left-hand button, with the same tap rules and EXTRA_ATTACK_BASE as
    /// its blocking clip.
    /// </summary>
    void OnFemaleSwordAttackBase(eEventState InEventState)
    {
        if (m_bSkillTwoWorking == true)
        {
            m_bPressButton = false;
            ResetPos();
            return;
        }

        if (InEventState == eEventState.PRESS)
        {
            fDelayDoubeltapTime = 0;

            if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.EXTRA_ATTACK_BASE) == true
                || OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATK02) == true
                || OnCurrentAnimPlay().IsPlayAnimation(AnimationID.COMBO_ATTAK2) == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE &&
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_bOnHited == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
            {
                m_bDoubleTap = false;
            }

            if (m_bDoubleTap == true)
            {
                m_bDoubleTap = false;
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }

            if ((fTimeEnd - Time.time) < 0.2f)
            {
                m_bDoubleTap = true;
            }
            else
            {
                m_bDoubleTap = false;
            }
            m_bPressButton = true;
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.ARTTACK_SWORD_BASE, AnimationID.EXTRA_ATTACK_BASE);
        }
        else
        {
            fTimeEnd = Time.time;

            m_bPressButton = false;
            ResetPos();
        }
    }

    /// <summary>
    /// Archer sky skill. A press with no skill running starts it once: mana must exceed
    /// fSpent_Tremor, so MP exactly equal to the cost is refused. It stops auto mode, locks skills
    /// and movement and plays the tremor clip. A release, or a press while a skill already runs,
    /// restarts auto mode.
    /// </summary>
    void OnSecondSkill_Sky(DHControl e)
    {
        m_bPressButton = (e.m_EventState == eEventState.PRESS) ? true : false;

        if (e.m_EventState == eEventState.PRESS && m_bSkillTwoWorking == false)
        {
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE &&
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_bOnHited == true)
            {
                return;
            }

            if (DHMP.fCurrentMP <= DHMP.fSpent_Tremor)
            {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.NOTI_YOU_NEED_MANA);
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }

            if (m_bSkillTwoWorking == false)
            {
                StartCoroutine("OnStartSkySkillWorking");
            }

            OnAutoAttackWorkdingStop();
            m_bSkillTwoWorking = true;
            ResetPos();

            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.ATTACK_SKILL, AnimationID.ATTACK_LAND_TREMOR_SKILL);
            OnEventBtnToUIManager(this.gameObject, eID.ARCHER_SKILL_SKYUP);
        }
        else
        {
            OnAutoAttackWorkingAgain();
        }
    }

    /// <summary>
    /// Skill lock for the sky skill. After 0.5 s the clip is forced if it has not started;
    /// m_bSkillTwoWorking is then held until the clip ends or the player dies.
    /// </summary>
    IEnumerator OnStartSkySkillWorking()
    {
        m_bSkillTwoWorking = true;

        yield return new WaitForSeconds(0.5f);

        if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATTACK_LAND_TREMOR_SKILL) == false
            && m_bPlayerDead == false)
        {
            OnCurrentAnimPlay().SetAllDirectState(StateAnim.ATTACK_SKILL, AnimationID.ATTACK_LAND_TREMOR_SKILL);
        }

        while (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATTACK_LAND_TREMOR_SKILL) == true
            && m_bPlayerDead == false)
        {
            m_bSkillTwoWorking = true;
            yield return new WaitForEndOfFrame();
        }

        m_bSkillTwoWorking = false;
    }

    /// <summary>
    /// Archer whirlwind. After the mana, PvP-hit and whirlwind checks, it sets the shared whirlwind
    /// flag before starting its coroutine, so a second press is refused.
    /// </summary>
    void OnWhirlWind_femaleArcher(DHControl e)
    {
        m_bPressButton = (e.m_EventState == eEventState.PRESS) ? true : false;

        if (e.m_EventState == eEventState.PRESS)
        {
            if (DHMP.fCurrentMP <= DHMP.fSpent_WhirlWind)
            {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.NOTI_YOU_NEED_MANA);
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE &&
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_bOnHited == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }

            SingltonBase<DHGlobal>.Instance.m_bWhileWind = true;

            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.ATTACK_SPSKILL, AnimationID.ATTACK_WHIRLWIND_START);
            OnEventBtnToUIManager(this.gameObject, eID.ATTACK_WHIRL_WIND);

            StartCoroutine("IEWhrilWind_FemaleArcher");
            OnCurrentAnimPlay().m_bWhirlWindCancel = false;
        }
    }

    /// <summary>
    /// Archer whirlwind run. It has up to 0.5 s of start-up, then a spin whose length depends on
    /// act_skill_2aw: 1 s for levels 1 and 2, 1.5 s for 3, 2 s for 4, 3 s for 5 and 1 s otherwise.
    /// During PvP the opponent's collider turns into a trigger for the whole skill.
    /// </summary>
    IEnumerator IEWhrilWind_FemaleArcher()
    {
        m_bSkillTwoWorking = true;

        bool bClose = false;

        Debug.Log("========================================");

        if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATTACK_WHIRLWIND_START) == false)
        {
            OnCurrentAnimPlay().SetAllDirectState(StateAnim.ATTACK_SPSKILL, AnimationID.ATTACK_WHIRLWIND_START);

        }

        float fdelayTime = Time.time + 0.5f;


        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PVP_PLAYER).GetComponent<Collider>().isTrigger = true;
        }

        while (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATTACK_WHIRLWIND_START)
                        && (fdelayTime - Time.time) > 0f)
        {
            m_bPressJoystic = false;
            m_bSkillTwoWorking = true;

            if (m_bPlayerDead == true)
            {
                fdelayTime = 0;
                break;
            }
            yield return new WaitForEndOfFrame();
        }

        int Skill2Lv = ObscuredPrefs.GetInt("act_skill_2aw");
        float fTime = Time.time + 1f;

        switch (Skill2Lv)
        {
            case 1:
                fTime = Time.time + 1;
                break;
            case 2:
                fTime = Time.time + 1;
                break;
            case 3:
                fTime = Time.time + 1.5f;
                break;
            case 4:
                fTime = Time.time + 2f;
                break;
            case 5:
                fTime = Time.time + 3f;
                break;
        }

        // The 0.5-unit lift happens once, after start-up.
        Target_CurrentPlayer.transform.position = Target_CurrentPlayer.transform.position + new Vector3(0, 0.5f, 0);

        while ((fTime - Time.time) > 0f && m_bPlayerDead == false)
        {
            SingltonBase<DHGlobal>.Instance.m_bWhileWind = true;
            m_bSkillTwoWorking = true;

            // bClose makes the early end effect post once, when 0.5 s of spin remain; the same id
            // is posted again when the spin finishes.
            if (bClose == false && (fTime - Time.time) < 0.5f)
            {
                bClose = true;
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.ATTACK_WHIRL_WIND_END);
            }

            yield return new WaitForEndOfFrame();
        }

        // End of the spin. Flags are cleared, the animation is told, the collider is restored in
        // PvP and the end notices are posted. Then the avatar idles unless the stick is held, and
        // auto mode resumes.
        SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;
        OnCurrentAnimPlay().m_bSkillWhirlwind = false;
        OnCurrentAnimPlay().m_bWhirlWindCancel = true;
        ResetPos();

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PVP_PLAYER).GetComponent<Collider>().isTrigger = false;
        }

        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.ATTACK_WHIRL_WIND_END);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_WHIRL_WIND_END);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.ATTACK_WHIRL_WIND_END);

        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            yield return new WaitForEndOfFrame();
        }
        else
        {
            if (m_bPressJoystic == false)
            {
                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
            }
        }
        m_bSkillTwoWorking = false;

        OnAutoAttackWorkingAgain();
    }

    /// <summary>
    /// Spawns the archer whirlwind effect as a child of the player, 1.5 units up.
    /// </summary>
    void OnFemailArcherWhrilwind()
    {


        GameObject Particle_instance = (GameObject)Instantiate(m_DungueonManager.m_PoolManager.GetObjectList(eID.FEMALE_ARCHER_SKILL_WRILWIND),
                               Vector3.zero,
                              Quaternion.identity);

        Particle_instance.SetActive(true);
        Particle_instance.transform.parent = Target_CurrentPlayer;
        Particle_instance.transform.localPosition = new Vector3(0, 1.5f, 0);
    }
    ///////////////////////////////////////
    /// 아래부터, TouchController
    /////////////////////////////////////////////

    void Initialize_TouchControler()
    {
        bRun_to_enemy = false;
        bAuto_attack_and_searching = false;
    }

    /// <summary>
    /// Switches to touch control. It clears press and check flags, stores the choice and sets the
    /// attack range: 35 for the archer, 2.5 otherwise. Then it either restarts auto mode or sets
    /// the NONE state.
    /// </summary>
    void AttachTouchController()
    {
        m_RotatingWorking = false;
        m_bPressButton = false;
        m_bPressJoystic = false;
        bCheckWrongWay = false;
        SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.TOUCH;
        TPlayerPrefs.SetInt("SelectedControler", (int)CONTROLTYPE.TOUCH);
        OnEventBtnToUIManager(this.gameObject, eID.SELECTED_TOUCH);

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            fMaxDistanveEP = 35f;
        }
        else
        {
            fMaxDistanveEP = 2.5f;
        }

        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            SetNextState(PlayerState.START_WORKING, 50006);
            NextState();
        }
        else
        {
            SetNextState(PlayerState.NONE, 16);
        }
    }

    /// <summary>
    /// Switches to joystick control, clearing press flags and storing the choice; auto mode
    /// restarts if it is running.
    /// </summary>
    void DeAttachTouchController()
    {
        m_bPressJoystic = false;
        m_bPressButton = false;
        bCheckWrongWay = false;
        SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.JOYSTIC;
        TPlayerPrefs.SetInt("SelectedControler", (int)CONTROLTYPE.JOYSTIC);
        OnEventBtnToUIManager(this.gameObject, eID.SELECTED_JOYSTIC);

        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            SetNextState(PlayerState.START_WORKING, 50008);
            NextState();
        }
    }

    void AddNaveMesh()
    {
    }

    /// <summary>
    /// Creates or reuses the player's NavMeshAgent with fixed size and avoidance settings.
    /// Acceleration is twice the speed, so speed 5 gives 10, and the stopping distance is 0.
    /// </summary>
    void SetValue()
    {
        if (Target_CurrentPlayer.GetComponent<NavMeshAgent>() == null)
        {
            Target_CurrentPlayer.gameObject.AddComponent<NavMeshAgent>();
        }

        agent = Target_CurrentPlayer.GetComponent<NavMeshAgent>();

        agent.radius = 0.4f;
        agent.height = 1.0f;

        agent.baseOffset = 0.15f;
        agent.avoidancePriority = 80;
        agent.acceleration = fAgentSpeed * 2;
        agent.stoppingDistance = 0f;
        agent.speed = fAgentSpeed;
        agent.enabled = true;
    }

    /// <summary>
    /// NONE state: clears the re-entry guards of the other state coroutines.
    /// </summary>
    IEnumerator NONE_STATE()
    {
        bRun_to_enemy = false;
        bAuto_attack_and_searching = false;
        bStart_working = false;
        yield return new WaitForSeconds(1.0f);
    }

    IEnumerator EXIT_STATE()
    {
        yield return new WaitForEndOfFrame();
    }



    /// <summary>
    /// Boss intro in manual play. After 0.25 s it keeps the player idle and still each frame until
    /// the state changes.
    /// </summary>
    IEnumerator OnBossShowState()
    {
        yield return new WaitForSeconds(0.25f);

        while (eCurrentState == PlayerState.BOSS_SHOW_WAITING)
        {
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
            ResetPos();
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// State coroutine for BOSS_SHOW_WAITING, running the same idle loop.
    /// </summary>
    IEnumerator BOSS_SHOW_WAITING_STATE()
    {
        while (eCurrentState == PlayerState.BOSS_SHOW_WAITING)
        {
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
            ResetPos();
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// START_WORKING state, guarded against re-entry. It schedules AUTO_ATTACK_AND_SEARCHING and
    /// applies it a frame later.
    /// </summary>
    IEnumerator START_WORKING_STATE()
    {

        if (bStart_working == false)
        {
            bStart_working = true;
            SetNextState(PlayerState.AUTO_ATTACK_AND_SEARCHING, 12);
            yield return new WaitForEndOfFrame();

            NextState();
            bStart_working = false;
        }

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Obstacle probe started by the search and chase states. It is skipped only while a probe runs
    /// and the state is SOMTHING_WRONG_WAY. It casts three rays over three frames, each starting 1
    /// unit up and pointing along the facing tilted up by one unit, 45 degrees for a flat unit
    /// facing, 2 units long. A closed barricade triggers the remaining-enemy check, Cube_A or
    /// Cube_B sets m_bSideBack, and an enemy switches to ATTACK_ENEMY.
    /// </summary>
    IEnumerator InCheckWrongWay()
    {
        if (bCheckWrongWay == false || eCurrentState != PlayerState.SOMTHING_WRONG_WAY)
        {
            bCheckWrongWay = true;
            m_bSideBack = false;
            m_bBack = false;

            Vector3 fwd = Target_CurrentPlayer.transform.TransformDirection(Vector3.forward);

            for (int i =0; i <3; i++)
            {
                RaycastHit FrontHit;
                if (Physics.Raycast(Target_CurrentPlayer.transform.position + new Vector3(0, 1, 0), 
                    fwd + new Vector3(0, 1, 0), out FrontHit, 2f)) 
                {
                    if (FrontHit.collider.tag.Equals("barricade") == true)
                    {
                        if (m_bBaricateClose == true)
                        {
                            SetNextState(PlayerState.CHECK_ENEMY_REST_OF_EXIST, 1012);
                        }

                    }
                    else if (FrontHit.collider.name.Equals("Cube_B") == true || FrontHit.collider.name.Equals("Cube_A") == true)
                    {
                        m_bSideBack = true;
                    }
                    else if (FrontHit.collider.GetComponent<EnemyAIBase>())
                    {
                        SetNextState(PlayerState.ATTACK_ENEMY, 1009);
                    }
                }
                yield return new WaitForEndOfFrame();
            }
            bCheckWrongWay = false;
        }
    }

    /// <summary>
    /// Remaining-enemy check at a closed barricade. It idles, posts COUNT_ENEMY to
    /// Noty_EnemeyPosManager and waits up to 1 s. If m_bEnemyExist turns true, the player goes back
    /// along the waypoints; a shut barricade ends the wait early; otherwise searching resumes.
    /// </summary>
    IEnumerator CHECK_ENEMY_REST_OF_EXIST_STATE()
    {
        yield return new WaitForEndOfFrame();
        m_bEnemyExist = false;
        m_bBack = false;

        if (OnCurrentAnimPlay().GetCurrentAnim() != AnimationID.IDLE)
        {
            OnCurrentAnimPlay().SetDirectState(StateAnim.IDLE, AnimationID.IDLE, false);
        }
        else
        {
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
        }
        
        DungeonDLL.DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.COUNT_ENEMY);
        float fTime = Time.time + 1f;
        while (((fTime - Time.time) > 0) && eCurrentState == PlayerState.CHECK_ENEMY_REST_OF_EXIST)
        {
            if (m_bEnemyExist == true && m_bBack == false)
            {
                m_bBack = true;
                SetNextState(PlayerState.SOMTHING_WRONG_WAY, 696);
            }

            if (m_bBarricateShotdown == true)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }

        if (m_bBack == false)
        {
            SetNextState(PlayerState.AUTO_ATTACK_AND_SEARCHING, 686);
        }

        NextState();
    }

    /// <summary>
    /// Walk-back state. For up to 2 s while m_bBack holds, it runs toward the previous waypoint at
    /// 2.3 times normal speed, switching to GetPrevPointX2 within squared distance 0.1. Then it
    /// chases a target found with 10 if any, may steer for one more second, and finally picks
    /// RUN_TO_ENEMY (searching with 15 for the archer, 8 otherwise) or START_WORKING.
    /// </summary>
    IEnumerator SOMTHING_WRONG_WAY_STATE()
    {

        float fTimed = Time.time + 2f;

        if (OnCurrentAnimPlay().GetCurrentAnim() != AnimationID.RUN)
        {
            OnCurrentAnimPlay().SetDirectState(StateAnim.RUN, AnimationID.RUN, false);
        }
        else
        {
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
        }

        Vector3 FocusTarget = m_WayPointManger.GetPrevPoint();
        while (m_bBack == true && (fTimed - Time.time) > 0)
        {
            if (OnCurrentAnimPlay().GetCurrentAnim() != AnimationID.RUN)
            {
                OnCurrentAnimPlay().SetDirectState(StateAnim.RUN, AnimationID.RUN, false);
            }
            else
            {
                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
            }
            if (m_bBack == true || m_bSideBack == true)
            {
                if (m_bSideBack == true)
                {
                    FocusTarget = FocusTarget + new Vector3(1f, 0, 0);
                }

                Vector3 direction = FocusTarget - Target_CurrentPlayer.position;
                float fDistance = direction.sqrMagnitude;
                float angle = DHUtility.getAngle(0, 0, direction.x, direction.z);
                Target_CurrentPlayer.localRotation = Quaternion.Euler(0, angle, 0);

                Quaternion qr = Quaternion.Euler(0, angle, 0);
                Target_CurrentPlayer.rotation = Quaternion.Lerp(Target_CurrentPlayer.rotation, qr, Time.deltaTime * 2);

                moveDirection = direction.normalized * m_fSpeed * 2.3f * Time.deltaTime;
                moveDirection.y -= gravity * Time.deltaTime;

                if (fDistance > 0.1f)
                {
                    controller.Move(moveDirection);
                }
                else
                {
                    FocusTarget = m_WayPointManger.GetPrevPointX2();
                }


                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();

        float fDTime = 0;


        Transform InTranform = null;
        InTranform = DHUtility.FindNearestTarget(Target_CurrentPlayer, 10, "enemy");

        if (InTranform != null)
        {
            CloseEnemy = InTranform;
            OnRotateMoveSmooth(CloseEnemy);
            m_bBack = false;
            m_bSideBackToAgentUse = false;

            SetNextState(PlayerState.RUN_TO_ENEMY, 50019);
            NextState();
        }

        if (m_bSideBackToAgentUse == true)
        {
            fDTime = Time.time + 1;
        }

        while ((fDTime - Time.time) > 0)
        {
            SetDestination(Target_CurrentPlayer.position, 2);

            yield return new WaitForEndOfFrame();
        }

        if (m_bSideBackToAgentUse == true)
        {
            m_bSideBackToAgentUse = false;
        }

        m_bBack = false;
        m_bSideBack = false;
        bCheckWrongWay = false;

        if (eCurrentState != PlayerState.RUN_TO_ENEMY)
        {
            if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
            {
                InTranform = DHUtility.FindNearestTarget(Target_CurrentPlayer, 15, "enemy");
            }
            else
            {
                InTranform = DHUtility.FindNearestTarget(Target_CurrentPlayer, 8, "enemy");
            }

            if (InTranform != null)
            {
                CloseEnemy = InTranform;
                OnRotateMoveSmooth(CloseEnemy);

                SetNextState(PlayerState.RUN_TO_ENEMY, 50003);
            }
            else
            {
                SetNextState(PlayerState.START_WORKING, 66);
            }

            NextState();
        }
    }

    /// <summary>
    /// Main search loop of auto mode, one pass per frame while in AUTO_ATTACK_AND_SEARCHING. While
    /// a skill animation runs (outside a whirlwind) it idles and stops. Otherwise it searches for
    /// an enemy or breakable, then for an item, passing 6; any target found becomes the run target
    /// and the state goes to RUN_TO_ENEMY. With nothing found, it probes for obstacles and moves
    /// on.
    /// </summary>
    IEnumerator AUTO_ATTACK_AND_SEARCHING_STATE()
    {
        if (bAuto_attack_and_searching == false)
        {
            bAuto_attack_and_searching = true;
            Transform InTranform = null;
            Transform InItemTransform = null;
            while (eCurrentState == PlayerState.AUTO_ATTACK_AND_SEARCHING)
            {
                if(OnCurrentAnimPlay().m_bSkillsWorking == true
                    && SingltonBase<DHGlobal>.Instance.m_bWhileWind == false)
                {
                    if (OnCurrentAnimPlay().GetCurrentAnim() != AnimationID.IDLE)
                    {
                        OnCurrentAnimPlay().SetDirectState(StateAnim.IDLE, AnimationID.IDLE, false);
                    }
                    else
                    {
                        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
                    }

                    ResetPos();
                }
                else
                {
                    InTranform = DHUtility.FindNearestTargetMulti(Target_CurrentPlayer, 6, "enemy", "hitItem");


                    if (InTranform == null)
                    {
                        InItemTransform = DHUtility.FindNearestTarget(Target_CurrentPlayer, 6, "Item");
                    }

                    // When both an enemy and an item are held, the larger squared distance loses:
                    // an enemy at 9 and an item at 4 picks the item.
                    if (InTranform != null && InItemTransform != null)
                    {
                        float distanceEnemy = (Target_CurrentPlayer.position - InTranform.position).sqrMagnitude;
                        float distanceItem = (Target_CurrentPlayer.position - InItemTransform.position).sqrMagnitude;

                        if (distanceEnemy > distanceItem)
                        {
                            CloseItem = InItemTransform;
                        }
                        else
                        {
                            CloseEnemy = InTranform;
                        }
                    }
                    else
                    {
                        CloseEnemy = InTranform;
                        CloseItem = InItemTransform;
                    }

                    if (CloseEnemy != null || CloseItem != null)
                    {
                        if (CloseEnemy != null)
                        {
                            OnRotateMoveSmooth(CloseEnemy);
                        }
                        else if (InItemTransform != null)
                        {
                            OnRotateMoveSmooth(InItemTransform);
                        }
                        SetNextState(PlayerState.RUN_TO_ENEMY, 50002);
                    }
                    else
                    {
                        // Nothing near, so it probes ahead, keeps the run animation going and
                        // searches again, with 15 for enemies and 12 for items for the archer.
                        StartCoroutine("InCheckWrongWay");

                        if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == false)
                        {
                            if (OnCurrentAnimPlay().GetCurrentAnim() != AnimationID.RUN)
                            {
                                OnCurrentAnimPlay().SetDirectState(StateAnim.RUN, AnimationID.RUN,false);
                            }
                            else
                            {
                                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
                            }
                        }

                        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
                        {
                            InTranform = DHUtility.FindNearestTargetMulti(Target_CurrentPlayer, 15, "enemy", "hitItem");


                            if (InTranform == null)
                            {
                                InItemTransform = DHUtility.FindNearestTarget(Target_CurrentPlayer, 12, "Item");
                            }
                        }
                        else
                        {

                            InTranform = DHUtility.FindNearestTargetMulti(Target_CurrentPlayer, 6, "enemy", "hitItem");


                            if (InTranform == null)
                            {
                                InItemTransform = DHUtility.FindNearestTarget(Target_CurrentPlayer, 6, "Item");
                            }
                        }

                        float disEnemy = 0f;
                        float distItem = 0f;

                        if (InTranform != null)
                        {
                            disEnemy = (Target_CurrentPlayer.position - InTranform.position).sqrMagnitude;
                        }

                        if (InItemTransform != null)
                        {
                            distItem = (Target_CurrentPlayer.position - InItemTransform.position).sqrMagnitude;
                        }

                        // The warrior engages an enemy or item within squared distance 3 (about
                        // 1.7 units), else the enemy that last hit it, else walks to the current
                        // waypoint. Other classes attack from squared distance 7.
                        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                        {
                            if (InTranform != null && disEnemy <= 3)
                            {
                                OnRunAndAttack(InTranform, false);
                            }
                            else if (InItemTransform != null && distItem <= 3)
                            {
                                OnRunAndAttack(InItemTransform, true);
                            }
                            else if(m_playerManager.GetHitedByThisEnemey())
                            {
                                Transform m_TranEnemy = m_playerManager.GetHitedByThisEnemey();
                                OnRunAndAttack(m_TranEnemy, false);
                            }
                            else
                            {
                                Transform FocusTarget = m_WayPointManger.GetCurrentPoint();
                                OnRotateMoveSmooth(FocusTarget);
                                SetDestination(FocusTarget.position, 3);
                            }
                        }
                        else if (InTranform != null && disEnemy <= 7)
                        {
                            m_bPressButton = false;
                            SetNextState(PlayerState.ATTACK_ENEMY, 1006);
                        }
                        else if (m_playerManager.GetHitedByThisEnemey())
                        {
                            Transform m_TranEnemy = m_playerManager.GetHitedByThisEnemey();
                            OnRunAndAttack(m_TranEnemy, false);
                        }
                        else
                        {
                            Transform FocusTarget = m_WayPointManger.GetCurrentPoint();
                            OnRotateMoveSmooth(FocusTarget);
                            SetDestination(FocusTarget.position, 3);
                        }
                    }
                }
                yield return new WaitForEndOfFrame();
            }
            NextState();
            bAuto_attack_and_searching = false;
        }
    }

    /// <summary>
    /// Moves one frame toward InTarget, only while the run animation plays. It faces the target and
    /// steps m_fSpeed × dt, which is 0.1 units for speed 5 at 0.02 s, with 30 percent more in
    /// unlimited scale, plus gravity. A stun scales the step to 35 percent.
    /// </summary>
    void SetDestination(Vector3 InTarget, int nPosition)
    {
        if (OnCurrentAnimPlay().GetCurrentAnim() == AnimationID.RUN)
        {
            Vector3 direction = InTarget - Target_CurrentPlayer.position;
            float angle = DHUtility.getAngle(0, 0, direction.x, direction.z);
            Target_CurrentPlayer.localRotation = Quaternion.Euler(0, angle, 0);

            Quaternion qr = Quaternion.Euler(0, angle, 0);
            Target_CurrentPlayer.rotation = Quaternion.Lerp(Target_CurrentPlayer.rotation, qr, Time.deltaTime * 2);

            moveDirection = direction.normalized * m_fSpeed * Time.deltaTime;

            if (m_bScaleTwice == true)
            {
                moveDirection = moveDirection + new Vector3(moveDirection.x * 0.3f, 0, moveDirection.z * 0.3f);
            }

            moveDirection.y -= gravity * Time.deltaTime;

            if (m_bStunWorking == true)
            {
                controller.Move((moveDirection) * 0.35f);
            }
            else
            {
                controller.Move(moveDirection);
            }
        }
    }

    /// <summary>
    /// Runs toward a target and switches to ATTACK_ENEMY once within squared distance 2.0, or 3.5
    /// for GORDO and MIDDLE_BOSS_GORDO enemies, unless the target is an item.
    /// </summary>
    void OnRunAndAttack(Transform InTarget, bool InbItem)
    {
        float fTargetDistance = 2.0f;

        if (InTarget.GetComponent<EnemyAIBase>() != null)
        {
            EnemyType ne = InTarget.GetComponent<EnemyAIBase>().m_EnemyType;

            if (ne == EnemyType.GORDO
                || ne == EnemyType.MIDDLE_BOSS_GORDO)
            {
                fTargetDistance = 3.5f;
            }
        }

        SetDestination(InTarget.position, 40003);
        OnRotateMoveSmooth(InTarget);

        if (OnCurrentAnimPlay().GetCurrentAnim() == AnimationID.RUN)
        {
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
        }
        else
        {
            OnCurrentAnimPlay().SetDirectState(StateAnim.RUN, AnimationID.RUN,false);
        }
        float distance = (InTarget.position - Target_CurrentPlayer.position).sqrMagnitude;
        if (InTarget != null && InbItem == false && distance <= fTargetDistance)
        {
            CloseEnemy = InTarget;
            m_bPressButton = false;

            SetNextState(PlayerState.ATTACK_ENEMY, 1006);
        }
    }

    /// <summary>
    /// Waits while the player controls the avatar, checking once per second, then applies the next
    /// state.
    /// </summary>
    IEnumerator CONTORL_BY_PLAYER_STATE()
    {
        while (eCurrentState == PlayerState.CONTORL_BY_PLAYER)
        {
            yield return new WaitForSeconds(1f);
        }

        NextState();
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// RUN_TO_ENEMY state. Each frame it refills missing targets: enemy, then item, then breakable,
    /// searching with 12 for the archer and 6 otherwise. It attacks within fMaxDistanveEP, else
    /// chases the enemy that hit it, else runs at the target. With no enemy and no item, it returns
    /// to searching.
    /// </summary>
    IEnumerator RUN_TO_ENEMY_STATE()
    {
        if (bRun_to_enemy == false)
        {
            bRun_to_enemy = true;
            if (OnCurrentAnimPlay().GetCurrentAnim() == AnimationID.RUN)
            {
                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
            }
            else
            {
                OnCurrentAnimPlay().SetDirectState(StateAnim.RUN, AnimationID.RUN,false);
            }
            while (eCurrentState == PlayerState.RUN_TO_ENEMY)
            {
                if (CloseEnemy == null && CloseItem == null)
                {
                    SetNextState(PlayerState.AUTO_ATTACK_AND_SEARCHING, 66);
                }
                else
                {
                    if (CloseEnemy == null)
                    {
                        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
                        {
                            CloseEnemy = DHUtility.FindNearestTarget(Target_CurrentPlayer, 12, "enemy");
                        }
                        else
                        {
                            CloseEnemy = DHUtility.FindNearestTarget(Target_CurrentPlayer, 6, "enemy");
                        }
                    }

                    if (CloseItem == null)
                    {
                        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
                        {
                            CloseItem = DHUtility.FindNearestTarget(Target_CurrentPlayer, 12, "Item");
                        }
                        else
                        {
                            CloseItem = DHUtility.FindNearestTarget(Target_CurrentPlayer, 6, "Item");
                        }
                    }

                    if (CloseEnemy == null)
                    {
                        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
                        {
                            CloseEnemy = DHUtility.FindNearestTarget(Target_CurrentPlayer, 12, "hitItem");
                        }
                        else
                        {
                            CloseEnemy = DHUtility.FindNearestTarget(Target_CurrentPlayer, 6, "hitItem");
                        }
                    }

                    float disEnemy = 0f;

                    if (CloseEnemy != null)
                    {
                        disEnemy = (Target_CurrentPlayer.position - CloseEnemy.position).sqrMagnitude;
                    }

                    if (CloseEnemy != null)
                    {
                        SetDistance();
                        if (disEnemy <= fMaxDistanveEP)
                        {
                            m_bPressButton = false;

                            SetNextState(PlayerState.ATTACK_ENEMY, 1007);
                        }
                        else if (m_playerManager.GetHitedByThisEnemey())
                        {
                            Transform m_TranEnemy = m_playerManager.GetHitedByThisEnemey();
                            OnRunAndAttack(m_TranEnemy, false);
                        }
                        else
                        {
                            if (OnCurrentAnimPlay().GetCurrentAnim() == AnimationID.IDLE)
                            {
                                if (OnCurrentAnimPlay().GetCurrentAnim() == AnimationID.RUN)
                                {
                                    OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
                                }
                                else
                                {
                                    OnCurrentAnimPlay().SetDirectState(StateAnim.RUN, AnimationID.RUN,false);
                                }
                            }

                            // Breakables also start the forward obstacle probe.
                            if (CloseEnemy.tag == "hitItem")
                            {
                                StartCoroutine("InCheckWrongWay");
                            }

                            Target_CurrentPlayer.LookAt(CloseEnemy);
                            SetDestination(CloseEnemy.position, 4050);
                        }
                    }
                    else if (CloseItem != null && CloseItem.tag == "Item")
                    {
                        if (OnCurrentAnimPlay().GetCurrentAnim() == AnimationID.IDLE)
                        {
                            if (OnCurrentAnimPlay().GetCurrentAnim() == AnimationID.RUN)
                            {
                                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);
                            }
                            else
                            {
                                OnCurrentAnimPlay().SetDirectState(StateAnim.RUN, AnimationID.RUN,false);
                            }
                        }

                        Target_CurrentPlayer.LookAt(CloseItem);
                        SetDestination(CloseItem.position, 4051);
                    }
                    else
                    {
                        SetNextState(PlayerState.AUTO_ATTACK_AND_SEARCHING, 6006);
                    }
                }

                yield return new WaitForEndOfFrame();
            }

            NextState();
            bRun_to_enemy = false;
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Attack range for the current target as a squared distance. The archer uses 35.5 (35.3 with
    /// scale) and others 2.5 (4.3 with scale), plus 1.5 for targets whose name contains E_Gordo or
    /// E_Goat_Boss. Example: a warrior against an E_Gordo gets 4.0, which is 2 units.
    /// </summary>
    void SetDistance()
    {
        float enbemyPlus = 0;

        if (CloseEnemy.name.Contains("E_Gordo")
            || CloseEnemy.name.Contains("E_Goat_Boss"))
        {
            enbemyPlus = 1.5f;
        }
        else
        {
            enbemyPlus = 0;
        }

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
        {
            if (m_bScaleTwice == true)
            {
                fMaxDistanveEP = 35.3f + enbemyPlus;
            }
            else
            {
                fMaxDistanveEP = 35.5f + enbemyPlus;
            }
        }
        else
        {
            if (m_bScaleTwice == true)
            {
                fMaxDistanveEP = 4.3f + enbemyPlus;
            }
            else
            {
                fMaxDistanveEP = 2.5f + enbemyPlus;
            }
        }
    }

    /// <summary>
    /// Unlimited-mode state: starts the effect, waits a second and returns to searching.
    /// </summary>
    IEnumerator UNLIMIT_MODE_STATE()
    {
        OnUnLimitModeStart();
        yield return new WaitForSeconds(1);
        SetNextState(PlayerState.AUTO_ATTACK_AND_SEARCHING, 67);
        NextState();
    }

    /// <summary>
    /// ATTACK_ENEMY state. A pending unlimited mode is entered first. Each frame without a skill
    /// animation, it ends the attack when the target is gone, otherwise turns toward it, stops
    /// movement, presses the attack again, and goes back to RUN_TO_ENEMY when the target is out of
    /// range.
    /// </summary>
    IEnumerator ATTACK_ENEMY_STATE()
    {
        bool m_bFinish = false;
        float fInStartTime = 0;

        if (m_bCheckAutoMode_Unlimit == true
            && SingltonBase<DHGlobal>.Instance.m_bInvincibleState == false)
        {
            SetNextState(PlayerState.UNLIMIT_MODE, 88);
        }

        while (eCurrentState == PlayerState.ATTACK_ENEMY)
        {
            if (OnCurrentAnimPlay().m_bSkillsWorking == false)
            {
                if (CloseEnemy == null)
                {
                    m_bFinish = true;
                }
                else if (CloseEnemy != null)
                {
                    // A target retagged Untagged or Item counts as finished, the same as a
                    // destroyed one.
                    if ((CloseEnemy.tag == "Untagged" || CloseEnemy.tag == "Item"))
                    {
                        m_bFinish = true;
                    }
                }

                if (m_bFinish == true)
                {
                    m_bPressButton = false;
                    SetNextState(PlayerState.AUTO_ATTACK_AND_SEARCHING, 67);
                }
                else
                {
                    StartCoroutine("IERotate", CloseEnemy);

                    ResetPos();

                    // fInStartTime bounds a press: after 0.5 s it is released, so a later frame
                    // can press again.
                    if (m_bPressButton == true && (fInStartTime - Time.time) < 0)
                    {
                        m_bPressButton = false;
                    }

                    if (m_bPressButton == false || OnCurrentAnimPlay().m_StateAnim == StateAnim.IDLE)
                    {
                        if (m_bSkillTwoWorking == false)
                        {
                            OnRight_Hand(eEventState.PRESS);

                            if (m_bPressButton == true)
                            {
                                fInStartTime = Time.time + 0.5f;
                            }

                            if (CloseEnemy != null)
                            {
                                float disEnemy = (Target_CurrentPlayer.position - CloseEnemy.position).sqrMagnitude;
                                SetDistance();

                                if (disEnemy > fMaxDistanveEP)
                                {
                                    SetNextState(PlayerState.RUN_TO_ENEMY, 50005);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                ResetPos();
            }

            yield return new WaitForEndOfFrame();
        }

        NextState();
        yield return new WaitForSeconds(0.5f);
    }

    void OnRotateMoveSmooth(Transform InTarget)
    {
    }

    /// <summary>
    /// Turns the player toward InTarget for one second. The lerp factor is the elapsed time,
    /// clamped to 1, applied from the current rotation each frame, so the turn converges well
    /// before the second ends. The guard lets only one run at a time.
    /// </summary>
    IEnumerator IERotate(Transform InTarget)
    {
        if (m_RotatingWorking == false)
        {
            m_RotatingWorking = true;
            Vector3 direction = InTarget.position - Target_CurrentPlayer.position;
            float angle = DHUtility.getAngle(0, 0, direction.x, direction.z);
            Quaternion qr = Quaternion.Euler(0, angle, 0);
            float fTime = Time.time + 1;
            float ft = 0;


            while ((fTime - Time.time) > 0)
            {
                float a;
                ft = a = ft + Time.deltaTime;
                Target_CurrentPlayer.rotation = Quaternion.Lerp(Target_CurrentPlayer.rotation, qr, a);

                yield return new WaitForEndOfFrame();
            }
            m_RotatingWorking = false;
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Clears the held-button state, which also updates the animation through the property.
    /// </summary>
    public override void ResetBool()
    {
        m_bPressButton = false;
    }
    public override Transform OnCloseEnemy()
    {
        return this.CloseEnemy;
    }

    /// <summary>
    /// Records objects hit by a ray in ListStoreSelected and sets m_bSwithOn false on each recorded
    /// enemy. A null entry is removed and ends the call before the foreach continues over the
    /// changed list. A repeat hit under auto attack chooses run or attack: the warrior attacks
    /// within squared distance 2, other classes within 6.
    /// </summary>
    void OnRayCastWorking(RaycastHit hit)
    {
        float distance = (hit.transform.position - Target_CurrentPlayer.position).sqrMagnitude;

        bool bSame = false;

        foreach (GameObject InOID in ListStoreSelected)
        {
            if (InOID == null)
            {
                ListStoreSelected.Remove(InOID);
                return;
            }

            InOID.GetComponent<EnemyAIBase>().m_bSwithOn = false;

            if (InOID == hit.collider.gameObject)
            {
                bSame = true;
            }
        }

        if (bSame == false)
        {
            ListStoreSelected.Add(hit.collider.gameObject);
        }
        else if (bSame == true)
        {
            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
            {
                if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                {
                    if (distance > 2)
                    {
                        SetNextState(PlayerState.RUN_TO_ENEMY, 2000);
                    }
                    else
                    {
                        SetNextState(PlayerState.ATTACK_ENEMY, 66);
                    }
                }
                else
                {
                    if (distance > 6)
                    {
                        SetNextState(PlayerState.RUN_TO_ENEMY, 2000);
                    }
                    else
                    {
                        SetNextState(PlayerState.ATTACK_ENEMY, 66);
                    }
                }
            }
        }
    }

    /// <summary>
    /// True only in the frame the left mouse button goes down or up while NGUI's UICamera has a
    /// hovered object.
    /// </summary>
    bool bHoverUI()
    {
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
        {
            if (UICamera.hoveredObject == null)
            {
                return false;
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Town auto-walk request; the payload must be the target Transform.
    /// </summary>
    protected override void OnUseNavTown(System.Object obj)
    {
        Transform InTarget = (Transform)obj;

        StartCoroutine("OnGotoTargetPoint", InTarget);
    }

    /// <summary>
    /// Town auto-walk. It ensures an agent, sends it to the target, faces the target and waits
    /// while g_bAutoGotoTarget is set. On arrival, with no path or no speed, it stops, matches the
    /// target's facing and idles. The agent is disabled when the walk ends, including when a
    /// joystick release cleared the flag.
    /// </summary>
    IEnumerator OnGotoTargetPoint(Transform InTarget)
    {
        yield return new WaitForEndOfFrame();
        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RUN, AnimationID.RUN);

        if (agent == null)
        {
            SetValue();
        }

        if (agent.enabled == false)
        {
            agent.enabled = true;
        }

        if (agent.enabled == true)
        {
            agent.Resume();
            agent.SetDestination(InTarget.position);
        }

        Vector3 direction = InTarget.position - Target_CurrentPlayer.position;
        float angle = DHUtility.getAngle(0, 0, direction.x, direction.z);
        Target_CurrentPlayer.localRotation = Quaternion.Euler(0f, angle, 0);

        while (SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget == true)
        {
            if (Vector3.Distance(InTarget.position, Target_CurrentPlayer.position) <= agent.stoppingDistance)
            {
                if (!agent.hasPath || agent.velocity.sqrMagnitude == 0f)
                {
                    agent.Stop();
                    Target_CurrentPlayer.forward = InTarget.forward;

                    OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
                    SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = false;
                }
            }

            yield return new WaitForEndOfFrame();
        }

        agent.enabled = false;
    }

    void Initialize_Warrior()
    {
    }

    /// <summary>
    /// Warrior attack while riding, with the same tap rules as the archer's riding attack.
    /// </summary>
    void OnAttackBaseRiingWarrior(eEventState InEventState)
    {
        if (m_bSkillTwoWorking == true)
        {
            m_bPressButton = false;
            ResetPos();
            return;
        }


        if (InEventState == eEventState.PRESS)
        {
            fDelayDoubeltapTime = 0;

            if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.RIDER_PLAYER_ATTACK) == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
            {
                m_bDoubleTap = false;
            }

            if (m_bDoubleTap == true)
            {
                m_bDoubleTap = false;
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }


            if ((fTimeEnd - Time.time) < 0.2f)
            {
                m_bDoubleTap = true;
            }
            else
            {
                m_bDoubleTap = false;
            }
            m_bPressButton = true;
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.RIDER_PLAYER_ATTACK, AnimationID.RIDER_PLAYER_ATTACK);
        }
        else
        {
            fTimeEnd = Time.time;

            m_bPressButton = false;
            ResetPos();

            m_tranPetRider.GetComponent<PetAIBase>().m_bDoubleKey = m_bDoubleTap;
            m_tranPetRider.GetComponent<PetAIBase>().m_bPressKey = m_bPressButton;
        }
    }

    /// <summary>
    /// Warrior base attack. A press is refused while a skill runs, while any attack or jump clip
    /// plays, while hit in PvP, during a whirlwind, or when it would complete a pending double tap.
    /// Otherwise it queues ATTACK_RND with ATK01 and holds m_bPressButton. A release records the
    /// time used by the next double-tap check.
    /// </summary>
    void OnAttackBase(eEventState InEventState)
    {
        if (m_bSkillTwoWorking == true)
        {
            m_bPressButton = false;
            ResetPos();
            return;
        }


        if (InEventState == eEventState.PRESS)
        {
            fDelayDoubeltapTime = 0;

            if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.JUMP_ATTACK) == true
                || OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATK01) == true
                || OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATK02) == true
                || OnCurrentAnimPlay().IsPlayAnimation(AnimationID.COMBO_ATTAK2) == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE &&
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_bOnHited == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
            {
                m_bDoubleTap = false;
            }

            if (m_bDoubleTap == true)
            {
                m_bDoubleTap = false;
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }


            if ((fTimeEnd - Time.time) < 0.2f)
            {
                m_bDoubleTap = true;
            }
            else
            {
                m_bDoubleTap = false;
            }
            m_bPressButton = true;
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.ATTACK_RND, AnimationID.ATK01);
        }
        else
        {
            fTimeEnd = Time.time;

            m_bPressButton = false;
            ResetPos();
        }
    }

    /// <summary>
    /// Rider attack handled by the pet: the tap flags are copied to the pet before RiderAttack.
    /// </summary>
    void OnRiderAttack(eEventState InEventState)
    {
        if (InEventState == eEventState.PRESS)
        {
            fDelayDoubeltapTime = 0;

            if (m_bDoubleTap == true)
            {
                m_bDoubleTap = false;
                return;
            }

            if ((fTimeEnd - Time.time) < 0.2f)
            {
                m_bDoubleTap = true;
            }
            else
            {
                m_bDoubleTap = false;
            }
            m_bPressButton = true;

            m_tranPetRider.GetComponent<PetAIBase>().m_bDoubleKey = m_bDoubleTap;
            m_tranPetRider.GetComponent<PetAIBase>().m_bPressKey = m_bPressButton;

            m_tranPetRider.GetComponent<PetAIBase>().RiderAttack();
        }
        else
        {
            fTimeEnd = Time.time;

            m_bPressButton = false;
            ResetPos();

            m_tranPetRider.GetComponent<PetAIBase>().m_bDoubleKey = m_bDoubleTap;
            m_tranPetRider.GetComponent<PetAIBase>().m_bPressKey = m_bPressButton;

            Debug.Log("key release =======================");
        }
    }


    /// <summary>
    /// Right-hand attack for the warrior, routed by whether the player is riding. OnRightSwing, the
    /// victory scenes and ATTACK_ENEMY_STATE call it as well.
    /// </summary>
    void OnRight_Hand(eEventState InEventState)
    {
        if (SingltonBase<DHGlobal>.Instance.g_bRiderOn == true)
        {
            OnAttackBaseRiingWarrior(InEventState);
        }
        else
        {
            OnAttackBase(InEventState);
        }
    }

    /// <summary>
    /// Waits 0.5 s, then until ATK01 stops playing.
    /// </summary>
    IEnumerator OnStartBaseWorking()
    {
        yield return new WaitForSeconds(0.5f);

        while (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATK01) == true)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    public void OnSetWrapPosition(Vector3 pos)
    {
    }

    /// <summary>
    /// Restarts the auto state machine after a skill, unless the game has ended.
    /// </summary>
    public void OnAutoAttackWorkingAgain()
    {
        if(SingltonBase<DHGlobal>.Instance.g_GameState == GameState.ONGAME_END)
        {
            return;
        }

        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            SetNextState(PlayerState.START_WORKING, 0);
            NextState();
        }
    }

    /// <summary>
    /// Parks the auto state machine in EXIT while a manual skill runs.
    /// </summary>
    public void OnAutoAttackWorkdingStop()
    {
        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            SetNextState(PlayerState.EXIT, 18);
            NextState();
        }
    }

    /// <summary>
    /// Skill lock for the shield dash, with the same pattern as the tremor: force the clip after
    /// 0.5 s if needed, then hold the lock while it plays.
    /// </summary>
    IEnumerator OnStar_ShielDash()

    {
        m_bSkillTwoWorking = true;

        yield return new WaitForSeconds(0.5f);

        if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATTACK_SD_DASH) == false
            && m_bPlayerDead == false)
        {
            OnCurrentAnimPlay().SetAllDirectState(StateAnim.ATTACK_SKILL, AnimationID.ATTACK_SD_DASH);
        }

        while (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATTACK_SD_DASH) == true
            && m_bPlayerDead == false)
        {
            m_bSkillTwoWorking = true;
            yield return new WaitForEndOfFrame();
        }

        m_bSkillTwoWorking = false;
    }

    /// <summary>
    /// Warrior jump attack. The skill-lock, PvP and mana checks come before the press/release
    /// split, so they apply to a release as well; mana must exceed fSpent_JumpAttack. A press plays
    /// the voice and the jump attack and tells the UI.
    /// </summary>
    void OnJumpAttackSkill6(eEventState InEventState)
    {
        if (m_bSkillTwoWorking == true)
        {
            m_bPressButton = false;
            ResetPos();
            return;
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE &&
            Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_bOnHited == true)
        {
            return;
        }

        if (DHMP.fCurrentMP <= DHMP.fSpent_JumpAttack)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.NOTI_YOU_NEED_MANA);
            return;
        }

        if (InEventState == eEventState.PRESS)
        {
            fDelayDoubeltapTime = 0;

            if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.JUMP_ATTACK) == true
                || OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATK01) == true
                || OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATK02) == true
                || OnCurrentAnimPlay().IsPlayAnimation(AnimationID.COMBO_ATTAK2) == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE &&
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_bOnHited == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
            {
                m_bDoubleTap = false;
            }

            if (m_bDoubleTap == true)
            {
                m_bDoubleTap = false;
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }


            if ((fTimeEnd - Time.time) < 0.2f)
            {
                m_bDoubleTap = true;
            }
            else
            {
                m_bDoubleTap = false;
            }
            m_bPressButton = true;
            OnEventSound(this.gameObject, eID.MALE_VOICE_ATTACK);
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.JUMP_ATTACK, AnimationID.JUMP_ATTACK);
            OnEventBtnToUIManager(this.gameObject, eID.SKILL_6_JUMPATTACK);
        }
        else
        {
            fTimeEnd = Time.time;

            m_bPressButton = false;
            ResetPos();
        }
    }

    /// <summary>
    /// Shield dash. A press with no skill running checks whirlwind, PvP hits and mana, starts the
    /// lock coroutine, stops auto mode and plays the dash. Anything else restarts auto mode.
    /// </summary>
    void OnShieldDash(DHControl e)
    {
        if (e.m_EventState == eEventState.PRESS && m_bSkillTwoWorking == false)
        {
            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE &&
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_bOnHited == true)
            {
                return;
            }

            if (DHMP.fCurrentMP <= DHMP.fSpent_ShieldDash)
            {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.NOTI_YOU_NEED_MANA);
                return;
            }

            if (m_bSkillTwoWorking == false)
            {
                StartCoroutine("OnStar_ShielDash");
            }

            m_bSkillTwoWorking = true;
            m_bPressButton = false;
            ResetPos();

            OnAutoAttackWorkdingStop();
            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.ATTACK_SKILL, AnimationID.ATTACK_SD_DASH);
            OnEventBtnToUIManager(this.gameObject, eID.ATTACK_SD_DASH_SKILL);
        }
        else
        {
            OnAutoAttackWorkingAgain();
        }
    }

    /// <summary>
    /// Skill lock for the warrior tremor. It forces the clip after 0.5 s if needed and holds
    /// m_bSkillTwoWorking while the clip plays or until death.
    /// </summary>
    IEnumerator OnStartSkillWorking()
    {
        m_bSkillTwoWorking = true;

        yield return new WaitForSeconds(0.5f);

        if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATTACK_LAND_TREMOR_SKILL) == false
            && m_bPlayerDead == false)
        {
            OnCurrentAnimPlay().SetAllDirectState(StateAnim.ATTACK_SKILL, AnimationID.ATTACK_LAND_TREMOR_SKILL);
        }

        while (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATTACK_LAND_TREMOR_SKILL) == true
            && m_bPlayerDead == false)
        {
            m_bSkillTwoWorking = true;
            yield return new WaitForEndOfFrame();
        }

        m_bSkillTwoWorking = false;
    }

    /// <summary>
    /// Warrior whirlwind run. It works like the archer's, but takes its length from act_skill_2 and
    /// tells enemies to ignore the player's collider for the duration.
    /// </summary>
    IEnumerator OnWhirlWind()
    {
        m_bSkillTwoWorking = true;

        bool bClose = false;

        if (OnEventEnemy != null && OnEventEnemy.GetInvocationList().Length > 0)
        {
            OnEventEnemy(Target_CurrentPlayer.gameObject, eID.IGNORE_PLAYER_COLLIDER_ON);
        }

        if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATTACK_WHIRLWIND_START) == false)
        {
            OnCurrentAnimPlay().SetAllDirectState(StateAnim.ATTACK_SPSKILL, AnimationID.ATTACK_WHIRLWIND_START);

        }

        float fdelayTime = Time.time + 0.5f;


        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PVP_PLAYER).GetComponent<Collider>().isTrigger = true;
        }

        while (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ATTACK_WHIRLWIND_START)
                        && (fdelayTime - Time.time) > 0f)
        {
            m_bPressJoystic = false;
            m_bSkillTwoWorking = true;

            if (m_bPlayerDead == true)
            {
                fdelayTime = 0;
                break;
            }
            yield return new WaitForEndOfFrame();
        }

        int Skill2Lv = ObscuredPrefs.GetInt("act_skill_2");
        float fTime = Time.time + 1f;

        switch (Skill2Lv)
        {
            case 1:
                fTime = Time.time + 1;
                break;
            case 2:
                fTime = Time.time + 1;
                break;
            case 3:
                fTime = Time.time + 1.5f;
                break;
            case 4:
                fTime = Time.time + 2f;
                break;
            case 5:
                fTime = Time.time + 3f;
                break;
        }

        Target_CurrentPlayer.transform.position = Target_CurrentPlayer.transform.position + new Vector3(0, 0.5f, 0);

        while ((fTime - Time.time) > 0f && m_bPlayerDead == false)
        {
            SingltonBase<DHGlobal>.Instance.m_bWhileWind = true;
            m_bSkillTwoWorking = true;

            if (bClose == false && (fTime - Time.time) < 0.5f)
            {
                bClose = true;
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.ATTACK_WHIRL_WIND_END);
            }

            yield return new WaitForEndOfFrame();
        }

        SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;
        OnCurrentAnimPlay().m_bSkillWhirlwind = false;
        OnCurrentAnimPlay().m_bWhirlWindCancel = true;
        ResetPos();


        if (OnEventEnemy != null && OnEventEnemy.GetInvocationList().Length > 0)
        {
            OnEventEnemy(Target_CurrentPlayer.gameObject, eID.IGNORE_PLAYER_COLLIDER_OFF);
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PVP_PLAYER).GetComponent<Collider>().isTrigger = false;
        }

        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.ATTACK_WHIRL_WIND_END);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_WHIRL_WIND_END);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.ATTACK_WHIRL_WIND_END);

        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            yield return new WaitForEndOfFrame();
        }
        else
        {
            if (m_bPressJoystic == false)
            {
                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.IDLE, AnimationID.IDLE);
            }
        }

        m_bSkillTwoWorking = false;


        OnAutoAttackWorkingAgain();
    }

    /// <summary>
    /// Warrior whirlwind button. The press sets the shared whirlwind flag before starting the
    /// coroutine, so later presses are refused until it ends.
    /// </summary>
    void OnWhirlWind(DHControl e)
    {
        m_bPressButton = (e.m_EventState == eEventState.PRESS) ? true : false;

        if (e.m_EventState == eEventState.PRESS)
        {
            if (DHMP.fCurrentMP <= DHMP.fSpent_WhirlWind)
            {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.NOTI_YOU_NEED_MANA);
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE &&
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_bOnHited == true)
            {
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }

            SingltonBase<DHGlobal>.Instance.m_bWhileWind = true;

            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.ATTACK_SPSKILL, AnimationID.ATTACK_WHIRLWIND_START);
            OnEventBtnToUIManager(this.gameObject, eID.ATTACK_WHIRL_WIND);
            StartCoroutine("OnWhirlWind");
            OnCurrentAnimPlay().m_bWhirlWindCancel = false;
        }
    }

    /// <summary>
    /// Warrior tremor, with the same flow as the archer's sky skill and OnStartSkillWorking as the
    /// lock.
    /// </summary>
    void OnSecondSkill(DHControl e)
    {
        m_bPressButton = (e.m_EventState == eEventState.PRESS) ? true : false;

        if (e.m_EventState == eEventState.PRESS && m_bSkillTwoWorking == false)
        {
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE &&
                Target_CurrentPlayer.gameObject.GetComponent<DHPlayerManager>().m_bOnHited == true)
            {
                return;
            }

            if (DHMP.fCurrentMP <= DHMP.fSpent_Tremor)
            {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.NOTI_YOU_NEED_MANA);
                return;
            }

            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }

            if (m_bSkillTwoWorking == false)
            {
                StartCoroutine("OnStartSkillWorking");
            }

            OnAutoAttackWorkdingStop();
            m_bSkillTwoWorking = true;
            ResetPos();

            OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.ATTACK_SKILL, AnimationID.ATTACK_LAND_TREMOR_SKILL);
            OnEventBtnToUIManager(this.gameObject, eID.ATTACK_SECOND_SKILL);
        }
        else
        {
            OnAutoAttackWorkingAgain();
        }
    }

    /// <summary>
    /// Roll skill. It does not split press and release, so a release also passes the checks and
    /// queues the roll animation again; the coroutine only starts when no skill lock is held.
    /// </summary>
    void OnPowerSpeedMoveUp(DHControl e)
    {
        m_bPressButton = (e.m_EventState == eEventState.PRESS) ? true : false;

        if (DHMP.fCurrentMP <= DHMP.fSpent_PowerMoveUP)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.NOTI_YOU_NEED_MANA);
            return;
        }

        if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
        {
            return;
        }

        if (m_bSkillTwoWorking == false)
        {
            StartCoroutine("OnStartPowerMoveUp");
        }

        OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.ATTACK_ROLL, AnimationID.ROLL);
        OnEventBtnToUIManager(this.gameObject, eID.SKILL_POWER_SPEED_MOVE);
    }

    /// <summary>
    /// Roll. It plays ROLL at 1.5 times speed and pushes the player forward at 15 units/s plus a
    /// level bonus: +2 for levels 0 and 1, +5 for 2, +7 for 3, +10 for 4, +15 for 5 and +0.01
    /// otherwise. Enemy and PvP collisions are ignored meanwhile. Each loop pass moves by one
    /// frame's step and then yields two frames.
    /// </summary>
    IEnumerator OnStartPowerMoveUp()
    {
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.SKILL_POWER_SPEED_MOVE);
        m_bSkillTwoWorking = true;

        if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ROLL) == false
            && m_bPlayerDead == false)
        {
            OnCurrentAnimPlay().SetAllDirectState(StateAnim.ATTACK_ROLL, AnimationID.ROLL);
        }

        float faddspped = 0.01f;
        ObscuredInt lv = (ObscuredInt)ObscuredPrefs.GetInt("act_skill_4");

        switch ((int)lv)
        {
            case 0:
            case 1:
                faddspped = 2f;
                OnCurrentAnimPlay().SetAnimSpeed(1.5f, AnimationID.ROLL);
                break;
            case 2:
                faddspped = 5f;
                OnCurrentAnimPlay().SetAnimSpeed(1.5f, AnimationID.ROLL);
                break;
            case 3:
                faddspped = 7f;
                OnCurrentAnimPlay().SetAnimSpeed(1.5f, AnimationID.ROLL);
                break;
            case 4:
                faddspped = 10f;
                OnCurrentAnimPlay().SetAnimSpeed(1.5f, AnimationID.ROLL);
                break;
            case 5:
                faddspped = 15f;
                OnCurrentAnimPlay().SetAnimSpeed(1.5f, AnimationID.ROLL);
                break;
        }

        ResetPos();

        if (OnEventEnemy != null && OnEventEnemy.GetInvocationList().Length > 0)
        {
            OnEventEnemy(Target_CurrentPlayer.gameObject, eID.IGNORE_PLAYER_COLLIDER_ON);
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            Physics.IgnoreCollision(Target_CurrentPlayer.gameObject.GetComponent<Collider>(),
                DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PVP_PLAYER).GetComponent<Collider>());
        }

        while (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.ROLL))
        {
            controller.Move(Target_CurrentPlayer.forward * Time.deltaTime * (15f + faddspped));

            yield return new WaitForEndOfFrame();
            m_bSkillTwoWorking = true;

            yield return new WaitForEndOfFrame();
        }

        // The lock, animation speed and collisions are restored after the roll.
        m_bSkillTwoWorking = false;

        if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
        {
            ResetPos();
        }

        OnCurrentAnimPlay().SetAnimSpeed(1, AnimationID.ROLL);

        if (OnEventEnemy != null && OnEventEnemy.GetInvocationList().Length > 0)
        {
            OnEventEnemy(Target_CurrentPlayer.gameObject, eID.IGNORE_PLAYER_COLLIDER_OFF);
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            Physics.IgnoreCollision(Target_CurrentPlayer.gameObject.GetComponent<Collider>(),
                DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PVP_PLAYER).GetComponent<Collider>(), false);
        }
    }

    /// <summary>
    /// Counter stance. It needs more than 5 MP and no whirlwind; a press locks skills and holds the
    /// button while DEFENCE plays, and a release frees both.
    /// </summary>
    void OnSkill_CountAttack(DHControl e)
    {
        if (e.m_EventState == eEventState.PRESS)
        {
            if (SingltonBase<DHGlobal>.Instance.m_bWhileWind == true)
            {
                return;
            }

            if (DHMP.fCurrentMP <= 5)
            {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.NOTI_YOU_NEED_MANA);
                return;
            }

            m_bSkillTwoWorking = true;
            m_bPressButton = true;
            ResetPos();


            if (OnCurrentAnimPlay().IsPlayAnimation(AnimationID.DEFENCE) == false)
            {
                OnCurrentAnimPlay().SetAllDirectState(StateAnim.DEFENCE, AnimationID.DEFENCE);
            }
            else
            {
                OnCurrentAnimPlay().SetNextStateAnimation(StateAnim.DEFENCE, AnimationID.DEFENCE);
            }
            OnEventBtnToUIManager(this.gameObject, eID.SKILL_4_COUNT_ATTACK);
            OnEventSound(this.gameObject, eID.ATTACK_SHIED_BASE);
        }
        else
        {
            m_bPressButton = false;
            m_bSkillTwoWorking = false;
        }
    }

}
