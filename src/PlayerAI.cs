/*
 * Plain data holder for an AI player's name, photo key and combat stats. Each value comes from a
 * constructor argument that has a default.
 */
using UnityEngine;

public class PlayerAI
{
    public string strName;   // 이름
    public string strPhoto;  // 사진

    public float m_fHP;
    public float m_fDamage;
    public float m_fAromr;

    /// <summary>
    /// Omitted arguments fall back to the defaults, so new PlayerAI() gives HP 100, damage 25 and
    /// armor 15; the armor argument is stored in m_fAromr.
    /// </summary>
    public PlayerAI(string InstrName = "Kevine", string InstrPhoto = "helmet_3", float InfHP = 100, float InfDamage = 25, float InfArmor = 15)
    {
        strName = InstrName;
        strPhoto = InstrPhoto;
        m_fHP = InfHP;
        m_fDamage = InfDamage;
        m_fAromr = InfArmor;
    }
}
