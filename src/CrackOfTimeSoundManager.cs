/*
 * Turns game events, identified by eID, into sound effect playback for this stage. Initialize sets
 * the BGM path and fills SOUND_FX from the Stage column of the sound CSV table. OnEventSound draws
 * one random number from 0 to 99 per call and switches on the eID. Most cases call
 * PlaySoundFxCheck with a clip name and a volume, and some first check isPlayingSound so a looping
 * or long clip is not restarted. Other cases stop or resume all sound according to the ON_SND_EF
 * and ON_SND_BGM flags in TPlayerPrefs, and two start coroutines by their string names.
 */
using UnityEngine;
using System.Collections;

public class CrackOfTimeSoundManager : DHSoundBase
{
    public override void Initialize()
    {
        m_BGMPathStart = "Sound/BGM/chapter_2";


        // Row 0 of the table is skipped, so the array holds Info_Row - 1 entries. For example,
        // Info_Row 5 gives a 4-slot array filled from rows 1 to 4. The table needs at least one
        // row, because Info_Row 0 asks for a negative array size, which throws an
        // OverflowException.
        int iCount = DHGlobal.s_ScriptCSVPool.SoundTableInfo.Info_Row;
        SOUND_FX = new string[iCount - 1];

        for (int row = 1; row < iCount; row++)
        {
            SOUND_FX[row - 1] = DHGlobal.s_ScriptCSVPool.SoundTableInfo[row].Stage;
        }
    }
    protected override void OnSetVolum()
    {
        // The volume is fixed at 1.0 here and does not read any setting.
        Volum = 1.0f;
    }
    public override void OnEventSound(GameObject go, eID IneID)
    {
        // Drawn once per call, even for events that never use it. GetRnd returns a value from 0 to
        // 99.
        int nRnd = GetRnd();

        switch (IneID)
        {
            case eID.TYRANNOSAURUS:
                // The animal roars are guarded by isPlayingSound, so repeated events while the
                // clip is still playing are ignored.
                if (!isPlayingSound("Tyrannosaurus_Rex"))
                    PlaySoundFxCheck("Tyrannosaurus_Rex", 1.0f);
                break;
            case eID.HORSE:
                if (!isPlayingSound("horse"))
                    PlaySoundFxCheck("horse", 1.0f);
                break;
            case eID.TIGER:
                if (!isPlayingSound("tiger"))
                    PlaySoundFxCheck("tiger", 1.0f);
                break;
            case eID.SKILL_4_COUNT_ATTACK:
                PlaySoundFxCheck("sword-clash1", 1.0f);
                break;
            case eID.ATTACK_SHIED_BASE:
                PlaySoundFxCheck("sword-clash2", 0.65f);
                break;

            case eID.WARRIOR_SMALL_SHOUT:
                PlaySoundFxCheck("sfx_warrior_shout03", 1.0f);
                break;

            case eID.UNLIMINTED_MODE_END:
                PlaySoundFxCheck("super_mode_end", 1.0f);
                break;

            case eID.SND_POTION:
                PlaySoundFxCheck("drinking", 0.5f);
                break;

            case eID.UNLIMITED_MODE_START:
                PlaySoundFxCheck("super_mode", 0.5f);
                break;
            case eID.SND_DEADMAN_BOSS_SKILL:
                PlaySoundFxCheck("fireball", 0.5f);
                break;

            case eID.MALE_VOICE_ATTACK:
                PlaySoundFxCheck("MaleVoiceAttak", 0.5f);
                break;


            // VICTORY_STAGE and AFTER_BGM play nothing. An eID with no case here also falls
            // through the switch silently.
            case eID.VICTORY_STAGE:
                break;

            case eID.REVIVAL_PLAYER_INGAME:
                ResumeAllSound();
                break;

            case eID.AFTER_BGM:
                Debug.Log("m_BGM change Sound");
                break;

            case eID.PLAYER_SHOUT:
                PlaySoundFxCheck("ShoutAttack", 0.5f);
                break;
            case eID.SHIELD_COUNT_ATTACK:
                PlaySoundFxCheck("shield_atk01", 1.0f);
                break;
            case eID.ATTACK_TREMOR_SKILL:
                PlaySoundFxCheck("jump_attack", 0.6f);
                break;

            case eID.ATTACK_SD_DASH_SKILL:
                PlaySoundFxCheck("shield_atk01", 1.0f);
                break;

            case eID.ATTACK_SECOND_SKILL:
                PlaySoundFxCheck("ground_effect", 0.5f);
                break;
            case eID.ATTACK_HOR_RIGHT:
            case eID.ATTACK_HOR_LEFT_HAND:
                PlaySoundFxCheck("sword_atk01", 0.5f);
                break;

            case eID.ATTACK_WHIRL_WIND:
                // The coroutine is started by its string name, so that name has to match an
                // IEnumerator method reachable on this component. The END case only clears
                // isWorkingWhirlWind and stops no coroutine here.
                StartCoroutine("IEWhilwind");
                break;

            case eID.ATTACK_WHIRL_WIND_END:
                isWorkingWhirlWind = false;
                break;
            case eID.MONSTER_HIT:
                #region new_attack_sound
                // The three buckets have uneven sizes: 0–30 plays attack01 (31 values), 31–70
                // plays attack02 (40 values) and 71–99 plays attack03 (29 values). For example,
                // nRnd = 31 plays attack02.
                if (nRnd <= 30)
                {
                    PlaySoundFxCheck("attack01", 0.5f);
                }
                else if (31 <= nRnd && nRnd <= 70)
                {
                    PlaySoundFxCheck("attack02", 0.5f);
                }
                else
                {
                    PlaySoundFxCheck("attack03", 0.5f);
                }
                #endregion
                break;




            case eID.MONSTER_DIE:
                {
                    PlaySoundFxCheck("sfx_warrior_die_smallmonster03", 0.5f);
                }
                break;


            case eID.BOSS_ATTACK:
                PlaySoundFxCheck("ogre_attack", 0.5f);
                break;

            case eID.FX_THUNDER_SND:
                PlaySoundFxCheck("distant_thunder_rumble_effect", 0.5f);
                break;

            case eID.PLAYER_DIE:
                // Started by string name, like the whirlwind coroutine, so renaming OnPlayerDIE
                // needs this string changed too.
                StartCoroutine("OnPlayerDIE");
                break;

            case eID.PLAYER_HITED_BY_ENEMY:
            case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
            case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:

                // Values 50–99 pick attack01 and 0–49 pick attack02, a 50/50 split. The chosen
                // clip is skipped if it is already playing, even when the other clip is free.
                if (nRnd >= 50)
                {
                    if (!isPlayingSound("attack01"))
                        PlaySoundFxCheck("attack01", 0.5f);
                }
                else
                {
                    if (!isPlayingSound("attack02"))
                        PlaySoundFxCheck("attack02", 0.5f);
                }

                break;
            case eID.FX_COIN:
                if (!isPlayingSound("coin"))
                    PlaySoundFxCheck("coin", 0.5f);
                break;

            case eID.FX_BG_ON_OFF:
                // TPlayerPrefs.GetBool defaults to false, so an unset BGM flag passes false to
                // OnSoundBGM.
                OnSoundBGM(TPlayerPrefs.GetBool("ON_SND_BGM", false));
                break;
            case eID.FX_EF_ON_OFF:
                // An unset effects flag counts as false, so this event then stops all sound
                // effects.
                if (TPlayerPrefs.GetBool("ON_SND_EF", false))
                    ResumeAllSound();
                else
                    StopAllSound();
                break;
            case eID.RAVEN_SHOUT:
                PlaySoundFxCheck("raven_shout", 0.75f);
                break;

            case eID.RAVEN_FLYING:
                PlaySoundFxCheck("raven_Flying", 0.75f);
                break;
            case eID.MONSTER_ZOMBIE_SHOUT:
                if (nRnd >= 50)
                {
                    PlaySoundFxCheck("Monsterskeleton", 0.45f);
                }
                else
                    PlaySoundFxCheck("skeleton_eat", 0.45f);
                break;

            case eID.GET_ITEM_INGAME:
                PlaySoundFxCheck("item_put_paper_bag", 0.75f);
                break;

            case eID.PLAYER_WALK:

                // Walking keeps a single warrior_run instance going, and PLAYER_WALK_STOP ends it
                // by name. The bear run pair below uses PlayStopSound the same way, but its start
                // case does not check isPlayingSound.
                if (!isPlayingSound("warrior_run"))
                    PlaySoundFxCheck("warrior_run", 0.65f);
                break;
            case eID.PLAYER_WALK_STOP:
                PlayStopSound("warrior_run");
                break;
            case eID.SND_BOBMMON:
                if (!isPlayingSound("bombmon_walk"))
                PlaySoundFxCheck("bombmon_walk", 0.65f);
                break;
            case eID.SND_ARROW_BEHIT:
                PlaySoundFxCheck("arrow_behit", 0.65f);
                break;
            case eID.SND_BOW_RELEASE:
                if (!isPlayingSound("bow_release"))
                    PlaySoundFxCheck("bow_release", 0.65f);
                break;

            case eID.SND_GORDO_ATK:
                PlaySoundFxCheck("fatmon_atk01", 0.65f);
                break;

            case eID.ATTACK_BACK_TO_FRONT_COMBO:
                PlaySoundFxCheck("sword_impact", 1.0f);
                break;

            case eID.SOUND_STOP:
                // Stops both the effects and the BGM. SOUND_REUME below restores each one only if
                // its own preference flag is true.
                StopAllSound();
                BGMSoundStop();
                break;

            case eID.SOUND_REUME:
                // Both flags default to false, so if they were never saved, nothing resumes.
                if (TPlayerPrefs.GetBool("ON_SND_EF", false))
                    ResumeAllSound();

                if (TPlayerPrefs.GetBool("ON_SND_BGM", false))
                    BGMSoundPlay();
                break;

            case eID.MONSTER_ZOMBIE_ATTACK:
                PlaySoundFxCheck("deadman_atk01", 0.45f);
                break;

            case eID.SND_STAGE_CLEAR:
                PlaySoundFxCheck("stage clear", 0.85f);
                break;
            case eID.SND_ITEM_CONFIRM:
                PlaySoundFxCheck("item_confirm", 0.65f);
                break;
            case eID.SND_LEVEL_UP:
                PlaySoundFxCheck("level up", 0.65f);
                break;

            case eID.SND_BROKEN_BOX:
                PlaySoundFxCheck("broken_box", 0.65f);
                break;
            case eID.SND_BROKEN_JUG:
                PlaySoundFxCheck("broken_jug1", 0.25f);
                break;

            case eID.SND_SHOW_GOLD:
                PlaySoundFxCheck("gold", 0.65f);
                break;
            case eID.SND_OPEN_BOX:
                PlaySoundFxCheck("openbox", 0.65f);
                break;
            case eID.SND_BEAR_ATK1:
                PlaySoundFxCheck("bear_atk01", 0.45f);
                break;
            case eID.SND_BEAR_ATK2:
                PlaySoundFxCheck("bear_atk02", 0.45f);
                break; 
            case eID.SND_BEAR_RUN:
                PlaySoundFxCheck("bear_run", 0.25f);
                break;
            case eID.SND_BEAR_RUN_STOP:
                PlayStopSound("bear_run");
                break;
        }
    }
    /// <summary>
    /// Plays the scream, then stops all sound one second later. WaitForSeconds counts scaled time,
    /// so with Time.timeScale at 0 the stop never happens.
    /// </summary>
    IEnumerator OnPlayerDIE()
    {
        PlaySoundFxCheck("die_scream", 0.5f);
        yield return new WaitForSeconds(1.0f);
        StopAllSound();
    }

    int GetRnd()
    {
        // The integer overload of Random.Range excludes its upper bound, so the result is 0 to 99
        // inclusive.
        return Random.Range(0, 100);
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
