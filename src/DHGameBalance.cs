/*
 * Looks up difficulty and experience numbers for the running game from the CSV-loaded tables in
 * DHGlobal.s_ScriptCSVPool. The ten level getters read one column of a DungeonLevelTable row,
 * keyed by either m_iGameLevel or g_dfLevel on the DHGlobal singleton. The nine per-chapter
 * methods read HP, defense or attack for one enemy type from MonsterTable, MiddleBossTable or
 * ChampBossTable. In EXPLORE_FOR_PET game mode the stored "ExploreLv" preference picks the column
 * and the chapter argument is ignored. Otherwise the chapter number and g_eStageGameMode (HERO,
 * HARD or anything else) pick one column or the sum of two. Every method is static and keeps no
 * state, so each call reflects whatever the singleton, the table pool and the preference store
 * hold at that moment.
 */
using UnityEngine;

/// <summary>
/// Holds only static lookups with nothing cached, so a change to the singleton's level or mode
/// fields, or to the ExploreLv preference, takes effect on the very next call.
/// </summary>
public class DHGameBalance {

    /// <summary>
    /// Attack level from the DungeonLevelTable row keyed by m_iGameLevel; the next four getters
    /// read other columns of that same row.
    /// </summary>
    public static int GetAtkLv()
    {
        // m_iGameLevel is used directly as the row key with no range check, so it must name an
        // existing row before any of the five m_iGameLevel getters is called.
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.m_iGameLevel].Lv_Atk;
    }
    /// <summary>
    /// Same row as GetAtkLv; only the Lv_Def column differs, so attack and defense levels always
    /// come from one level entry.
    /// </summary>
    public static int GetDefLv()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.m_iGameLevel].Lv_Def;
    }
    /// <summary>
    /// Reads Lv_Hp from the row keyed by m_iGameLevel, the same key the attack and defense getters
    /// use.
    /// </summary>
    public static int GetHpLevel()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.m_iGameLevel].Lv_Hp;
    }
    /// <summary>
    /// Reads LV_Exp; the row type spells this column and LV_Middle_Exp with an upper-case LV
    /// prefix, unlike the Lv_ stat columns, so a rename must follow each spelling.
    /// </summary>
    public static int GetEXP()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.m_iGameLevel].LV_Exp;
    }
    /// <summary>
    /// Reads LV_Middle_Exp from the m_iGameLevel row; within this group it is the only getter that
    /// reads that column.
    /// </summary>
    public static int GetBossEXP()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.m_iGameLevel].LV_Middle_Exp;
    }
    /// <summary>
    /// Same column as GetAtkLv but the row key is g_dfLevel, so the df_ getters and the plain
    /// getters differ whenever the two singleton fields hold different levels; e.g. m_iGameLevel 3
    /// and g_dfLevel 7 give Lv_Atk of rows 3 and 7.
    /// </summary>
    public static int df_GetAtkLv()
    {
        // g_dfLevel is not range-checked either, so it must also name an existing
        // DungeonLevelTable row before any df_ getter runs.
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.g_dfLevel].Lv_Atk;
    }
    /// <summary>
    /// Lv_Def of the g_dfLevel row, paired with df_GetAtkLv the way GetDefLv pairs with GetAtkLv.
    /// </summary>
    public static int df_GetDefLv()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.g_dfLevel].Lv_Def;
    }
    /// <summary>
    /// Lv_Hp of the g_dfLevel row.
    /// </summary>
    public static int df_GetHpLevel()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.g_dfLevel].Lv_Hp;
    }
    /// <summary>
    /// LV_Exp of the g_dfLevel row.
    /// </summary>
    public static int df_GetEXP()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.g_dfLevel].LV_Exp;
    }
    /// <summary>
    /// LV_Middle_Exp of the g_dfLevel row; this is the last getter that reads DungeonLevelTable,
    /// and the methods below read the per-enemy tables instead.
    /// </summary>
    public static int df_GetBossEXP()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.g_dfLevel].LV_Middle_Exp;
    }

    //잡몹 난이도 올리기.
    public static int GetAddHPByChapter_Monster(int InCurrentChapter, MONSTER InMonterType)
    {
        // Explore mode is tested first and every branch of its switch returns, so in that mode
        // neither InCurrentChapter nor g_eStageGameMode has any effect on the result.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            //탐험모드일때
            int nExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // ExploreLv is grouped two levels per column starting at monhp5: 0–2 give monhp5, 3–4
            // monhp6, 5–6 monhp7, 7–8 monhp8, 9–10 monhp9; e.g. a stored 6 returns monhp7.
            switch (nExploreLv)
            {
                // Level 0 shares the first bucket with 1 and 2, so that bucket spans three levels
                // while every later named bucket spans two.
                case 0:
                case 1:
                case 2:
                    // The enum value of InMonterType is cast to int and used as the row key, so
                    // every MONSTER value passed in needs a matching row in MonsterTable.
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp5;
                // Levels 3 and 4 step up one column to monhp6, which is also the column HARD uses
                // in chapter 1 outside explore mode.
                case 3:
                case 4:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp6;
                case 5:
                case 6:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp7;
                case 7:
                case 8:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp8;
                // Levels 9 and 10 stop at monhp9; monhp10 is reached only through the default
                // branch.
                case 9:
                case 10:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp9;
                // Any value outside 0–10, including negatives and anything above 10, lands here;
                // e.g. a stored 11 or -1 both return monhp10.
                default:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp10;
            }
        }
        // Outside explore mode the chapter picks the columns: other modes read the chapter's own
        // column, HARD reads column N+5 in chapters 1–5 and column N in 6–10, and HERO adds two
        // columns together.
        switch (InCurrentChapter)
        {
            // Chapter 1 uses the unnumbered monhp as its base; e.g. with monhp6 = 300 and monhp =
            // 100, HERO returns 400, HARD 300 and any other mode 100.
            case 1:
                // g_eStageGameMode is read from the singleton at each comparison, up to twice per
                // call; HERO is tested before HARD, and any other value falls through to the base
                // column.
                if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp6 + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp;
                else if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
                {
                    // HARD in chapter 1 replaces the base column with monhp6 instead of adding to
                    // it.
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp6;
                }
                // Reached for every stage mode other than HERO and HARD.
                return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp;
            // Chapter 2 shifts each column by one: HARD reads monhp7, the base is monhp2, and HERO
            // returns their sum.
            case 2:
                if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp7 + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp2;
                else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                {
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp7;
                }
                // Fallback for chapter 2 when the stage mode is neither HERO nor HARD.
                return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp2;
            // Chapter 3: HARD monhp8, base monhp3, HERO monhp8 + monhp3; e.g. 500 + 150 = 650.
            case 3:
                if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp8 + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp3;
                else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                {
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp8;
                }
                return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp3;
            // Chapter 4 pairs monhp9 (HARD) with monhp4 (base); HERO returns both added.
            case 4:
                if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp9 + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp4;
                else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                {
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp9;
                }
                return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp4;
            // Chapter 5 is the last chapter whose HARD column sits five ahead of the base; HARD
            // here reaches monhp10, the highest numbered column.
            case 5:
                // The HERO value is plain int addition of two table entries, so the two entries
                // must stay small enough for their total to fit in an int.
                if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp5;
                else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                {
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp10;
                }
                return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp5;
            // From chapter 6 to 9 HARD and the base both read monhpN, so only HERO differs, adding
            // monhp10 on top; e.g. chapter 6 HERO returns monhp10 + monhp6.
            case 6:
                if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp6;
                else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                {
                    // Same column as the fall-through below, so a HARD stage and a stage in any
                    // other mode get equal HP in chapter 6.
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp6;
                }
                return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp6;
            // Chapter 7 follows the chapter-6 pattern with monhp7: HERO monhp10 + monhp7, HARD and
            // other modes monhp7.
            case 7:
                if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp7;
                else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                {
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp7;
                }
                return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp7;
            // Chapter 8: HERO monhp10 + monhp8, otherwise monhp8 for HARD and every other mode.
            case 8:
                if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp8;
                else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                {
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp8;
                }
                return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp8;
            // Chapter 9: HERO monhp10 + monhp9, otherwise monhp9.
            case 9:
                if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp9;
                else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                {
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp9;
                }
                return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp9;
            // In chapter 10 HERO adds monhp10 to itself; e.g. monhp10 = 900 gives 1800, while HARD
            // and every other mode return 900.
            case 10:
                if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp10;
                else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
                {
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp10;
                }
                return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp10;

            // Chapters below 1 or above 10, including 0 and negatives, ignore the stage mode and
            // return the unnumbered monhp; e.g. chapter 11 in HERO returns monhp alone.
            default:     return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monhp;
        }
    }

	//잡몹 난이도 올리기.
	public static int GetAddDefByChapter_Monster(int InCurrentChapter, MONSTER InMonterType)
	{
        // Same explore-first structure as the monster HP lookup, on the monpdef columns; ExploreLv
        // is read again in this call, so one monster's HP, defense and attack come from different
        // buckets if the preference changes between the three calls.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            //탐험모드일때
            int nExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Bucket mapping matches the HP lookup: 0–2 give monpdef5 up through 9–10 giving
            // monpdef9; e.g. ExploreLv 3 returns monpdef6.
            switch (nExploreLv)
            {
                case 0:
                case 1:
                case 2:
                    // Stored levels 0, 1 and 2 all read monpdef5.
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monpdef5;
                case 3:
                case 4:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monpdef6;
                case 5:
                case 6:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monpdef7;
                case 7:
                case 8:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monpdef8;
                case 9:
                case 10:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monpdef9;
                default:
                    // Out-of-range levels, negative or above 10, return monpdef10.
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monpdef10;
            }
        }
		// Column choice per chapter and mode matches the monster HP lookup column for column, with
		// monpdef in place of monhp.
		switch (InCurrentChapter) 
		{
		// Chapter 1: HARD returns monpdef6, HERO monpdef6 + monpdef, and any other mode the
		// unnumbered monpdef.
		case 1:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef6 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				// HARD replaces the base defense with the column five ahead; it does not add the
				// base.
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef6;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef;
		// Chapter 2: HARD monpdef7, base monpdef2, HERO the two added; e.g. 40 + 12 = 52.
		case 2:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef7 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef2;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef7;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef2;
		// Chapter 3 uses monpdef8 for HARD and monpdef3 as the base.
		case 3:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef8 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef3;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef8;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef3;
		// Chapter 4 uses monpdef9 for HARD and monpdef4 as the base.
		case 4:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef9 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef4;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef9;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef4;
		// Chapter 5: HERO is monpdef10 + monpdef5 and HARD is monpdef10, the last chapter where
		// HARD reads a different column from the base.
		case 5:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef5;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef10;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef5;
		// From here to chapter 9 HERO adds monpdef10 to the chapter's own column, while HARD and
		// other modes both read that own column.
		case 6:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef6;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				// Equal to the fallback column, so HARD gives no extra defense over other modes in
				// chapter 6.
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef6;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef6;
		// Chapter 7: HERO monpdef10 + monpdef7, otherwise monpdef7.
		case 7:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef7;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef7;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef7;
		// Chapter 8: HERO monpdef10 + monpdef8, otherwise monpdef8.
		case 8:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef8;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef8;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef8;
		// Chapter 9: HERO monpdef10 + monpdef9, otherwise monpdef9.
		case 9:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef9;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef9;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef9;
		// Chapter 10 HERO doubles monpdef10; e.g. 80 becomes 160, while HARD and others return 80.
		case 10:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef10;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef10;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monpdef10;

		// Chapters outside 1–10 return the unnumbered monpdef whatever the stage mode is.
		default:     return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monpdef;
		}
	}

	//잡몹 난이도 올리기.
	public static int GetAddAtkByChapter_Monster(int InCurrentChapter, MONSTER InMonterType)
	{
        // Attack counterpart of the two monster lookups above, reading monAttackDmg columns with
        // the same explore buckets and chapter rules.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            //탐험모드일때
            int nExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // ExploreLv buckets: 0–2 monAttackDmg5, 3–4 monAttackDmg6, 5–6 monAttackDmg7, 7–8
            // monAttackDmg8, 9–10 monAttackDmg9; e.g. level 8 returns monAttackDmg8.
            switch (nExploreLv)
            {
                case 0:
                case 1:
                case 2:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monAttackDmg5;
                case 3:
                case 4:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monAttackDmg6;
                case 5:
                case 6:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monAttackDmg7;
                case 7:
                case 8:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monAttackDmg8;
                case 9:
                case 10:
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monAttackDmg9;
                default:
                    // Any stored level outside 0–10 reads monAttackDmg10.
                    return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monAttackDmg10;
            }
        }
		// Chapters 1–5: HARD reads column N+5, HERO adds that to column N (unnumbered for chapter
		// 1); chapters 6–10: HERO adds monAttackDmg10 to column N, others read column N.
		switch (InCurrentChapter) 
		{
		// e.g. chapter 1 with monAttackDmg6 = 25 and monAttackDmg = 10 returns 35 in HERO, 25 in
		// HARD and 10 otherwise.
		case 1:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg6 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg6;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg;
		// Chapter 2 pairs monAttackDmg7 for HARD with monAttackDmg2 as the base.
		case 2:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg7 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg2;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg7;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg2;
		// Chapter 3 pairs monAttackDmg8 for HARD with monAttackDmg3 as the base.
		case 3:
			if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg8 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg3;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg8;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg3;
		// Chapter 4 pairs monAttackDmg9 for HARD with monAttackDmg4 as the base.
		case 4:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg9 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg4;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg9;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg4;
		// Chapter 5: HARD reaches monAttackDmg10 and HERO adds monAttackDmg5 to it.
		case 5:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg5;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg10;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg5;
		// From chapter 6 HARD and the fallback read the same column, so only HERO raises attack
		// over other modes.
		case 6:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg6;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg6;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg6;
		// Chapter 7: HERO monAttackDmg10 + monAttackDmg7, otherwise monAttackDmg7.
		case 7:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg7;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg7;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg7;
		// Chapter 8: HERO monAttackDmg10 + monAttackDmg8, otherwise monAttackDmg8.
		case 8:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg8;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg8;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg8;
		// Chapter 9: HERO monAttackDmg10 + monAttackDmg9, otherwise monAttackDmg9.
		case 9:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg9;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg9;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg9;
		// Chapter 10 HERO returns twice monAttackDmg10.
		case 10:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg10 + DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg10;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg10;
			}
			return DHGlobal.s_ScriptCSVPool.MonsterTable [(int)InMonterType].monAttackDmg10;
		// Out-of-range chapters return the unnumbered monAttackDmg in every mode.
		default:     return DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType].monAttackDmg;
		}
	}

	//중간보스 난이도 올리기.
	public static int GetAddHPByChapter_MiddleBoss(int InCurrentChapter, MIDDLE_BOSS InMonterType)
	{
        // Same rules as the monster HP lookup, applied to MiddleBossTable with a MIDDLE_BOSS value
        // as the row key, so each MIDDLE_BOSS value passed in needs a row there.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            //탐험모드일때
            int nExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Explore buckets mirror the monster lookups: 0–2 monhp5 through 9–10 monhp9, and
            // other values monhp10.
            switch (nExploreLv)
            {
                case 0:
                case 1:
                case 2:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp5;
                case 3:
                case 4:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp6;
                case 5:
                case 6:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp7;
                case 7:
                case 8:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp8;
                case 9:
                case 10:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp9;
                default:
                    // Negative or above-10 ExploreLv values read monhp10 of the middle-boss row.
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp10;
            }
        }
		// Chapter rules match the monster HP lookup, including HERO adding monhp10 in chapters
		// 6–9.
		switch (InCurrentChapter) 
		{
		// Chapter 1: HERO monhp6 + monhp, HARD monhp6, otherwise monhp; e.g. 2000 + 800 = 2800 for
		// HERO.
		case 1:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp6 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp6;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp;
		// Chapter 2: HARD monhp7, base monhp2, HERO both summed.
		case 2:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp7 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp2;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp7;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp2;
		// Chapter 3: HARD monhp8, base monhp3.
		case 3:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp8 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp3;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp8;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp3;
		// Chapter 4: HARD monhp9, base monhp4.
		case 4:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp9 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp4;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp9;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp4;
		// Chapter 5: HARD monhp10, base monhp5, HERO their sum.
		case 5:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp5;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp10;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp5;
		// Chapter 6 HERO adds monhp10 to monhp6, the same pairing the monster HP lookup uses; HARD
		// and others read monhp6.
		case 6:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp6;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp6;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp6;
		// Chapter 7: HERO monhp10 + monhp7, otherwise monhp7.
		case 7:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp7;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp7;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp7;
		// Chapter 8: HERO monhp10 + monhp8, otherwise monhp8.
		case 8:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp8;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp8;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp8;
		// Chapter 9: HERO monhp10 + monhp9, otherwise monhp9.
		case 9:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp9;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp9;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp9;
		// Chapter 10 HERO returns twice monhp10.
		case 10:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp10;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp10;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp10;
		// Chapters outside 1–10 return the base monhp for any mode.
		default:     return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monhp;
		}
	}

	//중간보스 난이도 올리기.
	public static int GetAddDefByChapter_MiddleBoss(int InCurrentChapter, MIDDLE_BOSS InMonterType)
	{
        // Middle-boss defense: explore buckets and chapters 1–5 follow the monster defense lookup,
        // but chapters 6–10 in HERO add the chapter's own column to itself rather than adding
        // monpdef10.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            //탐험모드일때
            int nExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Buckets run 0–2 monpdef5 up to 9–10 monpdef9; e.g. ExploreLv 10 returns monpdef9.
            switch (nExploreLv)
            {
                case 0:
                case 1:
                case 2:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef5;
                case 3:
                case 4:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef6;
                case 5:
                case 6:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef7;
                case 7:
                case 8:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef8;
                case 9:
                case 10:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef9;
                default:
                    // Values outside 0–10 read monpdef10.
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef10;
            }
        }
		// Chapters 1–5 read column N+5 for HARD and add it to column N for HERO; chapters 6–10
		// read column N, doubled in HERO.
		switch (InCurrentChapter) 
		{
		// Chapter 1 base is the unnumbered monpdef; HERO is monpdef6 + monpdef.
		case 1:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef6 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef6;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef;
		// Chapter 2: HARD monpdef7, base monpdef2.
		case 2:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef7 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef2;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef7;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef2;
		// Chapter 3: HARD monpdef8, base monpdef3.
		case 3:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef8 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef3;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef8;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef3;
		// Chapter 4: HARD monpdef9, base monpdef4.
		case 4:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef9 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef4;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef9;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef4;
		// Chapter 5: HARD monpdef10, HERO monpdef10 + monpdef5.
		case 5:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef10 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef5;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef10;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef5;
		// Chapter 6 HERO adds monpdef6 to itself; e.g. monpdef6 = 60 returns 120, while HARD and
		// other modes return 60.
		case 6:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef6 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef6;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef6;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef6;
		// Chapter 7 HERO returns twice monpdef7, otherwise monpdef7.
		case 7:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef7 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef7;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef7;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef7;
		// Chapter 8 HERO returns twice monpdef8, otherwise monpdef8.
		case 8:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef8 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef8;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef8;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef8;
		// Chapter 9 HERO returns twice monpdef9, otherwise monpdef9.
		case 9:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef9 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef9;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef9;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef9;
		// Chapter 10 HERO returns twice monpdef10, which matches the other lookups for that
		// chapter.
		case 10:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef10 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef10;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef10;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef10;
		// Outside chapters 1–10 the base monpdef is returned.
		default:     return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monpdef;
		}
	}

	//중간보스 난이도 올리기.
	public static int GetAddAtkByChapter_MiddleBoss(int InCurrentChapter, MIDDLE_BOSS InMonterType)
	{
        // Middle-boss attack, with the same column rules as the middle-boss defense lookup: HERO
        // doubles the chapter's own column in chapters 6–10.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            //탐험모드일때
            int nExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Explore buckets: 0–2 monAttackDmg5, 3–4 monAttackDmg6, 5–6 monAttackDmg7, 7–8
            // monAttackDmg8, 9–10 monAttackDmg9.
            switch (nExploreLv)
            {
                case 0:
                case 1:
                case 2:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg5;
                case 3:
                case 4:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg6;
                case 5:
                case 6:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg7;
                case 7:
                case 8:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg8;
                case 9:
                case 10:
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg9;
                default:
                    // Out-of-range explore levels read monAttackDmg10.
                    return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg10;
            }
        }
		// Chapter switch for middle-boss attack; outside explore mode g_eStageGameMode decides
		// between one column and a sum.
		switch (InCurrentChapter) 
		{
		// Chapter 1: HERO monAttackDmg6 + monAttackDmg, HARD monAttackDmg6, otherwise
		// monAttackDmg.
		case 1:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg6 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg6;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg;
		// Chapter 2: HARD monAttackDmg7, base monAttackDmg2.
		case 2:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg7 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg2;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg7;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg2;
		// Chapter 3: HARD monAttackDmg8, base monAttackDmg3.
		case 3:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg8 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg3;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg8;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg3;
		// Chapter 4: HARD monAttackDmg9, base monAttackDmg4.
		case 4:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg9 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg4;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg9;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg4;
		// Chapter 5: HARD monAttackDmg10, HERO monAttackDmg10 + monAttackDmg5.
		case 5:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg10 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg5;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg10;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg5;
		// Chapter 6 HERO doubles monAttackDmg6; e.g. 45 becomes 90, while HARD and other modes
		// return 45.
		case 6:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg6 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg6;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg6;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg6;
		// Chapter 7 HERO doubles monAttackDmg7.
		case 7:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg7 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg7;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg7;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg7;
		// Chapter 8 HERO doubles monAttackDmg8.
		case 8:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg8 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg8;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg8;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg8;
		// Chapter 9 HERO doubles monAttackDmg9.
		case 9:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg9 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg9;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg9;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg9;
		// Chapter 10 HERO doubles monAttackDmg10.
		case 10:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg10 + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg10;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg10;
			}
			return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg10;
		// Chapters outside 1–10 give the base monAttackDmg.
		default:     return DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType].monAttackDmg;
		}
	}

	//챔프보스 난이도
	public static int GetAddHPByChapter_ChampBoss(int InCurrentChapter, CHAMP_BOSS InMonterType)
	{
        // Champ-boss HP from ChampBossTable keyed by a CHAMP_BOSS value; chapters 1–5 follow the
        // monster rules, and chapters 6–10 in HERO double the chapter's own column rather than
        // adding monhp10.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            //탐험모드일때
            int nExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Explore buckets: 0–2 monhp5 through 9–10 monhp9.
            switch (nExploreLv)
            {
                case 0:
                case 1:
                case 2:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp5;
                case 3:
                case 4:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp6;
                case 5:
                case 6:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp7;
                case 7:
                case 8:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp8;
                case 9:
                case 10:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp9;
                default:
                    // Any other explore level, negative or above 10, reads monhp10.
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp10;
            }
        }
		// Chapter switch for champ-boss HP; HERO, then HARD, then the fallback are tried in each
		// chapter.
		switch (InCurrentChapter) 
		{
		// Chapter 1: HERO monhp6 + monhp, HARD monhp6, otherwise monhp.
		case 1:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp6 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp6;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp;
		// Chapter 2: HARD monhp7, base monhp2.
		case 2:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp7 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp2;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp7;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp2;
		// Chapter 3: HARD monhp8, base monhp3.
		case 3:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp8 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp3;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp8;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp3;
		// Chapter 4: HARD monhp9, base monhp4.
		case 4:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp9 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp4;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp9;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp4;
		// Chapter 5: HARD monhp10, HERO monhp10 + monhp5.
		case 5:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp5;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp10;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp5;
		// Chapter 6 HERO returns twice monhp6, where the monster and middle-boss HP lookups add
		// monhp10 instead; e.g. monhp6 = 5000 gives 10000.
		case 6:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp6 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp6;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp6;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp6;
		// Chapter 7 HERO returns twice monhp7.
		case 7:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp7 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp7;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp7;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp7;
		// Chapter 8 HERO returns twice monhp8.
		case 8:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp8 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp8;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp8;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp8;
		// Chapter 9 HERO returns twice monhp9.
		case 9:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp9 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp9;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp9;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp9;
		// Chapter 10 HERO returns twice monhp10.
		case 10:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp10 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp10;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp10;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp10;
		// Chapters outside 1–10 return the base monhp.
		default:     return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monhp;
		}
	}

	//챔프보스 난이도
	public static int GetAddDefByChapter_ChampBoss(int InCurrentChapter, CHAMP_BOSS InMonterType)
	{
        // Champ-boss defense, following the champ-boss HP rules on the monpdef columns.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            //탐험모드일때
            int nExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Explore buckets: 0–2 monpdef5 through 9–10 monpdef9.
            switch (nExploreLv)
            {
                case 0:
                case 1:
                case 2:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef5;
                case 3:
                case 4:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef6;
                case 5:
                case 6:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef7;
                case 7:
                case 8:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef8;
                case 9:
                case 10:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef9;
                default:
                    // Levels outside 0–10 read monpdef10.
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef10;
            }
        }
		// Chapter switch for champ-boss defense.
		switch (InCurrentChapter) 
		{
		// Chapter 1: HERO monpdef6 + monpdef, HARD monpdef6, otherwise monpdef.
		case 1:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef6 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef6;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef;
		// Chapter 2: HARD monpdef7, base monpdef2.
		case 2:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef7 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef2;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef7;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef2;
		// Chapter 3: HARD monpdef8, base monpdef3.
		case 3:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef8 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef3;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef8;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef3;
		// Chapter 4: HARD monpdef9, base monpdef4.
		case 4:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef9 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef4;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef9;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef4;
		// Chapter 5: HARD monpdef10, HERO monpdef10 + monpdef5.
		case 5:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef10 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef5;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef10;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef5;
		// Chapter 6 HERO doubles monpdef6; HARD and the fallback both return monpdef6.
		case 6:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef6 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef6;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef6;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef6;
		// Chapter 7 HERO doubles monpdef7.
		case 7:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef7 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef7;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef7;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef7;
		// Chapter 8 HERO doubles monpdef8.
		case 8:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef8 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef8;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef8;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef8;
		// Chapter 9 HERO doubles monpdef9.
		case 9:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef9 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef9;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef9;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef9;
		// Chapter 10 HERO doubles monpdef10.
		case 10:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef10 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef10;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef10;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef10;
		// Chapters outside 1–10 return the base monpdef.
		default:     return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monpdef;
		}
	}

	//챔프보스 난이도
	public static int GetAddAtkByChapter_ChampBoss(int InCurrentChapter, CHAMP_BOSS InMonterType)
	{
        // Champ-boss attack, the last of the nine per-chapter lookups, with the same column rules
        // as champ-boss HP and defense.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            //탐험모드일때
            int nExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Explore buckets: 0–2 monAttackDmg5 through 9–10 monAttackDmg9; e.g. level 5 returns
            // monAttackDmg7.
            switch (nExploreLv)
            {
                case 0:
                case 1:
                case 2:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg5;
                case 3:
                case 4:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg6;
                case 5:
                case 6:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg7;
                case 7:
                case 8:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg8;
                case 9:
                case 10:
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg9;
                default:
                    // Levels outside 0–10 read monAttackDmg10.
                    return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg10;
            }
        }
		// Chapter switch for champ-boss attack.
		switch (InCurrentChapter) 
		{
		// Chapter 1: HERO monAttackDmg6 + monAttackDmg, HARD monAttackDmg6, otherwise
		// monAttackDmg.
		case 1:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg6 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg6;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg;
		// Chapter 2: HARD monAttackDmg7, base monAttackDmg2.
		case 2:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg7 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg2;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg7;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg2;
		// Chapter 3: HARD monAttackDmg8, base monAttackDmg3.
		case 3:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg8 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg3;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg8;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg3;
		// Chapter 4: HARD monAttackDmg9, base monAttackDmg4.
		case 4:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg9 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg4;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg9;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg4;
		// Chapter 5: HARD monAttackDmg10, HERO monAttackDmg10 + monAttackDmg5.
		case 5:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg10 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg5;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg10;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg5;
		// Chapter 6 HERO doubles monAttackDmg6; e.g. 120 becomes 240, while HARD and other modes
		// return 120.
		case 6:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg6 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg6;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg6;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg6;
		// Chapter 7 HERO doubles monAttackDmg7.
		case 7:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg7 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg7;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg7;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg7;
		// Chapter 8 HERO doubles monAttackDmg8.
		case 8:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg8 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg8;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg8;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg8;
		// Chapter 9 HERO doubles monAttackDmg9.
		case 9:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg9 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg9;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg9;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg9;
		// Chapter 10 HERO doubles monAttackDmg10.
		case 10:
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg10 + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg10;
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg10;
			}
			return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg10;
		// Chapters outside 1–10 return the base monAttackDmg in every stage mode.
		default:     return DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType].monAttackDmg;
		}
	}
}
