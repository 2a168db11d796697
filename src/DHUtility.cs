using UnityEngine;
using System;

/// <summary>
/// Static helpers for the battle and the inventory: nearest target search by tag, facing angles,
/// the boss raid game level, building an equipment item from its table row, and the stone check
/// of the special reinforce.
/// </summary>
public static class DHUtility
{
    /// <summary>
    /// Nearest active object with the tag within radius of InFrom (distance, not squared), or null.
    /// </summary>
    public static Transform FindNearestTarget(Transform InFrom, float radius, string InTag)
    {
        float fNearest = radius * radius;
        return FindNearest(InFrom, InTag, null, ref fNearest);
    }

    /// <summary>
    /// Nearest active object carrying either tag within radius of InFrom, or null.
    /// </summary>
    public static Transform FindNearestTargetMulti(Transform InFrom, float radius, string InTag1, string InTag2)
    {
        float fNearest = radius * radius;
        Transform target = FindNearest(InFrom, InTag1, null, ref fNearest);
        target = FindNearest(InFrom, InTag2, target, ref fNearest);
        return target;
    }

    static Transform FindNearest(Transform InFrom, string InTag, Transform InBest, ref float fNearestSqr)
    {
        Transform best = InBest;
        Vector3 position = InFrom.position;
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag(InTag))
        {
            if (obj.transform == InFrom)
                continue;
            float sqr = (obj.transform.position - position).sqrMagnitude;
            if (sqr <= fNearestSqr)
            {
                fNearestSqr = sqr;
                best = obj.transform;
            }
        }
        return best;
    }

    /// <summary>
    /// Turns InPlayer (yaw only) to face the nearest "enemy" within radius and returns that enemy,
    /// so the caller can move up to it; null and no turn when there is none.
    /// </summary>
    public static Transform TurnToEnemyAndMoveUp(Transform InPlayer, float radius)
    {
        Transform enemy = FindNearestTarget(InPlayer, radius, "enemy");
        if (enemy != null)
        {
            Vector3 direction = enemy.position - InPlayer.position;
            InPlayer.rotation = Quaternion.Euler(0, getAngle(0, 0, direction.x, direction.z), 0);
        }
        return enemy;
    }

    /// <summary>
    /// Angle in degrees of the vector from (x1, y1) to (x2, y2), measured from the +y axis toward
    /// +x. With a world direction passed as (x, z) it is the yaw that faces it.
    /// </summary>
    public static float getAngle(float x1, float y1, float x2, float y2)
    {
        return Mathf.Atan2(x2 - x1, y2 - y1) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// Game level of the chosen boss raid stage (BossRaidTable gamePlayLv); stages run 1 to 15.
    /// </summary>
    public static int GetBossLevel()
    {
        int iStage = SingltonBase<DHGlobal>.Instance.g_BossStageIndex;
        if (iStage <= 0)
            iStage = 1;
        if (iStage > 15)
            iStage = 15;
        return DHGlobal.s_ScriptCSVPool.BossRaidTable[iStage].gamePlayLv;
    }

    /// <summary>
    /// Builds a new, unreinforced item from row InItemLevel of the part's item table, the way
    /// DHGlobal.ResetPlayerSkillAndGears builds the starter gear: stats, grade, sprite name, price
    /// and limits from the row, and the display name from the name tables. A part with no table
    /// (potion, mana, stone) only gets its part and index. The two flags mark gacha/event and
    /// top-band items at the call sites; no value of the item depends on them.
    /// </summary>
    public static PartsItem OnCreateBasicPartsItem(int InItemLevel, eParts InPart, bool bSpecial = false, bool bBest = false)
    {
        PartsItem item = new PartsItem();
        item.InPart = InPart;
        item.Item_Index = InItemLevel;
        item.Item_StrongLv = 0;
        item.PowerUp = 0f;

        tagPartItemRow row;
        string strEndName;
        switch (InPart)
        {
            case eParts.HELMET:
                row = DHGlobal.s_ScriptCSVPool.ItemHelmet[InItemLevel];
                strEndName = DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].helmet;
                break;
            case eParts.SHOULDER:
                row = DHGlobal.s_ScriptCSVPool.ItemShoulder[InItemLevel];
                strEndName = DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shoulder;
                break;
            case eParts.ARMOR:
                row = DHGlobal.s_ScriptCSVPool.ItemPants[InItemLevel];
                strEndName = DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].armor;
                break;
            case eParts.SHIELD:
                row = DHGlobal.s_ScriptCSVPool.ItemShield[InItemLevel];
                strEndName = DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shield;
                break;
            case eParts.WEAPON:
                row = DHGlobal.s_ScriptCSVPool.ItemWP[InItemLevel];
                strEndName = DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].weapon;
                break;
            case eParts.NECKLARE:
                row = DHGlobal.s_ScriptCSVPool.ItemNecklare[InItemLevel];
                strEndName = DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].necklare;
                break;
            case eParts.RING:
                row = DHGlobal.s_ScriptCSVPool.ItemRing[InItemLevel];
                strEndName = DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].ring;
                break;
            case eParts.FOOT:
                row = DHGlobal.s_ScriptCSVPool.ItemFootInfo[InItemLevel];
                strEndName = DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].foot;
                break;
            case eParts.WING:
                row = DHGlobal.s_ScriptCSVPool.ItemWingInfo[InItemLevel];
                strEndName = null;
                break;
            default:
                return item;
        }

        item.item_Grade = (eItemClass)Enum.Parse(typeof(eItemClass), row.strGrade);
        item.Item_Name = row.strUIName;
        item.Item_NormalName = row.strNormalName;
        item.iNeedExp = row.iNeedExp;
        item.fAtkSpeed = row.fAtk_Speed;
        item.Item_Atk = row.fAtk;
        item.Item_Def = row.fDef;
        item.Item_AddHP = row.fAddHP;
        item.Item_CritiRatio = row.fCriti_Rate;
        item.Item_CriDamageRatio = row.fCriti_Demage_Ratio;
        item.Price = row.iPrice;
        item.fRecoveryHp = row.fGetBackHP;
        item.iEquipLimitLV = row.iEquip_LimitLv;
        item.iZone = row.iZone;
        item.fMoveSpeed = row.fMoveSpeed;

        if (InPart == eParts.WING)
        {
            item.Item_Name_Content = DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[InItemLevel].strContentName;
        }
        else
        {
            // The name table can be shorter than the item tables; rows past its end take row 1.
            int iNameIndex = InItemLevel < DHGlobal.s_ScriptCSVPool.ItemNameInfo.Info_Row ? InItemLevel : 1;
            item.Item_Name_Content = DHGlobal.s_ScriptCSVPool.ItemNameInfo[iNameIndex].strContentName + strEndName;
        }
        return item;
    }

    /// <summary>
    /// True when the stones held ("mystone") cover the special reinforce of an item of that level
    /// and grade (ReInfoceLevelInfo, see DHReInforce.GetReInforceNeedGreenStone).
    /// </summary>
    public static bool OnStoneIsEnough(int InLevel, eItemClass InClass)
    {
        return TPlayerPrefs.GetInt("mystone", 0) >= DHReInforce.GetReInforceNeedGreenStone(InClass, InLevel);
    }
}
