/*
 * Holds plain data types for equipment items, player list rows, pets, mailbox entries and the
 * acquired items sorted by equipment part. They hold only fields with default values, apart from
 * two constructors that create empty lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One equipment item with its stats, level, grade and bag flags.
/// </summary>
public class PartsItem
{
    /// <summary>
    /// By default an item is a level 1, class C helmet named "NONE".
    /// </summary>
    public eParts InPart = eParts.HELMET;

    public int Item_Index = 1;

    public int Item_StrongLv = 1;

    public WEAPONE_PROPERTY m_WEAPONE_PROPERTY;

    public string Item_Name = "NONE";

    public string Item_NormalName = "NONE";

    public string Item_Name_Content = "낡은 판금 헬맷";

    public eItemClass item_Grade = eItemClass.C;

    public float Item_Atk;

    public float Item_Def;

    public float Item_AddHP;

    public float Item_CritiRatio;

    public float Item_CriDamageRatio;

    public float Item_EquipValue;

    public float PowerUp;

    public int iNeedExp;

    public int iEquipLimitLV = 1;

    public int iZone = 1;

    public bool bCheck;

    /// <summary>
    /// Marks the bag item being reinforced (the target), which the lists leave out of the material
    /// choice; the materials are marked by bCheck.
    /// </summary>
    public bool bSelectedForReInforce;

    public int Price;

    public float fRecoveryHp;

    public bool bNewOne;

    public int iAddExp;

    public float fAtkSpeed;

    public float fMoveSpeed;

    public float fAtk_GY;

    public float fDef_GY;

    public int iCN_GY;
}

/// <summary>
/// One player row with per-part equipment levels, scores and server-sourced details.
/// </summary>
public class PLAYER_LIST
{
    public int index;

    public float fBest;

    /// <summary>
    /// HP starts at 1.
    /// </summary>
    public float fHP = 1f;

    public float fAIArmor;

    public int PlayerLv = 1;

    public int ArmorLV;

    public int WingLV;

    public int HelmetLV = 1;

    public int ShoulderLV = 1;

    public int FootLV = 1;

    public int WPLV = 1;

    public int ShieldLV = 1;

    public int RingLV = 1;

    public int NectLV = 1;

    public string strPlayerName;

    public int playrname = 1;

    public bool bSelected;

    public bool bFromServerData;

    public int atk_score;

    public int def_score;

    public int best_chp;

    public int best_secondtime;

    public int pet_Index;

    public string strNationCode;

    public int iPlayer_type;
}

/// <summary>
/// One pet with base stats, equipped item stats and grades, and the bonuses it gives the player.
/// </summary>
public class Pet
{
    public int order_Id;

    public ePetProperty m_ePetProperty = ePetProperty.NONE;

    public ePetType m_ePetType = ePetType.BEAR;

    public int LV = 1;

    public int BasicAtk = 20;

    public int BasicDef = 20;

    public int ItemWP_Atk;

    public int ItemWP_Def;

    public int ItemRing_Atk;

    public int ItemShield_Atk;

    public int ItemRing_Def;

    public int ItemShield_Def;

    public int ItemNecklare_Atk;

    public int ItemNecklare_Def;

    public int ItemWP_LV = 1;

    public int ItemRingLV = 1;

    public int ItemNecklareLV = 1;

    public int ItemShieldLV = 1;

    public eItemClass m_eItemClass_WP = eItemClass.C;

    public eItemClass m_eItemClass_Shield = eItemClass.C;

    public eItemClass m_eItemClass_Neck = eItemClass.C;

    public eItemClass m_eItemClass_Ring = eItemClass.C;

    public int Pet_Health = 100;

    /// <summary>
    /// The base critical rate is 0.2 by default.
    /// </summary>
    public float BaseCritirate = 0.2f;

    public string Ui_Prefabe_Name = "bear_1";

    public string PetName = "Bear";

    /// <summary>
    /// Attached item names all default to "NONE".
    /// </summary>
    public string Attached_ItemWP_Name = "NONE";

    public string Attached_ItemRING_Name = "NONE";

    public string Attached_ItemNeckle_Name = "NONE";

    public string Attached_ItemShield_Name = "NONE";

    public bool bSelectedParty;

    public bool bnew;

    public int Item_Ring_HP;

    public int Item_Neck_HP;

    public int Item_SD_HP;

    public float Item_Ring_Critical;

    public float Item_Neck_Critical;

    public float Item_WP_Critical;

    /// <summary>
    /// Random.Range with int bounds leaves out the upper bound, so each new pet's price falls
    /// between 100 and 149.
    /// </summary>
    public int Selling_NeedCoin = UnityEngine.Random.Range(100, 150);

    public bool RemoveDate;

    public int iExp;

    public float AtkUpToPlayer;

    public float DefUpToPlayer;

    public float HPUpToPlayer;
}

/// <summary>
/// Wraps a mailbox element list that starts empty.
/// </summary>
public class MailBoxList
{
    public List<MailBox_Element> g_MailBoxElementList;

    public MailBoxList()
    {
        this.g_MailBoxElementList = new List<MailBox_Element>();
    }
}

/// <summary>
/// One mail entry describing a reward and whether it has been received.
/// </summary>
public class MailBox_Element
{
    public eMISSION_NAME MissionName;

    public ePostRewardType RewardType = ePostRewardType.GOLD;

    public bool m_bReceiveRewardOrNot;

    /// <summary>
    /// By default a mail entry carries a gold reward of 2000.
    /// </summary>
    public int iVlaue = 2000;

    public string Msg;

    public int iStartTime;

    public bool m_bRewardFromEveryDay;
}

/// <summary>
/// Acquired items, with one list for each of the nine equipment parts.
/// </summary>
public class Aquired_SlotList
{
    public List<PartsItem> SlotPartItem_Helmet;

    public List<PartsItem> SlotPartItem_Soulder;

    public List<PartsItem> SlotPartItem_Pants;

    public List<PartsItem> SlotPartItem_WP;

    public List<PartsItem> SlotPartItem_Shield;

    public List<PartsItem> SlotPartItem_Necklare;

    public List<PartsItem> SlotPartItem_Ring;

    public List<PartsItem> SlotPartItem_Foot;

    public List<PartsItem> SlotPartItem_Wing;

    /// <summary>
    /// All nine lists are created empty here, so none of them is null after construction.
    /// </summary>
    public Aquired_SlotList()
    {
        this.SlotPartItem_Helmet = new List<PartsItem>();
        this.SlotPartItem_Soulder = new List<PartsItem>();
        this.SlotPartItem_Pants = new List<PartsItem>();
        this.SlotPartItem_WP = new List<PartsItem>();
        this.SlotPartItem_Necklare = new List<PartsItem>();
        this.SlotPartItem_Ring = new List<PartsItem>();
        this.SlotPartItem_Shield = new List<PartsItem>();
        this.SlotPartItem_Foot = new List<PartsItem>();
        this.SlotPartItem_Wing = new List<PartsItem>();
    }
}
