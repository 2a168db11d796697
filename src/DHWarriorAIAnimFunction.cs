/*
 * Receives animation events for an AI-controlled melee character and calls components directly
 * instead of posting notifications. It switches hit state and swing-end reports on the DHSwordBase
 * of m_PlayerSword and toggles trails on DHPlayerAIEquipment on this object. It also plays
 * sequence-texture effects through the DHPlaneFXManager that Start looks up on
 * m_ObjPlaneFXManager. Several handlers are empty.
 */
using UnityEngine;
using DungeonDLL;


public class DHWarriorAIAnimFunction : MonoBehaviour {

	public GameObject m_PlayerSword;

	public Transform m_ObjPlaneFXManager;
	public DHPlaneFXManager m_PlaneFXManager;


	void Start () {

		// m_ObjPlaneFXManager must be assigned before Start; the two effect handlers use the
		// component found here.
		m_PlaneFXManager = m_ObjPlaneFXManager.GetComponent<DHPlaneFXManager>();
	}


	
	
	//좌우 이동 팁
	void OnMoveFront(int iOn)
	{


	}
	
    void OnPlayerSkill02_Swing()
    {
        m_PlaneFXManager.OnSequenceTextureForAI(eID.ATTACK_SECOND_SKILL);
    }

    /// <summary>
    /// A positive iOn arms the sword: 1 right, 2 combo, 3 or more back-to-front. Zero or less
    /// clears critical and reports the swing end, with true only for -3.
    /// </summary>
    void OnPlayAttackOff(int iOn)
	{

		if(iOn > 0)
		{

			if(iOn >= 3 )
			{
				
				m_PlayerSword.GetComponent<DHSwordBase>().SetSwordState(true, eHAND.BACK_TO_FRONT_COMBO);
			}
			else if(iOn >= 2 )
			{
				
				m_PlayerSword.GetComponent<DHSwordBase>().SetSwordState(true, eHAND.COMBO);
			}
			else
			{
				
				m_PlayerSword.GetComponent<DHSwordBase>().SetSwordState(true, eHAND.RIGHT);
			}
			
			
		}
		else
		{

			SingltonBase<DHGlobal>.Instance.bCritial = false;

			if(iOn == -3)
			{
				m_PlayerSword.GetComponent<DHSwordBase>().OnSwingFinishAI(true);
			}
			else
			{
				m_PlayerSword.GetComponent<DHSwordBase>().OnSwingFinishAI(false);
			}


		}
		
		
		
	}

	void OnTrailOnOff(int iOn)
	{
		if(iOn > 0)
		{		
			GetComponent<DHPlayerAIEquipment>().OnProTrailshort(true);

        }
        else
        {

            GetComponent<DHPlayerAIEquipment>().OnProTrailshort(false);
        }
    }

    void AttackSwingFX()
    {
        m_PlaneFXManager.OnSequenceTextureForAI(eID.ATTACK_HOR_LEFT_HAND);
    }

    void OnShoutTremor()
	{
	}
	void OnShieldAttack()
	{
	}

	/// <summary>
	/// The left hand toggles its own sword state, and its release always reports the swing end with
	/// false.
	/// </summary>
	void PlayerAttackOnOff_Left(int iOn)
	{
	if(iOn > 0)
		{
			m_PlayerSword.GetComponent<DHSwordBase>().SetSwordState(true , eHAND.LEFT);

        }
        else
        {
            m_PlayerSword.GetComponent<DHSwordBase>().SetSwordState(false, eHAND.LEFT);
            m_PlayerSword.GetComponent<DHSwordBase>().OnSwingFinishAI(false);

        }
    }

    void OnPlayerSkill02()
    {
        m_PlayerSword.GetComponent<DHSwordBase>().OnKnife(true);

    }

    void onPlayerShieldAttak()
    {

    }

    void OnRightHandCircleCollider()
    {



    }



    void OnFrontMoveAccelator()
    {
    }

}
