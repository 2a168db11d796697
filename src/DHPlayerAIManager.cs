/*
 * Drives an AI-controlled companion character in Unity through a coroutine state machine. Start
 * registers for the "OnPlayerAIDie" notification, caches the components and shaders it needs, and
 * loads combat stats from the global player list. SetNextState only records a new state. NextState
 * then finds the private method named after the current state plus "_STATE" by reflection and
 * starts it as a coroutine. Each state coroutine loops while eCurrentState still holds its own
 * value, then calls NextState to hand control to whichever state was set. The shared targetPlayer
 * and targetEnemy transforms steer movement, and damage, blinking, stun and death run as side
 * coroutines.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

public class DHPlayerAIManager : MonoBehaviour
{

	/// <summary>
	/// Cast to int, this value indexes SingltonBase&lt;DHGlobal&gt;.Instance.PlayerLists in
	/// SetPlayerState and is matched against the int payload of the "OnPlayerAIDie" notification.
	/// </summary>
	public ePlayerAI_UNIQUE m_ePlayerAI_Unique;
	public Transform m_Renderer;

	/// <summary>
	/// Filled in Start from the first three material slots and used by OnBlink to restore the
	/// shaders after a blink.
	/// </summary>
	protected Shader[] originalBody;
	string[] m_BodyMatName;
	protected SkinnedMeshRenderer[] skinmeshRender;
	 
	public GameObject objFxManager;

	public GameObject objSword;
	DHSwordBase m_SwordBase;
	DHPlaneFXManager m_PlaneFXManager; 
	 
	protected bool m_bDead = false;
	 
	protected DHAIPlayerAnimation m_PlayerAIAnimation;
	public GameObject m_objPlayerAnimatonClip;
	 

	protected Transform m_Transform;
	protected NavMeshAgent agent; 
 
	protected Shader originshader = null;
	protected Shader Blinkshader = null;
	protected Shader DissolveShader = null;
	 
	protected Transform targetEnemy = null;  

	protected ePlayAIState ePrevState = ePlayAIState.IDLE;
	protected ePlayAIState eCurrentState = ePlayAIState.IDLE;  

	protected Transform targetPlayer = null;

	/// <summary>
	/// The distance fields below are compared with squared distances from sqrMagnitude. For
	/// example, 3.5 here means about 1.87 world units.
	/// </summary>
	protected float _AttackDistanceSquared = 3.5f;
	protected float _idleDistanceSquared= 10.0f;
	protected float _chaseToFollowDistance = 7.5f;
	protected float _EnemyDistanceSquared = 3f;
	 
	public float fAIDamage = 0;
	public float fAIArmor = 0; 
	public float fHP = 1.0f;

	public string strHelmet;
	public string strArmor;
	public string strShoulder;
	public string strFoot;
	public string strWp;
	public string strShield;
	public string strPhoto;

	protected Texture subDisolve = null;
	/// <summary>
	/// Cycles between 0 and 1 once per attack step, and is reset to 0 whenever ATTACK_STATE starts.
	/// </summary>
	int AttackCount;
	/// <summary>
	/// Blocks OnStunStart from starting a second stun while this is true.
	/// </summary>
	bool m_bStunWorking = false;

	/// <summary>
	/// The four skill fields are set by player level in SetPlayerState.
	/// </summary>
	public int m_AISkill_Tremor = 1;
	public int m_AISkill_Wind = 1;
	public int m_AISkill_Stun = 1;
	public int m_AISkil_Roll = 1;
	    
	void OnDestroy()
	{
        // Removes the observer that Start registered, so the notification center does not call
        // into a destroyed component.
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerAIDie");
	}

	// Use this for initialization
	void Start() {

        // The same notification carries both the game-start signal and per-companion death, as
        // OnPlayerAIDie shows.
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnPlayerAIDie, "OnPlayerAIDie");
		m_SwordBase = objSword.GetComponent<DHSwordBase>();
		m_PlaneFXManager = objFxManager.GetComponent<DHPlaneFXManager>();

		skinmeshRender = m_Renderer.GetComponentsInChildren<SkinnedMeshRenderer>();
		originalBody = new Shader[3];
		m_BodyMatName = new string[3];
		// Every renderer writes the same three slots, so the shaders of the last renderer in the
		// hierarchy are the ones kept. Each renderer must have at least three materials or the
		// indexing throws.
		foreach (var iven in skinmeshRender)
		{
			for (int i = 0; i < 3; ++i)
			{
				m_BodyMatName[i] = iven.materials[i].shader.name;
				originalBody[i] = Shader.Find(m_BodyMatName[i]);
			}
		}
		 
		m_PlayerAIAnimation = m_objPlayerAnimatonClip.GetComponent<DHAIPlayerAnimation>();

		m_Transform = transform;
		agent = ((NavMeshAgent)GetComponent("NavMeshAgent"));
		if (agent == null)
		{
			// Adds a NavMeshAgent when none exists, because every movement state calls Stop,
			// Resume or SetDestination on it.
			gameObject.AddComponent<NavMeshAgent>();
			agent = ((NavMeshAgent)GetComponent("NavMeshAgent"));
		}

		agent.enabled = true; 
		m_bDead = false;

		// Shader.Find returns null when a shader of that name is not available at runtime.
		originshader = Shader.Find("Mobile/Bumped Specular_Alpha");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		DissolveShader = Shader.Find("LansaDex/DisSolve");

		// Must run after m_SwordBase is assigned, because OnPlayerAIState passes the damage value
		// to the sword.
		SetPlayerState(); 
	}

	public void OnStartGame()
	{
		// Sets IDLE first, so the reflected lookup in NextState starts IDLE_STATE.
		SetNextState(ePlayAIState.IDLE, 4);
		NextState(0);
	}

	/// <summary>
	/// Does nothing while the player list is empty. Level below 5 allows Tremor only, levels 5 to 9
	/// add Stun and Roll, and level 10 or above enables all four skills.
	/// </summary>
	protected void SetPlayerState()
	{
		if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count > 0)
		{
			int pCharacterSaveState = (int)m_ePlayerAI_Unique;

			if (SingltonBase<DHGlobal>.Instance.PlayerLists[pCharacterSaveState].bFromServerData)
			{
				// Server data supplies fBest as attack. Otherwise attack, armor and HP come from
				// the client-side tables for this index.
				OnPlayerAIState(SingltonBase<DHGlobal>.Instance.PlayerLists[pCharacterSaveState].fBest, SingltonBase<DHGlobal>.Instance.PlayerLists[pCharacterSaveState].fAIArmor);
			} else {
				OnPlayerAIState(DHPlayerAIInfo.GetClientPlayerAI_Damage(pCharacterSaveState), DHPlayerAIInfo.GetClietPlayerAI_Armor(pCharacterSaveState));
				SingltonBase<DHGlobal>.Instance.PlayerLists[pCharacterSaveState].fHP = DHPlayerAIInfo.GetClientPlayerAI_HP(pCharacterSaveState);
			}

			if (SingltonBase<DHGlobal>.Instance.PlayerLists[pCharacterSaveState].PlayerLv < 5)
			{
				m_AISkill_Tremor = 1;
				m_AISkill_Wind = 0;
				m_AISkill_Stun = 0;
				m_AISkil_Roll = 0;
			}
			else if (SingltonBase<DHGlobal>.Instance.PlayerLists[pCharacterSaveState].PlayerLv >= 5 && SingltonBase<DHGlobal>.Instance.PlayerLists[pCharacterSaveState].PlayerLv < 10)
			{
				m_AISkill_Tremor = 1;
				m_AISkill_Wind = 0;
				m_AISkill_Stun = 1;
				m_AISkil_Roll = 1;
			}
			else
			{
				m_AISkill_Tremor = 1;
				m_AISkill_Wind = 1;
				m_AISkill_Stun = 1;
				m_AISkil_Roll = 1;
			}
		}
	}

	/// <summary>
	/// Waits one second, then dissolves the body over five seconds before deactivating and
	/// destroying the object. ft rises by 0.2 per second, so after 2.5 s _Amount is about 0.5 and
	/// it reaches 1 near the end.
	/// </summary>
	IEnumerator OnDeadTime()
	{
		yield return new WaitForSeconds(1f);

		float ft = 0;
		float fTime = Time.time + 5f;
		float fMount = 0;

		while (fTime - Time.time > 0)
		{ 
			float fstartf = 0.0f;
			float fendf = 1.0f;

			ft = ft + (Time.deltaTime * 0.2f);

			fMount = Mathf.Lerp(fstartf, fendf, ft);

			foreach (var _render in skinmeshRender)
			{

				for (int i = 0; i < 3; ++i)
				{
					// Switches to the dissolve shader only once per material, then updates _Amount
					// every frame.
					if (_render.materials[i].shader != DissolveShader)
						_render.materials[i].shader = DissolveShader;
					_render.materials[i].SetFloat("_Amount", fMount);
				}
			}

			yield return new WaitForEndOfFrame();
		}

		gameObject.SetActive(false);
		Destroy(gameObject);
	}

	/// <summary>
	/// The notification payload must be a boxed int. PLYAER_START starts every listening companion,
	/// while any other value kills only the companion whose unique value matches.
	/// </summary>
	void OnPlayerAIDie(object obj)
	{
		if (m_bDead)
			return;

		int PlayerUnique = (int)obj;

		if (PlayerUnique == (int)ePlayerAI_UNIQUE.PLYAER_START)
		{
			OnStartGame();
		}
		else
		{
			if (m_ePlayerAI_Unique == (ePlayerAI_UNIQUE)PlayerUnique)
			{
				// Stops the running state coroutine so that DIE_STATE is the only state loop left
				// running.
				StopAllCoroutines();
				SetNextState(ePlayAIState.DIE, 4);
				NextState(900);
			}
		}
	}

	/// <summary>
	/// Attack becomes 85% of the input, so 100 gives 85. Armor is a random 50% to 80% of def,
	/// capped at the character's saved total defense plus the passive bonus. For example, def 200
	/// gives 100 to 160, and with a CharDef of 120 anything above that is cut to 120.
	/// </summary>
	public void OnPlayerAIState(float atk, float def)
	{
		fAIDamage = atk * 0.85f;
		fAIArmor = def * UnityEngine.Random.Range(0.5f, 0.8f);

		float CharDef = TPlayerPrefs.GetFloat("W_TotalDef", 0f) + DHCharacterInfo.fCalculateDefPsv;

		if (fAIArmor > CharDef)
		{
			fAIArmor = CharDef;
		}

		m_SwordBase.OnSetDHSword(fAIDamage);
	}

	public void OnSetCharacterState(ePlayerAI_UNIQUE InPlayerunique)
	{
		m_ePlayerAI_Unique = InPlayerunique;
	}

	public void OnGiveDemageToPlayerAI(float InDamageFromEnemy, bool m_bFalse)
	{
		// Incoming damage is reduced by armor, and a negative result becomes 1. For example, 50
		// against armor 60 gives -10, which becomes 1, while an exact 0 stays 0.
		float fDemages = InDamageFromEnemy - fAIArmor;

		if (fDemages < 0)
		{
			fDemages = 1;
		}

		// Only records HITED. The running state loop sees the change, exits and calls NextState,
		// which starts HITED_STATE.
		SetNextState(ePlayAIState.HITED, 5);

		// The UI listener receives the text "damage:enumName", for example "12.5:TWO".
		string sData =  fDemages.ToString() + ":" + m_ePlayerAI_Unique;
		 
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPlayerAIHPUI", sData);

		if (m_bFalse)
		{
			OnStunStart();
		}
	}

	/// <summary>
	/// Records the transition without starting anything. A later NextState call, or the end of a
	/// running state's loop, makes the change take effect.
	/// </summary>
	protected virtual void SetNextState(ePlayAIState InNext, int id)
	{
		ePrevState = eCurrentState;
		eCurrentState = InNext;
	}

	protected virtual void NextState(int i = 0)
	{
		string sNextState = eCurrentState.ToString();
		sNextState += "_STATE";

		// Every state that can become current needs a private instance coroutine named like
		// "ATTACK_STATE". Without one, mi is null and Invoke throws.
		MethodInfo mi = this.GetType().GetMethod(sNextState, BindingFlags.Instance | BindingFlags.NonPublic);

		if (gameObject != null)
		{
			// An inactive object cannot run coroutines, so no state starts while the object is
			// inactive.
			if (gameObject.activeInHierarchy == true)
			{
				StartCoroutine((IEnumerator)mi.Invoke(this, null));
			}
		}
	}

	public virtual bool GetCurrentState(ePlayAIState InState)
	{
		if (eCurrentState == InState)
			return true;

		return false;
	}

	IEnumerator DIE_STATE()
	{
		yield return new WaitForEndOfFrame();

		m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.DIE, 3);
		// The flag is set one frame after the transition, and from then on it blocks further death
		// events and the entry of every other state loop.
		m_bDead = true;

		StartCoroutine("OnDeadTime");
	}

	/// <summary>
	/// Stops the agent and stands near the player, turning toward the player's facing. Beyond
	/// sqrt(10), about 3.16 units, it switches to FOLLOW. Otherwise it looks for an enemy within
	/// radius 30 and switches to CLOSE_TO_ENEMY when one is found.
	/// </summary>
	IEnumerator IDLE_STATE()
	{
		yield return new WaitForEndOfFrame();
		agent.Stop();
		 
		int radius = 30;
		gameObject.tag = "Player";

		while (eCurrentState == ePlayAIState.IDLE)
		{
			m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.IDLE, 3);

			if (targetPlayer != null)
			{
				m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f); 

				Vector3 difference;
				difference = targetPlayer.position - m_Transform.position;

				float distanceSquared = difference.sqrMagnitude;

				if (distanceSquared > _idleDistanceSquared)
				{
					agent.Resume();
					SetNextState(ePlayAIState.FOLLOW, 4);
					yield return new WaitForEndOfFrame();
				}
				else
				{
					targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

					if (targetEnemy != null)
					{
						m_Transform.LookAt(targetEnemy);
						agent.Resume();
						SetNextState(ePlayAIState.CLOSE_TO_ENEMY, 0);
					}
				}
			}

			yield return new WaitForEndOfFrame();
		}

		NextState(900);
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Runs the agent toward the enemy each frame. Within squared distance 3, about 1.73 units, it
	/// switches to ATTACK, and if the target is lost it falls back to IDLE.
	/// </summary>
	IEnumerator CLOSE_TO_ENEMY_STATE()
	{
		if (m_bDead == false)
		{
			while (eCurrentState == ePlayAIState.CLOSE_TO_ENEMY)
			{
				if (targetEnemy == null)
				{
					SetNextState(ePlayAIState.IDLE, 5);
				}
				else
				{
					m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.RUN, 5);

					Vector3 difference = targetEnemy.position - m_Transform.position;

					float distanceSquared = difference.sqrMagnitude;

					if (agent.enabled == true)
					{
						agent.Resume();
						agent.SetDestination(targetEnemy.position);
					}
					LookAtTarget();

					if (distanceSquared < _EnemyDistanceSquared)
					{
						SetNextState(ePlayAIState.ATTACK, 5);
					}

				}
				yield return new WaitForEndOfFrame();
			}

			NextState();
		}

		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Runs after the player until the squared distance drops below 7.5, then switches to FOLLOW.
	/// </summary>
	IEnumerator CHASE_PLAYER_STATE()
	{
		if (m_bDead == false)
		{

			while (eCurrentState == ePlayAIState.CHASE_PLAYER)
			{
				m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.RUN, 6);

				Vector3 difference = targetPlayer.position - m_Transform.position;

				float distanceSubWarriorToPlayer = difference.sqrMagnitude;


				if (agent.enabled == true)
				{
					agent.Resume();
					agent.SetDestination(targetPlayer.position);
				}

				LookAtTarget();

				if (distanceSubWarriorToPlayer < _chaseToFollowDistance)
				{
					SetNextState(ePlayAIState.FOLLOW, 5);
				}

				yield return new WaitForEndOfFrame();
			}

			NextState();
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Follows the player until within the idle distance. On the way it scans for enemies within 4
	/// units, or 8 for companion TWO, and switches to CLOSE_TO_ENEMY on a hit.
	/// </summary>
	IEnumerator FOLLOW_STATE()
	{
		if (m_bDead == false)
		{
			yield return new WaitForEndOfFrame();

			int radius = 4;
			if (m_ePlayerAI_Unique == ePlayerAI_UNIQUE.TWO)
				radius = 8;

			while (eCurrentState == ePlayAIState.FOLLOW)
			{
				m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.RUN, 4);

				Vector3 difference = targetPlayer.position - m_Transform.position;

				float distanceSquared = difference.sqrMagnitude;


				if (agent.enabled == true)
				{
					agent.Resume();
					agent.SetDestination(targetPlayer.position);
				}

				LookAtTarget();

				if (distanceSquared < _idleDistanceSquared)
				{
					SetNextState(ePlayAIState.IDLE, 5);
				}
				else
				{
					targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

					if (targetEnemy != null)
					{
						SetNextState(ePlayAIState.CLOSE_TO_ENEMY, 0);
					}
				}

				yield return new WaitForEndOfFrame();
			}

			NextState(700);
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Plays the hit reaction for one frame and then switches to ATTACK, so every hit leads into a
	/// counterattack. The blink starts on entry and is reverted before the next state begins.
	/// </summary>
	IEnumerator HITED_STATE()
	{
		if (m_bDead == false)
		{
			OnBlinkTime(true);

			while (eCurrentState == ePlayAIState.HITED)
			{
				m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.BEHIT, 2);
				 
				yield return new WaitForEndOfFrame();
 
				SetNextState(ePlayAIState.ATTACK, 5);
			}

			yield return new WaitForEndOfFrame();

			OnBlinkTime(false);

			NextState();
		}

		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// nProcessAnimation steps through a combo. Step 0 plays ATK, steps 1 and 2 play ATK1, and
	/// steps 3, 4 and 5 are whirlwind, skill and shield dash. Each special move resets to step 0
	/// and sets IDLE.
	/// </summary>
	IEnumerator ATTACK_STATE()
	{
		AttackCount = 0;
		bool isSwitch = true; 
		Vector3 Distance = Vector3.zero;
		float distancePetToEnemy = 0;

		if (targetEnemy != null)
		{
			Distance = targetEnemy.position - m_Transform.position;
			distancePetToEnemy = Distance.sqrMagnitude;
		}

		int rndAtk = UnityEngine.Random.Range(0,100);
		int nProcessAnimation = 0;
		 
		while (eCurrentState == ePlayAIState.ATTACK)
		{
			if (targetEnemy == null)
			{
				SetNextState(ePlayAIState.FOLLOW, 5);
			}
			else 
			{
				if (nProcessAnimation == 0)
				{
					m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.ATK, 5);
					yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.ATK) * 0.35f);

					nProcessAnimation = 1;

					rndAtk = UnityEngine.Random.Range(0, 100);
					 
					// Random.Range(0,100) gives 0 to 99, so a value above 90 gives a 9% chance of
					// a special move. A second roll picks whirlwind for 0 to 34, skill for 35 to
					// 69, and shield dash for 70 to 99.
					if (rndAtk > 90)
					{
						rndAtk = UnityEngine.Random.Range(0, 100);

						if (rndAtk >= 0 && rndAtk < 35)
						{
							nProcessAnimation = 3;
						}
						if (rndAtk >= 35 && rndAtk < 70)
						{
							nProcessAnimation = 4;
						}
						if (rndAtk >= 70 && rndAtk <= 100)
						{
							nProcessAnimation = 5;
						}
					}
				}
				else if (nProcessAnimation == 1)
				{
					m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.ATK1, 5);
					yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.ATK1) * 0.35f);
					 
					nProcessAnimation = 2;
					rndAtk = UnityEngine.Random.Range(0, 100);

					// After step 1 the chance of a special move is 19%. Otherwise the combo moves
					// to step 2.
					if (rndAtk > 80)
					{
						rndAtk = UnityEngine.Random.Range(0, 100);

						if (rndAtk >= 0 && rndAtk < 35)
						{
							nProcessAnimation = 3;
						}
						if (rndAtk >= 35 && rndAtk < 70)
						{
							nProcessAnimation = 4;
						}
						if (rndAtk >= 70 && rndAtk <= 100)
						{
							nProcessAnimation = 5;
						}
					}
				}
				else if (nProcessAnimation == 2)
				{
					m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.ATK1, 5);
					yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.ATK1) * 0.35f);

					rndAtk = UnityEngine.Random.Range(0, 100);

					// At step 2 the chance of a special move is 69%. Otherwise nProcessAnimation
					// stays 2, so ATK1 repeats.
					if (rndAtk > 30)
					{
						rndAtk = UnityEngine.Random.Range(0, 100);

						if (rndAtk >= 0 && rndAtk < 35)
						{
							nProcessAnimation = 3;
						}
						if (rndAtk >= 35 && rndAtk < 70)
						{
							nProcessAnimation = 4;
						}
						if (rndAtk >= 70 && rndAtk <= 100)
						{
							nProcessAnimation = 5;
						}
					}
				}
				else if (nProcessAnimation == 3)
				{ 
					// The whirlwind lasts 2.5 seconds, and the sword and plane effects are told to
					// start and end around that loop.
					float fTime = Time.time + 2.5f;

					m_SwordBase.OnSKillWorkingAI(eID.ATTACK_WHIRL_WIND);
					m_PlaneFXManager.PlayWhirlWindFXAI(eID.ATTACK_WHIRL_WIND);

					while (fTime - Time.time > 0)
					{
						m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.WHIRLWIND2, 5);
						yield return new WaitForEndOfFrame();
					}

					m_SwordBase.OnSKillWorkingAI(eID.ATTACK_WHIRL_WIND_END);
					m_PlaneFXManager.PlayWhirlWindFXAI(eID.ATTACK_WHIRL_WIND_END);

					nProcessAnimation = 0;
					SetNextState(ePlayAIState.IDLE, 55);
				}
				else if (nProcessAnimation == 4)
				{

					m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.SKILL, 5);
					// The skill hit lands at 50% of the clip length, and the step ends 25% later,
					// at 75% in total.
					yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.SKILL) * 0.5f);

					m_SwordBase.OnSKillWorkingAI(eID.ATTACK_SECOND_SKILL);
					yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.SKILL) * 0.25f);
					nProcessAnimation = 0;
					SetNextState(ePlayAIState.IDLE, 55);
				}
				else if (nProcessAnimation == 5)
				{
					m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.ATK_SHIELD, 5);
					yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.ATK_SHIELD) * 0.55f);
					m_SwordBase.OnSKillWorkingAI(eID.ATTACK_SD_DASH_SKILL);
					yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.ATK_SHIELD) * 0.3f);

					nProcessAnimation = 0;
					SetNextState(ePlayAIState.IDLE, 55);
				}

				// Because isSwitch flips every pass, the enemy distance is refreshed only on every
				// other attack step. In between, the last Distance is used for both facing and the
				// range check.
				if (isSwitch)
				{
					if (targetEnemy == null)
					{

					}
					else
					{
						Distance = targetEnemy.position - m_Transform.position;
						distancePetToEnemy = Distance.sqrMagnitude;
					}
				}

				isSwitch = !isSwitch;

				Vector3 direction = Distance.normalized;
				m_Transform.rotation = Quaternion.LookRotation(direction);

				// Stops the agent and then holds for half a second between attack steps.
				agent.Stop();
 
				yield return new WaitForSeconds(0.5f);

				AttackCount++;

				if (AttackCount > 1)
				{
					AttackCount = 0; 
				}

				// An enemy farther than squared distance 3.5 sends the companion back to
				// CLOSE_TO_ENEMY. This also replaces an IDLE set by a special move in the same
				// pass.
				if (distancePetToEnemy > _AttackDistanceSquared)
				{
					SetNextState(ePlayAIState.CLOSE_TO_ENEMY, 55);
				}

				yield return new WaitForEndOfFrame();
			}

			yield return new WaitForEndOfFrame();
		}
		 
		NextState(5);
	}

	void LateUpdate()
	{
		// Retries every frame until an object tagged "Player" exists. If none is found,
		// FindGameObjectWithTag returns null and the .transform access throws.
		if (targetPlayer == null)
		{
			if (targetPlayer == null)
			{
				targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
			}

			return;
		}
	}

	/// <summary>
	/// While closing on an enemy it looks straight at the enemy, falling back to the player when no
	/// enemy is set. In every other state it faces the player with pitch and roll cleared, leaving
	/// only yaw.
	/// </summary>
	void LookAtTarget()
	{
		if (m_bDead == true)
			return;

		if (GetCurrentState(ePlayAIState.CLOSE_TO_ENEMY) == true)
		{
			if (targetEnemy != null)
			{
				m_Transform.LookAt(targetEnemy);
			}
			else
			{
				m_Transform.LookAt(targetPlayer);
			}
		}
		else
		{
			m_Transform.LookAt(targetPlayer);
			m_Transform.rotation = Quaternion.Euler(0f, m_Transform.rotation.eulerAngles.y, 0f);
		}
	}

	void OnBlinkTime(bool Inblean)
	{
		StartCoroutine("OnBlink", Inblean);
	}

	/// <summary>
	/// true swaps the first three materials of each renderer to the ghost shader with a white rim
	/// and brightness 3. false puts back the shaders saved in originalBody by slot index.
	/// </summary>
	IEnumerator OnBlink(bool Inblink)
	{
		foreach (var _render in skinmeshRender)
		{
			for (int i = 0; i < 3; ++i)
			{
				if (Inblink)
				{
					_render.materials[i].shader = Blinkshader;
					_render.materials[i].SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
					_render.materials[i].SetFloat("_Brightness", 3f);
					_render.materials[i].SetFloat("_RimPower", 0.2f);
				}
				else
				{
					if (_render.materials[i].name.Contains("Body"))
					{
						_render.materials[i].shader = originalBody[i];
					}
					else
					{
						_render.materials[i].shader = originalBody[i];
					}
				}
			}
		}

		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Ignores a new stun while one is active, as tracked by m_bStunWorking.
	/// </summary>
	public void OnStunStart()
	{
		if (m_bStunWorking == true)
			return;

		if (m_bStunWorking == false)
		{
			m_bStunWorking = true;
		}

		StartCoroutine("EIStunStart");
	}

	IEnumerator EIStunStart()
	{
		// Spawns a copy of the pooled stun effect two units above the companion and parents it so
		// it follows. DeadTime is given a 3-second lifetime.
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_STUN), m_Transform.position, Quaternion.identity);

		obj.transform.parent = m_Transform;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localPosition = new Vector3(0, 2, 0);
		obj.GetComponent<DeadTime>().deadTime = 3f;
		obj.SetActive(true);

		yield return new WaitForEndOfFrame();
		 
		StartCoroutine("OnPlayerStunWorking");

		// Halves the speed of six attack and movement clips for 4.5 seconds, then restores them to
		// normal speed.
		m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.RUN);
		m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.SKILL);
		m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.WHIRLWIND1);
		m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.ATK_SHIELD);
		m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.WHIRLWIND2);
		m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.ATK1);

		yield return new WaitForSeconds(4.5f);

		m_PlayerAIAnimation.SetSpeedAnimation(1, ePLAYER_AI_Animation.RUN);
		m_PlayerAIAnimation.SetSpeedAnimation(1, ePLAYER_AI_Animation.SKILL);
		m_PlayerAIAnimation.SetSpeedAnimation(1, ePLAYER_AI_Animation.WHIRLWIND1);
		m_PlayerAIAnimation.SetSpeedAnimation(1, ePLAYER_AI_Animation.ATK_SHIELD);
		m_PlayerAIAnimation.SetSpeedAnimation(1, ePLAYER_AI_Animation.WHIRLWIND2);
		m_PlayerAIAnimation.SetSpeedAnimation(1, ePLAYER_AI_Animation.ATK1);

		m_bStunWorking = false;
	}

	/// <summary>
	/// Holds m_bStunWorking true for 3 seconds and then clears it. Since the slowdown in
	/// EIStunStart lasts 4.5 seconds, a new stun can start before the earlier slowdown ends.
	/// </summary>
	IEnumerator OnPlayerStunWorking()
	{
		float fTime = Time.time + 1f;
		fTime = Time.time + 3f;

		while (fTime - Time.time > 0)
		{
			m_bStunWorking = true;
			yield return new WaitForEndOfFrame();
		}

		m_bStunWorking = false;
	}
}
