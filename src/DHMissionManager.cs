/*
 * Tracks each character's mission progress as integer counters in TPlayerPrefs, under keys built
 * as "ms_all_" + mission index + "_" + player index, and compares them with each mission's
 * totalCount from DHGlobal.s_ScriptCSVPool.MissionTables. Game events call the static methods here
 * (kills, mode attempts, level-ups, chapter clears, enhancement, class-up). These raise the
 * matching counters and, when a target is reached, post a "MissionComplete" notification through
 * DHNotificationCenter or store a reward through DHPostOfficeUtil. Daily, weekly and monthly
 * groups are reset on timers whose remaining seconds live in the dm_time, wm_time and mm_time
 * prefs. OnMissionPauseTimer must be called with true on pause and with false on resume so that
 * the time away is subtracted. Apart from the pet check, the event-tracking methods read the
 * active character from DHGlobal.g_CurrentPlayerIndex, so it must be set before they run.
 */
using DungeonDLL;
using System;
using UnityEngine;

public class DHMissionManager
{
    /// <summary>
    /// Holds no state: every method is static and works only on stored prefs, so an instance is
    /// never needed to use them.
    /// </summary>
    public DHMissionManager()
    {

    }

    /// <summary>
    /// Recounts how many of daily missions 1 to 3 have reached their table targets and stores that
    /// number as the progress of DayMission_Clear. It posts MissionComplete for that mission once
    /// the number meets its own target. The count starts at zero on every call and is rebuilt
    /// rather than added to the stored value, so calling this repeatedly does not inflate the
    /// tally.
    /// </summary>
    public static void OnDayMissionCheck()
    {
        // The player index becomes the key suffix, so each character has separate counters. The
        // outer check skips all work once the stored clear value has reached 3.
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;
        // day mission clear all 리워드 수령 전
        if (TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.DayMission_Clear + "_" + idx, 0) < 3)
        {
            //데이 미션 1~3까지 체크.
            int start = 1;
            int end = 3;
            int count = 0;
            // Example: missions 1 and 3 are at or above target and mission 2 is not. Count becomes
            // 1 at i = 1, stays 1 at i = 2 and becomes 2 at i = 3, so 2 is stored. With a
            // DayMission_Clear target of 3, nothing is posted. If no mission is complete, the
            // stored clear value is left as it was.
            for (int i = start; i <= end; i++)
            {
                // Missing progress reads as 0, so a mission with a target above 0 counts as
                // incomplete until something has stored progress for it.
                if (TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0) >=
                    DHGlobal.s_ScriptCSVPool.MissionTables[i].totalCount)
                {
                    count += 1;
                    // Written on each completed mission, so after the loop the stored value equals
                    // this call's final count.
                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.DayMission_Clear + "_" + idx, count);
                    // Once count meets the target, every later completed mission in the same loop
                    // also passes this test and posts again.
                    if (count >= DHGlobal.s_ScriptCSVPool.MissionTables[(int)eMISSION_NAME.DayMission_Clear].totalCount)
                    {
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.DayMission_Clear + "_" + idx, count);

                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        eMISSION_NAME.DayMission_Clear);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same recount as the daily check, over weekly missions 5 to 7, with the result stored as
    /// WeekMission_Clear progress. It is skipped once that stored value reaches 3.
    /// </summary>
    public static void OnWeekMissionCheck()
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;

