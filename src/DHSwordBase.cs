/*
 * Base component for a weapon: Unity trigger callbacks all funnel into OnCheckTriger, and
 * subclasses override the empty virtual hooks for hits, skills and weapon level. Start runs
 * OnInitialize, clears the skill flag and applies SWORD_001 at LEVEL_01. OnDestroy runs OnExit,
 * unregisters the UI event listener keyed by the ID and event type set through SetState, and
 * clears the hit list.
 */
using System.Collections;
using UnityEngine;
using DungeonDLL;

public class DHSwordBase : MonoBehaviour
{
    protected enum TRIGER : int
    {
        ENTER = 0,
        STAY = 1,
        EXIT = 2,
    }
  
	public Transform m_PlayerAnim;
	public Transform m_Shield;
	public DHWarriorAnimFunction m_DHWarriorAnimFunction;
	protected eGameMode m_GameMode;
	protected eHAND m_Hand;
	protected bool isSwingWorking;
	protected DHPoolBase m_DHDungeonPoolManager;
	protected DHDungeonController m_DungeonController;
	protected ArrayList hitedEnemys;
	protected bool m_bSkillWorking;
	public Transform m_RootTransform;
	protected bool m_bPlayAttackStart;
	public eID m_eID;
	public eEventType m_EVentType;
	public delegate void eIDDelegate(GameObject go,eID IneID);
	public eIDDelegate OnEventSound;
	protected float AttackDemage;
	protected float SkillDemage;

	public virtual void OnSetDHSword(float atk)
	{
	}

	protected virtual bool m_bFrontEnemy(Vector3 InEnemyPos)
	{
		// The enemy counts as in front when the offset to it has a positive component along the
		// root's forward axis; with the root at the origin facing +Z, an enemy at (3, 0, -1) gives
		// -1 and is behind, and one exactly to the side gives 0 and is also not in front.
		Vector3 rhs = this.m_RootTransform.TransformDirection(Vector3.forward);
		Vector3 lhs = InEnemyPos - this.m_RootTransform.position;
		return Vector3.Dot(rhs, lhs) > 0f;
	}

	public virtual void OnSKillWorkingAI(eID IneID)
	{
	}

	public virtual void OnSwingFinishAI(bool nbool)
	{
	}

	public virtual void OnKnife(bool isTrue)
	{
	}

	public virtual void SetSwordState(bool InbCollider, eHAND InHand)
	{
	}

	protected virtual void OnTriggerEnter(Collider other)
	{
		this.OnCheckTriger(other, false);
	}

	protected virtual void OnTriggerStay(Collider other)
	{
		this.OnCheckTriger(other, false);
	}

	protected virtual void OnTriggerExit(Collider other)
	{
		// Enter, stay and exit all pass InOut false, so an override cannot tell them apart from
		// the arguments.
		this.OnCheckTriger(other, false);
	}

	protected virtual void OnCheckPVPTriger(Collider hit = null, bool InOut = false)
	{
	}

	public int GetID()
	{
		return (int)this.m_eID;
	}

	public void SetState(eEventType IneEventType, eID IneID)
	{
		this.m_EVentType = IneEventType;
		this.m_eID = IneID;
	}

	private void OnDestroy()
	{
		this.OnExit();
		SingltonBase<PNGUIEventManager>.Instance.RemoveListener(this.m_eID, this.m_EVentType);
		if (this.hitedEnemys != null)
		{
			this.hitedEnemys.Clear();
		}
	}

	public virtual void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel)
	{
	}

	private void Awake()
	{
	}

	private void Start()
	{
		this.OnInitialize();
		this.m_bSkillWorking = false;
		this.OnWeaponLevelType(WeaponType.SWORD_001, eWeapon.LEVEL_01);
	}

	public virtual void OnSkillTrigerMultiBase(Collider hit = null)
	{
	}

	public virtual void OnLandTremorTriger(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
	{
	}

	public virtual void OnInitialize()
	{
	}

	public virtual void OnCheckTriger(Collider hit = null, bool InOut = false)
	{
	}

	public virtual void OnCheckMultiTriger(Collider hit = null, bool InOut = false)
	{
	}

	public virtual void OnExit()
	{
	}
}
