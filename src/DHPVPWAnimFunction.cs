/*
 * Receives animation events for a melee PVP character. Most handlers turn an event into
 * DHNotificationCenter posts under string keys such as OnMessageToPvpPlayer, OnPvpSequencFX,
 * OnPvpStartHeat, OnPVPSKillWorking and OnPVPSwingFinish. Some also change the hit state of the
 * DHPVPSword on m_PlayerSword. Many attack events reset DHGlobal's m_bRoll and roll bCritial
 * again, so listeners see the result of the latest such event. Empty handlers do nothing when
 * their events fire.
 */
using UnityEngine;
using DungeonDLL;

public class DHPVPWAnimFunction : MonoBehaviour {

	public GameObject m_PlayerSword;


	void Start () {
	
	
	}


	
	
	void OnAnimationStartEnd(int iOn)
	{




	
	}

	void RollStartEnd(int iOn)
	{
        if(iOn >0)
        {
        }

        

    }


	void OnMoveFronBack()
	{


        DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.MOVE_FRONT_TO_BACK);
    }
    void OnMoveFront(int iOn)
    {
        if (iOn > 0)
        {

            DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.MOVE_FRONT);


        }
        else
        {

            DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.MOVE_FRONT_STOP);

        }
    }
    void OnFrontMoveAccelator()
    {
        DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.FRONT_MOVE_SPEEDUP);
    }

    /// <summary>
    /// Steps run in order: roll critical, enable the knife, announce the dash skill, play the
    /// shield sound with its shake message, then start the heat wave.
    /// </summary>
    void onPlayerShieldAttak()
	{

        SingltonBase<DHGlobal>.Instance.m_bRoll = false;
        SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
        m_PlayerSword.GetComponent<DHPVPSword>().OnKnife(true);


        DHNotificationCenter.instance.PostNotification("OnPVPSKillWorking", eID.ATTACK_SD_DASH_SKILL);
        DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.ATTACK_SD_DASH_SKILL);





        OnShieldAttack();

        DHNotificationCenter.instance.PostNotification("OnPvpStartHeat", eID.HEAT_WAVE);
    }




    void OnPlayerSkill02_Swing()
    {
        DHNotificationCenter.instance.PostNotification("OnPvpSequencFX", eID.ATTACK_SECOND_SKILL);
    }

    void OnPlayerSkill02()
	{

		SingltonBase<DHGlobal>.Instance.m_bRoll = false;
		SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();

		m_PlayerSword.GetComponent<DHPVPSword>().OnKnife(true);


        DHNotificationCenter.instance.PostNotification("OnPVPSKillWorking", eID.ATTACK_SECOND_SKILL);
        DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.ATTACK_SECOND_SKILL);

		DHNotificationCenter.instance.PostNotification("OnPvpStartHeat", eID.HEAT_WAVE_TREMOR);
    }




    /// <summary>
    /// A step of zero or less rolls the critical flag and starts the ground-shock heat effect. A
    /// positive step only announces the jump skill as working.
    /// </summary>
    void OnPlayerJumpSkill06(int iStep)
    {
        if(iStep <= 0) 
        {

            SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();

            DHNotificationCenter.instance.PostNotification("OnPvpStartHeat", eID.FX_GROUND_JUMP_SHOCK);


        }
        else
        {
            DHNotificationCenter.instance.PostNotification("OnPVPSKillWorking", eID.SKILL_6_JUMPATTACK);
        }
    }



	void OnCountAttack(int n)
	{
        if(n >0)
        {
        }

    }


	void OnRightHandCircleCollider()
	{

		DHNotificationCenter.instance.PostNotification("OnPVPSKillWorking", eID.ATTACK_HOR_RIGHT);


    }

    /// <summary>
    /// A positive iOn rolls critical and arms the sword: 1 for a right swing, 2 for the left-right
    /// combo, 3 or more for the back-to-front combo (5 also maps there). Zero or less disarms the
    /// right hand. Then -5 is silent, -3 reports true and other values report false. Here bCritial
    /// is not cleared on disarm.
    /// </summary>
    void OnPlayAttackOff(int iOn)
	{
		SingltonBase<DHGlobal>.Instance.m_bRoll = false;



		if(iOn > 0)
		{
			SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();

			if(iOn >= 3 )
			{


                m_PlayerSword.GetComponent<DHPVPSword>().SetSwordState(true, eHAND.BACK_TO_FRONT_COMBO);

                DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.ATTACK_BACK_TO_FRONT_COMBO);


                DHNotificationCenter.instance.PostNotification("OnPvpStartHeat", eID.HALF_HEAT_WAVE);


            }
			else if(iOn >= 2 )
			{
                m_PlayerSword.GetComponent<DHPVPSword>().SetSwordState(true, eHAND.COMBO);

                DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.ATTACK_RIGHT_LEFT_COMBO);

                DHNotificationCenter.instance.PostNotification("OnPvpSequencFX", eID.ATTACK_HOR_RIGHT);
            }
			else
			{

                m_PlayerSword.GetComponent<DHPVPSword>().SetSwordState(true, eHAND.RIGHT);

                DHNotificationCenter.instance.PostNotification("OnPvpSequencFX", eID.ATTACK_HOR_RIGHT);
            }
			
		}
		else
		{
			m_PlayerSword.GetComponent<DHPVPSword>().SetSwordState(false , eHAND.RIGHT);

            // -1 : Player  , 3 : Callback Animation
            // -3 : AI
            if(iOn != -5)
            {
                if(iOn == -3)
                {
                    DHNotificationCenter.instance.PostNotification("OnPVPSwingFinish", true);
                }
                else
                {
                    DHNotificationCenter.instance.PostNotification("OnPVPSwingFinish", false);
                }

            }
            


        }
		
	}

    /// <summary>
    /// A critical is rolled here, and the tremor sound plays only when it succeeds.
    /// </summary>
    void CameraZoomInFX()
    {
        SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
        if (SingltonBase<DHGlobal>.Instance.bCritial)
        {

            OnShoutTremor();
        }
    }

    void AttackSwingFX()
    {
        DHNotificationCenter.instance.PostNotification("OnPvpSequencFX", eID.ATTACK_BACK_TO_FRONT_COMBO);
    }

    /// <summary>
    /// Requires a DHPlayerEquipBase on this same GameObject; each call also resets the roll flag.
    /// </summary>
    void OnTrailOnOff(int iOn)
	{
		
		SingltonBase<DHGlobal>.Instance.m_bRoll = false;

		if(iOn > 0)
        {
            GetComponent<DHPlayerEquipBase>().OnProTrailshort(true);
        }
        else
        {
            GetComponent<DHPlayerEquipBase>().OnProTrailshort(false);

        }
    }

	void PlayerAttackOnOff_Left(int iOn)
	{
		if(iOn > 0)
		{
				DHNotificationCenter.instance.PostNotification("OnPvpSequencFX", eID.ATTACK_HOR_LEFT_HAND);
				}

		
	}
	void OnPlayerZoominout(int iOn)
	{

		
		
	}
    
	/// <summary>
	/// Reads the stored int act_skill_4, defaulting to 0. The roll-attack effect is posted only
	/// when the value is 3 or more.
	/// </summary>
	void RollSkillAttack()
	{
        if(TPlayerPrefs.GetInt("act_skill_4",0) >= 3)
        {
            DHNotificationCenter.instance.PostNotification("OnPVPSKillWorking", eID.FX_ROLL_ATTACK_SKILL);
        }

    }
	



	/// <summary>
	/// Acts only when the game state is ONGAME_END. Its heat post uses the OnStartHeat key, not the
	/// OnPvpStartHeat key used elsewhere in this class.
	/// </summary>
	void OnGameReadyShout()
	{
		if(SingltonBase<DHGlobal>.Instance.g_GameState == GameState.ONGAME_END)
			{
            DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.PLAYER_SHOUT);

			DHNotificationCenter.instance.PostNotification("OnStartHeat", eID.HEAT_WAVE_TREMOR);



		}
	}
	void PlayerSwingSnd()
	{
        DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.ATTACK_HOR_RIGHT);
	}
	void OnShoutTremor()
	{

		m_PlayerSword.GetComponent<DHPVPSword>().OnTremorSnd();
	}
	void OnShieldAttack()
	{
        m_PlayerSword.GetComponent<DHPVPSword>().OnShieldAttackSnd();

       DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.SKILL_SHAKE_EVENT_WOKRING);
    }
    ////////////////////////////////////////Animation Event End
}
