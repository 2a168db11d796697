/*
 * Builds the all-equipment inventory grid for the current character, showing at most a capped
 * number of acquired items across nine part lists. OnSetUIGridList drives the pass. It stores the
 * grid's maxPerLine as the display cap, loads the player level and announces the TOTAL part
 * selection. Then, for each part in turn, it loads the stats of the item equipped in that part
 * into the shared fAtk and fDef fields and walks that part's acquired list. Each item not flagged
 * for reinforcement counts toward nDisplayCount, and those under the cap go through
 * OnSendDataPoint to a per-part Set method that instantiates and fills one card. fAtk and fDef
 * hold only the current part's equipped stats while its cards are built, so the load-then-loop
 * order matters. After the last list, the grid is told to reposition and the drag panel is reset.
 */
using UnityEngine;
using DungeonDLL;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// 인벤토리 전체 장비
/// </summary>
public class DHUIGrid_AllEquipment : DHUIGridBase
{
    /// <summary>
    /// Resets the display counter that OnSetUIGridList uses to cap how many cards are built. The
    /// switch on the current character has no statements in either case, so for every character the
    /// reset is the only effect.
    /// </summary>
    override protected void Sub_Initialize()
    {

        nDisplayCount = 0;
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                break;
            case PLAYER.FEMALE_ARCHER:
                break;
        }
    }
    /// <summary>
    /// Rebuilds the all-equipment view. The setup steps come first because everything after reads
    /// them: the cap, the player level used to colour level limits, and the inventory manager that
    /// supplies atlases. Nine blocks follow, one per part, each pairing a switch that loads that
    /// part's equipped stats with a loop that emits cards for that part's list. Cards are therefore
    /// added in the order helmet, shoulder, pants, weapon, foot, wing, shield, ring, necklace.
    /// </summary>
    override public void OnSetUIGridList()
    {
        // The counter is shared by all nine loops, so it must start at zero here; otherwise a
        // repeat call would carry over the previous count and suppress cards from the start.
        nDisplayCount = 0;
        // The cap comes from the grid's maxPerLine and is kept on the global singleton. For
        // example, with maxPerLine 12 only the first 12 eligible items, taken across parts in the
        // loop order below, get cards.
        SingltonBase<DHGlobal>.Instance.MaxDisplay = GetComponent<UIGrid>().maxPerLine;
        // Records on the global that the current part filter is TOTAL, meaning every part is
        // listed together in this view.
        SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.TOTAL;

        // PlayerLv is read from obscured prefs under "p_lv_" followed by the character's enum
        // value; every Set method compares it with the item's equip level limit to colour the
        // limit label.
        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

        // Broadcasts the TOTAL selection under the "OnSelectedPart" name, so any listener
        // registered with the notification center can react to the switch to all parts.
        DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.TOTAL);

        // The Set methods read atlases from m_InventoryManager, so while it is still null
        // OnCheckedFirst is called before any card is built; each Set method repeats the same
        // check.
        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }


        // Loads the stats of the equipped helmet into fAtk and fDef; OnAtkDefSignal receives these
        // for every helmet card built in the next loop. The warrior reads fixed keys with a W_
        // prefix, the archer reads lowercase keys ending in the character's enum value. A
        // character matching neither case leaves fAtk and fDef as they were.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                // An equipped index of 0, which is also the default when the key is absent, means
                // no helmet is counted, and both stats are zeroed.
                if (TPlayerPrefs.GetInt("W_HM_Index", 0) > 0)
                {
                    // Each stat is the base value plus its _GY counterpart, both read as floats
                    // defaulting to 0. For example W_HM_Atk 10.0 and W_HM_Atk_GY 2.5 give fAtk
                    // 12.5.
                    fAtk = (TPlayerPrefs.GetFloat("W_HM_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("W_HM_Def", 0.0f) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                // Same rule as the warrior branch, but every key ends in the character's enum
                // value, so each character reads its own set of keys.
                if (TPlayerPrefs.GetInt("hm_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0) //0이면 디비피에 없으니 버림 
                {
                    // The archer's attack is hm_atk_ plus hm_atk_gy_ for this character; defence
                    // follows on the next line the same way.
                    fAtk = (TPlayerPrefs.GetFloat("hm_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("hm_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
        }

        // Walks every acquired helmet. Items flagged bSelectedForReInforce are skipped entirely
        // and do not count toward the cap.
        foreach (PartsItem slot in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet)
        {
            // IndexOf gives the first matching position in the helmet list; that position is
            // stored on the card as m_ListSlotIndex so the card can be matched back to this list
            // entry.
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.IndexOf(slot);
            //강화서고 에서는 이펙트 처리 하지 않음

            if (slot.bSelectedForReInforce == false)
            {
                // Post-increment: the test uses the count before this item and then adds one. With
                // MaxDisplay 3, items counted 0, 1 and 2 are shown and the fourth is not. The
                // counter keeps rising past the cap, so once it is reached every later part's
                // items are suppressed as well.
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    // Dispatch follows the item's own InPart field, not the list it came from, so
                    // that field decides which Set method and atlas are used.
                    OnSendDataPoint(slot, index);
                }
            }
        } // foreach End...

        // Shoulder block: replaces the helmet values in fAtk and fDef with the equipped shoulder's
        // stats before any shoulder card is built. Warrior keys use the W_SH prefix, archer keys
        // start with sh_ and end in the enum value.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                if (TPlayerPrefs.GetInt("W_SH_Index", 0) > 0)
                {
                    fDef = (TPlayerPrefs.GetFloat("W_SH_Def", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0.0f));
                    fAtk = (TPlayerPrefs.GetFloat("W_SH_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                if (TPlayerPrefs.GetInt("sh_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                {
                    fDef = (TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                    fAtk = (TPlayerPrefs.GetFloat("sh_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("sh_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
        }
        // Same skip and cap rules as the helmet loop, applied to the shoulder list and continuing
        // the shared count.
        foreach (PartsItem slot in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder)
        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.IndexOf(slot);
            //강화서고 에서는 이펙트 처리 하지 않음
            if (slot.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(slot, index);
                }
            }
        }
        // Pants block, read from W_PT or pt_ keys; these values accompany the pants cards, which
        // OnSendDataPoint reaches under the ARMOR part.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                if (TPlayerPrefs.GetInt("W_PT_Index", 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("W_PT_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("W_PT_Def", 0.0f) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                if (TPlayerPrefs.GetInt("pt_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("pt_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("pt_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
        }
        // Pants list loop; entries whose InPart is ARMOR are built by SetPants.
        foreach (PartsItem slot in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants)
        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.IndexOf(slot);
            //강화서고 에서는 이펙트 처리 하지 않음
            if (slot.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(slot, index);
                }
            }
        }//end

        // Weapon block, read from W_WP or wp_ keys, replacing the pants values before the weapon
        // loop.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                if (TPlayerPrefs.GetInt("W_WP_Index", 0) > 0)
                {
                    fDef = (TPlayerPrefs.GetFloat("W_WP_Def", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0.0f));
                    fAtk = (TPlayerPrefs.GetFloat("W_WP_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                if (TPlayerPrefs.GetInt("wp_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                {
                    fDef = (TPlayerPrefs.GetFloat("wp_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("wp_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                    fAtk = (TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
        }
        // Weapon list loop with the same skip and cap rules.
        foreach (PartsItem slot in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP)

        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.IndexOf(slot);
            if (slot.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(slot, index);
                }
            }
        }//end

        // Foot block, read from W_FT or ft_ keys.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                if (TPlayerPrefs.GetInt("W_FT_Index", 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("W_FT_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("W_FT_Def", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                if (TPlayerPrefs.GetInt("ft_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("ft_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("ft_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
        }
        // Foot list loop with the same skip and cap rules.
        foreach (PartsItem slot in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot)

        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.IndexOf(slot);
            //강화서고 에서는 이펙트 처리 하지 않음
            if (slot.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(slot, index);
                }
            }
        }//end

        // Wing block, read from W_WG or wg_ keys.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                if (TPlayerPrefs.GetInt("W_WG_Index", 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("W_WG_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("W_WG_Def", 0.0f) + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                if (TPlayerPrefs.GetInt("wg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
        }
        // Wing list loop with the same skip and cap rules.
        foreach (PartsItem slot in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing)

        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.IndexOf(slot);
            if (slot.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(slot, index);
                }
            }
        }//end

        // Shield block: the warrior reads W_SD keys, while the archer's keys start with bow_, so
        // for the archer the equipped bow's stats accompany the cards built from the shield list.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                if (TPlayerPrefs.GetInt("W_SD_Index", 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("W_SD_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("W_SD_Def", 0.0f) + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                if (TPlayerPrefs.GetInt("bow_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
        }
        // Shield list loop; for the archer this list is paired with the bow stats loaded just
        // above.
        foreach (PartsItem slot in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield)
        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.IndexOf(slot);
            //강화서고 에서는 이펙트 처리 하지 않음
            if (slot.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(slot, index);
                }
            }
        }//end  
        // Ring block, read from W_RG or rg_ keys.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                if (TPlayerPrefs.GetInt("W_RG_Index", 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("W_RG_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("W_RG_Def", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                if (TPlayerPrefs.GetInt("rg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("rg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("rg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
        }
        // Ring list loop with the same skip and cap rules.
        foreach (PartsItem slot in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring)
        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.IndexOf(slot);
            //강화서고 에서는 이펙트 처리 하지 않음
            if (slot.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(slot, index);
                }
            }
        }//end

        // Necklace block, read from W_NK or nk_ keys; as the last part, its values are what fAtk
        // and fDef still hold after this method returns.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                if (TPlayerPrefs.GetInt("W_NK_Index", 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("W_NK_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_NK_Atk_GY", 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("W_NK_Def", 0.0f) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
            case PLAYER.FEMALE_ARCHER:
                if (TPlayerPrefs.GetInt("nk_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) > 0)
                {
                    fAtk = (TPlayerPrefs.GetFloat("nk_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("nk_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                    fDef = (TPlayerPrefs.GetFloat("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f) + TPlayerPrefs.GetFloat("nk_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0.0f));
                }
                else
                {
                    fAtk = 0.0f;
                    fDef = 0.0f;
                }
                break;
        }
        // Necklace list loop, the last one, so any cap left over after the earlier parts is used
        // up here.
        foreach (PartsItem slot in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare)
        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.IndexOf(slot);
            //강화서고 에서는 이펙트 처리 하지 않음
            if (slot.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(slot, index);
                }
            }
        }//End

        // Setting NGUI's repositionNow makes the grid lay out its children on its next update,
        // moving the new cards, all of which the Set methods place at local zero, into their
        // cells.
        m_grid.repositionNow = true;
        // Resets the drag panel's position once the rebuilt list is in place.
        m_PanelDragger.ResetPosition();
    }

    /// <summary>
    /// Returns the row index in the helmet CSV table whose iID equals id, or -1 when none matches.
    /// The search starts at row 1, so row 0 is never compared, and stops at MAX_ITEM - 1. For
    /// example, if row 4 holds id 1007, the call returns 4; an id present only at row 0 gives -1.
    /// Only the helmet table is searched.
    /// </summary>
    override public int OnGetCSVDataById(int id)
    {
        // Stays -1 when the loop finishes without a match.
        int nRet = -1;

        for (int i = 1; i < MAX_ITEM; ++i)
        {
            if (DHGlobal.s_ScriptCSVPool.ItemHelmet[i].iID == id)
            {
                nRet = i;
                break;
            }
        }

        return nRet;
    }

    /// <summary>
    /// Picks the card builder for one item from its InPart; ARMOR goes to SetPants. A part value
    /// with no case, such as TOTAL, builds no card, though the caller has already counted it toward
    /// the cap.
    /// </summary>
    override public void OnSendDataPoint(PartsItem InPartitem, int index)
    {
        switch (InPartitem.InPart)
        {
            case eParts.HELMET:
                SetHelmet(InPartitem, index);
                break;
            case eParts.SHOULDER:
                SetShoulder(InPartitem, index);
                break;
            case eParts.ARMOR:
                SetPants(InPartitem, index);
                break;
            case eParts.WEAPON:
                SetWeapon(InPartitem, index);
                break;
            case eParts.SHIELD:
                SetShield(InPartitem, index);
                break;
            case eParts.FOOT:
                SetFoot(InPartitem, index);
                break;
            case eParts.WING:
                SetWing(InPartitem, index);
                break;
            case eParts.NECKLARE:
                SetNeck(InPartitem, index);
                break;
            case eParts.RING:
                SetRing(InPartitem, index);
                break;
        }
    }

    /// <summary>
    /// Builds one helmet card: instantiates the shared item prefab, passes the equipped helmet's
    /// stats to OnAtkDefSignal, shows base defence plus its _GY bonus with one decimal, fills
    /// labels and sprites from the item, and parents the card under the grid. Uses atlas slot 1.
    /// </summary>
    void SetHelmet(PartsItem InPartitem, int index)
    {
        // The card is created at the world origin with no parent; it is attached to the grid at
        // the end of the method.
        GameObject sprtBG = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
        // fAtk and fDef are the equipped-item values OnSetUIGridList loaded before this part's
        // loop, so they only match this part when the method is reached through that flow.
        OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
        // Displayed value is base defence plus _GY defence, formatted F1: Item_Def 12 and fDef_GY
        // 3.46 show as "15.5".
        float fStateValue = InPartitem.Item_Def + InPartitem.fDef_GY;
        sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);
        sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        // The check mark mirrors the item's bCheck flag.
        sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        // Stores the item's position in its source list so the card can be matched back to that
        // entry.
        sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;
        sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        // Each part reads a fixed atlas slot: weapon 0, helmet 1, shoulder 2, pants 3, shield 4,
        // foot 5, ring 6, necklace 7, wing 8.
        sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(1);
        // The sprite name is the item name, so it has to match an entry in that atlas.
        sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        // Sizes the sprite to its native pixels, which is why it follows the atlas and sprite name
        // assignments.
        sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
        // The item grade drives three visuals through DHReInforce: the class label sprite, the
        // level background sprite and the name colour.
        sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        // ContentNameByLanguage supplies the displayed item name.
        sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        // Green when the player meets the equip level, red otherwise. Equality counts as met, so
        // PlayerLv 30 against a limit of 30 is green, and 29 is red.
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        }
        else
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        }
        sprtBG.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        // Parenting first and then resetting local scale, position and rotation puts the card at
        // the grid origin at unit scale, whatever world transform it was created with; the grid's
        // reposition then moves it into place.
        sprtBG.transform.parent = m_grid.transform;
        sprtBG.transform.localScale = Vector3.one;
        sprtBG.transform.localPosition = Vector3.zero;
        sprtBG.transform.localRotation = Quaternion.identity;
        // The card takes the layer of the grid's parent object so it sits on the same layer as the
        // panel around it.
        sprtBG.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Builds a shoulder card the same way as SetHelmet: base defence plus _GY under the DEF label,
    /// atlas slot 2.
    /// </summary>
    void SetShoulder(PartsItem InPartitem, int index)
    {
        GameObject sprtBG = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
        OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
        float fStateValue = InPartitem.Item_Def + InPartitem.fDef_GY;
        sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);
        sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;
        sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        // Shoulder sprites come from atlas slot 2.
        sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(2);
        sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
        sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        }
        else
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        }
        sprtBG.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        sprtBG.transform.parent = m_grid.transform;
        sprtBG.transform.localScale = Vector3.one;
        sprtBG.transform.localPosition = Vector3.zero;
        sprtBG.transform.localRotation = Quaternion.identity;
        sprtBG.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Builds a pants card, reached through the ARMOR part: base defence plus _GY under the DEF
    /// label, atlas slot 3. The steps match SetHelmet apart from the order of label assignments.
    /// </summary>
    void SetPants(PartsItem InPartitem, int index)
    {
        GameObject sprtBG = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
        OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
        float fStateValue = InPartitem.Item_Def + InPartitem.fDef_GY;
        sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);
        sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        // Pants sprites come from atlas slot 3.
        sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(3);
        sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
        sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        }
        else
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        }
        sprtBG.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        sprtBG.transform.parent = m_grid.transform;
        sprtBG.transform.localScale = Vector3.one;
        sprtBG.transform.localPosition = Vector3.zero;
        sprtBG.transform.localRotation = Quaternion.identity;
        sprtBG.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Builds a shield card. Unlike SetHelmet, it shows whichever base stat is larger, with that
    /// stat's own _GY bonus and matching label; atlas slot 4.
    /// </summary>
    void SetShield(PartsItem InPartitem, int index)
    {
        GameObject sprtBG = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
        OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);

        // Only base values are compared, without _GY. Defence is shown only when it is strictly
        // greater, so a tie goes to attack: Def 8 and Atk 8 show Atk plus fAtk_GY under the ATK
        // label.
        if (InPartitem.Item_Def > InPartitem.Item_Atk)
        {
            float fStateValue = InPartitem.Item_Def + InPartitem.fDef_GY;
            sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);
            sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        }
        else
        {
            float fStateValue = InPartitem.Item_Atk + InPartitem.fAtk_GY;
            sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);
            sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
        }
        sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        // Shield sprites come from atlas slot 4.
        sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(4);
        sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
        sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        }
        else
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        }
        sprtBG.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        sprtBG.transform.parent = m_grid.transform;
        sprtBG.transform.localScale = Vector3.one;
        sprtBG.transform.localPosition = Vector3.zero;
        sprtBG.transform.localRotation = Quaternion.identity;
        sprtBG.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Builds a wing card with the same larger-base-stat rule as SetShield; atlas slot 8.
    /// </summary>
    void SetWing(PartsItem InPartitem, int index)
    {
        GameObject sprtBG = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
        OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
        // Defence is shown only when base Def is strictly above base Atk; otherwise attack is
        // shown, ties included.
        if (InPartitem.Item_Def > InPartitem.Item_Atk)
        {
            float fStateValue = InPartitem.fDef_GY + InPartitem.Item_Def;
            sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
            sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);
        }
        else
        {
            sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
            float fStateValue = InPartitem.Item_Atk + InPartitem.fAtk_GY;
            sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);
        }
        sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        // Wing sprites come from atlas slot 8.
        sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(8);
        sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
        sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        }
        else
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        }
        sprtBG.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        sprtBG.transform.parent = m_grid.transform;
        sprtBG.transform.localScale = Vector3.one;
        sprtBG.transform.localPosition = Vector3.zero;
        sprtBG.transform.localRotation = Quaternion.identity;
        sprtBG.layer = m_grid.transform.parent.gameObject.layer;
    }


    /// <summary>
    /// Builds a weapon card. It always shows attack plus its _GY bonus under the ATK label,
    /// whatever the item's defence; atlas slot 0.
    /// </summary>
    void SetWeapon(PartsItem InPartitem, int index)
    {
        GameObject sprtBG = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
        OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
        // For example Item_Atk 20 and fAtk_GY 4.2 display as "24.2".
        float fStateValue = InPartitem.Item_Atk + InPartitem.fAtk_GY;
        sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);
        sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
        sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }
        // Weapon sprites come from atlas slot 0.
        sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(0);
        sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
        sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        }
        else
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        }
        sprtBG.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;


        sprtBG.transform.parent = m_grid.transform;
        sprtBG.transform.localScale = Vector3.one;
        sprtBG.transform.localPosition = Vector3.zero;
        sprtBG.transform.localRotation = Quaternion.identity;
        sprtBG.layer = m_grid.transform.parent.gameObject.layer;

    }

    /// <summary>
    /// Builds a necklace card; like SetHelmet it always shows base defence plus _GY under the DEF
    /// label, using atlas slot 7.
    /// </summary>
    void SetNeck(PartsItem InPartitem, int index)
    {
        GameObject sprtBG = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
        OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
        float fStateValue;
        fStateValue = InPartitem.Item_Def + InPartitem.fDef_GY;
        sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);
        sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        // Necklace sprites come from atlas slot 7.
        sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(7);
        sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
        sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        }
        else
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        }
        sprtBG.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        sprtBG.transform.parent = m_grid.transform;
        sprtBG.transform.localScale = Vector3.one;
        sprtBG.transform.localPosition = Vector3.zero;
        sprtBG.transform.localRotation = Quaternion.identity;
        sprtBG.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Builds a ring card with the larger-base-stat rule shared by SetShield and SetWing; atlas
    /// slot 6.
    /// </summary>
    void SetRing(PartsItem InPartitem, int index)
    {
        GameObject sprtBG = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
        OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
        // Ties between base Def and base Atk go to attack, as in SetShield.
        if (InPartitem.Item_Def > InPartitem.Item_Atk)
        {
            float fStateValue = InPartitem.Item_Def + InPartitem.fDef_GY;
            sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
            sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);
        }
        else
        {
            float fStateValue = InPartitem.Item_Atk + InPartitem.fAtk_GY;
            sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
            sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);
        }
        sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        // Ring sprites come from atlas slot 6.
        sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(6);
        sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
        sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        }
        else
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        }
        sprtBG.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        sprtBG.transform.parent = m_grid.transform;
        sprtBG.transform.localScale = Vector3.one;
        sprtBG.transform.localPosition = Vector3.zero;
        sprtBG.transform.localRotation = Quaternion.identity;
        sprtBG.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Builds a foot card showing base defence plus _GY under the DEF label; atlas slot 5. The
    /// inventory-manager check sits before the label assignments here, and the atlas lookup still
    /// comes after it.
    /// </summary>
    void SetFoot(PartsItem InPartitem, int index)
    {
        GameObject sprtBG = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);
        OnAtkDefSignal(sprtBG, InPartitem, fAtk, fDef);
        float fStateValue = InPartitem.Item_Def + InPartitem.fDef_GY;
        sprtBG.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", fStateValue);

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        sprtBG.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        sprtBG.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        sprtBG.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        sprtBG.GetComponent<DHItem>().m_ListSlotIndex = index;

        // Foot sprites come from atlas slot 5.
        sprtBG.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(5);
        sprtBG.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        sprtBG.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        sprtBG.GetComponent<DHItem>().m_Lv.text = "Lv";
        sprtBG.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        sprtBG.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        sprtBG.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        sprtBG.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        sprtBG.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        }
        else
        {
            sprtBG.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        }
        sprtBG.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        sprtBG.transform.parent = m_grid.transform;
        sprtBG.transform.localScale = Vector3.one;
        sprtBG.transform.localPosition = Vector3.zero;
        sprtBG.transform.localRotation = Quaternion.identity;
        sprtBG.layer = m_grid.transform.parent.gameObject.layer;
    }

}
