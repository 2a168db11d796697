/*
 * Drives the chapter stage-select screens. When activated, each BWChapter_N subclass of
 * BWChapterBase walks its m_Chapter array of UI entries, decides for each entry whether its stage
 * is unlocked, and switches that entry's sprite, button sprite and size between the open look and
 * the closed or boss look. Unlock state comes from OnChapterOpenCheck, which builds a TPlayerPrefs
 * boolean key from four parts: the stage game mode on the DHGlobal singleton, the chapter number,
 * the 1-based stage index and, for any player other than the warrior, the player index. Chapters 1
 * to 5 also give each entry's LVUIEventListener a "chapter_stage" click parameter and park
 * m_SelectedSpark on the highest open entry. BWStageBossManager sets the global game mode on
 * Awake.
 */
using UnityEngine;

/// <summary>
/// Chapter 1 screen. Unlike the others, it first reconciles the stored difficulty flags and shows
/// entry 0 as open whatever the mode.
/// </summary>
public class BWChapter_1 : BWChapterBase
{
    public BWChapter_1() { }

    protected override void OnEnableActive()
    {
        // Cache the player index as an int. The suffixed keys below and the non-warrior keys in
        // OnChapterOpenCheck both read iCurrentPlayer, so it must be set before either of them
        // runs.
        iCurrentPlayer = (int)DHGlobal.g_CurrentPlayerIndex;

        // m_Chapter needs at least one entry, because m_Chapter[0] and m_Chapter[iArraySize-1] are
        // indexed unconditionally and an empty array throws IndexOutOfRangeException.
        int iArraySize = m_Chapter.Length;

        // The warrior uses unsuffixed keys such as "hellmode" and "chap_hell_1_1". Every other
        // player uses the same keys with "_" and its index appended, so player index 2 reads
        // "hellmode_2".
        if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
        {
            // Flags are tested in the order hell, hero, hard, so if several are stored true the
            // first one wins. Each branch then rewrites all three flags so that only the winner
            // stays true, and marks stage 1_1 of that mode as unlocked.
            if( TPlayerPrefs.GetBool("hellmode", false) == true )
            {
                TPlayerPrefs.SetBool("hellmode", true);
                // This is the key OnChapterOpenCheck(1) reads when the stage game mode is
                // HELL_GATE.
                TPlayerPrefs.SetBool("chap_hell_1_1", true);
                TPlayerPrefs.SetBool("hardmode", false);
                TPlayerPrefs.SetBool("heromode", false);

                // Entry 0 gets the open look in all four branches. The loop below starts at 1, so
                // nothing later touches this entry unless the array holds a single entry and the
                // boss block reuses index 0.
                m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;
            }
            else if( TPlayerPrefs.GetBool("heromode", false) == true )
            {
                TPlayerPrefs.SetBool("hellmode", false);
                TPlayerPrefs.SetBool("hardmode", false);
                TPlayerPrefs.SetBool("heromode", true);
                TPlayerPrefs.SetBool("chap_hero_1_1", true);

                m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;
            }
            else if( TPlayerPrefs.GetBool("hardmode", false) == true )
            {
                TPlayerPrefs.SetBool("hellmode", false);
                TPlayerPrefs.SetBool("heromode", false);
                TPlayerPrefs.SetBool("hardmode", true);
                TPlayerPrefs.SetBool("chap_hard_1_1", true);

                m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;
            }
            else
            {
                // With no mode flag set, all three flags are cleared. No chap_normal_1_1 key is
                // written, yet entry 0 is still drawn open.
                TPlayerPrefs.SetBool("hellmode", false);
                TPlayerPrefs.SetBool("heromode", false);
                TPlayerPrefs.SetBool("hardmode", false);

                m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;
            }
        }
        else
        {
            // Same precedence and writes as the warrior branch, with the player-index suffix on
            // every key, so each non-warrior player keeps its own mode flags and unlocks.
            if(TPlayerPrefs.GetBool("hellmode_"+iCurrentPlayer, false) == true )
            {
                TPlayerPrefs.SetBool("hellmode_" + iCurrentPlayer, true);
                TPlayerPrefs.SetBool("chap_hell_1_1_" + iCurrentPlayer, true);
                TPlayerPrefs.SetBool("hardmode_" + iCurrentPlayer, false);
                TPlayerPrefs.SetBool("heromode_" + iCurrentPlayer, false);

                m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;
            }
            else if (TPlayerPrefs.GetBool("heromode_" + iCurrentPlayer, false) == true)
            {
                TPlayerPrefs.SetBool("hellmode_" + iCurrentPlayer, false);
                TPlayerPrefs.SetBool("hardmode_" + iCurrentPlayer, false);
                TPlayerPrefs.SetBool("heromode_" + iCurrentPlayer, true);
                TPlayerPrefs.SetBool("chap_hero_1_1_" + iCurrentPlayer, true);

                m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;
            }
            else if (TPlayerPrefs.GetBool("hardmode_" + iCurrentPlayer, false) == true)
            {
                TPlayerPrefs.SetBool("hellmode_" + iCurrentPlayer, false);
                TPlayerPrefs.SetBool("heromode_" + iCurrentPlayer, false);
                TPlayerPrefs.SetBool("hardmode_" + iCurrentPlayer, true);
                TPlayerPrefs.SetBool("chap_hard_1_1_" + iCurrentPlayer, true);

                m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;
            }
            else
            {
                TPlayerPrefs.SetBool("hellmode_" + iCurrentPlayer, false);
                TPlayerPrefs.SetBool("heromode_" + iCurrentPlayer, false);
                TPlayerPrefs.SetBool("hardmode_" + iCurrentPlayer, false);

                m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;
            }
        }

        // The spark defaults to the first entry, and the scans below move it to each later entry
        // that reads as open.
        m_iCurrentIndex = 0;
        // Click parameters are "chapter_stage" with a 1-based stage number, so entry 0 sends
        // "1_1".
        m_Chapter[0].GetComponent<LVUIEventListener>().m_OnClickParam = "1_1";

        // Covers only the middle entries, from 1 to iArraySize-2, leaving the last one to the boss
        // block. With 5 entries it visits 1, 2 and 3, assigns "1_2" to "1_4" and checks stages 2
        // to 4.
        for( int iCount = 1; iCount < iArraySize-1; iCount++ )
        {
            m_Chapter[iCount].GetComponent<LVUIEventListener>().m_OnClickParam = "1_" + (iCount+1).ToString();
            // The stage number is the entry index plus one, matching the click parameter just
            // assigned.
            if(OnChapterOpenCheck(iCount+1) == true )
            {
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_OpenSize.y;

                // Every open entry overwrites this value, so after the loop it holds the highest
                // open index. A closed entry in between does not stop the scan.
                m_iCurrentIndex = iCount;
            }
            else
            {
                // A closed entry gets the closed sprite on both the UISprite and the button's
                // normal sprite, and the closed size.
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_CloseSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_CloseSize.y;
            }
        }

        // Last Boss
        m_Chapter[iArraySize-1].GetComponent<LVUIEventListener>().m_OnClickParam = "1_" + iArraySize.ToString();
        // With 5 entries this checks stage 5 and the entry sends "1_5". The boss entry uses
        // m_OpenBossStageName when open and m_CpenBossStageName when closed, but keeps the
        // ordinary open and closed sizes.
        if( OnChapterOpenCheck(iArraySize) == true )
        {
            m_Chapter[iArraySize-1].GetComponent<UISprite>().spriteName = m_OpenBossStageName;
            m_Chapter[iArraySize-1].GetComponent<UIButton>().normalSprite = m_OpenBossStageName;
            m_Chapter[iArraySize-1].GetComponent<UISprite>().width = (int)m_OpenSize.x;
            m_Chapter[iArraySize-1].GetComponent<UISprite>().height = (int)m_OpenSize.y;

            // An open boss stage takes the spark over every other entry.
            m_iCurrentIndex = iArraySize-1;
        }
        else
        {
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().spriteName = m_CpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UIButton>().normalSprite = m_CpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().width = (int)m_CloseSize.x;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().height = (int)m_CloseSize.y;
        }

        // Reparenting the spark and zeroing its local position centres it on the chosen entry. In
        // a 5-entry chapter with stages 2 and 3 open and stages 4 and 5 closed, m_iCurrentIndex is
        // 2 and the spark sits on the third entry.
        m_SelectedSpark.parent = m_Chapter[m_iCurrentIndex].transform;
        m_SelectedSpark.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Returns whether stage index of chapter 1 is unlocked by reading a TPlayerPrefs bool that
    /// defaults to false when the key is absent. The mode word comes from DHGlobal's
    /// g_eStageGameMode, not from the prefs flags handled above: HELL_GATE gives "hell", HERO gives
    /// "hero", HARD gives "hard" and any other value gives "normal". For stage 3 in HARD mode, the
    /// warrior reads "chap_hard_1_3" and player index 2 reads "chap_hard_1_3_2".
    /// </summary>
    protected override bool OnChapterOpenCheck(int index)
    {
        if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
        {
            if( SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                return TPlayerPrefs.GetBool("chap_hell_1_" + index, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                return TPlayerPrefs.GetBool("chap_hero_1_" + index, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                return TPlayerPrefs.GetBool("chap_hard_1_" + index, false);
            }
            else {
                // Any mode other than the three named ones falls through to the normal key.
                return TPlayerPrefs.GetBool("chap_normal_1_" + index, false);
            }
        }
        else
        {
            // Non-warrior keys append "_" and iCurrentPlayer, which OnEnableActive assigns before
            // it calls this method.
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                return TPlayerPrefs.GetBool("chap_hell_1_" + index + "_" + iCurrentPlayer, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                return TPlayerPrefs.GetBool("chap_hero_1_" + index + "_" + iCurrentPlayer, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                return TPlayerPrefs.GetBool("chap_hard_1_" + index + "_" + iCurrentPlayer, false);
            }
            else
            {
                return TPlayerPrefs.GetBool("chap_normal_1_" + index + "_" + iCurrentPlayer, false);
            }
        }
    }
}

/// <summary>
/// Chapter 2 screen. Every entry, the first included, is drawn only from the stored unlock keys and
/// sends a "2_" click parameter.
/// </summary>
public class BWChapter_2 : BWChapterBase
{
    public BWChapter_2() { }
    protected override void OnEnableActive()
    {
        int iArraySize = m_Chapter.Length;

        // Must be assigned before the loop, because OnChapterOpenCheck builds non-warrior keys
        // from it.
        iCurrentPlayer = (int)DHGlobal.g_CurrentPlayerIndex;

        // Unlike chapter 1, this loop covers every entry including the last. The boss block below
        // then repaints the last entry with the boss sprites and reassigns the same "2_N"
        // parameter.
        for (int iCount = 0; iCount < iArraySize; iCount++)
        {
            m_Chapter[iCount].GetComponent<LVUIEventListener>().m_OnClickParam = "2_" + (iCount + 1).ToString();
            // With 4 entries, the loop checks stages 1 to 4 and assigns "2_1" to "2_4".
            if (OnChapterOpenCheck(iCount + 1) == true)
            {
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_OpenSize.y;

                // Because this also runs for the last entry, an open final stage has already set
                // m_iCurrentIndex to iArraySize-1 before the boss check.
                m_iCurrentIndex = iCount;
            }
            else
            {
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_CloseSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_CloseSize.y;
            }
        }

        // Last Boss
        m_Chapter[iArraySize - 1].GetComponent<LVUIEventListener>().m_OnClickParam = "2_" + iArraySize.ToString();
        // The boss check repeats the stage test for the last entry, and its outcome decides the
        // final look of that entry.
        if (OnChapterOpenCheck(iArraySize) == true)
        {
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().spriteName = m_OpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UIButton>().normalSprite = m_OpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().width = (int)m_OpenSize.x;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().height = (int)m_OpenSize.y;

            m_iCurrentIndex = iArraySize - 1;
        }
        else
        {
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().spriteName = m_CpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UIButton>().normalSprite = m_CpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().width = (int)m_CloseSize.x;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().height = (int)m_CloseSize.y;
        }

        // The spark is moved under the highest open entry found above and centred on it.
        m_SelectedSpark.parent = m_Chapter[m_iCurrentIndex].transform;
        m_SelectedSpark.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Same key scheme as chapter 1 with chapter number 2. For stage 4 in a mode other than
    /// HELL_GATE, HERO or HARD, the warrior reads "chap_normal_2_4" and player index 1 reads
    /// "chap_normal_2_4_1".
    /// </summary>
    protected override bool OnChapterOpenCheck(int index)
    {
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                return TPlayerPrefs.GetBool("chap_hell_2_" + index, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                return TPlayerPrefs.GetBool("chap_hero_2_" + index, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                return TPlayerPrefs.GetBool("chap_hard_2_" + index, false);
            }
            else
            {
                return TPlayerPrefs.GetBool("chap_normal_2_" + index, false);
            }
        }
        else
        {
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                return TPlayerPrefs.GetBool("chap_hell_2_" + index + "_" + iCurrentPlayer, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                return TPlayerPrefs.GetBool("chap_hero_2_" + index + "_" + iCurrentPlayer, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                return TPlayerPrefs.GetBool("chap_hard_2_" + index + "_" + iCurrentPlayer, false);
            }
            else
            {
                return TPlayerPrefs.GetBool("chap_normal_2_" + index + "_" + iCurrentPlayer, false);
            }
        }
    }
}

/// <summary>
/// Chapter 3 screen, drawn from the stored keys with "3_" click parameters.
/// </summary>
public class BWChapter_3 : BWChapterBase
{
    public BWChapter_3() { }
    /// <summary>
    /// Overrides the base start hook with an empty body, so nothing extra runs at start for this
    /// chapter.
    /// </summary>
    protected override void OnStart()
    {
    }

    protected override void OnEnableActive()
    {

        int iArraySize = m_Chapter.Length;

        iCurrentPlayer = (int)DHGlobal.g_CurrentPlayerIndex;

        // Entry 0 is painted open first, but the loop re-evaluates it with OnChapterOpenCheck(1),
        // so it ends open only if stage 1 is recorded as unlocked.
        m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
        m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;
        m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
        m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;

        // Reset before the scan so the spark falls back to entry 0 when no stage reads as open.
        m_iCurrentIndex = 0;

        // The scan covers every entry, and the last one is repainted by the boss block below.
        for (int iCount = 0; iCount < iArraySize; iCount++)
        {
            m_Chapter[iCount].GetComponent<LVUIEventListener>().m_OnClickParam = "3_" + (iCount + 1).ToString();
            if (OnChapterOpenCheck(iCount + 1) == true)
            {
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_OpenSize.y;

                m_iCurrentIndex = iCount;
            }
            else
            {
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_CloseSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_CloseSize.y;
            }
        }

        // Last Boss
        m_Chapter[iArraySize - 1].GetComponent<LVUIEventListener>().m_OnClickParam = "3_" + iArraySize.ToString();
        // An unlocked boss stage gets the open boss sprite and takes the spark.
        if (OnChapterOpenCheck(iArraySize) == true)
        {
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().spriteName = m_OpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UIButton>().normalSprite = m_OpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().width = (int)m_OpenSize.x;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().height = (int)m_OpenSize.y;

            m_iCurrentIndex = iArraySize - 1;
        }
        else
        {
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().spriteName = m_CpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UIButton>().normalSprite = m_CpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().width = (int)m_CloseSize.x;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().height = (int)m_CloseSize.y;
        }

        // The spark is placed on the highest open entry, or on entry 0 if none is open.
        m_SelectedSpark.parent = m_Chapter[m_iCurrentIndex].transform;
        m_SelectedSpark.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Keys follow the chapter 1 pattern with chapter number 3; in HERO mode, player index 1 reads
    /// "chap_hero_3_2_1" for stage 2.
    /// </summary>
    protected override bool OnChapterOpenCheck(int index)
    {
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                return TPlayerPrefs.GetBool("chap_hell_3_" + index, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                return TPlayerPrefs.GetBool("chap_hero_3_" + index, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                return TPlayerPrefs.GetBool("chap_hard_3_" + index, false);
            }
            else
            {
                return TPlayerPrefs.GetBool("chap_normal_3_" + index, false);
            }
        }
        else
        {
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                return TPlayerPrefs.GetBool("chap_hell_3_" + index + "_" + iCurrentPlayer, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                return TPlayerPrefs.GetBool("chap_hero_3_" + index + "_" + iCurrentPlayer, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                return TPlayerPrefs.GetBool("chap_hard_3_" + index + "_" + iCurrentPlayer, false);
            }
            else
            {
                return TPlayerPrefs.GetBool("chap_normal_3_" + index + "_" + iCurrentPlayer, false);
            }
        }
    }
}

/// <summary>
/// Chapter 4 screen, with the same flow as chapter 2 and "4_" click parameters.
/// </summary>
public class BWChapter_4 : BWChapterBase
{
    public BWChapter_4() { }
    /// <summary>
    /// Empty start hook, as in chapter 3.
    /// </summary>
    protected override void OnStart()
    {
    }

    protected override void OnEnableActive()
    {
        int iArraySize = m_Chapter.Length;

        // Set before the loop so that OnChapterOpenCheck builds non-warrior keys with the right
        // index.
        iCurrentPlayer = (int)DHGlobal.g_CurrentPlayerIndex;

        // Every entry is tested against its 1-based stage number; the last one is repainted by the
        // boss block.
        for (int iCount = 0; iCount < iArraySize; iCount++)
        {
            m_Chapter[iCount].GetComponent<LVUIEventListener>().m_OnClickParam = "4_" + (iCount + 1).ToString();
            if (OnChapterOpenCheck(iCount + 1) == true)
            {
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_OpenSize.y;

                // Ends at the highest open entry index.
                m_iCurrentIndex = iCount;
            }
            else
            {
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_CloseSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_CloseSize.y;
            }
        }

        // Last Boss
        m_Chapter[iArraySize - 1].GetComponent<LVUIEventListener>().m_OnClickParam = "4_" + iArraySize.ToString();
        // With 6 entries, this checks stage 6 and sends "4_6".
        if (OnChapterOpenCheck(iArraySize) == true)
        {
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().spriteName = m_OpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UIButton>().normalSprite = m_OpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().width = (int)m_OpenSize.x;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().height = (int)m_OpenSize.y;

            m_iCurrentIndex = iArraySize - 1;
        }
        else
        {
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().spriteName = m_CpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UIButton>().normalSprite = m_CpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().width = (int)m_CloseSize.x;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().height = (int)m_CloseSize.y;
        }

        // The spark is moved onto the entry recorded in m_iCurrentIndex.
        m_SelectedSpark.parent = m_Chapter[m_iCurrentIndex].transform;
        m_SelectedSpark.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Same key scheme with chapter number 4. In HELL_GATE mode, the warrior reads "chap_hell_4_1"
    /// for the first stage.
    /// </summary>
    protected override bool OnChapterOpenCheck(int index)
    {
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                return TPlayerPrefs.GetBool("chap_hell_4_" + index, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                return TPlayerPrefs.GetBool("chap_hero_4_" + index, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                return TPlayerPrefs.GetBool("chap_hard_4_" + index, false);
            }
            else
            {
                return TPlayerPrefs.GetBool("chap_normal_4_" + index, false);
            }
        }
        else
        {
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                return TPlayerPrefs.GetBool("chap_hell_4_" + index + "_" + iCurrentPlayer, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                return TPlayerPrefs.GetBool("chap_hero_4_" + index + "_" + iCurrentPlayer, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                return TPlayerPrefs.GetBool("chap_hard_4_" + index + "_" + iCurrentPlayer, false);
            }
            else
            {
                return TPlayerPrefs.GetBool("chap_normal_4_" + index + "_" + iCurrentPlayer, false);
            }
        }
    }
}

/// <summary>
/// Chapter 5 screen, with the same flow as chapter 4 and "5_" click parameters.
/// </summary>
public class BWChapter_5 : BWChapterBase
{
    public BWChapter_5() { }
    /// <summary>
    /// Empty start hook.
    /// </summary>
    protected override void OnStart()
    {
    }

    protected override void OnEnableActive()
    {
        int iArraySize = m_Chapter.Length;

        // Tests every entry against its stored unlock key; the last one is repainted by the boss
        // block.
        for (int iCount = 0; iCount < iArraySize; iCount++)
        {
            m_Chapter[iCount].GetComponent<LVUIEventListener>().m_OnClickParam = "5_" + (iCount + 1).ToString();
            if (OnChapterOpenCheck(iCount + 1) == true)
            {
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_OpenSize.y;

                // Keeps the highest open entry index for the spark.
                m_iCurrentIndex = iCount;
            }
            else
            {
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_CloseSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_CloseSize.y;
            }
        }

        // Last Boss
        m_Chapter[iArraySize - 1].GetComponent<LVUIEventListener>().m_OnClickParam = "5_" + iArraySize.ToString();
        // The boss test decides whether the last entry shows m_OpenBossStageName or
        // m_CpenBossStageName.
        if (OnChapterOpenCheck(iArraySize) == true)
        {
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().spriteName = m_OpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UIButton>().normalSprite = m_OpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().width = (int)m_OpenSize.x;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().height = (int)m_OpenSize.y;

            m_iCurrentIndex = iArraySize - 1;
        }
        else
        {
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().spriteName = m_CpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UIButton>().normalSprite = m_CpenBossStageName;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().width = (int)m_CloseSize.x;
            m_Chapter[iArraySize - 1].GetComponent<UISprite>().height = (int)m_CloseSize.y;
        }

        // The spark is reparented to the chosen entry and centred on it.
        m_SelectedSpark.parent = m_Chapter[m_iCurrentIndex].transform;
        m_SelectedSpark.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Same key scheme with chapter number 5. Non-warrior keys use the object's iCurrentPlayer
    /// value.
    /// </summary>
    protected override bool OnChapterOpenCheck(int index)
    {
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                return TPlayerPrefs.GetBool("chap_hell_5_" + index, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                return TPlayerPrefs.GetBool("chap_hero_5_" + index, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                return TPlayerPrefs.GetBool("chap_hard_5_" + index, false);
            }
            else
            {
                return TPlayerPrefs.GetBool("chap_normal_5_" + index, false);
            }
        }
        else
        {
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            {
                return TPlayerPrefs.GetBool("chap_hell_5_" + index + "_" + iCurrentPlayer, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                return TPlayerPrefs.GetBool("chap_hero_5_" + index + "_" + iCurrentPlayer, false);
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                return TPlayerPrefs.GetBool("chap_hard_5_" + index + "_" + iCurrentPlayer, false);
            }
            else
            {
                return TPlayerPrefs.GetBool("chap_normal_5_" + index + "_" + iCurrentPlayer, false);
            }
        }
    }
}

/// <summary>
/// Chapter 6 screen. Unlock state comes from keys "DHChapter6_" plus the 1-based stage number,
/// which include neither player nor mode, and this method sets no click parameters or boss look.
/// </summary>
public class BWChapter_6 : BWChapterBase
{
    public BWChapter_6() { }
    protected override void OnStart()
    {
    }

    protected override void OnEnableActive()
    {
        int iArraySize = m_Chapter.Length;

        // Entry 0 is painted open first, but the loop below re-evaluates it from "DHChapter6_1".
        m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
        m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;
        m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
        m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;

        // Reset so that m_iCurrentIndex is 0 when no stage is stored as open.
        m_iCurrentIndex = 0;

        for (int iCount = 0; iCount < iArraySize; iCount++)
        {
            // Entry 2 reads "DHChapter6_3". A missing key reads false and draws the entry closed.
            if (TPlayerPrefs.GetBool("DHChapter6_" + (iCount + 1), false) == true)
            {
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_OpenSize.y;

                // Ends at the highest open entry index; this method does not move the spark.
                m_iCurrentIndex = iCount;
            }
            else
            {
                m_Chapter[iCount].GetComponent<UISprite>().spriteName = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UIButton>().normalSprite = m_CloseStageName;
                m_Chapter[iCount].GetComponent<UISprite>().width = (int)m_CloseSize.x;
                m_Chapter[iCount].GetComponent<UISprite>().height = (int)m_CloseSize.y;
            }
        }
    }
}

/// <summary>
/// Marks the global game mode as STAGE_BOSS when its object wakes.
/// </summary>
public class BWStageBossManager : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		// This is set in Awake, which Unity runs before any Start among objects active at scene
		// load, so their Start methods already see STAGE_BOSS.
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.STAGE_BOSS;
	}

	void Start()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

/// <summary>
/// Component whose Start, Update and OnEventCheck have empty bodies, so attaching it or calling
/// OnEventCheck changes no state.
/// </summary>
public class DHCheckBox : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnEventCheck()
	{

	}
}