        if (TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.WeekMission_Clear + "_" + idx, 0) < 3)
        {
            //위클리 미션 5~7까지 체크.
            int start = 5;
            int end = 7;
            int count = 0;
            for (int i = start; i <= end; i++)
            {
                if (TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0) >=
                    DHGlobal.s_ScriptCSVPool.MissionTables[i].totalCount)
                {
                    count += 1;

                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.WeekMission_Clear + "_" + idx, count);

                    // Posts with the WeekMission_Clear value as payload when the rebuilt count
                    // meets that mission's table target.
                    if (count >= DHGlobal.s_ScriptCSVPool.MissionTables[(int)eMISSION_NAME.WeekMission_Clear].totalCount)
                    {
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.WeekMission_Clear + "_" + idx, count);

                        DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.WeekMission_Clear);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same recount over monthly missions 9 to 12, so up to four completions can be counted, stored
    /// as Month_Mission_Clear progress. Example: all four complete gives counts 1, 2, 3, 4; 4 is
    /// stored and the next call is skipped by the check against 4.
    /// </summary>
    public static void OnMonthMissionCheck()
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;

        if (TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.Month_Mission_Clear + "_" + idx, 0) < 4)
        {
            //먼슬리 미션 9~12까지 체크.
            int start = 9;
            int end = 12;

            int count = 0;
            for (int i = start; i <= end; i++)
            {
                if (TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0) >=
                    DHGlobal.s_ScriptCSVPool.MissionTables[i].totalCount)
                {
                    count += 1;

                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.Month_Mission_Clear + "_" + idx, count);

                    // With a Month_Mission_Clear target of 4, this passes only at i = 12 and only
                    // when all four missions are complete.
                    if (count >= DHGlobal.s_ScriptCSVPool.MissionTables[(int)eMISSION_NAME.Month_Mission_Clear].totalCount)
                    {
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.Month_Mission_Clear + "_" + idx, count);

                        DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.Month_Mission_Clear);
                    }
                }
            }
        }
    }

    /// <summary>
    /// On pause, stores the current time as seconds from a fixed reference moment in paused_daymt.
    /// On resume, subtracts the seconds spent away from each remaining-time value. Each value is
    /// then either saved shortened or, when it has run out, restarted through the matching
    /// Set*MissionTime call, which also clears that group's progress. In this class, only this
    /// resume path shortens the remaining-time values.
    /// </summary>
    public static void OnMissionPauseTimer(bool InPause)
    {
        if (InPause == true) // App is Paused
        {
            // DateTime.Now is already local. The reference is built with no kind, so ToLocalTime
            // treats it as UTC and shifts it by the local offset. The same shift happens in both
            // branches, so only the difference between the pause and resume readings matters.
            System.DateTime Currenttime = System.DateTime.Now.ToLocalTime();
            System.TimeSpan diff = Currenttime - (new System.DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime());
            float currentTime = (float)diff.TotalSeconds;
            TPlayerPrefs.SetFloat("paused_daymt", currentTime);
        }
        else // App is Resumed
        {
            // Remaining seconds for each period. A missing value reads as 0, which on resume gives
            // a value at or below zero and starts a new period.
            float dmTime = TPlayerPrefs.GetFloat("dm_time", 0.0f);
            float wmTime = TPlayerPrefs.GetFloat("wm_time", 0.0f);
            float mmTime = TPlayerPrefs.GetFloat("mm_time", 0.0f);

            System.DateTime Currenttime = System.DateTime.Now.ToLocalTime();
            System.TimeSpan diff = Currenttime - (new System.DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime());
            float currentTime = (float)diff.TotalSeconds;

            // Reads 0 if no pause was stored. The gap is then the full seconds since the reference
            // moment, and every timer runs out.
            float SavedTime = TPlayerPrefs.GetFloat("paused_daymt", 0.0f);

            // Example: dm_time is 3600, the pause was saved at 1000000 and the resume reads
            // 1001800. The gap is 1800, so 1800 is stored as the new dm_time. Resuming at 1004000
            // instead gives a gap of 4000 and a value of -400, so SetDayMissionTime runs and
            // stores about 86400.
            float gap = (currentTime - SavedTime);
            float nextDmTime = (float)(dmTime - gap);
            float nextWmTime = (float)(wmTime - gap);
            float nextMmTime = (float)(mmTime - gap);

            // Each period is checked on its own, so a long absence can restart the daily, weekly
            // and monthly groups in a single resume.
            if (nextDmTime <= 0.0f)
            {
                Debug.Log("A");
                SetDayMissionTime();
            }
            else
            {
                TPlayerPrefs.SetFloat("dm_time", nextDmTime);
            }

            if (nextWmTime <= 0.0f)
            {
                SetWeekMissionTime();
            }
            else
            {
                TPlayerPrefs.SetFloat("wm_time", nextWmTime);
            }

            if (nextMmTime <= 0.0f)
            {
                SetMonthMissionTime();
            }
            else
            {
                TPlayerPrefs.SetFloat("mm_time", nextMmTime);
            }


        }
    }

    /// <summary>
    /// Clears daily progress first, then stores one day in seconds as the new dm_time.
    /// </summary>
    public static void SetDayMissionTime()
    {
        ResetDayMission();

        System.DateTime DayMissionTime = System.DateTime.Now.ToLocalTime();
        // Adding a day and then subtracting a second reading of now gives 86400 less the small
        // time between the two readings, so about 86400.
        DayMissionTime = DayMissionTime.AddDays(1.0);

        System.TimeSpan dayDiff = DayMissionTime - System.DateTime.Now.ToLocalTime();

        float DayNextTime = (float)dayDiff.TotalSeconds;

        TPlayerPrefs.SetFloat("dm_time", DayNextTime);
    }

    /// <summary>
    /// Same steps as the daily version, but clears the weekly group and stores seven days, about
    /// 604800 seconds, in wm_time.
    /// </summary>
    public static void SetWeekMissionTime()
    {
        ResetWeekendMission();

        System.DateTime WeekMissionTime = System.DateTime.Now.ToLocalTime();
        WeekMissionTime = WeekMissionTime.AddDays(7.0);

        System.TimeSpan weekDiff = WeekMissionTime - System.DateTime.Now.ToLocalTime();

        float WeekNextTime = (float)weekDiff.TotalSeconds;

        TPlayerPrefs.SetFloat("wm_time", WeekNextTime);
    }

    /// <summary>
    /// Clears the monthly group and stores a fixed 31 days, about 2678400 seconds, in mm_time,
    /// whatever the calendar month's length.
    /// </summary>
    public static void SetMonthMissionTime()
    {
        ResetMonthMission();

        System.DateTime MonthMissionTime = System.DateTime.Now.ToLocalTime();

        MonthMissionTime = MonthMissionTime.AddDays(31.0);

        System.TimeSpan monthDiff = MonthMissionTime - System.DateTime.Now.ToLocalTime();

        float MonthNextTime = (float)monthDiff.TotalSeconds;

        TPlayerPrefs.SetFloat("mm_time", MonthNextTime);
    }

    /// <summary>
    /// Sets progress to 0 for mission indices 1 through 4 for both player indices 0 and 1, not only
    /// the current character. MaxMisionCount is the last index reset, not a count.
    /// </summary>
    public static void ResetDayMission()
    {
        int MaxMisionCount = 4;

        for (int i = 0; i < 2; i++)
        {
            for (int j = 1; j <= MaxMisionCount; j++)
            {
                TPlayerPrefs.SetInt("ms_all_" + j + "_" + i, 0);
            }
        }
    }

    /// <summary>
    /// Sets progress to 0 for mission indices 5 through 8 for player indices 0 and 1.
    /// </summary>
    public static void ResetWeekendMission()
    {
        int MaxMisionCount = 8;

        for (int i = 0; i < 2; i++)
        {
            for (int j = 5; j <= MaxMisionCount; j++)
            {
                TPlayerPrefs.SetInt("ms_all_" + j + "_" + i, 0);
            }
        }
    }

    /// <summary>
    /// Sets progress to 0 for mission indices 9 through 13 for player indices 0 and 1.
    /// </summary>
    public static void ResetMonthMission()
    {
        int MaxMisionCount = 13;

        for (int i = 0; i < 2; i++)
        {
            for (int j = 9; j <= MaxMisionCount; j++)
            {
                TPlayerPrefs.SetInt("ms_all_" + j + "_" + i, 0);
            }
        }
    }

    /// <summary>
    /// Sets progress to 0 for mission indices 14 through 29 for player indices 0 and 1.
    /// WorldModeClearCount raises this same range.
    /// </summary>
    public static void ResetAchieveMission()
    {
        int MaxMisionCount = 29;

        for (int i = 0; i < 2; i++)
        {
            for (int j = 14; j <= MaxMisionCount; j++)
            {
                TPlayerPrefs.SetInt("ms_all_" + j + "_" + i, 0);
            }
        }
    }

    /// <summary>
    /// Awards chapter-clear missions once per character when the saved position is stage 9 of a
    /// chapter. Chapters 1 to 5 pick the mission by the current stage game mode. Chapters 6 to 20
    /// map straight to the hard, hero and hell-gate missions for chapters 1 to 5. Both routes
    /// therefore share the same keys, and whichever records a mission first blocks the other. A
    /// stored 1 marks a mission as awarded. It is written right after posting, so later calls with
    /// the same position post nothing.
    /// </summary>
    public static void ChapterClearCheck()
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;
        int chap = 0;
        int stage = 0;

        // The warrior reads position keys with no player suffix, while other characters use keys
        // ending in their index; whatever saves the position must use the same forms.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            chap = TPlayerPrefs.GetInt("cur_chap_normal", 0);
            stage = TPlayerPrefs.GetInt("cur_stag_normal", 0);
        }
        else
        {
            chap = TPlayerPrefs.GetInt("cur_chap_normal_" + idx, 0);
            stage = TPlayerPrefs.GetInt("cur_stag_normal_" + idx, 0);
        }

        // Example: chap 3, stage 9, mode HERO and ClearChapter_3_HR stored as 0. MissionComplete
        // is posted with that mission and its key is set to 1. Any stage other than 9 does
        // nothing.
        switch (chap)
        {
            case 1:
                {
                    // Modes are tested in the order HELL_GATE, HERO, HARD; any other mode falls
                    // through to the normal-chapter missions.
                    if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1_HG + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_1_HG);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1_HG + "_" + idx, 1);
                        }
                    }
                    else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1_HR + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_1_HR);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1_HR + "_" + idx, 1);
                        }
                    }
                    else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_1_1 + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearHardChapter_1_1);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_1_1 + "_" + idx, 1);
                        }
                    }
                    else
                    {
                        // The first normal clear of chapter 1 also sets the TimeAttackModeOpen
                        // flag, which is written only while it is still false.
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1 + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_1);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1 + "_" + idx, 1);

                            // TIME_ATTACK MODE OPEN

                            bool bTimeAttackModeOpen = TPlayerPrefs.GetBool("TimeAttackModeOpen", false);
                            if (bTimeAttackModeOpen == false)
                            {
                                TPlayerPrefs.SetBool("TimeAttackModeOpen", true);
                            }
                        }
                        else if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1 + "_" + idx, 0) > 0)
                        {
                            // Reached when chapter 1 normal is already awarded and the stage is 9
                            // again, so every repeat clear of that stage runs this event check.
                            DHPostOfficeUtil.Check_World_Chapt_1_Event();
                        }
                    }
                }
                break;
            case 2:
                {
                    if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_2_HG + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_2_HG);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_2_HG + "_" + idx, 1);
                        }
                    }
                    else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_2_HR + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_2_HR);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_2_HR + "_" + idx, 1);
                        }
                    }
                    else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_2_2 + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearHardChapter_2_2);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_2_2 + "_" + idx, 1);
                        }
                    }
                    else
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_2 + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_2);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_2 + "_" + idx, 1);
                        }
                    }

                }
                break;
            case 3:
                {
                    if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_3_HG + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_3_HG);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_3_HG + "_" + idx, 1);
                        }
                    }
                    else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_3_HR + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_3_HR);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_3_HR + "_" + idx, 1);
                        }
                    }
                    else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_3_3 + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearHardChapter_3_3);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_3_3 + "_" + idx, 1);
                        }
                    }
                    else
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_3 + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_3);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_3 + "_" + idx, 1);
                        }
                    }
                }
                break;
            case 4:
                {
                    if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_4_HG + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_4_HG);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_4_HG + "_" + idx, 1);
                        }
                    }
                    else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_4_HR + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_4_HR);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_4_HR + "_" + idx, 1);
                        }
                    }
                    else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_4_4 + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearHardChapter_4_4);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_4_4 + "_" + idx, 1);
                        }
                    }
                    else
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_4 + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_4);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_4 + "_" + idx, 1);
                        }


                    }
                }
                break;
            case 5:
                {
                    if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_5_HG + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_5_HG);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_5_HG + "_" + idx, 1);
                        }
                    }
                    else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_5_HR + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_5_HR);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_5_HR + "_" + idx, 1);
                        }
                    }
                    else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                    {
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_5_5 + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearHardChapter_5_5);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_5_5 + "_" + idx, 1);
                        }

                    }
                    else
                    {
                        // The first normal clear of chapter 5 also sets the explore-mode flag. The
                        // key is spelled ExplpreModeOpen, and anything reading it must use exactly
                        // that key.
                        if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_5 + "_" + idx, 0) <= 0)
                        {
                            DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                            (int)eMISSION_NAME.ClearChapter_5);
                            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_5 + "_" + idx, 1);

                            // ExplreMode_Open
                            bool bExplreModeOpen = TPlayerPrefs.GetBool("ExplpreModeOpen", false);
                            if (bExplreModeOpen == false)
                            {
                                TPlayerPrefs.SetBool("ExplpreModeOpen", true);
                            }
                        }

                    }
                }
                break;
            // Chapters 6 to 10 ignore the game mode and map in turn to the hard missions for
            // chapters 1 to 5.
            case 6:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_1_1 + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearHardChapter_1_1);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_1_1 + "_" + idx, 1);
                    }
                }
                break;
            case 7:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_2_2 + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearHardChapter_2_2);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_2_2 + "_" + idx, 1);
                    }
                }
                break;
            case 8:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_3_3 + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearHardChapter_3_3);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_3_3 + "_" + idx, 1);
                    }
                }
                break;
            case 9:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_4_4 + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearHardChapter_4_4);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_4_4 + "_" + idx, 1);
                    }
                }
                break;
            case 10:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_5_5 + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearHardChapter_5_5);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearHardChapter_5_5 + "_" + idx, 1);
                    }
                }
                break;
            // Chapters 11 to 15 map in turn to the hero missions for chapters 1 to 5.
            case 11:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1_HR + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearChapter_1_HR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1_HR + "_" + idx, 1);
                    }
                }
                break;
            case 12:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_2_HR + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearChapter_2_HR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_2_HR + "_" + idx, 1);
                    }
                }
                break;
            case 13:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_3_HR + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearChapter_3_HR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_3_HR + "_" + idx, 1);
                    }
                }
                break;
            case 14:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_4_HR + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearChapter_4_HR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_4_HR + "_" + idx, 1);
                    }
                }
                break;
            case 15:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_5_HR + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearChapter_5_HR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_5_HR + "_" + idx, 1);
                    }
                }
                break;
            // Chapters 16 to 20 map in turn to the hell-gate missions for chapters 1 to 5.
            case 16:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1_HG + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearChapter_1_HG);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_1_HG + "_" + idx, 1);
                    }
                }
                break;
            case 17:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_2_HG + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearChapter_2_HG);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_2_HG + "_" + idx, 1);
                    }
                }
                break;
            case 18:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_3_HG + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearChapter_3_HG);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_3_HG + "_" + idx, 1);
                    }
                }
                break;
            case 19:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_4_HG + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearChapter_4_HG);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_4_HG + "_" + idx, 1);
                    }
                }
                break;
            case 20:
                {
                    if (stage == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_5_HG + "_" + idx, 0) <= 0)
                    {
                        DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                        (int)eMISSION_NAME.ClearChapter_5_HG);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.ClearChapter_5_HG + "_" + idx, 1);
                    }
                }
                break;

            // Any other chapter, including 0 when no position has been stored, only logs an error.
            default:
                Debug.LogError("this is Something Wrong!!!!");
                break;
        }

    }

    /// <summary>
    /// Adds one to a mission's progress for the given player while it is below the table target. It
    /// posts MissionComplete with the index on the call that reaches the target. At or above the
    /// target it does nothing, so the notification is posted once per player. Example: target 5 and
    /// stored 4 becomes 5 and posts; the next call finds 5 &lt; 5 false and returns.
    /// </summary>
    static void SetCount(int index, int PlayerIndex)
    {
        int count = TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0);
        // MissionTables is indexed by mission index, so every index passed in must have a row in
        // that table.
        int MaxCount = DHGlobal.s_ScriptCSVPool.MissionTables[(int)index].totalCount;

        if (count < MaxCount)
        {
            count += 1;
            TPlayerPrefs.SetInt("ms_all_" + index + "_" + PlayerIndex, count);

            // Reads back the value just written, and the completion test uses that stored value.
            count = TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0);

            if (count >= MaxCount)
            {
                DHNotificationCenter.instance.PostNotification("MissionComplete",
                                                                index);
            }
        }
    }

    /// <summary>
    /// Counts one world-mode clear for the current character. Three world-mode missions and every
    /// achievement index from 14 to 29 each go up by one through SetCount, each capped at its own
    /// target.
    /// </summary>
    public static void WorldModeClearCount()
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;

        int index = (int)eMISSION_NAME.WorldMode_Ranking;
        SetCount(index, idx);

        index = (int)eMISSION_NAME.WolrdMode_RankingEnd;
        SetCount(index, idx);

        index = (int)eMISSION_NAME.WorldMode_End_M;
        SetCount(index, idx);

        int start = 14;
        int end = 29;

        for (int i = start; i <= end; i++)
        {
            SetCount(i, idx);
        }

        // When chap_hard_1_1 is set and ChapterhardStart is not, both ChapterhardStart and
        // bChapterhardStart are set. ChapterhardStart then stays true and blocks this branch on
        // later calls.
        if (TPlayerPrefs.GetBool("chap_hard_1_1", false) == true
           && TPlayerPrefs.GetBool("ChapterhardStart", false) == false)
        {
            TPlayerPrefs.SetBool("ChapterhardStart", true);
            TPlayerPrefs.SetBool("bChapterhardStart", true);
        }
        // Same one-time pattern: chap_hard_6_10 sets ChapterAllClear and bChapterAllClear, guarded
        // by ChapterAllClear.
        if (TPlayerPrefs.GetBool("chap_hard_6_10", false) == true
           && TPlayerPrefs.GetBool("ChapterAllClear", false) == false)
        {
            TPlayerPrefs.SetBool("ChapterAllClear", true);
            TPlayerPrefs.SetBool("bChapterAllClear", true);
        }

    }

    /// <summary>
    /// Each call counts one kill toward every mission from MOB_KILL_IN_1 to MOB_KILL_IN_25
    /// inclusive, so the range relies on those enum values being contiguous. The missions differ
    /// only in their table targets, so those with lower targets complete first. The loop body
    /// matches SetCount: each mission is capped at its target and posts once when reached.
    /// </summary>
    public static void KillMonsterCount()
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;

        int start = (int)eMISSION_NAME.MOB_KILL_IN_1;
        int end = (int)eMISSION_NAME.MOB_KILL_IN_25;

        for (int i = start; i <= end; i++)
        {
            int count = TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0);
            int MaxCount = DHGlobal.s_ScriptCSVPool.MissionTables[(int)i].totalCount;

            if (count < MaxCount)
            {
                count += 1;
                TPlayerPrefs.SetInt("ms_all_" + i + "_" + idx, count);

                count = TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0);

                if (count >= MaxCount)
                {
                    DHNotificationCenter.instance.PostNotification("MissionComplete", i);
                }
            }
        }
    }

    /// <summary>
    /// Counts one time-attack attempt toward TryTimeAttack_Clear through SetCount. It also counts
    /// toward every mission from TIME_ATTACK_Start to TIME_ATTACK_End inclusive, each capped at its
    /// own target.
    /// </summary>
    public static void TryTimeAttackMode()
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;
        int index = (int)(eMISSION_NAME.TryTimeAttack_Clear);
        SetCount(index, idx);

        int start = (int)eMISSION_NAME.TIME_ATTACK_Start;
        int end = (int)eMISSION_NAME.TIME_ATTACK_End;

        for (int i = start; i <= end; i++)
        {
            int count = TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0);
            int MaxCount = DHGlobal.s_ScriptCSVPool.MissionTables[(int)i].totalCount;

            if (count < MaxCount)
            {
                count += 1;
                TPlayerPrefs.SetInt("ms_all_" + i + "_" + idx, count);

                count = TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0);

                if (count >= MaxCount)
                {
                    DHNotificationCenter.instance.PostNotification("MissionComplete", i);
                }
            }
        }

        // Progress never goes past a mission's target, so this check can pass only when
        // TIME_ATTACK_End has a target of at least 10000. TimeAttack1Clear is then set and left
        // true.
        int surVivalEnd = TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.TIME_ATTACK_End + "_" + idx, 0);
        if (surVivalEnd >= 10000)
        {
            bool bTimeAtt1Clear = TPlayerPrefs.GetBool("TimeAttack1Clear", false);
            if (bTimeAtt1Clear == false)
            {
                TPlayerPrefs.SetBool("TimeAttack1Clear", true);
            }
        }

    }

    /// <summary>
    /// Same counting as the time-attack method, applied to TrySingleBossMode_Clear and the
    /// BOSS_RAID_Start to BOSS_RAID_End range.
    /// </summary>
    public static void TrySingleBossMode()
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;
        int index = (int)(eMISSION_NAME.TrySingleBossMode_Clear);
        SetCount(index, idx);

        int start = (int)eMISSION_NAME.BOSS_RAID_Start;
        int end = (int)eMISSION_NAME.BOSS_RAID_End;

        for (int i = start; i <= end; i++)
        {
            int count = TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0);
            int MaxCount = DHGlobal.s_ScriptCSVPool.MissionTables[(int)i].totalCount;

            if (count < MaxCount)
            {
                count += 1;
                TPlayerPrefs.SetInt("ms_all_" + i + "_" + idx, count);

                count = TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0);

                if (count >= MaxCount)
                {
                    DHNotificationCenter.instance.PostNotification("MissionComplete", i);
                }
            }
        }

        // BossRaidClear is a plain tally with no cap, raised on every call. bBossRaidClear is set
        // true on every call, not only the first.
        int BossRaidNumber = TPlayerPrefs.GetInt("BossRaidClear", 0);
        BossRaidNumber++;
        TPlayerPrefs.SetInt("BossRaidClear", BossRaidNumber);
        TPlayerPrefs.SetBool("bBossRaidClear", true);

        // Same threshold rule as time attack: Bossraid1Clear can be set only if BOSS_RAID_End has
        // a target of at least 10000.
        int surVivalEnd = TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.BOSS_RAID_End + "_" + idx, 0);
        if (surVivalEnd >= 10000)
        {
            bool bBossRaidClear = TPlayerPrefs.GetBool("Bossraid1Clear", false);
            if (bBossRaidClear == false)
            {
                TPlayerPrefs.SetBool("Bossraid1Clear", true);
            }
        }
    }

    /// <summary>
    /// Same counting as the time-attack method, applied to TryExploreMode_Clear and the
    /// SurVival_Start to SurVival_End range.
    /// </summary>
    public static void TryExploreMode()
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;
        int index = (int)(eMISSION_NAME.TryExploreMode_Clear);
        SetCount(index, idx);

        int start = (int)eMISSION_NAME.SurVival_Start;
        int end = (int)eMISSION_NAME.SurVival_End;

        for (int i = start; i <= end; i++)
        {
            int count = TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0);
            int MaxCount = DHGlobal.s_ScriptCSVPool.MissionTables[(int)i].totalCount;

            if (count < MaxCount)
            {
                count += 1;
                TPlayerPrefs.SetInt("ms_all_" + i + "_" + idx, count);

                count = TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0);

                if (count >= MaxCount)
                {
                    DHNotificationCenter.instance.PostNotification("MissionComplete", i);
                }
            }
        }

        // Uncapped tally of explore attempts, raised on every call, under the key spelled
        // ExplpreModeClear.
        int ExploreEndClearNumber = TPlayerPrefs.GetInt("ExplpreModeClear", 0);
        ExploreEndClearNumber++;
        TPlayerPrefs.SetInt("ExplpreModeClear", ExploreEndClearNumber);

        // ExploreMode1Clear can be set only if SurVival_End has a target of at least 10000, since
        // progress stops at the target.
        int surVivalEnd = TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.SurVival_End + "_" + idx, 0);
        if (surVivalEnd >= 10000)
        {
            bool bExploreCleared = TPlayerPrefs.GetBool("ExploreMode1Clear", false);
            if (bExploreCleared == false)
            {
                TPlayerPrefs.SetBool("ExploreMode1Clear", true);
            }
        }
    }

    /// <summary>
    /// For missions LEVEL_UP_PLAYER_10 to LEVEL_UP_PLAYER_40, the table totalCount is treated as
    /// the level to reach. A mission fires only when currentLv equals that level exactly, and a
    /// stored value of 1 or more marks it done, so it fires once. Example: a mission with target 20
    /// fires on a call with 20 while stored 0, but a call with 21 leaves it alone.
    /// </summary>
    public static void CheckLevelUp_Player(int currentLv)
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;

        int start = (int)eMISSION_NAME.LEVEL_UP_PLAYER_10;
        int end = (int)eMISSION_NAME.LEVEL_UP_PLAYER_40;

        for (int i = start; i <= end; i++)
        {
            int MaxCount = DHGlobal.s_ScriptCSVPool.MissionTables[(int)i].totalCount;

            if (currentLv == MaxCount)
            {
                int count = TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0);

                if (count >= 1) continue;

                TPlayerPrefs.SetInt("ms_all_" + i + "_" + idx, 1);
                DHNotificationCenter.instance.PostNotification("MissionComplete", i);
            }
        }


        int currentLevel = currentLv;

        // Level40up is set on every call at or above level 40, not only on the first such call.
        if (currentLevel >= 40)
        {
            TPlayerPrefs.SetBool("Level40up", true);
        }

    }

    /// <summary>
    /// Uses the same exact-level test for the pet missions, but the player index is fixed at 0. Pet
    /// mission progress is therefore stored once and shared by every character instead of per
    /// character.
    /// </summary>
    public static void CheckLevelUp_Pet(int currentLv)
    {
        int idx = 0;

        int start = (int)eMISSION_NAME.Pet_MISSION_Start;
        int end = (int)eMISSION_NAME.Pet_MISSION_END;

        for (int i = start; i <= end; i++)
        {
            int MaxCount = DHGlobal.s_ScriptCSVPool.MissionTables[(int)i].totalCount;

            if (currentLv == MaxCount)
            {
                int count = TPlayerPrefs.GetInt("ms_all_" + i + "_" + idx, 0);

                if (count >= 1) continue;

                TPlayerPrefs.SetInt("ms_all_" + i + "_" + idx, 1);
                DHNotificationCenter.instance.PostNotification("MissionComplete", i);
            }
        }
    }

    /// <summary>
    /// Returns true on a join when the join counter is zero or missing. It then stores the
    /// JoinCount reward, starts a new daily period through SetDayMissionTime (which clears daily
    /// progress) and sets the counter to 1. Every later call only adds one and returns false.
    /// </summary>
    public static bool NewDayJoinGameCheck()
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;
        int targetMission = (int)eMISSION_NAME.JoinCount;

        int iCurrentJoinCount = TPlayerPrefs.GetInt("ms_all_" + targetMission + "_" + idx, 0);

        if (iCurrentJoinCount <= 0)
        {
            DHPostOfficeUtil.OnStoreRewardMailBox(eMISSION_NAME.JoinCount);
            SetDayMissionTime();
            // Written after SetDayMissionTime, so the 1 is kept even if that reset covers this
            // key.
            TPlayerPrefs.SetInt("ms_all_" + targetMission + "_" + idx, 1);

            return true;
        }
        else
        {
            iCurrentJoinCount += 1;
            TPlayerPrefs.SetInt("ms_all_" + targetMission + "_" + idx, iCurrentJoinCount);

            return false;
        }
    }

    /// <summary>
    /// Each call counts one enhancement toward two goals, 3 and 10, using fixed limits rather than
    /// table targets. The reward for a goal is stored through DHPostOfficeUtil on the call that
    /// reaches it. Example: stored 2 becomes 3 and the three-times reward is stored. Later calls
    /// find 3 &lt; 3 false and leave that counter alone, while the second counter keeps climbing to
    /// 10.
    /// </summary>
    public static void OnCheckEquipStrong()
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;
        int IsStrting3 = TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.MakeEquipMentStrong_3 + "_" + idx, 0);

        if (IsStrting3 < 3)
        {
            // A negative stored value is treated as 0, so the first counted call always stores 1.
            if (IsStrting3 <= 0)
            {
                IsStrting3 = 0;
            }

            IsStrting3 += 1;

            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.MakeEquipMentStrong_3 + "_" + idx, IsStrting3);

            if (IsStrting3 >= 3)
            {
                DHPostOfficeUtil.OnStoreRewardMailBox(eMISSION_NAME.MakeEquipMentStrong3Times);
            }
        }

        // The same variable is reused for the second counter, which is read fresh from its own
        // key.
        IsStrting3 = TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.MakeEquipMentStrong_10 + "_" + idx, 0);

        if (IsStrting3 < 10)
        {
            if (IsStrting3 <= 0)
            {
                IsStrting3 = 0;
            }

            IsStrting3 += 1;

            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.MakeEquipMentStrong_10 + "_" + idx, IsStrting3);

            // Fires only on the call that moves the counter from 9 to 10, because the guard above
            // stops any further counting.
            if (IsStrting3 >= 10)
            {
                DHPostOfficeUtil.OnStoreRewardMailBox(eMISSION_NAME.MakeEquipMentStrong10Times);
            }
        }
    }

    /// <summary>
    /// Counts class-ups the same way as the enhancement check, with a single fixed goal of 3. The
    /// reward is stored once, on the call that reaches it.
    /// </summary>
    public static void OnCheckClassUp()
    {
        int idx = (int)DHGlobal.g_CurrentPlayerIndex;
        int isClassUp = TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.Make_ClassUp_3 + "_" + idx, 0);

        if (isClassUp < 3)
        {
            if (isClassUp <= 0)
            {
                isClassUp = 0;
            }

            isClassUp += 1;
            TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.Make_ClassUp_3 + "_" + idx, isClassUp);

            if (isClassUp >= 3)
            {
                DHPostOfficeUtil.OnStoreRewardMailBox(eMISSION_NAME.Make_ClassUp_3times);
            }
        }
    }
}
