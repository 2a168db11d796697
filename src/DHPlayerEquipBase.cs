/*
 * Base component for placing equipment models on a character. It holds attachment transforms, body
 * materials and the objects currently placed, and declares virtual hooks for changing or removing
 * parts. Unity's Start calls Initialize, so subclasses put their setup in that override; every
 * hook here is empty until a subclass overrides it.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHPlayerEquipBase : MonoBehaviour
{
    public SUB_PLAYER_TYPE ePlayer = SUB_PLAYER_TYPE.WARRIOR;
    public bool thisIsClone = false;
    public Transform m_Helmet;
    public Transform m_Shoulder_Right;
    public Transform m_Shoulder_Left;
    public Transform m_Armor;
    public Transform m_WPGroup_Right;
    public Transform m_WPGroup_Left;
    public Transform m_Shield;
    public Transform m_Wing_Center;
    public Material m_Body;
    public Material m_BodyPants;
    public Material m_Foot;
    protected GameObject m_CurrentHelmet;
    protected GameObject m_CurrentShoulder_Right;
    protected GameObject m_CurrentShoulder_Left;
    protected GameObject m_CurrentArmor;
    protected GameObject m_CurrentWPGroup_Right;
    protected GameObject m_CurrentWPGroup_Left;
    protected GameObject m_CurrentShield;
    protected GameObject m_CurrentWing_Center;
    protected bool m_WingWorking = false;
    // Use this for initialization

    void Start()
    {
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
    }

    virtual public void Initialize()
    {
    }

    /// <summary>
    /// Both defaults apply when a subclass passes only the part, as DHPetEquipment does.
    /// </summary>
    virtual public void removeCurrentEqument(eParts IneParts = eParts.WEAPON,
                                             int InPlayerType = 0)
    {
    }

    virtual public void OnChangeParts(eParts InPart,
                                      string strPartsName,
                                      string strNormalName,
                                      bool bInventory,
                                      int IniGrade,
                                      int IniZone,
                                      int player_type)
    {
    }

    /// <summary>
    /// Separate empty hooks for the warrior and for other players take the same parameters as
    /// OnChangeParts, so an override can split the work by character.
    /// </summary>
    virtual public void OnChange_Warrior_Parts(eParts InPart,
                                      string strPartsName,
                                      string strNormalName,
                                      bool bInventory,
                                      int IniGrade,
                                      int IniZone,
                                      int player_type)
    {
    }

    virtual public void OnChange_OtherPlayers_Parts(eParts InPart,
                                      string strPartsName,
                                      string strNormalName,
                                      bool bInventory,
                                      int IniGrade,
                                      int IniZone,
                                      int player_type)
    {
    }

    virtual public void OnProTrailshort(bool bOn)
    {
    }

    
    /// <summary>
    /// Returns true for the PvP, explore and time-attack lobbies, the rank view and the inventory,
    /// and false for every other mode, including any mode later added to eGameMode. Subclasses can
    /// override it to change this set.
    /// </summary>
    protected virtual bool GetCheckState(eGameMode InMode)
    {
        if (InMode == eGameMode.PVP_LOBBY)
        {
            return true;
        }
        else if (InMode == eGameMode.EXPLORE_LOBBY)
        {
            return true;
        }
        else if (InMode == eGameMode.TIME_ATTACK_LOBBY)
        {
            return true;
        }
        else if (InMode == eGameMode.VIEW_RANK)
        {
            return true;
        }
        else if (InMode == eGameMode.INVENTORY)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
