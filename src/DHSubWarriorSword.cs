using System.Collections;
using UnityEngine;

/// <summary>
/// The boss raid companion's sword (DHPlayerAIManager.objSword): the companion's AI sets its damage, the swing
/// events of its animation (DHWarriorAIAnimFunction) turn it on and off, and each enemy it touches during a swing
/// takes that damage once, turning on the companion.
/// </summary>
public class DHSubWarriorSword : DHSwordBase
{
	public override void OnSetDHSword(float atk)
	{
		AttackDemage = atk;
	}

	public override void SetSwordState(bool InbCollider, eHAND InHand)
	{
		isSwingWorking = InbCollider;
		m_Hand = InHand;
		hitedEnemys = new ArrayList();
	}

	public override void OnSwingFinishAI(bool nbool)
	{
		isSwingWorking = false;
	}

	public override void OnCheckTriger(Collider hit = null, bool InOut = false)
	{
		if (!isSwingWorking || hit.tag != "enemy" || hitedEnemys.Contains(hit.gameObject))
			return;
		hitedEnemys.Add(hit.gameObject);
		hit.GetComponent<EnemyAIBase>().OnEnemyGauge(m_RootTransform, HIT_TYPE.eDEFAULT, AttackDemage, false, eLOOKTARGET.PLAYER_AI);
	}
}
