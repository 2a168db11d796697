/*
 * Plays PvP sounds on top of DHSoundBase. Initialize sets the BGM path and fills SOUND_FX from the
 * Snd_pvp column of the sound table. OnEventSound turns each eID game event into a clip name and
 * volume for PlaySoundFxCheck, or into a control action such as stopping, resuming or toggling
 * sound from saved preferences. Player death and whirlwind events start coroutines by name instead
 * of playing a clip directly.
 */
using UnityEngine;
using System.Collections;

public class PVPSoundManager : DHSoundBase
{
	/*
	 *  Global, Shared with DHSoundBase
	*/
	public override void Initialize()
	{
		m_BGMPathStart = "Sound/BGM/escape-from-the-future";
		int iSoundPoolLength = DHGlobal.s_ScriptCSVPool.SoundTableInfo.Info_Row;
		
		// Table row 0 is not copied, and row i goes to index i-1. With Info_Row = 5, the array has
		// 4 entries, filled from rows 1 to 4.
		SOUND_FX = new string[iSoundPoolLength  -1];
		for( int i =1; i< iSoundPoolLength; i++)
		{
			if( DHGlobal.s_ScriptCSVPool.SoundTableInfo[ i].Snd_pvp == "0")
			{
				if( string.IsNullOrEmpty(DHGlobal.s_ScriptCSVPool.SoundTableInfo[ i].Snd_pvp))
				{
					// Rows skipped here leave a null entry at their index.
					continue;
				}
			}
			SOUND_FX[i-1] = DHGlobal.s_ScriptCSVPool.SoundTableInfo[ i].Snd_pvp;
		}
	}

	protected override void OnSetVolum()
	{
		// PvP uses a fixed effect volume of 1.
		Volum = 1f;
	}

