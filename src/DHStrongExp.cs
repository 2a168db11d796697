using UnityEngine;

/// <summary>
/// Experience an equipment part needs to pass a reinforce level, read from CSVStrongTable
/// (StrongLevelTable), which holds one "fEnd" column per part. Its rows are laid out like
/// StrongLevelUpTable in DHReInforce.GetStrongValue: level 0 reads the first row of the grade's
/// block, the C block starts at row 1 and B, A and S start 5, 10 and 15 rows further on.
/// </summary>
public static class DHStrongExp
{
    public static float GetStringNeedExp(int InLv, eParts InParts, eItemClass InClass)
    {
        int Lv = InLv + 1;
        if (Lv < 1)
            Lv = 1;
        if (Lv > 5)
            Lv = 5;

        switch (InClass)
        {
            case eItemClass.S:
                Lv += 15;
                break;
            case eItemClass.A:
                Lv += 10;
                break;
            case eItemClass.B:
                Lv += 5;
                break;
        }

        tagStrongRow row = DHGlobal.s_ScriptCSVPool.StrongLevelTable[Lv];
        switch (InParts)
        {
            case eParts.HELMET:
                return row.HM_fEnd;
            case eParts.ARMOR:
                return row.Body_fEnd;
            case eParts.SHOULDER:
                return row.SH_fEnd;
            case eParts.SHIELD:
                return row.Shield_fEnd;
            case eParts.FOOT:
                return row.Foot_fEnd;
            case eParts.WING:
                return row.Wing_fEnd;
        }
        // Weapons and the parts with no column of their own (ring, necklace) use the weapon column.
        return row.WP_fEnd;
    }
}
