using UnityEngine;

/// <summary>
/// Stats of one pet, summed from its Pet entry in DHGlobal.PetStoreSlot: the level-table base
/// values (BasicAtk, BasicDef, Pet_Health, BaseCritirate) plus what its four equipment slots add,
/// and the bonuses it gives the player. Pet scripts and the pet store copy these after a refresh.
/// </summary>
public static class DHPetInfo
{
    public static int PetLv = 1;

    public static int iAtk = 0;

    public static int iDef = 0;

    public static int iHealth = 0;

    public static float fCritical = 0f;

    public static float fAtkUpToPlayer = 0f;

    public static float fDefUpToPlayer = 0f;

    public static float fHpUpToPlayer = 0f;

    public static ePetProperty m_ePetProperty = ePetProperty.NONE;

    /// <summary>
    /// Refreshes the stats from the pet that joined the party (g_PetCurentIndex). Nothing changes
    /// while no pet has joined.
    /// </summary>
    public static void PetUpDateInfomation()
    {
        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin == false)
            return;
        int iIndex = SingltonBase<DHGlobal>.Instance.g_PetCurentIndex;
        if (iIndex < 0 || iIndex >= SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count)
            return;
        SetAbility(SingltonBase<DHGlobal>.Instance.PetStoreSlot[iIndex]);
    }

    /// <summary>
    /// Refreshes the stats from the pet whose order_Id is InPetID (g_CurrentSelectedPetID). An id
    /// with no pet leaves the previous values.
    /// </summary>
    public static void Pet_UpdateAbility(int InPetID)
    {
        foreach (Pet pet in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
        {
            if (pet.order_Id == InPetID)
            {
                SetAbility(pet);
                return;
            }
        }
    }

    static void SetAbility(Pet InPet)
    {
        PetLv = InPet.LV;
        m_ePetProperty = InPet.m_ePetProperty;
        // 기본 능력치 + 장착 아이템 (무기, 반지, 방패, 목걸이)
        iAtk = InPet.BasicAtk + InPet.ItemWP_Atk + InPet.ItemRing_Atk + InPet.ItemShield_Atk + InPet.ItemNecklare_Atk;
        iDef = InPet.BasicDef + InPet.ItemWP_Def + InPet.ItemRing_Def + InPet.ItemShield_Def + InPet.ItemNecklare_Def;
        iHealth = InPet.Pet_Health + InPet.Item_Ring_HP + InPet.Item_Neck_HP + InPet.Item_SD_HP;
        fCritical = InPet.BaseCritirate + InPet.Item_WP_Critical + InPet.Item_Ring_Critical + InPet.Item_Neck_Critical;
        // 플레이어에게 주는 능력치
        fAtkUpToPlayer = InPet.AtkUpToPlayer;
        fDefUpToPlayer = InPet.DefUpToPlayer;
        fHpUpToPlayer = InPet.HPUpToPlayer;
    }

    /// <summary>
    /// Damage an enemy attack deals to the pet: the attack less the pet's defence. Like
    /// DHCharacterInfo.fEnemyAtk, a negative result becomes 0.25.
    /// </summary>
    public static float fEnemyAtkPet(float InEnemyAtkAbility)
    {
        float fDamage = InEnemyAtkAbility - iDef;
        if (fDamage < 0) fDamage = 0.25f;
        return fDamage;
    }
}