	public override void OnEventSound(GameObject go, eID IneID)
	{
		// One roll per event: the integer overload of Random.Range returns 0 to 99, excluding 100.
		int iRndValue = GetRnd();
		// 공통 여부는 어쩔수 없으니 이부분은 상속해서 사용하자.
		switch( IneID)
		{
		// Archer
		case eID.FEMALE_ARCHER_ATK_BASE: 
			PlaySoundFxCheck("female_1_attack_1_", 1f);break;
		case eID.FEMALE_ARCHER_SKILL1 :
			PlaySoundFxCheck("female_3_attack_6_", 1f);break;
		case eID.FEMALE_ARCHER_SKILL_WRILWIND :
			PlaySoundFxCheck("female_attack_14_", 1f);break;
		case eID.FEMALE_ARCHER_HITED :
			PlaySoundFxCheck("female_1_hit_8_", 1f);break;
		case eID.FEMALE_ARCHER_DIE :
			PlaySoundFxCheck("female_3_death_4_", 1f);break;
		case eID.FEMALE_ARCHER_WIN :
			PlaySoundFxCheck("female_1_win_9_", 1f);break;
		case eID.FEMALE_ARCHER_DEFENCE :
			PlaySoundFxCheck("female_3_block_10_", 1f);break;
		case eID.GAME_START:
			PlaySoundFxCheck("get_go", 1f);break;
		case eID.WARRIOR_SMALL_SHOUT :
			PlaySoundFxCheck("sfx_warrior_shout03", 1f);break;
		case eID.GOAT_ATK_A :
			PlaySoundFxCheck("goat_atk_A", 1f);break;
		case eID.GOAT_ATK_B :
			PlaySoundFxCheck("goat_atk_B", 1f);break;
		case eID.GOAT_IDLE_B :
			PlaySoundFxCheck("goat_idle02", 1f);break;
		case eID.UNLIMINTED_MODE_END :
			PlaySoundFxCheck("super_mode_end", 1f);break;
		case eID.FX_BUTCHER_BOSS_ATK02 :
			PlaySoundFxCheck("butcher_boss_atk02", 0.5f);break;
		case eID.SND_POTION :
			PlaySoundFxCheck("drinking", 1f);break;
		case eID.UNLIMITED_MODE_START :
			PlaySoundFxCheck("super_mode", 1f);break;
		case eID.SND_DEADMAN_BOSS_SKILL :
			PlaySoundFxCheck("fireball", 1f);break;
		case eID.MALE_VOICE_ATTACK :
			PlaySoundFxCheck("MaleVoiceAttak", 0.5f);break;
		case eID.VICTORY_STAGE:
			break;	
		case eID.REVIVAL_PLAYER_INGAME : 
			ResumeAllSound();break;
		case eID.AFTER_BGM :
			Debug.Log("m_BGM change Sound");
			break;
		case eID.PLAYER_SHOUT : 
			PlaySoundFxCheck("ShoutAttack", 0.5f);break;
		case eID.SHIELD_COUNT_ATTACK :
			PlaySoundFxCheck("shield_atk01", 1f);break;
		case eID.ATTACK_TREMOR_SKILL : 
			PlaySoundFxCheck("jump_attack", 0.6f);break;
		case eID.ATTACK_SD_DASH_SKILL : 
			PlaySoundFxCheck("shield_atk01", 1f);break;
		case eID.ATTACK_SECOND_SKILL : 
			PlaySoundFxCheck("ground_effect", 0.5f);break;
		case eID.ATTACK_HOR_RIGHT :
		case eID.ATTACK_HOR_LEFT_HAND :
			PlaySoundFxCheck("sword_atk01", 0.5f);break;
		case eID.ATTACK_WHIRL_WIND :
			// The coroutine is started by its string name, so it must exist on this object under
			// exactly that name. ATTACK_WHIRL_WIND_END only clears isWorkingWhirlWind.
			StartCoroutine("IEWhilwind");break;
		case eID.ATTACK_WHIRL_WIND_END :
			isWorkingWhirlWind = false;break;
		case eID.MONSTER_HIT :
			// The roll splits three ways: 0–30 plays attack01 (31 values), 31–70 plays attack02
			// (40), and 71–99 plays attack03 (29).
			if( iRndValue <= 30)
			{
				PlaySoundFxCheck("attack01", 0.5f);
			}
			else if(  iRndValue > 30 && iRndValue <=70)
			{
				PlaySoundFxCheck("attack02", 0.5f);
			}
			else
			{
				PlaySoundFxCheck("attack03", 0.5f);		
			}
			break;
		case eID.FX_THUNDER_SND :
			PlaySoundFxCheck("distant_thunder_rumble_effect", 0.5f);break;
		case eID.PLAYER_DIE :
			StartCoroutine("OnPlayerDIE");break;
		case eID.PLAYER_HITED_BY_ENEMY :
		case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
		case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:
			// Rolls of 50–99 pick attack01 and 0–49 pick attack02. The clip is skipped if it is
			// already playing, so rapid hits do not stack the same sound.
			if( iRndValue >= 50)
			{
				if( isPlayingSound("attack01") == false)
					PlaySoundFxCheck("attack01", 0.5f);
			}
			else
			{
				if( isPlayingSound("attack02") == false )
				PlaySoundFxCheck("attack02", 0.5f);
			}
			
			break;
		case eID.FX_COIN :
			if( isPlayingSound("coin") == false)
			PlaySoundFxCheck("coin", 0.5f);
			break;
		case eID.FX_BG_ON_OFF :
			// Both toggles read the saved preference, which defaults to off when it has never been
			// stored.
			OnSoundBGM(TPlayerPrefs.GetBool("ON_SND_BGM", false));break;
		case eID.FX_EF_ON_OFF :
			if( TPlayerPrefs.GetBool("ON_SND_EF", false) )
			{
				ResumeAllSound();
			}
			else
			{
				StopAllSound();
			}
			break;
		case eID.GET_ITEM_INGAME :
			PlaySoundFxCheck("item_put_paper_bag", 0.75f);break;
		case eID.PLAYER_WALK :
			if( isPlayingSound("warrior_run") == false)
				PlaySoundFxCheck("warrior_run", 0.65f);
			break;
		case eID.PLAYER_WALK_STOP :
			PlayStopSound("warrior_run");
			break;
		case eID.SND_BOBMMON:
			if( isPlayingSound("bombmon_walk") == false)
				PlaySoundFxCheck("bombmon_walk", 0.65f);break;
		case eID.SND_ARROW_BEHIT:
			PlaySoundFxCheck("arrow_behit", 0.65f);break;
		case eID.SND_BOW_RELEASE:
			if( isPlayingSound("bow_release") == false)
				PlaySoundFxCheck("bow_release", 0.65f);break;
		case eID.SND_GORDO_ATK :
			PlaySoundFxCheck("fatmon_atk01", 0.65f);break;
		case eID.ATTACK_BACK_TO_FRONT_COMBO :
			PlaySoundFxCheck("sword_impact", 1f);break;
		// SOUND_STOP silences both effects and BGM. SOUND_REUME below brings back only the parts
		// whose preferences are on.
		case eID.SOUND_STOP :
			StopAllSound();
			BGMSoundStop();
			break;
		case eID.SOUND_REUME :
			if( TPlayerPrefs.GetBool("ON_SND_EF", false) )
				ResumeAllSound();
			if( TPlayerPrefs.GetBool("ON_SND_BGM", false) )
				BGMSoundPlay();
			break;
		case eID.MONSTER_ZOMBIE_ATTACK :
			PlaySoundFxCheck("deadman_atk01", 0.45f);break;
		case eID.SND_STAGE_CLEAR :
			PlaySoundFxCheck("stage clear", 0.85f);break;
		case eID.SND_ITEM_CONFIRM :
			PlaySoundFxCheck("item_confirm", 0.65f);break;
		case eID.SND_LEVEL_UP :
			PlaySoundFxCheck("level up", 0.65f);break;					
		case eID.SKILL_4_COUNT_ATTACK :
			PlaySoundFxCheck("sword-clash1", 1f);break;
		case eID.ATTACK_SHIED_BASE :
			PlaySoundFxCheck("sword-clash2", 0.65f);break;
		}
	}
	/// <summary>
	/// The scream plays, and after one second StopAllSound ends every effect, the scream included.
	/// </summary>
	IEnumerator OnPlayerDIE()
	{
		PlaySoundFxCheck("die_scream", 0.5f);
		yield return new WaitForSeconds(1f);
		StopAllSound();
	}
	
	int GetRnd()
	{
		return Random.Range(0 , 100);	
	}
	
	IEnumerator IESwing(float fdelay)
	{
		yield return new WaitForSeconds(fdelay);
	}

	IEnumerator Shout(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);	
	}
}
