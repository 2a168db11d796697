/*
 * Moves a fire projectile for three seconds and then destroys it, each frame either homing on the
 * target transform given to SetDirection or flying straight along its forward axis. When
 * OnCheckTriger gets a collider whose tag contains "enemy", it deals the damage set in
 * OnWeaponLevelType, spawns a hit effect at its own position and destroys itself.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
public class DHArcherFire : DHSwordBase
{
	Transform m_trans;
	Transform m_CloseTran;
	private float Drivespeed = 4.0f;


	public override void OnInitialize()
	{
		// A kinematic, gravity-free Rigidbody lets the trigger collider report contacts while the
		// coroutine moves the transform directly.
		gameObject.AddComponent<Rigidbody>().isKinematic = true;
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		m_trans = transform;
		StartCoroutine(OnTime());
	}
	public override void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel)
	{
		AttackDemage = (DHGlobal.s_ScriptCSVPool.MonsterTable[19].monAttackDmg + DHGlobal.s_ScriptCSVPool.DungeonLevelTable[DHGlobal.Instance.m_iGameLevel].Lv_Atk);
		AttackDemage = DHCharacterInfo.fEnemyAtk(AttackDemage);
	}

	IEnumerator OnTime()
	{
		float fTime = Time.time + 3.0f;
		while (fTime - Time.time > 0.0f)
		{
			if (m_CloseTran)
			{
				Vector3 direction = (m_CloseTran.position + new Vector3(0,0.25f,0)) - m_trans.position;
				// The step scales with the remaining offset, so the shot slows as it closes in: 2
				// units away it moves 8 units per second, 0.5 away only 2.
				m_trans.position += (direction * Drivespeed) * Time.deltaTime;
				m_trans.rotation = Quaternion.FromToRotation(Vector3.forward, direction);
			}
			else
			{
				m_trans.position += (m_trans.forward * Drivespeed) * Time.deltaTime;
			}
			yield return new WaitForEndOfFrame();
		}
		Destroy(gameObject);
	}
	// 피격당한 상대에게 데미지를 전달중.
	public override void OnCheckTriger(Collider hit = null, bool InOut = false)
	{
		if (hit.gameObject.tag.Contains("enemy"))
		{
			EnemyAIBase eAI = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
			eAI.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSE_TREMOR_SKILL, 
				AttackDemage, false, eLOOKTARGET.PLYAER);
			GameObject Instant3StepEffect = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT),
			m_trans.position + new Vector3(0, -0.01f, 0), Quaternion.identity);
			Instant3StepEffect.SetActive(true);
			Instant3StepEffect.transform.parent = gameObject.transform.parent;
			Destroy(gameObject);	
		}
	}
	/// <summary>
	/// 특정 타겟을 우선으로 향해서 방향 잡을때 쓰임.
	/// </summary>
	/// <param name="Closetran"></param>
	public void SetDirection(Vector3 Direction, Quaternion Inrot, Transform Closetran)
	{
		// m_trans is also filled here so this call works even before OnInitialize has run.
		if (m_trans == null)
		{
			m_trans = transform;
		}
		m_trans.rotation = Inrot;
		Debug.Log("mInrotn:" + Inrot);
		m_CloseTran = Closetran;
	}
}
