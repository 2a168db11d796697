/*
 * Holds a PVP fighter's stats in static fields and computes damage from them. Initilize should run
 * first. It loads attack, defense, hp level and player level from TPlayerPrefs, rolls attack
 * speed, critical damage and four skill levels in 1..5, and loads fTotalHealth. PlayerDef and
 * AtkEnemy fall back on fTotalHealth when their formula gives no positive damage.
 */
using UnityEngine;

public class PVPCharacterInfo
{
    public static float fAtkSpeed_100 = 1f;
    public static float fPvPAtk = 0f;
    public static float fPvPDef = 0f;

    public static float PvpHp = 100f;
    public static int PVPskill1_LandTremorLv = 1;
    public static int PVPskill2_WhirlWindLv = 1;
    public static int PVPskill3_SD_StunLv = 1;
    public static int PVPskill4_Roll = 1;
    public static int PVPPlayerLv = 1;

    public static float fCriticalDamage = 0f;

    public static void Initilize()
    {
        fPvPAtk = TPlayerPrefs.GetFloat("pvp_total_atk", 0);
        fPvPDef = TPlayerPrefs.GetFloat("pvp_total_def", 0);
        // Float Random.Range includes both ends, so attack speed is 1..1.5.
        fAtkSpeed_100 = UnityEngine.Random.Range(1f, 1.5f);
        fCriticalDamage = UnityEngine.Random.Range(0.1f, 1.0f);

        PvpHp = TPlayerPrefs.GetInt("pvp_hp_lv", 0);
        fPvpCurrentHP = PvpHp;
        g_fGetHealth();

        PVPskill1_LandTremorLv = UnityEngine.Random.Range(1, 6);
        PVPskill2_WhirlWindLv = UnityEngine.Random.Range(1, 6);
        PVPskill3_SD_StunLv = UnityEngine.Random.Range(1, 6);
        PVPskill4_Roll = UnityEngine.Random.Range(1, 6);
        PVPPlayerLv = TPlayerPrefs.GetInt("pvp_lv", 0);
    }

    /// <summary>
    /// Returns damage taken: half of the attack minus a tenth of defense times DefenceRatio. With
    /// fPvPDef 50, a ratio of 2 and an attack of 100, the result is (100 - 10) * 0.5 = 45.
    /// </summary>
    public static float PlayerDef(float InenemyAtakAblity = 1,bool InThisis_AI=false)
    {
        float myDamage = 0f;

        // (enemyAtk)-(MyDefense*DefenceRatio*0.1)->일정량 감소
        float valDef = InenemyAtakAblity;
        if (0f >= fPvPDef)
        {
            fPvPDef = TPlayerPrefs.GetFloat("pvp_total_def", 0);
        }

        float defRatio = fPvPDef * DHCharacterInfo.getDefenceRatio();

        myDamage = (valDef - defRatio * 0.1f) * 0.5f;
        // A non-positive result switches to getMidDefenceRatio, using a smaller defense factor
        // below level 20. The result is scaled by 0.65, then raised by 35% below level 20 or by
        // 10% from level 20.
        if (0f >= myDamage)
        {
            for(int i = 0; i < 6; i++)
            {
                defRatio = fPvPDef * DHCharacterInfo.getMidDefenceRatio();
                if (20f > PVPPlayerLv)
                    myDamage = (valDef - defRatio * 0.025f) * 0.65f; 
                else
                    myDamage = (valDef - defRatio * 0.1f) * 0.65f;
                if (0 < myDamage)
                {
                    break;
                }
            }
            if (20f > PVPPlayerLv)
                myDamage += myDamage*0.35f;
            else
                myDamage += myDamage * 0.1f;

            // As a last resort, damage is a share of fTotalHealth (W_TotalHealth, which Initilize
            // loads): 5..10% below level 20, 3..7% from level 20 on.
            if (0f >= myDamage)
            {
                if (20f > PVPPlayerLv)
                    myDamage = fTotalHealth * UnityEngine.Random.Range(0.05f, 0.1f);
                else
                    myDamage = fTotalHealth * UnityEngine.Random.Range(0.03f, 0.07f);
            }
        }
        
        return myDamage;
    }
    
    /// <summary>
    /// Returns damage dealt, scaled by attack speed. With an attack of 200, a ratio product of 100
    /// and a speed of 1.2, the result is (200 - 10) * 0.5 * 1.2 = 114.
    /// </summary>
    public static float AtkEnemy(float InEnemyDefAbility = 1)
    {
        float myDam = 1f;
        // MyAtk-(enemyDefense*DefenceRatio*0.1)->일정량 감소

        if (0f >= fPvPAtk)
        {
            fPvPAtk = TPlayerPrefs.GetFloat("pvp_total_atk", 0);
        }

        float defRatio = DHCharacterInfo.getDefenceRatio() * InEnemyDefAbility;

        myDam = (fPvPAtk - defRatio * 0.1f) * 0.5f;

        myDam = fAtkSpeed_100 * myDam;

        if (0f >= myDam)
        {
            myDam = 1f;
            myDam = fTotalHealth * 0.003f;
        }


        return myDam;
    }
    private float atk;

    /// <summary>
    /// Stays 0 until g_fGetHealth loads it, so both fallbacks return 0 before Initilize runs.
    /// </summary>
    private static float fTotalHealth;
    public static int g_fGetHealth()
    {
        fTotalHealth = TPlayerPrefs.GetFloat("W_TotalHealth", 0);
        return ((int)fTotalHealth);
    }
    public static float fPvpCurrentHP;
}
