/*
 * Computes damage numbers for enemy AI fights through static helpers that share static state.
 * AtkEnemy subtracts a randomly scaled share of the enemy's defence from the AI's attack, and
 * falls back to a narrower, lower ratio when that leaves nothing. AtkEnemyBySkill scales a
 * player's damage by a capped per-skill percentage from the skill tables, using the skill levels
 * stored by SetSkill. Neither returns zero or below; such results become 1.
 */
using UnityEngine;

// 적 AI 공격력
public class DHAICharacterInfo {
	/// <summary>
	/// A ratio is the share of defence subtracted from the attack; 0.06 is the floor of both random
	/// ranges.
	/// </summary>
	static	float	DEFENCE_RATIO_MIN = 0.06f;			// 왠만해서 데미지 안닮. 어느정도 데미지 닮
	static	float	DEFENCE_RATIO_MID = 0.13f;			// 데미지 닮 2배	
	static	float	DEFENCE_RATIO_MAX = 0.25f;			// 큘리 맞을 수 있음.	 
	
	// 디팬스가 셀수록 데미지 작아짐.

    static int m_AISkill_Tremor = 1;
    static int m_AISkill_Wind = 1;
    static int m_AISkill_Stun = 1;
    static int m_AISkil_Roll = 1;

    /// <summary>
    /// Lowers the upper bound used by getMidDefenceRatio; AtkEnemy sets and raises it during its
    /// fallback, and it keeps its last value between calls.
    /// </summary>
    static	float	fMinus = 0.0f;
    /// <summary>
    /// Stores the levels that AtkEnemyBySkill passes to the skill damage tables; until this is
    /// called, each level is 1.
    /// </summary>
    public static void SetSkill(
        int InTremor,
        int InWind, int InStun, int InRoll)
    {
        m_AISkill_Tremor = InTremor;
        m_AISkill_Wind = InWind;
        m_AISkill_Stun = InStun;
        m_AISkil_Roll = InRoll;
    }

	static float	getMidDefenceRatio()
	{
		// The upper bound is DEFENCE_RATIO_MID minus fMinus, clamped up to the minimum so the
		// range never inverts; with fMinus at 0.06 the draw lies between 0.06 and 0.07.
		float	fLastTempDefence = ( DEFENCE_RATIO_MID - fMinus ) ;
		
		if(DEFENCE_RATIO_MIN > fLastTempDefence)
		{	// 왠만해서 데미지 안닮. 어느정도 데미지 닮
			fLastTempDefence = DEFENCE_RATIO_MIN;		
		}
		
		var fRandom = Random.Range(DEFENCE_RATIO_MIN,fLastTempDefence);
		// 소수점 3째자리 리턴
		string strNumber = string.Format("{0:F3}",fRandom ); 
		fRandom = float.Parse(strNumber);
		
		return fRandom;
	}
	
	static float getDefenceRatio()
	{	// 중간값은 2~3이 방어력이어야함.
		// Draws from the full 0.06 to 0.25 range.
		var fRandom = Random.Range(DEFENCE_RATIO_MIN,DEFENCE_RATIO_MAX);
		
		// 소수점 3째자리 리턴
		string strNumber = string.Format("{0:F3}",fRandom ); 
		fRandom = float.Parse(strNumber);

		return fRandom;
	}

	// fEnemyDefAbility : 적 방어력
	// fEnemyAtkAblilty :적 공격력

    public static float AtkEnemy(
		float InEnemyDefAbility, 		
		float InAI_AttakAblilty)
	{
		float	fDemage = 1.0f;

		// With defence 100 and attack 20, 6 to 25 is subtracted, so the result lies between 14 and
		// -5.
		var	fTempDemage = getDefenceRatio() * InEnemyDefAbility;

		fDemage =  InAI_AttakAblilty - fTempDemage;

		// 기본 데미지
		if(fDemage <= 0)
		{			
			// On a non-positive result, the loop redraws six times with fMinus at 0.01, 0.02, up
			// to 0.06. Each pass overwrites fDemage, so the last pass decides it: a ratio of 0.06
			// to 0.07 gives 20 minus 6 to 7, that is 13 to 14. fMinus is left at 0.07.
			fDemage = 1;
			float fTempDemage2 =0;
			fMinus = 0.01f;;
			for(int i=0; i< 6; ++i)
			{
				// 적 방어력으로 데미지 계산
				fTempDemage2 = getMidDefenceRatio() * InEnemyDefAbility;
				// 내공격력에서 방어력까기
				fDemage =  InAI_AttakAblilty - fTempDemage2;
				fMinus += 0.01f;
			}

			// This still happens when the defence outweighs the attack even at the lowest ratio,
			// for example attack 5 against defence 100.
			if(fDemage <= 0)	// 공격력이 디펜스보다 작을때
			{				
				fDemage = 1;				
			}
		}			
		return fDemage;
	}	
	
	// maxmun 스킬 데미지만 나옴.
	public static float AtkEnemyBySkill( 		
		float InPlayerDemage ,
		HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
	{
		float	fDemage = 1.0f;
		float	fDamageMul = 1.0f;

		// Each case picks the female archer's table or the general one for the current player,
		// then caps the percentage. An unlisted hit type keeps the multiplier at 1.
		switch(Inhit_type)
		{				
		case HIT_TYPE.eUSE_TREMOR_SKILL:	
			
			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
			{
				fDamageMul = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR,m_AISkill_Tremor);			
			}else
			{
				fDamageMul = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR,m_AISkill_Tremor);
			}
			
			if(fDamageMul >30f)
			{
				fDamageMul = 30f;
			}
			break;				
		case HIT_TYPE.eUSING_WHIRL_WIND_SKILL:	
			
			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
			{
				fDamageMul = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_2_WHIRLWIND,m_AISkill_Wind);			
			}else
			{
				fDamageMul = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_2_WHIRLWIND,m_AISkill_Wind);
			}	

			if(fDamageMul >25f)
			{
				fDamageMul = 25f;
			}

			break;
			
		case HIT_TYPE.eUSE_SHIED_STUN_SKILL:			
			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
			{
				fDamageMul = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_3_SD_STUN,m_AISkill_Stun);			
			}else
			{
				fDamageMul = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_3_SD_STUN,m_AISkill_Stun);	
			}
			
			if(fDamageMul >15f)
			{
				fDamageMul = 15f;
			}
			
			break;
				
		case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:
			
			
			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
			{
				fDamageMul = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL,m_AISkil_Roll);			
			}else
			{
				fDamageMul = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL,m_AISkil_Roll);		
			}
			
			if(fDamageMul >5f)
			{
				fDamageMul = 5f;
			}
			
			break;
			
		case HIT_TYPE.eUSING_COUNT_ATTACK:			
			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
			{
				fDamageMul = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK,m_AISkil_Roll);			
			}else
			{
				fDamageMul = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK,m_AISkil_Roll);	
			}
			
			if(fDamageMul >60f)
			{
				fDamageMul = 60f;
			}
			break;				
		}

		// The multiplier is a percentage: 200 player damage with a tremor value of 40, capped to
		// 30, gives 60.
		fDemage =  InPlayerDemage*fDamageMul*0.01f;

		// 기본 데미지
		if(fDemage <= 0)
		{			
			fDemage = 1;
		}			
		return fDemage;
	}	
}
