/*
 * Keeps saved game values in one static string table whose keys are a type prefix plus the
 * caller's key (for example "i" + "mystone"). The table is loaded lazily from a BinaryFormatter
 * file and rewritten whole by Save. Typed getters parse the stored text and fall back to a
 * default; typed setters store ToString() text and broadcast "OnTValueChange" with the unprefixed
 * key. Level, skill and passive levels, gem and gold live in ObscuredPrefs, with gem and gold
 * hidden behind a random offset kept in the table. Byte export copies those into the table first,
 * and byte import merges pairs in and copies them back.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;


/// <summary>
/// Every member is static, so the whole process shares one table. The static constructor fills it
/// from disk the first time any member of the class is touched.
/// </summary>
public class TPlayerPrefs
{

    /// <summary>
    /// Holds every stored value as text. The key prefixes are "b" bool, "f" float, "l" long, "i"
    /// int, "bt" byte, "eID" and "eParts" enums, "ui" ulong and "s" string. A successful file load
    /// replaces this instance with the deserialized one, so no code should keep its own reference
    /// to it across a Load.
    /// </summary>
    static private Dictionary<string, string> m_PlayerPreference = new Dictionary<string, string>();

    /// <summary>
    /// Runs once, before the first access to any member. Even when a setter is the first call, it
    /// therefore adds to the file's contents rather than to an empty table that Save would later
    /// write over the file.
    /// </summary>
    static TPlayerPrefs()
    {
        // The environment variable is set before the Load below, so it is already in place when
        // BinaryFormatter first runs on iOS.
        if( Application.platform == RuntimePlatform.IPhonePlayer )
            System.Environment.SetEnvironmentVariable( "MONO_REFLECTION_SERIALIZER", "yes" );

        // On a fresh class the table is empty, so this loads the file. When no file exists the
        // table stays empty, and every getter retries the load on each call until something is
        // stored.
        if( m_PlayerPreference.Count <= 0 )
            Load( "TPlayerPrefs" );
    }

    /* Delete Datas */
    public static void Delete_WarriorData()
    {

        // This is the current character slot. In this method only a few keys carry it as a suffix;
        // most keys written here are shared keys without a slot index.
        int playerIndex = ( int )DHGlobal.g_CurrentPlayerIndex;

        // Row 1 of the item tables supplies the starting equipment. curPlayerName is that row's
        // content name, and it prefixes the crafted item names built further down.
        int itemindex_1 = 1;
        string curPlayerName = DHGlobal.s_ScriptCSVPool.ItemNameInfo[itemindex_1].strContentName;
        // Clears the shared "PlayerName" key. Delete_ArcherData clears a per-slot "curPlayername_"
        // key instead.
        TPlayerPrefs.SetString( "PlayerName", string.Empty );

        /* 스킬 */
        ObscuredPrefs.SetInt( "act_skill_1", 0 );
        ObscuredPrefs.SetInt( "act_skill_2", 0 );
        ObscuredPrefs.SetInt( "act_skill_3", 0 );
        ObscuredPrefs.SetInt( "act_skill_4", 0 );
        ObscuredPrefs.SetInt( "act_skill_5", 0 );
        ObscuredPrefs.SetInt( "act_skill6_" + playerIndex, 0 );

        // These table writes mirror the ObscuredPrefs writes just above. AddToDictionary copies
        // ObscuredPrefs into the table and RemoveFromDictionary copies the table back, so clearing
        // only one store would let the old level return on the next export or import.
        TPlayerPrefs.SetInt( "act_skill_1", 0 );
        TPlayerPrefs.SetInt( "act_skill_2", 0 );
        TPlayerPrefs.SetInt( "act_skill_3", 0 );
        TPlayerPrefs.SetInt( "act_skill_4", 0 );
        TPlayerPrefs.SetInt( "act_skill_5", 0 );
        TPlayerPrefs.SetInt( "act_skill6_" + playerIndex, 0 );
       
        /*PSV*/       
        ObscuredPrefs.SetInt( "psv_atklv", 0 );
        ObscuredPrefs.SetInt( "psv_criti_ratio_lv", 0 );
        ObscuredPrefs.SetInt( "psv_criti_dmg_lv", 0 );
        ObscuredPrefs.SetInt( "psv_speed_lv", 0 );
        ObscuredPrefs.SetInt( "psv_hpup_lv", 0 );
        ObscuredPrefs.SetInt( "psv_armor_lv", 0 );
        ObscuredPrefs.SetInt( "psv_mp_lv", 0 );
			

        // Passive levels get the same two-store reset as the skills, under the shared keys that
        // AddToDictionary and RemoveFromDictionary also move.
        TPlayerPrefs.SetInt( "psv_atklv", 0 );
        TPlayerPrefs.SetInt( "psv_criti_ratio_lv", 0 );
        TPlayerPrefs.SetInt( "psv_criti_dmg_lv", 0 );
        TPlayerPrefs.SetInt( "psv_speed_lv", 0 );
        TPlayerPrefs.SetInt( "psv_hpup_lv", 0 );
        TPlayerPrefs.SetInt( "psv_armor_lv", 0 );
        TPlayerPrefs.SetInt( "psv_mp_lv", 0 );

        /* Time */
        TPlayerPrefs.SetInt( "Free_Key_DelayTime", 0 );

        // The free key, gem and gold delay counters and BossRaidLimitTime are set to 0. Their keys
        // are shared and carry no slot index.
        TPlayerPrefs.SetInt( "Free_Gem_DelayTime", 0 );
      
        TPlayerPrefs.SetInt( "Free_Gold_DelayTime", 0 );
      
        TPlayerPrefs.SetInt( "BossRaidLimitTime", 0 );

        /* OnClick */      
		TPlayerPrefs.SetInt( "OnclickParam_gem", 1 );
        
		TPlayerPrefs.SetInt( "OnclickParam_gold", 1 );
        
		TPlayerPrefs.SetInt( "OnclickParam_key", 1 );

        // PauseTime and Keytime are joined to the slot index with no separator, so slot 2 gives
        // "PauseTime2", while Delete_ArcherData writes "PauseTime_2".
        TPlayerPrefs.SetInt( "PauseTime" + playerIndex, 0 );

        TPlayerPrefs.SetInt( "Keytime" + playerIndex, 0);



        /* ResourceData */
        if( TPlayerPrefs.GetInt( "enterkey", 0 ) < DHStaminaTimer.MAX_COUNT_20 )
            TPlayerPrefs.SetInt( "enterkey", DHStaminaTimer.MAX_COUNT_20 );       

        // The enterkey check just above only raises a lower count to DHStaminaTimer.MAX_COUNT_20
        // and never lowers a higher one. Gem is then set to exactly 3 and gold to exactly 0
        // through the offset scheme, discarding any earlier balance, whereas Delete_ArcherData
        // keeps balances that are above its floors.
        TPlayerPrefs.SetEncryptGem( 3 );   
        TPlayerPrefs.SetEncryptGold( 0 );

        // The potion and stone counts are set to 0 outright here, not just floored at 0 as in the
        // archer reset.
        TPlayerPrefs.SetInt( "h_potion", 0 );
        TPlayerPrefs.SetInt( "m_potion", 0 );

        TPlayerPrefs.SetInt( "mystone", 0 );
        TPlayerPrefs.SetInt( "crackdiamond", 0 );


        /*배틀*/
        TPlayerPrefs.SetInt( "cur_chap_normal", 1 );
        TPlayerPrefs.SetInt( "cur_stag_normal", 1 );
        TPlayerPrefs.SetInt( "max_chap_normal", 1 );

        // Grade and zone start at 1 for all nine part codes. The per-part default blocks further
        // down write the grade keys to 1 again, and the W_SD and W_WP rows below also rewrite
        // their zone keys.
        TPlayerPrefs.SetInt( "W_HM_Grade", 1 );
        TPlayerPrefs.SetInt( "W_SH_Grade", 1 );
        TPlayerPrefs.SetInt( "W_PT_Grade", 1 );
        TPlayerPrefs.SetInt( "W_WP_Grade", 1 );
        TPlayerPrefs.SetInt( "W_NK_Grade", 1 );
        TPlayerPrefs.SetInt( "W_RG_Grade", 1 );
        TPlayerPrefs.SetInt( "W_SD_Grade", 1 );
        TPlayerPrefs.SetInt( "W_WG_Grade", 1 );
        TPlayerPrefs.SetInt( "W_FT_Grade", 1 );


        TPlayerPrefs.SetInt( "W_HM_ZONE", 1 );
        TPlayerPrefs.SetInt( "W_SH_ZONE", 1 );
        TPlayerPrefs.SetInt( "W_PT_ZONE", 1 );
        TPlayerPrefs.SetInt( "W_WP_ZONE", 1 );
        TPlayerPrefs.SetInt( "W_NK_ZONE", 1 );
        TPlayerPrefs.SetInt( "W_RG_ZONE", 1 );
        TPlayerPrefs.SetInt( "W_SD_ZONE", 1 );
        TPlayerPrefs.SetInt( "W_WG_ZONE", 1 );
        TPlayerPrefs.SetInt( "W_FT_ZONE", 1 );


        // The W_SD keys are filled from row itemindex_1 of ItemShield. The W_SD default block
        // further down writes Price, Index, Atk, Def, cri_dmg, cri_ratio, ItemName, GetBackHp,
        // HPAdd and Grade again, and the later write is the one that stays. Keys written only
        // here, such as W_SD_Atk_spd, W_SD_CTName, W_SD_ZONE or W_SD_LimitLv, keep the row's
        // values.
        TPlayerPrefs.SetInt( "W_SD_Index", itemindex_1 );
        // strGrade must be the exact name of an eItemClass member, or Enum.Parse throws. Nothing
        // here catches that, so the method would stop part-way with earlier keys already changed.
        TPlayerPrefs.SetInt( "W_SD_Grade", ( int )System.Enum.Parse( typeof( eItemClass ), DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].strGrade ) );

        TPlayerPrefs.SetFloat( "W_SD_Atk_spd", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].fAtk_Speed );
        TPlayerPrefs.SetFloat( "W_SD_Atk", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].fAtk );
        TPlayerPrefs.SetFloat( "W_SD_Def", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].fDef );
        TPlayerPrefs.SetFloat( "W_SD_HPAdd", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].fAddHP );
        TPlayerPrefs.SetFloat( "W_SD_cri_ratio", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].fCriti_Rate );
        TPlayerPrefs.SetFloat( "W_SD_cri_dmg", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].fCriti_Demage_Ratio );
        TPlayerPrefs.SetString( "W_SD_ItemName", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].strUIName );

        // The crafted name is curPlayerName followed directly by ItemNameEndPoint[1].shield, with
        // no separator between them.
        TPlayerPrefs.SetString( "W_SD_CTName", curPlayerName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shield );
        TPlayerPrefs.SetFloat( "W_SD_GetBackHp", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].fGetBackHP );
        TPlayerPrefs.SetInt( "W_SD_ZONE", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].iZone );
        TPlayerPrefs.SetFloat( "W_SD_Mv_spd", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].fMoveSpeed );
        TPlayerPrefs.SetInt( "W_SD_Exp", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].iNeedExp );
        TPlayerPrefs.SetInt( "W_SD_Price", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].iPrice );

        // These W_SD values are set to 0 rather than taken from the item row.
        TPlayerPrefs.SetFloat( "W_SD_GetBackMP", 0 );
        TPlayerPrefs.SetFloat( "W_SD_Ice", 0 );
        TPlayerPrefs.SetFloat( "W_SD_Poison", 0 );
        TPlayerPrefs.SetFloat( "W_SD_Fire", 0 );
        TPlayerPrefs.SetInt( "W_SD_StrongLV", 0 );
        TPlayerPrefs.SetFloat( "W_SD_P", 0 );
        TPlayerPrefs.SetInt( "W_SD_LimitLv", DHGlobal.s_ScriptCSVPool.ItemShield[( int )itemindex_1].iEquip_LimitLv );


        // The same pattern fills W_WP from row itemindex_1 of ItemWP. The W_WP default block below
        // writes Price, Index, Atk, Def, cri_dmg, cri_ratio, ItemName, GetBackHp, HPAdd, Exp and
        // Grade again. W_WP_AtkSp, W_WP_MVSpeed, W_WP_CTName and W_WP_LimitLv are written only
        // here.
        TPlayerPrefs.SetInt( "W_WP_Index", itemindex_1 );
        TPlayerPrefs.SetInt( "W_WP_Grade", ( int )System.Enum.Parse( typeof( eItemClass ), DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].strGrade ) );

        TPlayerPrefs.SetFloat( "W_WP_AtkSp", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].fAtk_Speed );
        TPlayerPrefs.SetFloat( "W_WP_Atk", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].fAtk );
        TPlayerPrefs.SetFloat( "W_WP_Def", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].fDef );
        TPlayerPrefs.SetFloat( "W_WP_HPAdd", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].fAddHP );
        TPlayerPrefs.SetFloat( "W_WP_cri_ratio", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].fCriti_Rate );
        TPlayerPrefs.SetFloat( "W_WP_cri_dmg", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].fCriti_Demage_Ratio );
        TPlayerPrefs.SetString( "W_WP_ItemName", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].strUIName );

        TPlayerPrefs.SetString( "W_WP_CTName", curPlayerName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].weapon );
        TPlayerPrefs.SetFloat( "W_WP_GetBackHp", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].fGetBackHP );
        TPlayerPrefs.SetInt( "W_WP_ZONE", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].iZone );
        TPlayerPrefs.SetInt( "W_WP_Exp", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].iNeedExp );
        TPlayerPrefs.SetFloat( "W_WP_MVSpeed", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].fMoveSpeed );
        TPlayerPrefs.SetInt( "W_WP_Price", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].iPrice );
        TPlayerPrefs.SetInt( "W_WP_LimitLv", DHGlobal.s_ScriptCSVPool.ItemWP[( int )itemindex_1].iEquip_LimitLv );



        /*W_deafult zero*/
        /* HM */

        TPlayerPrefs.SetInt( "W_HM_Index", 0 );
        // From here each of the nine part codes gets a block of default values. ItemName becomes
        // "0" for most parts, but "WP_0", "Shield_0" and "ft_0" for WP, SD and FT, and Grade is
        // set to 1 in every block.
        TPlayerPrefs.SetInt( "W_HM_StrongLV", 0 );
        TPlayerPrefs.SetFloat( "W_HM_Atk", 0 );
        TPlayerPrefs.SetFloat( "W_HM_Def", 0 );
        TPlayerPrefs.SetFloat( "W_HM_cri_ratio", 0 );
        TPlayerPrefs.SetString( "W_HM_ItemName", "0" );
        TPlayerPrefs.SetFloat( "W_HM_EValue", 0 );
        TPlayerPrefs.SetFloat( "W_HM_P", 0 );
        TPlayerPrefs.SetInt( "W_HM_Exp", 0 );
        TPlayerPrefs.SetFloat( "W_HM_cri_dmg", 0 );
        TPlayerPrefs.SetInt( "W_HM_Price", 0 );
        TPlayerPrefs.SetFloat( "W_HM_GetBackHp", 0 );
        TPlayerPrefs.SetFloat( "W_HM_HPAdd", 0 );
        TPlayerPrefs.SetInt( "W_HM_AddExp", 0 );
        TPlayerPrefs.SetInt( "W_HM_Grade", 1 );
        TPlayerPrefs.SetFloat( "W_HM_Atk_GY", 0 );
        TPlayerPrefs.SetFloat( "W_HM_Def_GY", 0 );
        TPlayerPrefs.SetInt( "CN_HM_GY", 0 );

        //W_SH

        TPlayerPrefs.SetInt( "W_SH_Index", 0 );
        TPlayerPrefs.SetInt( "W_SH_StrongLV", 0 );
        TPlayerPrefs.SetFloat( "W_SH_Atk", 0 );
        TPlayerPrefs.SetFloat( "W_SH_Def", 0 );
        TPlayerPrefs.SetFloat( "W_SH_cri_dmg", 0 );
        TPlayerPrefs.SetFloat( "W_SH_cri_ratio", 0 );
        TPlayerPrefs.SetString( "W_SH_ItemName", "0" );
        TPlayerPrefs.SetFloat( "W_SH_EValue", 0 );
        TPlayerPrefs.SetInt( "W_SH_Price", 0 );
        TPlayerPrefs.SetFloat( "W_SH_GetBackHp", 0 );
        TPlayerPrefs.SetFloat( "W_SH_HPAdd", 0 );
        TPlayerPrefs.SetInt( "W_SH_AddExp", 0 );
        TPlayerPrefs.SetInt( "W_SH_Grade", 1 );
        TPlayerPrefs.SetFloat( "W_SH_Atk_GY", 0 );
        TPlayerPrefs.SetFloat( "W_SH_Def_GY", 0 );
        TPlayerPrefs.SetInt( "CN_SH_GY", 0 );

        //W_PT

        TPlayerPrefs.SetInt( "W_PT_Price", 0 );
        TPlayerPrefs.SetInt( "W_PT_Index", 0 );
        TPlayerPrefs.SetInt( "W_PT_StrongLV", 0 );
        TPlayerPrefs.SetFloat( "W_PT_Atk", 0 );
        TPlayerPrefs.SetFloat( "W_PT_Def", 0 );
        TPlayerPrefs.SetFloat( "W_PT_cri_dmg", 0 );
        TPlayerPrefs.SetFloat( "W_PT_cri_ratio", 0 );
        TPlayerPrefs.SetString( "W_PT_ItemName", "0" );
        TPlayerPrefs.SetFloat( "W_PT_EValue", 0 );
        TPlayerPrefs.SetFloat( "W_PT_GetBackHp", 0 );
        TPlayerPrefs.SetFloat( "W_PT_HPAdd", 0 );
        TPlayerPrefs.SetInt( "W_PT_AddExp", 0 );
        TPlayerPrefs.SetFloat( "W_PT_Atk_GY", 0 );
        TPlayerPrefs.SetFloat( "W_PT_Def_GY", 0 );
        TPlayerPrefs.SetInt( "CN_PT_GY", 0 );
        TPlayerPrefs.SetInt( "W_PT_Grade", 1 );

        //W_WP

        TPlayerPrefs.SetInt( "W_WP_Price", 0 );
        TPlayerPrefs.SetInt( "W_WP_Index", 0 );
        TPlayerPrefs.SetInt( "W_WP_StrongLV", 0 );
        TPlayerPrefs.SetFloat( "W_WP_Atk", 0 );
        TPlayerPrefs.SetFloat( "W_WP_Def", 0 );
        TPlayerPrefs.SetFloat( "W_WP_cri_dmg", 0 );
        TPlayerPrefs.SetFloat( "W_WP_cri_ratio", 0 );
        TPlayerPrefs.SetString( "W_WP_ItemName", "WP_0" );
        TPlayerPrefs.SetFloat( "W_WP_EValue", 0 );
        TPlayerPrefs.SetFloat( "W_WP_GetBackHp", 0 );
        TPlayerPrefs.SetFloat( "W_WP_HPAdd", 0 );
        TPlayerPrefs.SetInt( "W_WP_AddExp", 0 );
        TPlayerPrefs.SetInt( "W_WP_Exp", 0 );
        TPlayerPrefs.SetInt( "W_WP_Grade", 1 );
        TPlayerPrefs.SetFloat( "W_WP_Atk_GY", 0 );
        TPlayerPrefs.SetFloat( "W_WP_Def_GY", 0 );
        TPlayerPrefs.SetInt( "CN_WP_GY", 0 );

        //W_NK

        TPlayerPrefs.SetInt( "W_NK_Price", 0 );
        TPlayerPrefs.SetInt( "W_NK_Index", 0 );
        TPlayerPrefs.SetInt( "W_NK_StrongLV", 0 );
        TPlayerPrefs.SetFloat( "W_NK_Atk", 0 );
        TPlayerPrefs.SetFloat( "W_NK_Def", 0 );
        TPlayerPrefs.SetFloat( "W_NK_cri_dmg", 0 );
        TPlayerPrefs.SetFloat( "W_NK_cri_ratio", 0 );
        TPlayerPrefs.SetString( "W_NK_ItemName", "0" );
        TPlayerPrefs.SetFloat( "W_NK_EValue", 0 );
        TPlayerPrefs.SetFloat( "W_NK_GetBackHp", 0 );
        TPlayerPrefs.SetFloat( "W_NK_HPAdd", 0 );
        TPlayerPrefs.SetInt( "W_NK_AddExp", 0 );
        TPlayerPrefs.SetInt( "W_NK_Exp", 0 );
        TPlayerPrefs.SetInt( "W_NK_Grade", 1 );
        TPlayerPrefs.SetFloat( "W_NK_Atk_GY", 0 );
        TPlayerPrefs.SetFloat( "W_NK_Def_GY", 0 );
        TPlayerPrefs.SetInt( "CN_NK_GY", 0 );

        //W_RG

        TPlayerPrefs.SetInt( "W_RG_Price", 0 );
        TPlayerPrefs.SetInt( "W_RG_Index", 0 );
        TPlayerPrefs.SetInt( "W_RG_StrongLV", 0 );
        TPlayerPrefs.SetFloat( "W_RG_Atk", 0 );
        TPlayerPrefs.SetFloat( "W_RG_Def", 0 );
        TPlayerPrefs.SetFloat( "W_RG_cri_dmg", 0 );
        TPlayerPrefs.SetFloat( "W_RG_cri_ratio", 0 );
        TPlayerPrefs.SetString( "W_RG_ItemName", "0" );
        TPlayerPrefs.SetFloat( "W_RG_EValue", 0 );
        TPlayerPrefs.SetFloat( "W_RG_GetBackHp", 0 );
        TPlayerPrefs.SetFloat( "W_RG_HPAdd", 0 );
        TPlayerPrefs.SetInt( "W_RG_AddExp", 0 );
        TPlayerPrefs.SetInt( "W_RG_Grade", 1 );
        TPlayerPrefs.SetFloat( "W_RG_Atk_GY", 0 );
        TPlayerPrefs.SetFloat( "W_RG_Def_GY", 0 );
        TPlayerPrefs.SetInt( "CN_RG_GY", 0 );

        //W_SD

        TPlayerPrefs.SetInt( "W_SD_Price", 0 );
        TPlayerPrefs.SetInt( "W_SD_Index", 0 );
        TPlayerPrefs.SetInt( "W_SD_StrongLV", 0 );
        TPlayerPrefs.SetFloat( "W_SD_Atk", 0 );
        TPlayerPrefs.SetFloat( "W_SD_Def", 0 );
        TPlayerPrefs.SetFloat( "W_SD_cri_dmg", 0 );
        TPlayerPrefs.SetFloat( "W_SD_cri_ratio", 0 );
        TPlayerPrefs.SetString( "W_SD_ItemName", "Shield_0" );
        TPlayerPrefs.SetFloat( "W_SD_EValue", 0 );
        TPlayerPrefs.SetFloat( "W_SD_GetBackHp", 0 );
        TPlayerPrefs.SetFloat( "W_SD_HPAdd", 0 );
        TPlayerPrefs.SetInt( "W_SD_AddExp", 0 );
        TPlayerPrefs.SetInt( "W_SD_Grade", 1 );
        TPlayerPrefs.SetFloat( "W_SD_Atk_GY", 0 );
        TPlayerPrefs.SetFloat( "W_SD_Def_GY", 0 );
        TPlayerPrefs.SetInt( "CN_SD_GY", 0 );

        //FT


        TPlayerPrefs.SetInt( "W_FT_Price", 0 );
        TPlayerPrefs.SetInt( "W_FT_Index", 0 );
        TPlayerPrefs.SetInt( "W_FT_StrongLV", 0 );
        TPlayerPrefs.SetFloat( "W_FT_Atk", 0 );
        TPlayerPrefs.SetFloat( "W_FT_Def", 0 );
        TPlayerPrefs.SetFloat( "W_FT_cri_dmg", 0 );
        TPlayerPrefs.SetFloat( "W_FT_cri_ratio", 0 );
        TPlayerPrefs.SetString( "W_FT_ItemName", "ft_0" );
        TPlayerPrefs.SetFloat( "W_FT_EValue", 0 );
        TPlayerPrefs.SetString( "W_FT_CTName", string.Empty );
        TPlayerPrefs.SetFloat( "W_FT_GetBackMP", 0 );
        TPlayerPrefs.SetFloat( "W_FT_HPAdd", 0 );
        TPlayerPrefs.SetInt( "W_FT_AddExp", 0 );
        TPlayerPrefs.SetInt( "W_FT_Grade", 1 );
        TPlayerPrefs.SetFloat( "W_FT_Atk_GY", 0 );
        TPlayerPrefs.SetFloat( "W_FT_Def_GY", 0 );
        TPlayerPrefs.SetInt( "CN_FT_GY", 0 );

        //W_WG

        TPlayerPrefs.SetInt( "W_WG_Price", 0 );
        TPlayerPrefs.SetInt( "W_WG_Index", 0 );
        TPlayerPrefs.SetInt( "W_WG_StrongLV", 0 );
        TPlayerPrefs.SetFloat( "W_WG_Atk", 0 );
        TPlayerPrefs.SetFloat( "W_WG_Def", 0 );
        TPlayerPrefs.SetFloat( "W_WG_cri_dmg", 0 );
        TPlayerPrefs.SetFloat( "W_WG_cri_ratio", 0 );
        TPlayerPrefs.SetString( "W_WG_ItemName", "0" );
        TPlayerPrefs.SetFloat( "W_WG_EValue", 0 );
        TPlayerPrefs.SetString( "W_WG_CTName", string.Empty );
        TPlayerPrefs.SetFloat( "W_WG_GetBackMP", 0 );
        TPlayerPrefs.SetFloat( "W_WG_HPAdd", 0 );
        TPlayerPrefs.SetInt( "W_WG_AddExp", 0 );
        TPlayerPrefs.SetInt( "W_WG_Grade", 1 );
        TPlayerPrefs.SetFloat( "W_WG_Atk_GY", 0 );
        TPlayerPrefs.SetFloat( "W_WG_Def_GY", 0 );
        TPlayerPrefs.SetInt( "CN_WG_GY", 0 );

        // Of the mode flags, hellmode is per slot, while heromode and hardmode are shared keys.
        TPlayerPrefs.SetBool( "hellmode_" + playerIndex, false );
        TPlayerPrefs.SetBool( "heromode", false );
        TPlayerPrefs.SetBool( "hardmode", false );
        TPlayerPrefs.SetBool( "chap_hero_1_1", false );
        TPlayerPrefs.SetBool( "chap_hard_1_1", false );
        TPlayerPrefs.SetBool( "chap_hell_1_1", false );

        // i runs from 1 to 8, and each pass clears four modes across chapters 1 to 5, which is 20
        // flags. The loop clears 160 flags in all, including the _1_1 flags already set just
        // above.
        for( int i = 1; i < 9; i++ )
        {
            TPlayerPrefs.SetBool( "chap_hell_1_" + i, false );
            TPlayerPrefs.SetBool( "chap_hero_1_" + i, false );
            TPlayerPrefs.SetBool( "chap_hard_1_" + i, false );
            TPlayerPrefs.SetBool( "chap_normal_1_" + i, false );

            TPlayerPrefs.SetBool( "chap_hell_2_" + i, false );
            TPlayerPrefs.SetBool( "chap_hero_2_" + i, false );
            TPlayerPrefs.SetBool( "chap_hard_2_" + i, false );
            TPlayerPrefs.SetBool( "chap_normal_2_" + i, false );

            TPlayerPrefs.SetBool( "chap_hell_3_" + i, false );
            TPlayerPrefs.SetBool( "chap_hero_3_" + i, false );
            TPlayerPrefs.SetBool( "chap_hard_3_" + i, false );
            TPlayerPrefs.SetBool( "chap_normal_3_" + i, false );

            TPlayerPrefs.SetBool( "chap_hell_4_" + i, false );
            TPlayerPrefs.SetBool( "chap_hero_4_" + i, false );
            TPlayerPrefs.SetBool( "chap_hard_4_" + i, false );
            TPlayerPrefs.SetBool( "chap_normal_4_" + i, false );

            TPlayerPrefs.SetBool( "chap_hell_5_" + i, false );
            TPlayerPrefs.SetBool( "chap_hero_5_" + i, false );
            TPlayerPrefs.SetBool( "chap_hard_5_" + i, false );
            TPlayerPrefs.SetBool( "chap_normal_5_" + i, false );
        }



        // Level is reset to 1 in both stores, so AddToDictionary and RemoveFromDictionary find the
        // same value on either side.
        TPlayerPrefs.SetInt( "p_lv_" + playerIndex, 1 );
        ObscuredPrefs.SetInt( "p_lv_" + playerIndex, 1 );

        TPlayerPrefs.SetInt( "p_" + playerIndex + "_exp", 0 );

    
        TPlayerPrefs.SetBool( "ON_SETUP", false );
        TPlayerPrefs.SetBool( "tutor_stage1", false ); //feature tutorial
		TPlayerPrefs.SetBool( "tutor_Intro", false );

        TPlayerPrefs.SetInt( "cur_chap_normal", 1 );
        TPlayerPrefs.SetInt( "cur_stag_normal", 1 );
        TPlayerPrefs.SetInt( "max_chap_normal", 1 );

        // The W_Total sums are set to 0 directly. This method does not derive them from the
        // equipment values written above.
        TPlayerPrefs.SetFloat( "W_TotalAtk", 0 );
        TPlayerPrefs.SetFloat( "W_TotalDef", 0 );
        TPlayerPrefs.SetFloat( "W_TotalHealth", 0 );
        TPlayerPrefs.SetFloat( "W_TotalGetBack", 0 );
        TPlayerPrefs.SetFloat( "W_TotalCritiDamage", 0 );
        TPlayerPrefs.SetFloat( "W_TotalCritiRatio", 0 );
        TPlayerPrefs.SetFloat( "W_TotalGetBackMP", 0 );

        TPlayerPrefs.SetFloat( "W_TotalIce", 0 );
        TPlayerPrefs.SetFloat( "W_TotalPoison", 0 );
        TPlayerPrefs.SetFloat( "W_TotalFire", 0 );

        // Pet data is cleared through DHGlobal after the keys. Every write in this method changes
        // only memory and ObscuredPrefs' pending state; nothing reaches binary_bw.dat until Save
        // is called.
        DHGlobal.Instance.RemovePetlist();
    }

    /// <summary>
    /// Resets the current slot's character through keys that end in "_" + slot index (slot 2 gives
    /// "psv_atklv_2"), so other slots' keys are left alone. Unlike Delete_WarriorData, it keeps
    /// existing resources and only raises values that are below their floors.
    /// </summary>
    public static void Delete_ArcherData()
    {

        int playerIndex = ( int )DHGlobal.g_CurrentPlayerIndex;

        // Clears the name stored under "curPlayername_" plus the slot index.
        TPlayerPrefs.SetString( "curPlayername_" + ( int )DHGlobal.g_CurrentPlayerIndex, string.Empty );

        // Skill slots 1 to 6 are cleared in both stores. AddToDictionary and RemoveFromDictionary
        // move only slots 1 to 5 between the stores, so slot 6 stays in step only through direct
        // writes like these.
        ObscuredPrefs.SetInt( "act_skill1_" + playerIndex, 0 );
        ObscuredPrefs.SetInt( "act_skill2_" + playerIndex, 0 );
        ObscuredPrefs.SetInt( "act_skill3_" + playerIndex, 0 );
        ObscuredPrefs.SetInt( "act_skill4_" + playerIndex, 0 );
        ObscuredPrefs.SetInt( "act_skill5_" + playerIndex, 0 );
        ObscuredPrefs.SetInt( "act_skill6_" + playerIndex, 0 );

        TPlayerPrefs.SetInt( "act_skill1_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "act_skill2_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "act_skill3_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "act_skill4_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "act_skill5_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "act_skill6_" + playerIndex, 0 );

        // Per-slot passive levels are cleared in ObscuredPrefs here and in the table just below,
        // for the same two-way copy reason as the skills.
        ObscuredPrefs.SetInt( "psv_atklv_" + playerIndex, 0 );
        ObscuredPrefs.SetInt( "psv_cri_ratio_lv_" + playerIndex, 0 );
        ObscuredPrefs.SetInt( "psv_cri_dmg_lv_" + playerIndex, 0 );
        ObscuredPrefs.SetInt( "psv_spd_lv_" + playerIndex, 0 );
        ObscuredPrefs.SetInt( "psv_hpup_lv_" + playerIndex, 0 );
        ObscuredPrefs.SetInt( "psv_armor_lv_" + playerIndex, 0 );
        ObscuredPrefs.SetInt( "psv_mp_lv_" + playerIndex, 0 );


        TPlayerPrefs.SetInt( "psv_atklv_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "psv_cri_ratio_lv_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "psv_cri_dmg_lv_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "psv_spd_lv_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "psv_hpup_lv_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "psv_armor_lv_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "psv_mp_lv_" + playerIndex, 0 );


        // The timers use lower-case per-slot keys, which are different keys from the shared ones
        // cleared by Delete_WarriorData.
        TPlayerPrefs.SetInt( "Free_key_dtime_" + playerIndex, 0 );

        TPlayerPrefs.SetInt( "Free_gem_dtime_" + playerIndex, 0 );

        TPlayerPrefs.SetInt( "Free_gold_dtime_" + playerIndex, 0 );


        TPlayerPrefs.SetInt( "bossraid_dtime_" + playerIndex, 0 );

        TPlayerPrefs.SetInt( "PauseTime_" + playerIndex, 0 );

        TPlayerPrefs.SetInt( "Keytime_" + playerIndex, 0 );




        // Resources are only corrected, not reset. enterkey plus the slot index (no underscore, so
        // slot 2 gives "enterkey2") is raised to 15 if lower, and gem is raised to 3 if lower, so
        // a player holding 50 gems keeps 50.
        if( TPlayerPrefs.GetInt( "enterkey" + playerIndex, 0 ) < 15 )
            TPlayerPrefs.SetInt( "enterkey" + playerIndex, 15 );

        if( TPlayerPrefs.GetEncryptGem() < 3 )
            TPlayerPrefs.SetEncryptGem( 3 );

        // Gold above 0 is kept as it is. GetEncryptGold itself already returns 0 for a stored
        // balance below 0.
        int iGold = TPlayerPrefs.GetEncryptGold();
        if( iGold < 0 )
        {
            iGold = 0;
            TPlayerPrefs.SetEncryptGold( iGold );
        }

        // The potion and stone counts are shared keys and are only floored at 0; positive counts
        // are kept.
        if( TPlayerPrefs.GetInt( "h_potion", 0 ) < 0 )
            TPlayerPrefs.SetInt( "h_potion", 0 );

        if( TPlayerPrefs.GetInt( "m_potion", 0 ) < 0 )
            TPlayerPrefs.SetInt( "m_potion", 0 );

        if( TPlayerPrefs.GetInt( "mystone", 0 ) < 0 )
            TPlayerPrefs.SetInt( "mystone", 0 );

        // Progress for this slot goes back to chapter 1, stage 1.
        TPlayerPrefs.SetInt( "cur_chap_normal_" + playerIndex, 1 );
        TPlayerPrefs.SetInt( "cur_stag_normal_" + playerIndex, 1 );
        TPlayerPrefs.SetInt( "max_chap_normal_" + playerIndex, 1 );

        // Grades are first set to 0, except the bow at 1. Each per-part block below then writes
        // its grade key as 1, so 1 is the value left for every part.
        TPlayerPrefs.SetInt( "hm_grade_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "sh_grade_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "pt_grade_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "wp_grade_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "nk_grade_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "rg_grade_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "bow_grade_" + playerIndex, 1 );
        TPlayerPrefs.SetInt( "wg_grade_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "ft_grade_" + playerIndex, 0 );

        // Zone keys are written only here, so every part ends at zone 1.
        TPlayerPrefs.SetInt( "hm_zone_" + playerIndex, 1 );
        TPlayerPrefs.SetInt( "sh_zone_" + playerIndex, 1 );
        TPlayerPrefs.SetInt( "pt_zone_" + playerIndex, 1 );
        TPlayerPrefs.SetInt( "wp_zone_" + playerIndex, 1 );
        TPlayerPrefs.SetInt( "nk_zone_" + playerIndex, 1 );
        TPlayerPrefs.SetInt( "rg_zone_" + playerIndex, 1 );
        TPlayerPrefs.SetInt( "bow_zone_" + playerIndex, 1 );
        TPlayerPrefs.SetInt( "wg_zone_" + playerIndex, 1 );
        TPlayerPrefs.SetInt( "ft_zone_" + playerIndex, 1 );

        //bow only

        /*W_deafult zero*/
        /* HM */

        TPlayerPrefs.SetInt( "hm_index_" + playerIndex, 0 );
        // Each part block zeroes that part's stats for this slot. The archer has bow where the
        // warrior has SD, and ItemName defaults to "0" except for "WP_0" and "bow_0".
        TPlayerPrefs.SetInt( "hm_stronglv_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "hm_atk_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "hm_def_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "hm_cri_ratio_" + playerIndex, 0 );
        TPlayerPrefs.SetString( "hm_itemname_" + playerIndex, "0" );
        TPlayerPrefs.SetFloat( "hm_evalue_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "hm_p_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "hm_exp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "hm_cri_dmg_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "hm_price_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "hm_getbackhp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "hm_hpadd_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "hm_addexp_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "hm_grade_" + playerIndex, 1 );
        TPlayerPrefs.SetFloat( "hm_atk_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "hm_def_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "cn_hm_gy_" + playerIndex, 0 );

        //W_SH

        TPlayerPrefs.SetInt( "sh_index_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "sh_stronglv_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "sh_atk_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "sh_def_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "sh_cri_dmg_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "sh_cri_ratio_" + playerIndex, 0 );
        TPlayerPrefs.SetString( "sh_itemname_" + playerIndex, "0" );
        TPlayerPrefs.SetFloat( "sh_evalue_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "sh_price_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "sh_getbackhp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "sh_hpadd_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "sh_addexp_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "sh_grade_" + playerIndex, 1 );
        TPlayerPrefs.SetFloat( "sh_atk_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "sh_def_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "cn_sh_gy_" + playerIndex, 0 );

        //W_PT

        TPlayerPrefs.SetInt( "pt_price_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "pt_index_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "pt_stronglv_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "pt_atk_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "pt_def_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "pt_cri_dmg_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "pt_cri_ratio_" + playerIndex, 0 );
        TPlayerPrefs.SetString( "pt_itemname_" + playerIndex, "0" );
        TPlayerPrefs.SetFloat( "pt_evalue_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "pt_getbackhp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "pt_hpadd_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "pt_addexp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "pt_atk_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "pt_def_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "cn_pt_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "pt_grade_" + playerIndex, 1 );

        //W_WP

        TPlayerPrefs.SetInt( "wp_price_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "wp_index_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "wp_stronglv_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wp_atk_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wp_def_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wp_cri_dmg_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wp_cri_ratio_" + playerIndex, 0 );
        TPlayerPrefs.SetString( "wp_itemname_" + playerIndex, "WP_0" );
        TPlayerPrefs.SetFloat( "wp_evalue_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wp_getbackhp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wp_hpadd_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "wp_addexp_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "wp_exp_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "wp_grade_" + playerIndex, 1 );
        TPlayerPrefs.SetFloat( "wp_atk_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wp_def_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "cn_wp_gy_" + playerIndex, 0 );

        //W_NK

        TPlayerPrefs.SetInt( "nk_price_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "nk_index_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "nk_stronglv_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "nk_atk_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "nk_def_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "nk_cri_dmg_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "nk_cri_ratio_" + playerIndex, 0 );
        TPlayerPrefs.SetString( "nk_itemname_" + playerIndex, "0" );
        TPlayerPrefs.SetFloat( "nk_evalue_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "nk_getbackmp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "nk_hpadd_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "nk_addexp_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "nk_exp_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "nk_grade_" + playerIndex, 1 );
        TPlayerPrefs.SetFloat( "nk_atk_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "nk_def_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "cn_nk_gy_" + playerIndex, 0 );

        //W_RG

        TPlayerPrefs.SetInt( "rg_price_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "rg_index_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "rg_stronglv_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "rg_atk_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "rg_def_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "rg_cri_dmg_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "rg_cri_ratio_" + playerIndex, 0 );
        TPlayerPrefs.SetString( "rg_itemname_" + playerIndex, "0" );
        TPlayerPrefs.SetFloat( "rg_evalue" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "rg_getbackhp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "rg_hpadd_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "rg_addexp_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "rg_grade_" + playerIndex, 1 );
        TPlayerPrefs.SetFloat( "rg_atk_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "rg_def_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "cn_rg_gy_" + playerIndex, 0 );

        //W_Bow

        TPlayerPrefs.SetInt( "bow_price_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "bow_index_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "bow_stronglv_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "bow_atk_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "bow_def_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "bow_cri_dmg_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "bow_cri_ratio_" + playerIndex, 0 );
        TPlayerPrefs.SetString( "bow_itemname_" + playerIndex, "bow_0" );
        TPlayerPrefs.SetFloat( "bow_evalue_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "bow_getbackhp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "bow_hpadd_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "bow_addexp_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "bow_grade_" + playerIndex, 1 );
        TPlayerPrefs.SetFloat( "bow_atk_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "bow_def_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "cn_bow_gy_" + playerIndex, 0 );

        //W_FT

        TPlayerPrefs.SetInt( "ft_price_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "ft_index_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "ft_stronglv_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "ft_atk_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "ft_def_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "ft_cri_dmg_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "ft_cri_ratio_" + playerIndex, 0 );
        TPlayerPrefs.SetString( "ft_itemname_" + playerIndex, "0" );
        TPlayerPrefs.SetFloat( "ft_evalue_" + playerIndex, 0 );
        TPlayerPrefs.SetString( "ft_ctname_" + playerIndex, string.Empty );
        TPlayerPrefs.SetFloat( "ft_getbackmp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "ft_hpadd_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "ft_addexp_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "ft_grade_" + playerIndex, 1 );
        TPlayerPrefs.SetFloat( "ft_atk_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "ft_def_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "cn_ft_gy_" + playerIndex, 0 );

        //W_WG

        TPlayerPrefs.SetInt( "wg_price_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "wg_index_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "wg_stronglv_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wg_atk_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wg_def_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wg_cri_dmg_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wg_cri_ratio_" + playerIndex, 0 );
        TPlayerPrefs.SetString( "wg_itemname_" + playerIndex, "0" );
        TPlayerPrefs.SetFloat( "wg_evalue_" + playerIndex, 0 );
        TPlayerPrefs.SetString( "wg_ctname_" + playerIndex, string.Empty );
        TPlayerPrefs.SetFloat( "wg_getbackmp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wg_hpadd_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "wg_addexp_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "wg_grade_" + playerIndex, 1 );
        TPlayerPrefs.SetFloat( "wg_atk_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "wg_def_gy_" + playerIndex, 0 );
        TPlayerPrefs.SetInt( "cn_wg_gy_" + playerIndex, 0 );

        // All three mode flags are per slot here, unlike the warrior reset where heromode and
        // hardmode are shared.
        TPlayerPrefs.SetBool( "hellmode_" + playerIndex, false );
        TPlayerPrefs.SetBool( "heromode_" + playerIndex, false );
        TPlayerPrefs.SetBool( "hardmode_" + playerIndex, false );
        TPlayerPrefs.SetBool( "chap_hero_1_1_" + playerIndex, false );
        TPlayerPrefs.SetBool( "chap_hard_1_1_" + playerIndex, false );
        TPlayerPrefs.SetBool( "chap_hell_1_1_" + playerIndex, false );

        // Clears the same 160 flags as the warrior loop, each with "_" + slot appended. For
        // example, chapter 3, stage 4, hard mode for slot 2 is "chap_hard_3_4_2".
        for( int i = 1; i < 9; i++ )
        {
            TPlayerPrefs.SetBool( "chap_hell_1_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_hero_1_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_hard_1_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_normal_1_" + i + "_" + playerIndex, false );

            TPlayerPrefs.SetBool( "chap_hell_2_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_hero_2_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_hard_2_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_normal_2_" + i + "_" + playerIndex, false );

            TPlayerPrefs.SetBool( "chap_hell_3_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_hero_3_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_hard_3_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_normal_3_" + i + "_" + playerIndex, false );

            TPlayerPrefs.SetBool( "chap_hell_4_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_hero_4_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_hard_4_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_normal_4_" + i + "_" + playerIndex, false );

            TPlayerPrefs.SetBool( "chap_hell_5_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_hero_5_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_hard_5_" + i + "_" + playerIndex, false );
            TPlayerPrefs.SetBool( "chap_normal_5_" + i + "_" + playerIndex, false );


        }


        // The per-slot totals are set to 0 directly rather than recomputed from the equipment
        // values.
        TPlayerPrefs.SetFloat( "total_atk_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "total_def_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "total_hp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "total_getbackhp_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "total_cri_dmg_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "total_cri_ratio_" + playerIndex, 0 );
        TPlayerPrefs.SetFloat( "total_getbackmp_" + playerIndex, 0 );



        // Level returns to 1 in both stores so that the export and import copies agree.
        TPlayerPrefs.SetInt( "p_lv_" + playerIndex, 1 );
        ObscuredPrefs.SetInt( "p_lv_" + playerIndex, 1 );

        TPlayerPrefs.SetInt( "p_" + playerIndex + "_exp", 0 );
        // g_bSetupArcher is a shared key with no slot suffix.
        TPlayerPrefs.SetBool( "g_bSetupArcher", false);

        // Removes the other players' pets through DHGlobal. As with the warrior reset, nothing is
        // written to disk here.
        DHGlobal.Instance.RemovePet_OtherPlayers();
    }

    /// <summary>
    /// Only logs a message; it removes nothing from the table or from ObscuredPrefs.
    /// </summary>
    public static void DeleteAll()
    {
        Debug.Log( "deleate all은 원래 이렇게 사용하면 안된다ㅋㅋ" );
    }

    /// <summary>
    /// Removes the entry whose stored key equals key exactly, so the caller must include the type
    /// prefix. For example, a value set with SetInt("gem_encrypt") is removed with "igem_encrypt".
    /// No event is broadcast, and the file keeps the entry until the next Save.
    /// </summary>
    public static void Deletekey( string key )
    {
        if( m_PlayerPreference.Count >= 0 )
        {
            Debug.Log( "key:" + key );

            m_PlayerPreference.Remove( key );
        }
    }

    /// <summary>
    /// Looks up "b" + key and parses it with bool.Parse, which reads the "True"/"False" text that
    /// SetBool stores. An absent entry or unparsable text both give defaultvalue.
    /// </summary>
    public static bool GetBool( string key, bool defaultvalue = false )
    {
        // An empty table triggers a reload from disk. The string passed only names the caller;
        // Load ignores it.
        if( m_PlayerPreference.Count <= 0 )
            Load( "GetBool" );

        string stringValue;
        if( m_PlayerPreference.TryGetValue( "b" + key, out stringValue ) )
        {
            try
            {
                return bool.Parse( stringValue );
            }
            catch( System.FormatException )
            {
                return defaultvalue;
            }
        }
        return defaultvalue;
    }
    /// <summary>
    /// Reads "f" + key. float.Parse and SetFloat's ToString() both use the current culture, so a
    /// value round-trips under the same culture settings. Text that does not parse gives
    /// defaultvalue.
    /// </summary>
    public static float GetFloat( string key, float defaultvalue = 0.0f )
    {
        if( m_PlayerPreference.Count <= 0 )
        {
            Load( "GetFloat" );
        }

        string stringValue;
        if( m_PlayerPreference.TryGetValue( "f" + key, out stringValue ) )
        {
            try
            {
                return float.Parse( stringValue );
            }
            catch( System.FormatException )
            {
                return defaultvalue;
            }
        }
        return defaultvalue;
    }
    /// <summary>
    /// Reads "l" + key. Only FormatException is caught, so stored digits outside long's range throw
    /// OverflowException to the caller.
    /// </summary>
    public static long GetLong( string key, long defaultvalue = 0 )
    {
        if( m_PlayerPreference.Count <= 0 )
            Load( "GetLong" );

        string stringValue;
        if( m_PlayerPreference.TryGetValue( "l" + key, out stringValue ) )
        {
            try
            {
                return long.Parse( stringValue );
            }
            catch( System.FormatException )
            {
                return defaultvalue;
            }
        }
        return defaultvalue;
    }
    /// <summary>
    /// Reads "i" + key, the prefix that SetInt writes. After SetInt("mystone", 7) the table holds
    /// "imystone" → "7" and this returns 7, while GetFloat("mystone") finds no "fmystone" and
    /// returns its own default.
    /// </summary>
    public static int GetInt( string key, int defaultValue = 0 )
    {
        if( m_PlayerPreference.Count <= 0 )
            Load( "GetInt" );

        string stringValue;
        if( m_PlayerPreference.TryGetValue( "i" + key, out stringValue ) )
        {
            try
            {
                return int.Parse( stringValue );
            }
            catch( System.FormatException )
            {
                return defaultValue;
            }
        }
        return defaultValue;
    }
    /// <summary>
    /// Reads "bt" + key. Stored text above 255, such as "300", throws OverflowException, which is
    /// not caught here.
    /// </summary>
    public static byte GetByte( string key, byte defaultValue = 0 )
    {
        if( m_PlayerPreference.Count <= 0 )
            Load( "GetByte" );

        string stringValue;
        if( m_PlayerPreference.TryGetValue( "bt" + key, out stringValue ) )
        {
            try
            {
                return byte.Parse( stringValue );
            }
            catch( System.FormatException )
            {
                return defaultValue;
            }
        }
        return defaultValue;
    }
    /// <summary>
    /// Reads "eID" + key and parses the stored member name, ignoring case. Enum.Parse reports an
    /// unknown name with ArgumentException, which this catch does not handle, so that case reaches
    /// the caller as an exception rather than as the default.
    /// </summary>
    public static eID Get_EID( string key, eID defaultValue = eID.NONE )
    {
        if( m_PlayerPreference.Count <= 0 )
            Load( "Get_EID" );

        string stringValue;
        if( m_PlayerPreference.TryGetValue( "eID" + key, out stringValue ) )
        {
            try
            {
                return ( eID )System.Enum.Parse( typeof( eID ), stringValue, true );
            }
            catch( System.FormatException )
            {
                return defaultValue;
            }
        }
        return defaultValue;
    }
    /// <summary>
    /// Reads "eParts" + key the same way as Get_EID, with eParts.WEAPON as the default. Unknown
    /// names again throw ArgumentException to the caller.
    /// </summary>
    public static eParts Get_EParts( string key, eParts defaultValue = eParts.WEAPON )
    {
        if( m_PlayerPreference.Count <= 0 )
            Load( "Get_EParts" );

        string stringValue;
        if( m_PlayerPreference.TryGetValue( "eParts" + key, out stringValue ) )
        {
            try
            {
                return ( eParts )System.Enum.Parse( typeof( eParts ), stringValue, true );
            }
            catch( System.FormatException )
            {
                return defaultValue;
            }
        }
        return defaultValue;

    }
    /// <summary>
    /// Reads "ui" + key. Negative text such as "-1" cannot be an ulong and throws
    /// OverflowException, which is not caught.
    /// </summary>
    public static ulong GetUInt64( string key, ulong defaultValue = 0 )
    {
        if( m_PlayerPreference.Count <= 0 )
            Load( "GetUInt64" );

        string stringValue;
        if( m_PlayerPreference.TryGetValue( "ui" + key, out stringValue ) )
        {
            try
            {
                return ulong.Parse( stringValue );
            }
            catch( System.FormatException )
            {
                return defaultValue;
            }
        }
        return defaultValue;
    }
    /// <summary>
    /// Reads "s" + key and returns the stored text unchanged, including an empty string. The
    /// default is used only when the entry is absent.
    /// </summary>
    public static string GetString( string key, string defaultValue = "" )
    {
        if( m_PlayerPreference.Count <= 0 )
            Load( "GetString" );

        string stringValue;
        if( m_PlayerPreference.TryGetValue( "s" + key, out stringValue ) )
        {
            try
            {
                return stringValue;
            }
            catch( System.FormatException )
            {
                return defaultValue;
            }
        }
        return defaultValue;
    }
    /// <summary>
    /// Compares key exactly as given against the stored keys, which all carry a type prefix. It
    /// does not trigger a load.
    /// </summary>
    public static bool HasKey( string key )
    {
        return m_PlayerPreference.ContainsKey( key );
    }
    /// <summary>
    /// Stores value.ToString() under "f" + key, replacing any earlier value, then broadcasts the
    /// change. Only the in-memory table changes; Save is what writes it to disk.
    /// </summary>
    public static void SetFloat( string key, float value )
    {
        if( m_PlayerPreference.ContainsKey( "f" + key ) )
        {
            m_PlayerPreference[ "f" + key ] = value.ToString();
        }
        else
        {
            m_PlayerPreference.Add( "f" + key, value.ToString() );
        }

        // Listeners receive the unprefixed key and the typed value. An int and a float stored
        // under the same key name therefore raise events with the same key.
        LVEventListener.Broadcast( "OnTValueChange", key, value );
    }
    /// <summary>
    /// Stores the long as decimal text under "l" + key, then broadcasts the change.
    /// </summary>
    public static void SetLong( string key, long value )
    {
        if( m_PlayerPreference.ContainsKey( "l" + key ) )
        {
            m_PlayerPreference[ "l" + key ] = value.ToString();
        }
        else
        {
            m_PlayerPreference.Add( "l" + key, value.ToString() );
        }

        LVEventListener.Broadcast( "OnTValueChange", key, value );
    }
    /// <summary>
    /// Stores "True" or "False" under "b" + key, the form that GetBool parses back.
    /// </summary>
    public static void SetBool( string key, bool value )
    {
        if( m_PlayerPreference.ContainsKey( "b" + key ) )
        {
            m_PlayerPreference[ "b" + key ] = value.ToString();
        }
        else
        {
            m_PlayerPreference.Add( "b" + key, value.ToString() );
        }
        LVEventListener.Broadcast( "OnTValueChange", key, value );
    }
    /// <summary>
    /// Stores the byte as text under "bt" + key, the prefix that GetByte reads.
    /// </summary>
    public static void SetByte( string key, byte value )
    {
        if( m_PlayerPreference.ContainsKey( "bt" + key ) )
        {
            m_PlayerPreference[ "bt" + key ] = value.ToString();
        }
        else
        {
            m_PlayerPreference.Add( "bt" + key, value.ToString() );
        }

        LVEventListener.Broadcast( "OnTValueChange", key, value );
    }
    /// <summary>
    /// Stores the int as text under "i" + key. AddToDictionary uses this method to place
    /// ObscuredPrefs values into the table.
    /// </summary>
    public static void SetInt( string key, int value )
    {
        if( m_PlayerPreference.ContainsKey( "i" + key ) )
        {
            m_PlayerPreference[ "i" + key ] = value.ToString();
        }
        else
        {
            m_PlayerPreference.Add( "i" + key, value.ToString() );
        }

        LVEventListener.Broadcast( "OnTValueChange", key, value );
    }
    /// <summary>
    /// Stores the ulong as text under "ui" + key, the prefix that GetUInt64 reads.
    /// </summary>
    public static void SetUInt64( string key, ulong value )
    {
        if( m_PlayerPreference.ContainsKey( "ui" + key ) )
        {
            m_PlayerPreference[ "ui" + key ] = value.ToString();
        }
        else
        {
            m_PlayerPreference.Add( "ui" + key, value.ToString() );
        }

        LVEventListener.Broadcast( "OnTValueChange", key, value );
    }
    /// <summary>
    /// Stores the enum member's name under "eID" + key, and Get_EID parses it back by name. Saved
    /// data therefore depends on the member names, not on their numbers.
    /// </summary>
    public static void Set_EID( string key, eID value )
    {
        if( m_PlayerPreference.ContainsKey( "eID" + key ) )
        {
            m_PlayerPreference[ "eID" + key ] = value.ToString();
        }
        else
        {
            m_PlayerPreference.Add( "eID" + key, value.ToString() );
        }

        LVEventListener.Broadcast( "OnTValueChange", key, value );
    }
    /// <summary>
    /// Stores the member name under "eParts" + key; Get_EParts parses it back by name.
    /// </summary>
    public static void Set_EParts( string key, eParts value )
    {
        if( m_PlayerPreference.ContainsKey( "eParts" + key ) )
        {
            m_PlayerPreference[ "eParts" + key ] = value.ToString();
        }
        else
        {
            m_PlayerPreference.Add( "eParts" + key, value.ToString() );
        }

        LVEventListener.Broadcast( "OnTValueChange", key, value );
    }
    /// <summary>
    /// Stores value exactly as given. A null value is kept, and later makes
    /// WriteValuesToBytesBySerialize throw, because BinaryWriter.Write(string) rejects null.
    /// </summary>
    public static void SetString( string key, string value )
    {
        if( m_PlayerPreference.ContainsKey( "s" + key ) )
        {
            m_PlayerPreference[ "s" + key ] = value;
        }
        else
        {
            m_PlayerPreference.Add( "s" + key, value );
        }

        LVEventListener.Broadcast( "OnTValueChange", key, value );
    }

    /// <summary>
    /// Commits ObscuredPrefs first, then rewrites binary_bw.dat from scratch with the whole table.
    /// Gem and gold need both halves saved together: the offset in the table and the sum in
    /// ObscuredPrefs. One call to this method saves both.
    /// </summary>
    public static void Save()
    {
        ObscuredPrefs.Save();

        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = null;
        string path = pathForDocumentsFile();

        file = File.Create( path );

        bf.Serialize( file, m_PlayerPreference );
        file.Close();
    }

    /// <summary>
    /// Ignores strFrom and reads the file. When the file is absent or cannot be deserialized, the
    /// current table stays as it is.
    /// </summary>
    public static void Load( string strFrom )
    {
        readBinaryFromFile();
    }

    /* Binary Load Save,읽음*/
    public static string pathForDocumentsFile()
    {
        // 플랫폼에 맞게 경로 설정
        if( Application.platform == RuntimePlatform.IPhonePlayer )
        {
            // iOS and Android both keep the file in persistentDataPath.
            string path = Application.persistentDataPath + "/binary_bw.dat";
            return path;
        }
        else if( Application.platform == RuntimePlatform.Android )
        {
            string path = Application.persistentDataPath + "/binary_bw.dat";
            return path;
        }
        else
        {
            // Other platforms drop the last seven characters of dataPath. In the Unity editor
            // dataPath ends in "/Assets", so "/work/Game/Assets" becomes "/work/Game" and the file
            // is "/work/Game/binary_bw.dat".
            string path = Application.dataPath.Substring( 0, Application.dataPath.Length - 7 );
            path += "/binary_bw.dat";
            return path;
        }
    }

    /// <summary>
    /// Replaces the table with the file's dictionary and returns null in every case. An absent file
    /// changes nothing. A SerializationException, including the binder's refusal of a type, keeps
    /// the current table; other I/O errors propagate, with the stream closed by the finally block.
    /// </summary>
    public static string readBinaryFromFile()
    {
        string path = pathForDocumentsFile();
        if( File.Exists( path ) )
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder is set before Deserialize, so each type named in the file is checked
            // before it is created.
            bf.Binder = new PreferenceBinder();
            FileStream file = File.Open( path, FileMode.Open );
            try
            {
                // The cast needs the root object to be a Dictionary<string, string>. Any other
                // type the binder lets through, such as a bare string, fails with
                // InvalidCastException, which this catch does not handle.
                m_PlayerPreference = (Dictionary<string, string>)bf.Deserialize( file );
            }
            catch( SerializationException )
            {
                // A file that cannot be read back also leaves the current table untouched.
            }
            finally
            {
                file.Close();
            }
            return null;
        }

        return null;
    }

    /* Only lets the save file's string collections be deserialized */
    private sealed class PreferenceBinder : SerializationBinder
    {
        /// <summary>
        /// Resolves the assembly-qualified name. It throws SerializationException unless the type
        /// resolves and passes IsAllowed, and readBinaryFromFile catches that exception.
        /// </summary>
        public override System.Type BindToType( string assemblyName, string typeName )
        {
            System.Type type = System.Type.GetType( typeName + ", " + assemblyName );
            if( type == null || !IsAllowed( type ) )
                throw new SerializationException( "Unexpected type in save file: " + typeName );
            return type;
        }

        /// <summary>
        /// Accepts string, arrays whose element type is accepted, and generic types in
        /// System.Collections.Generic whose type arguments are all string. Dictionary&lt;string,
        /// string&gt; and KeyValuePair&lt;string, string&gt;[] pass; List&lt;int&gt; or any
        /// non-generic type other than string fails.
        /// </summary>
        private static bool IsAllowed( System.Type type )
        {
            // Arrays recurse on their element type, so string[][] passes through two levels of
            // recursion to reach string.
            if( type.IsArray )
                return IsAllowed( type.GetElementType() );
            if( type == typeof( string ) )
                return true;
            // A non-generic type in that namespace, or a generic type from another namespace, is
            // refused here.
            if( type.Namespace != "System.Collections.Generic" || !type.IsGenericType )
                return false;
            foreach( System.Type arg in type.GetGenericArguments() )
            {
                if( arg != typeof( string ) )
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Produces the byte form: an Int32 entry count, then each entry's prefixed key and value as
    /// length-prefixed strings, in the dictionary's enumeration order. It changes the table as a
    /// side effect, because AddToDictionary writes into it first.
    /// </summary>
    public static byte[] WriteValuesToBytesBySerialize()
    {
        // Copies ObscuredPrefs values into the table so the exported bytes carry level, skills,
        // passives, gem and gold as plain entries. Gem and gold go in as decoded amounts under
        // "imygem" and "imygold".
        AddToDictionary();

        MemoryStream ms = new MemoryStream();
        BinaryWriter bw = new BinaryWriter( ms );
        // The count comes first, and ReadValuesFromBytesByDeserialize reads exactly that many
        // pairs. Two entries give a 4-byte count followed by key, value, key, value.
        bw.Write( m_PlayerPreference.Count );

        foreach( KeyValuePair<string, string> data in m_PlayerPreference )
        {
            bw.Write( data.Key );
            bw.Write( data.Value );
        }

        bw.Flush();
        // ms.ToArray copies only the bytes written, not the stream's spare capacity.
        return ms.ToArray();
    }

    /// <summary>
    /// Merges pairs from bytes made by WriteValuesToBytesBySerialize into the table. Matching keys
    /// are overwritten, new ones are added, and keys absent from the data are kept. It then pushes
    /// the protected values back to ObscuredPrefs and posts "LOAD_DATA".
    /// </summary>
    public static void ReadValuesFromBytesByDeserialize( byte[] data )
    {
        int playerprefsize = data == null ? 0 : data.Length;
        // Null or empty input posts "DATA_LOAD_FAIL" and leaves both the table and ObscuredPrefs
        // as they were.
        if( playerprefsize <= 0 || data == null )
        {
            DHNotificationCenter.instance.PostNotification( "OnMessage", "DATA_LOAD_FAIL" );
            return;
        }

        MemoryStream ms = new MemoryStream( data );
        BinaryReader br = new BinaryReader( ms );

        // A count larger than the pairs actually present makes ReadString hit the end of the
        // stream and throw EndOfStreamException, after the earlier pairs are already merged.
        // Nothing here catches it.
        int size = br.ReadInt32();

        for( int i = 0; i < size; i++ )
        {
            string key = br.ReadString();
            string value = br.ReadString();
            if( m_PlayerPreference.ContainsKey( key ) )
            {
                m_PlayerPreference[ key ] = value;
            }
            else
            {
                m_PlayerPreference.Add( key, value );
            }
        }

        // Runs after the merge, so the imported "imygem", "imygold", level and skill entries are
        // written back to ObscuredPrefs. Gem and gold are hidden again under new offsets.
        RemoveFromDictionary();

        DHNotificationCenter.instance.PostNotification( "OnMessage", "LOAD_DATA" );
    }

    /// <summary>
    /// Stores the balance as two parts: a random offset from 1 to 999 under "gem_encrypt" in the
    /// table, and balance plus offset under "mygem" in ObscuredPrefs. Random.Range with int bounds
    /// excludes the upper bound. Offset 417 with 3 gems stores 420, and every call draws a new
    /// offset.
    /// </summary>
    public static void SetEncryptGem( int InGemParam = 0 )
    {
        int randnum = UnityEngine.Random.Range( 1, 1000 );

        TPlayerPrefs.SetInt( "gem_encrypt", randnum );

        int gem = randnum + InGemParam;

        ObscuredPrefs.SetInt( "mygem", gem );
    }

    /// <summary>
    /// Subtracts "gem_encrypt" from "mygem", so 420 minus 417 returns 3. If the two halves come
    /// from different saves the difference is off by the gap between their offsets.
    /// </summary>
    public static int GetEncryptGem()
    {
        int gem = ObscuredPrefs.GetInt( "mygem" );
        gem -= TPlayerPrefs.GetInt( "gem_encrypt", 0 );   //round protection

        // Zero takes this branch as well as negatives. Reading an empty balance therefore draws a
        // new offset and broadcasts through SetInt.
        if( gem <= 0 )
        {
            SetEncryptGem( 0 );
            gem = 0;
        }
        return gem;
    }

    /// <summary>
    /// Mirrors SetEncryptGem, with "gold_encrypt" in the table and balance plus offset under
    /// "mygold" in ObscuredPrefs.
    /// </summary>
    public static void SetEncryptGold( int InGold )
    {
        int randnum = UnityEngine.Random.Range( 1, 1000 );

        TPlayerPrefs.SetInt( "gold_encrypt", randnum );

        int gold = randnum + InGold;

        ObscuredPrefs.SetInt( "mygold", gold );
    }

    /// <summary>
    /// Works like GetEncryptGem with "mygold" and "gold_encrypt", except the reset happens only
    /// below 0. A balance of exactly 0 is returned without rewriting.
    /// </summary>
    public static int GetEncryptGold()
    {
        int gold = ObscuredPrefs.GetInt( "mygold" );
        gold -= TPlayerPrefs.GetInt( "gold_encrypt", 0 );   //round protection
        if( gold < 0 )
        {
            SetEncryptGold( 0 );
            gold = 0;
        }
        return gold;
    }

    /// <summary>
    /// Copies values held in ObscuredPrefs into the table as "i" entries under the same names.
    /// These are the current slot's level, the shared skill 1 to 5 and passive levels, the per-slot
    /// skill 1 to 5 and passive levels, and the decoded gem and gold. Each SetInt also broadcasts
    /// OnTValueChange.
    /// </summary>
    private static void AddToDictionary()
    {
        int playerIndex = ( int )DHGlobal.g_CurrentPlayerIndex;

        int playerlv = ObscuredPrefs.GetInt( "p_lv_" + playerIndex );

        // GetEncryptGem can rewrite the gem offset when the balance is 0 or less, so an export can
        // also change "igem_encrypt" in the table.
        int gem = TPlayerPrefs.GetEncryptGem();

        int gold = TPlayerPrefs.GetEncryptGold();

        // All values are read into locals before any table write begins, and the writes below
        // follow the same grouping.
        int skill_1 = ObscuredPrefs.GetInt( "act_skill_1" );
        int skill_2 = ObscuredPrefs.GetInt( "act_skill_2" );
        int skill_3 = ObscuredPrefs.GetInt( "act_skill_3" );
        int skill_4 = ObscuredPrefs.GetInt( "act_skill_4" );
        int skill_5 = ObscuredPrefs.GetInt( "act_skill_5" );

        int psv_1 = ObscuredPrefs.GetInt( "psv_atklv" );
        int psv_2 = ObscuredPrefs.GetInt( "psv_criti_ratio_lv" );
        int psv_3 = ObscuredPrefs.GetInt( "psv_criti_dmg_lv" );
        int psv_4 = ObscuredPrefs.GetInt( "psv_speed_lv" );
        int psv_5 = ObscuredPrefs.GetInt( "psv_hpup_lv" );
        int psv_6 = ObscuredPrefs.GetInt( "psv_armor_lv" );
        int psv_7 = ObscuredPrefs.GetInt( "psv_mp_lv" );

        int archer_act_skill1 = ObscuredPrefs.GetInt( "act_skill1_" + playerIndex );
        int archer_act_skill2 = ObscuredPrefs.GetInt( "act_skill2_" + playerIndex );
        int archer_act_skill3 = ObscuredPrefs.GetInt( "act_skill3_" + playerIndex );
        int archer_act_skill4 = ObscuredPrefs.GetInt( "act_skill4_" + playerIndex );
        int archer_act_skill5 = ObscuredPrefs.GetInt( "act_skill5_" + playerIndex );

        int archer_psv1 = ObscuredPrefs.GetInt( "psv_atklv_" + playerIndex );
        int archer_psv2 = ObscuredPrefs.GetInt( "psv_cri_ratio_lv_" + playerIndex );
        int archer_psv3 = ObscuredPrefs.GetInt( "psv_cri_dmg_lv_" + playerIndex );
        int archer_psv4 = ObscuredPrefs.GetInt( "psv_spd_lv_" + playerIndex );
        int archer_psv5 = ObscuredPrefs.GetInt( "psv_hpup_lv_" + playerIndex );
        int archer_psv6 = ObscuredPrefs.GetInt( "psv_armor_lv_" + playerIndex );
        int archer_psv7 = ObscuredPrefs.GetInt( "psv_mp_lv_" + playerIndex );


        TPlayerPrefs.SetInt( "p_lv_" + ( int )DHGlobal.g_CurrentPlayerIndex, playerlv );
        // mygem and mygold enter the table as plain decoded amounts. ObscuredPrefs keeps its own
        // "mygem" and "mygold" sums with the offset added, which are different numbers under the
        // same names.
        TPlayerPrefs.SetInt( "mygem", gem );
        TPlayerPrefs.SetInt( "mygold", gold );

        TPlayerPrefs.SetInt( "act_skill_1", skill_1 );
        TPlayerPrefs.SetInt( "act_skill_2", skill_2 );
        TPlayerPrefs.SetInt( "act_skill_3", skill_3 );
        TPlayerPrefs.SetInt( "act_skill_4", skill_4 );
        TPlayerPrefs.SetInt( "act_skill_5", skill_5 );

        TPlayerPrefs.SetInt( "psv_atklv", psv_1 );
        TPlayerPrefs.SetInt( "psv_criti_ratio_lv", psv_2 );
        TPlayerPrefs.SetInt( "psv_criti_dmg_lv", psv_3 );
        TPlayerPrefs.SetInt( "psv_speed_lv", psv_4 );
        TPlayerPrefs.SetInt( "psv_hpup_lv", psv_5 );
        TPlayerPrefs.SetInt( "psv_armor_lv", psv_6 );
        TPlayerPrefs.SetInt( "psv_mp_lv", psv_7 );

        TPlayerPrefs.SetInt( "act_skill1_" + playerIndex, archer_act_skill1 );
        TPlayerPrefs.SetInt( "act_skill2_" + playerIndex, archer_act_skill2 );
        TPlayerPrefs.SetInt( "act_skill3_" + playerIndex, archer_act_skill3 );
        TPlayerPrefs.SetInt( "act_skill4_" + playerIndex, archer_act_skill4 );
        TPlayerPrefs.SetInt( "act_skill5_" + playerIndex, archer_act_skill5 );

        TPlayerPrefs.SetInt( "psv_atklv_" + playerIndex, archer_psv1 );
        TPlayerPrefs.SetInt( "psv_cri_ratio_lv_" + playerIndex, archer_psv2 );
        TPlayerPrefs.SetInt( "psv_cri_dmg_lv_" + playerIndex, archer_psv3 );
        TPlayerPrefs.SetInt( "psv_spd_lv_" + playerIndex, archer_psv4 );
        TPlayerPrefs.SetInt( "psv_hpup_lv_" + playerIndex, archer_psv5 );
        TPlayerPrefs.SetInt( "psv_armor_lv_" + playerIndex, archer_psv6 );
        TPlayerPrefs.SetInt( "psv_mp_lv_" + playerIndex, archer_psv7 );
    }

    /// <summary>
    /// Reverses AddToDictionary: it reads the same "i" entries from the table, using 0 for any that
    /// are absent, and writes them to ObscuredPrefs for the current slot. The table entries
    /// themselves stay in place.
    /// </summary>
    private static void RemoveFromDictionary()
    {
        int playerIndex = ( int )DHGlobal.g_CurrentPlayerIndex;
        // The reads go through GetInt, which reloads from disk only when the table is empty. After
        // a non-empty merge the imported values are the ones used.
        int playerlv = TPlayerPrefs.GetInt( "p_lv_" + ( int )DHGlobal.g_CurrentPlayerIndex, 0 );
        int gem = TPlayerPrefs.GetInt( "mygem", 0 );
        int gold = TPlayerPrefs.GetInt( "mygold", 0 );

        int skill_1 = TPlayerPrefs.GetInt( "act_skill_1", 0 );
        int skill_2 = TPlayerPrefs.GetInt( "act_skill_2", 0 );
        int skill_3 = TPlayerPrefs.GetInt( "act_skill_3", 0 );
        int skill_4 = TPlayerPrefs.GetInt( "act_skill_4", 0 );
        int skill_5 = TPlayerPrefs.GetInt( "act_skill_5", 0 );

        int psv_1 = TPlayerPrefs.GetInt( "psv_atklv", 0 );
        int psv_2 = TPlayerPrefs.GetInt( "psv_criti_ratio_lv", 0 );
        int psv_3 = TPlayerPrefs.GetInt( "psv_criti_dmg_lv", 0 );
        int psv_4 = TPlayerPrefs.GetInt( "psv_speed_lv", 0 );
        int psv_5 = TPlayerPrefs.GetInt( "psv_hpup_lv", 0 );
        int psv_6 = TPlayerPrefs.GetInt( "psv_armor_lv", 0 );
        int psv_7 = TPlayerPrefs.GetInt( "psv_mp_lv", 0 );

        int archer_act_skill1 = TPlayerPrefs.GetInt( "act_skill1_" + playerIndex, 0 );
        int archer_act_skill2 = TPlayerPrefs.GetInt( "act_skill2_" + playerIndex, 0 );
        int archer_act_skill3 = TPlayerPrefs.GetInt( "act_skill3_" + playerIndex, 0 );
        int archer_act_skill4 = TPlayerPrefs.GetInt( "act_skill4_" + playerIndex, 0 );
        int archer_act_skill5 = TPlayerPrefs.GetInt( "act_skill5_" + playerIndex, 0 );

        int archer_psv1 = TPlayerPrefs.GetInt( "psv_atklv_" + playerIndex, 0 );
        int archer_psv2 = TPlayerPrefs.GetInt( "psv_cri_ratio_lv_" + playerIndex, 0 );
        int archer_psv3 = TPlayerPrefs.GetInt( "psv_cri_dmg_lv_" + playerIndex, 0 );
        int archer_psv4 = TPlayerPrefs.GetInt( "psv_spd_lv_" + playerIndex, 0 );
        int archer_psv5 = TPlayerPrefs.GetInt( "psv_hpup_lv_" + playerIndex, 0 );
        int archer_psv6 = TPlayerPrefs.GetInt( "psv_armor_lv_" + playerIndex, 0 );
        int archer_psv7 = TPlayerPrefs.GetInt( "psv_mp_lv_" + playerIndex, 0 );


        ObscuredPrefs.SetInt( "p_lv_" + ( int )DHGlobal.g_CurrentPlayerIndex, playerlv );
        // SetEncryptGem and SetEncryptGold draw fresh offsets, so the imported amounts are hidden
        // again. An imported "imygem" of 50 with a new offset of 12 stores 62 in ObscuredPrefs.
        SetEncryptGem( gem );
        SetEncryptGold( gold );

        // These skill and passive writes are the exact reverse of the lists in AddToDictionary. A
        // key added to one list has to be added to the other as well, or it moves in only one
        // direction.
        ObscuredPrefs.SetInt( "act_skill_1", skill_1 );
        ObscuredPrefs.SetInt( "act_skill_2", skill_2 );
        ObscuredPrefs.SetInt( "act_skill_3", skill_3 );
        ObscuredPrefs.SetInt( "act_skill_4", skill_4 );
        ObscuredPrefs.SetInt( "act_skill_5", skill_5 );

        ObscuredPrefs.SetInt( "psv_atklv", psv_1 );
        ObscuredPrefs.SetInt( "psv_criti_ratio_lv", psv_2 );
        ObscuredPrefs.SetInt( "psv_criti_dmg_lv", psv_3 );
        ObscuredPrefs.SetInt( "psv_speed_lv", psv_4 );
        ObscuredPrefs.SetInt( "psv_hpup_lv", psv_5 );
        ObscuredPrefs.SetInt( "psv_armor_lv", psv_6 );
        ObscuredPrefs.SetInt( "psv_mp_lv", psv_7 );

        // The per-slot keys are built from the slot index that is current at import time, so only
        // that slot's entries move back into ObscuredPrefs.
        ObscuredPrefs.SetInt( "act_skill1_" + playerIndex, archer_act_skill1 );
        ObscuredPrefs.SetInt( "act_skill2_" + playerIndex, archer_act_skill2 );
        ObscuredPrefs.SetInt( "act_skill3_" + playerIndex, archer_act_skill3 );
        ObscuredPrefs.SetInt( "act_skill4_" + playerIndex, archer_act_skill4 );
        ObscuredPrefs.SetInt( "act_skill5_" + playerIndex, archer_act_skill5 );

        ObscuredPrefs.SetInt( "psv_atklv_" + playerIndex, archer_psv1 );
        ObscuredPrefs.SetInt( "psv_cri_ratio_lv_" + playerIndex, archer_psv2 );
        ObscuredPrefs.SetInt( "psv_cri_dmg_lv_" + playerIndex, archer_psv3 );
        ObscuredPrefs.SetInt( "psv_spd_lv_" + playerIndex, archer_psv4 );
        ObscuredPrefs.SetInt( "psv_hpup_lv_" + playerIndex, archer_psv5 );
        ObscuredPrefs.SetInt( "psv_armor_lv_" + playerIndex, archer_psv6 );
        ObscuredPrefs.SetInt( "psv_mp_lv_" + playerIndex, archer_psv7 );

    }

}
