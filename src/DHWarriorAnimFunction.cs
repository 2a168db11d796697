/*
 * Receives animation events from the warrior's clips and turns them into game effects. It sets the
 * roll and critical flags on the DHGlobal singleton and drives the DHSword component on
 * m_PlayerSword. It also posts notifications such as "OnMessageToPlayer", "OnSKillWorking",
 * "OnSequencFX", "OnStartHeat" and "OnEventZoomInOut" to other listeners. The integer an event
 * passes picks the phase or attack: positive values mostly start something, and zero or negative
 * values end it. Critical state is rerolled through GetCritical when attacks begin.
 */
using UnityEngine;


public class DHWarriorAnimFunction : MonoBehaviour 
{
	public Transform m_FxTransform;
	public GameObject m_PlayerSword = null;

	void Start() 
	{
	}
	
	void OnAnimationStartEnd(int iOn)
	{
	}
	
	/// <summary>
	/// A positive argument marks a roll in progress; zero or negative clears it. Several attack
	/// events below also clear it.
	/// </summary>
	void RollStartEnd(int iOn)
	{
		if( iOn > 0 )
			SingltonBase<DHGlobal>.Instance.m_bRoll = true;
		else
			SingltonBase<DHGlobal>.Instance.m_bRoll = false;
	}
	//뒤로 앞으로 이동 
	void OnMoveFronBack()
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MOVE_FRONT_TO_BACK);
	}
	void OnMoveFront(int iOn)
	{
		if( iOn > 0 )
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MOVE_FRONT);
		else
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MOVE_FRONT_STOP);
	}
	//앞으로 이동 가속도 
	void OnFrontMoveAccelator ()
	{
		// The speed-up message is not posted in town mode.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.TOWN)
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.FRONT_MOVE_SPEEDUP);
		}
	}

	/// <summary>
	/// Order of the dash shield skill: clear roll, roll a critical, enable the blade, announce the
	/// skill to skill and player listeners, play the shield sound and pull message, then start the
	/// heat wave.
	/// </summary>
	void onPlayerShieldAttak()
	{
		SingltonBase<DHGlobal>.Instance.m_bRoll = false;
		// 크리티컬 시작 
		SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
		//ON Sword 
		m_PlayerSword.GetComponent<DHSword>().OnKnife(true);
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_SD_DASH_SKILL);
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.ATTACK_SD_DASH_SKILL);
		
		//내 마수끌인다 		
		OnShieldAttack();
		// 캐릭터 관련된 Effect 
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnStartHeat",eID.HEAT_WAVE);
	}
	
	void OnPlayerSkill02_Swing()
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX",eID.ATTACK_SECOND_SKILL);
	}
	
	void OnPlayerSkill02()
	{
		SingltonBase<DHGlobal>.Instance.m_bRoll = false;
		SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
		//ON Sword 
		m_PlayerSword.GetComponent<DHSword>().OnKnife(true);
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_SECOND_SKILL);
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.ATTACK_SECOND_SKILL);
	
		//캐릭터 관련된 Effect
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnStartHeat",eID.HEAT_WAVE_TREMOR);
	}
	
	/// <summary>
	/// Zero or negative is the leap step, which rolls a critical, starts ground-shock effects and
	/// zooms in. Any positive step posts the jump-attack skill instead.
	/// </summary>
	void OnPlayerJumpSkill06(int iStep)
	{
		// JumpStep
		// 도약
		if( iStep <= 0 )
		{
			SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnStartHeat",eID.FX_GROUND_JUMP_SHOCK);
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut",eID.DEFECE_HIT_ZOOM_IN);		
		}
		else
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.SKILL_6_JUMPATTACK);
		}
	}
	
	//n Count 
	void OnCountAttack(int n)
	{
	}
	
	void OnRightHandCircleCollider()
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_HOR_RIGHT);
	}
	
	void OnPlayAttackOff(int iOn)
	{
		SingltonBase<DHGlobal>.Instance.m_bRoll = false;
		if( iOn > 0 )
		{
			SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
			
			// 7 and 8 are tested before the >= 3 branch; otherwise they would fall into the
			// back-to-front combo. For example, 5 gives the back-to-front combo, 2 the right-left
			// combo, and 1 a right horizontal swing.
			if( iOn == 7 )
			{
		
				m_PlayerSword.GetComponent<DHSword>().SetSwordState(true,eHAND.RIGHT);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.ATTACK_HOR_RIGHT);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX",eID.ATTACK_RIDER_VER_RIGHT);
		
			}
			else if( iOn == 8)
			{
				m_PlayerSword.GetComponent<DHSword>().SetSwordState(true,eHAND.RIGHT);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.ATTACK_HOR_RIGHT);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.ATTACK_RIDER_VER_LEFT);
			}
			else if( iOn >= 3)
			{
				m_PlayerSword.GetComponent<DHSword>().SetSwordState(true,eHAND.BACK_TO_FRONT_COMBO);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.ATTACK_BACK_TO_FRONT_COMBO);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnStartHeat",eID.HALF_HEAT_WAVE);
			}

			else if ( iOn >= 2)
			{
				m_PlayerSword.GetComponent<DHSword>().SetSwordState(true,eHAND.COMBO);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.ATTACK_RIGHT_LEFT_COMBO);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX",eID.ATTACK_HOR_RIGHT);
			}
			else if ( iOn >= 1 )
			{
				m_PlayerSword.GetComponent<DHSword>().SetSwordState(true,eHAND.RIGHT);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.ATTACK_HOR_RIGHT);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX",eID.ATTACK_HOR_RIGHT);
			}		
		}
		else
		{
			// Every zero or negative value clears the critical and turns the sword off. Then -5
			// posts nothing, -3 posts OnSwingFinish with true, and any other value posts it with
			// false.
			SingltonBase<DHGlobal>.Instance.bCritial = false;
			m_PlayerSword.GetComponent<DHSword>().SetSwordState(false,eHAND.RIGHT);
			
			if( iOn == -5 ) // Background return 체크 
			{}
			else if( iOn == -3 )
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSwingFinish",true);
			}
			else
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSwingFinish",false);
			}
		}
	}
	
	void CameraZoomInFX()
	{
		// Zoom and tremor happen only when the fresh critical roll succeeds.
		SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
		if( SingltonBase<DHGlobal>.Instance.bCritial )
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut",eID.GAME_USED_SKILL);		
			OnShoutTremor();
		}
		
	}
	
	void AttackSwingFX()
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX",eID.ATTACK_BACK_TO_FRONT_COMBO);
	}
	

		
	void OnTrailOnOff(int iOn)
	{
		// The roll flag is cleared whether the trail turns on or off; the trail is on for positive
		// values and off otherwise.
		SingltonBase<DHGlobal>.Instance.m_bRoll = false;
		// 공격하는 객체의 boolean 조절 
		if( iOn > 0 )
			GetComponent<DHPlayerEquipBase>().OnProTrailshort(true);
		else
			GetComponent<DHPlayerEquipBase>().OnProTrailshort(false);
	}
	
	void PlayerAttackOnOff_Left(int iOn)
	{
		if( iOn > 0 )
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSequencFX",eID.ATTACK_HOR_LEFT_HAND);
		}
	}
	
	void OnPlayerZoominout(int iOn)
	{
		if( iOn > 0 )
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut",eID.GAME_ZOOM_IN);
		}
		else
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut",eID.GAME_ZOOM_OUT);
		}
	}
	
	void RollSkillAttack()
	{
		// Fires only when the saved act_skill_4 value is 3 or more; an unset key reads as 0.
		if( TPlayerPrefs.GetInt("act_skill_4", 0) >= 3 )
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSKillWorking",eID.FX_ROLL_ATTACK_SKILL);
		}
	}
	
	void OnGameReadyShout()
	{
		// The shout is posted only while the global game state is ONGAME_END.
		if( SingltonBase<DHGlobal>.Instance.g_GameState == GameState.ONGAME_END )
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.PLAYER_SHOUT);
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnStartHeat",eID.HEAT_WAVE_TREMOR);
		}
	}
	
	// 칼 소리를 넣어준다. 
	void PlayerSwingSnd()
	{
		// Posts the same OnSwingFinish false message as an attack-off event.
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSwingFinish",false);
	}
	
	void OnShoutTremor()
	{
		m_PlayerSword.GetComponent<DHSword>().OnTremorSnd();
	}
	
	void OnShieldAttack()
	{
		//공격하면서 적을 끌어 당길때 필요한  Event 등록하기 
		m_PlayerSword.GetComponent<DHSword>().OnShieldAttackSnd();
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.SKILL_SHAKE_EVENT_WOKRING);
		
	}
}
