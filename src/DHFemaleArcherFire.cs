/*
 * An arrow projectile. After OnInitialize it flies straight along its forward direction for one
 * second in OnTime, then destroys itself. All three trigger callbacks route to the PvP check in
 * PVP_BATTLE mode and to the normal check otherwise. The normal check damages enemy-tagged targets
 * through the enemy gauge, and for items spawns an effect and opens a box. The PvP check chooses
 * which side is hit from m_bPvpPlayer. CloneArcherTrasform sets m_bPvpPlayer and m_RootTransform
 * and should be called when the arrow is fired.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHFemaleArcherFire : DHSwordBase
{
	private Transform m_trans;
	
	public float speed_Arrow          = 10f;
	private Vector3 ArcherDirection;

	protected bool m_bPvpPlayer;	//true: Monster_Pvp false : player_Pvp
	public override void OnInitialize ()
	{
        // Kinematic with no gravity: the body exists so trigger callbacks fire, while OnTime moves
        // the transform directly.
        gameObject.AddComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<Rigidbody>().useGravity = false;

		m_GameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;
	
		if (DHUIScene.DungeonManager != null)
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		
		if (DHUIScene.DungeonManager != null)
		{
			m_DungeonController =(DHDungeonController)DHUIScene.DungeonManager.m_PlayerController;
			OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		}
		
		m_trans = transform;
		StartCoroutine("OnTime");
	}

	private float Drivespeed = 1.5f;
	public void SetSpeed(float Inflot)
	{
		Drivespeed = Inflot;
	}
	
	
	/// <summary>
	/// Enter, stay and exit all run the same check. The arrow destroys itself on the first target
	/// hit, while items do not stop it.
	/// </summary>
	protected override void OnTriggerEnter(Collider other)
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
		{
			OnCheckPVPTriger(other);
		}
		else
		{
			OnCheckTriger(other);
		}
		
	}

	protected override void OnTriggerStay(Collider other)
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
		{
			OnCheckPVPTriger(other);
		}
		else
		{
			OnCheckTriger(other);
		}
	}

	protected override void OnTriggerExit(Collider other)
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
		{
			OnCheckPVPTriger(other);
		}
		else
		{
			OnCheckTriger(other);
		}
		
	}
	
	public override void OnExit()
	{
		if (DHUIScene.DungeonManager != null)
			OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
	}
	
	public void SetDemage(float InFromMainDemage)
	{
		// Both trigger checks recompute AttackDemage when they hit.
		AttackDemage = InFromMainDemage;
	}
	
	public override void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel)
	{
	}
	
	/// <summary>
	/// The flight time is one second, moved by deltaTime each frame. For example, speed_Arrow 10
	/// covers about 10 units.
	/// </summary>
	IEnumerator OnTime()
	{
		float fTime    = Time.time + 1.0f;
		while(fTime - Time.time > 0f)
		{
			m_trans.position += m_trans.forward * Time.deltaTime * speed_Arrow;
			yield return new WaitForEndOfFrame();
		}
		
		Destroy(this.gameObject);
	}
	
	public override void OnCheckTriger(Collider hit = null, bool InOut = false)
	{
		// Contains matches any tag that includes "enemy" as a substring. The gauge is shown skill
		// damage plus base damage.
		if (hit.gameObject.tag.Contains("enemy"))
		{
			DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
			DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);

			EnemyAIBase enemyControl = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
			
			AttackDemage = DHTheOtherPlayersInfo.AtkEnemy(enemyControl.fEnemyDef);
			
			SkillDemage                   = DHTheOtherPlayersInfo.AtkEnemyBySkill(AttackDemage, HIT_TYPE.eUSING_BASE_ARROW);
			m_RootTransform				  = DHUIScene.DungeonManager.m_SelectedPlayer.transform.parent;
			enemyControl.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSING_BASE_ARROW, (SkillDemage + AttackDemage), SingltonBase<DHGlobal>.Instance.bCritial);

			GameObject ArrowEff = null;
		
			// Targets whose name contains "Spider" get the hit effect 0.2 units up instead of 0.5.
			if (hit.name.Contains("Spider"))
			{
				ArrowEff = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT),
												   hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0f, 0.2f, 0f),
												   Quaternion.identity);
			}
			else
			{
				ArrowEff = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT),
												    hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f + new Vector3(0f, 0.5f, 0f),
												    Quaternion.identity);
			}

			ArrowEff.SetActive(true);
			ArrowEff.transform.parent = this.gameObject.transform.parent;
			
			Destroy(this.gameObject);
		}
		else if (hit.gameObject.CompareTag("Item") || hit.gameObject.CompareTag("hitItem"))
		{
			GameObject ArrowEff = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT),
										hit.gameObject.transform.position + new Vector3(0f, 1f, 0f),
										Quaternion.identity);
			ArrowEff.SetActive(true);

			if (hit.GetComponent<DHOpenBoxBase>() != null)
				hit.GetComponent<DHOpenBoxBase>().MoveScene(true);
		}
	}
	
	protected override void OnCheckPVPTriger(Collider hit = null, bool InOut = false)
	{
		string strCheckPvpTag = "enemy";
		// When m_bPvpPlayer is true the arrow was fired by the opponent and hits "Player"-tagged
		// colliders; otherwise it hits "enemy"-tagged ones.
		if (m_bPvpPlayer == true)
		{
			strCheckPvpTag = "Player";	
		}
		else
		{
			strCheckPvpTag = "enemy";	
		}
		
		if (hit.gameObject.tag.Contains(strCheckPvpTag))
		{
			DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
			DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);
			
			if (m_bPvpPlayer == false)
			{
				AttackDemage = DHTheOtherPlayersInfo.AtkEnemy(PVPCharacterInfo.fPvPDef);
				
				SkillDemage                   = DHTheOtherPlayersInfo.AtkEnemyBySkill(AttackDemage, HIT_TYPE.eUSING_BASE_ARROW);
				// m_RootTransform is replaced here with the selected player's parent, overriding
				// what CloneArcherTrasform set.
				m_RootTransform				  = DHUIScene.DungeonManager.m_SelectedPlayer.transform.parent;
				
				if (DHTheOtherPlayersInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial == true)
				{
					// The critical bonus is a percentage. For example, AttackDemage 100 with
					// fCriticalDamage 50 gives 100 + 100 × 50 × 0.01 = 150.
					float FTempDame = (AttackDemage + (AttackDemage * DHTheOtherPlayersInfo.fCriticalDamage * 0.01f));
					DHNotificationCenter.instance.PostNotification("OnCritical", FTempDame);
					OnPlayerHitPvpPlayer(hit, FTempDame);
				}
				else
				{
					OnPlayerHitPvpPlayer(hit, AttackDemage);
				}

				Destroy(this.gameObject);
			}
			else
			{
				AttackDemage = PVPCharacterInfo.AtkEnemy(DHCharacterInfo.fDef);
				if (PVPCharacterInfo.fCriticalDamage > 0f && SingltonBase<DHGlobal>.Instance.bCritial == true)
				{
					float FTempDame = (AttackDemage + (AttackDemage * PVPCharacterInfo.fCriticalDamage * 0.01f));
					DHNotificationCenter.instance.PostNotification("OnCritical", FTempDame);
					OnPvpPlayerHitPlayer(hit, FTempDame);
				}
				else
				{
					OnPvpPlayerHitPlayer(hit, AttackDemage);
				}
			}
			
			Destroy(this.gameObject);
		}
	}
	
	void OnPlayerHitPvpPlayer(Collider hit, float fAttackDemageByEnemy)
	{
		DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.PLAYER_HIT_ENEMY);
		hit.GetComponent<PVPPlayerManager>().GetMessageFromPlayerToPvPPlayer(m_RootTransform, fAttackDemageByEnemy);
	}
	
	void OnPvpPlayerHitPlayer(Collider hit, float fAttackDemageByEnemy)
	{
		Debug.Log("m_RootTransform>>>333333>>>>>>>>>" + m_RootTransform.name);
		DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.PLAYER_HIT_ENEMY);
		hit.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(m_RootTransform, fAttackDemageByEnemy);
	}
	

	/// <summary>
	/// Caches the transform in case OnInitialize has not run yet. It records the shooter's root and
	/// which PvP side fired the arrow.
	/// </summary>
	public void CloneArcherTrasform(Transform InenemyTran, bool InPvpPlayer)
	{
		Debug.Log("InenemyTran:" + InenemyTran.name);
		if (m_trans == null)
		{
			m_trans = transform;	
		}
		
		m_RootTransform = InenemyTran;
		m_bPvpPlayer = InPvpPlayer;
	}
}
