/*
 * Computes damage dealt and taken as attack minus defense. When that difference falls below the
 * allowed range, a small fraction of health is used instead.
 */
using UnityEngine;

public class DHSoliderInfo {
    //전투용 / 일반용 여전사 공격력 (크립 용)
    public static float fGetSoliderAtk(float SolderOriginAtk, float EnemyDef, float fEnemyHelth, bool bEnemy)
    {
        // Example: attack 50 against defense 80 with health 10000 gives 30 when bEnemy is true and
        // 3 when it is false.
        float fAtkPower = SolderOriginAtk - EnemyDef;
        if (fAtkPower <= 0.0f)
        {
            //크립
            if (bEnemy)
            {
               fAtkPower = fEnemyHelth * 0.003f;
            }
            //일반 유닛
            else
            {
               fAtkPower = fEnemyHelth * 0.0003f;
            }
        }
        return fAtkPower;
    }

    //전투용 / 일반용 여전사 방어력 (크립 용)
    public static float fGetSoliderDef(float SolderOriginDef, float EnemyAtk, float fSolderHealth, bool bEnemy)
    {
        float fDef = EnemyAtk - SolderOriginDef;
        // A difference of exactly zero stays 0, because only negative values take the health
        // fallback.
        if (fDef < 0.0f)
        {
            if (bEnemy)
            {
               fDef = fSolderHealth * 0.003f;
            }
            else
            {
                fDef = fSolderHealth * 0.0003f;
            }
        }
        return fDef;
    }
}
