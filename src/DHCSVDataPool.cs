/*
 * Holds one instance of each CSV-backed table and exposes each through a read-only property.
 * Nothing loads at construction: every field stays null until LoadCSV constructs the tables one
 * after another. Each of those constructors reads its resource synchronously, and LoadCSV ends by
 * calling UpdateLanguage to build the name tables. UpdateLanguage can run again later to swap in
 * freshly constructed name tables, while every other table keeps the instance LoadCSV created.
 * Callers must call LoadCSV before reading any property, and should re-read a name-table property
 * after UpdateLanguage rather than hold an older reference.
 */
using UnityEngine;

public class DHCSVDataPool
{
	/// <summary>
	/// The three soldier tables are constructed near the end of LoadCSV, after the older game
	/// tables.
	/// </summary>
	private CSVSolidersInfo										m_SolidersInfo;
	private CSVSoldierRowInfo									m_SoldierRowInfo;
	private CSVGeneralInfo										m_GeneralInfo;

    private CSVLoadSceneTable                                   m_CSVLoadSceneTable;

	/// <summary>
	/// The =null initialisers restate the default. These fields, like the ones without an
	/// initialiser, are null until LoadCSV or UpdateLanguage assigns them.
	/// </summary>
	private CSVAnimationTable									m_AnimationTable=null;
	private CSVMonsterTable     								m_MonsterTable=null;
	private CSVClientNameTable	                                m_ClientNameTable=null;

    private CSV_WarriorInfoTable                                m_WarriorInfoTable;
    private CSVSwordTable                                       m_SwordTable;
    private CSVSkillActiveTable                                 m_SkillActiveTable;
    private CSVSkillPassiveTable                                m_SkillPassiveTable;
    private CSVBossRaidTable                                    m_BossRaidTable;
    private CSVPet_BearInfo                                     m_BearInfo;
    private CSVPet_FoxInfoTable                                 m_FoxInfo;
    private CSVPet_WolfInfoTable                                m_WolfInfo;
    private CSVRewardTable                                      m_RewardTable;
    private CSV_ArcherInfoTB                                    m_ArcherInfoTB;
    private CSVPetAnimationTable                                m_PetAnimationTable;
    private CSVCountryCodeTb                                    m_CountryCodeTb;
    private CSVEnemyAnimationTable                              m_EnemyAnimationTable;
    private CSVDungeonLevelTable                                m_CSVDungeonLevelTable=null;
    private CSVMiddleBossTable                                  m_CSVMiddleBossTable;
    private CSVChampBossTable                                   m_CSVChampBossTable;
    private CSVBigBossTable                                     m_CSVBigBossTable;
    private CSVTimeAtkInfoTable                                 m_CSVTimeAtkInfoTable;
    private CSVItemHelmetInfo                                   m_CSVItemHelmet;
    private CSVItemShoulderInfo                                 m_CSVItemShoulder;
    private CSVItemWPInfo                                       m_CSVItemWP;
    private CSVPVPPlayerTable                                   m_CSVPVPPlayerTable;
    private CSVItemPantsInfo                                    m_CSVItemPants;
    private CSVItemNecklareInfo                                 m_CSVItemNecklare;
    private CSVItemRingInfo                                     m_CSVItemRing;
    private CSVItemShieldInfo                                   m_CSVItemShield;
    private CSVItemFootInfo                                     m_CSVItemFootInfo;
    private CSVReInfoceLevelInfo                                m_ReInfoceLevelInfo;
    private CSVButtonPosition                                   m_ButtonPosition;
    private CSVSoundTableInfo                                   m_SoundTableInfo;
    /// <summary>
    /// Both strength tables are created in LoadCSV, with the sound table constructed between them.
    /// </summary>
    private CSVStrongLevelTable                                 m_StrongLevelTable;
    private CSVStrongLevelUpTable								m_StrongLevelUpTable;

    private CSVPetExpTable                                      m_PetExpTable;
    private CSVMissionTables                                    m_MissionTable;

    /// <summary>
    /// The three pet list tables are constructed together in LoadCSV, ahead of the bear, wolf and
    /// fox level tables.
    /// </summary>
    private CSVPetListTB_Hp_Info                                m_PetListTB_Hp_Info;
    private CSVPetListTB_Def_Info                               m_PetListTB_Def_Info;
    private CSVPetListTB_Atk_Info                               m_PetListTB_Atk_Info;

    private CSVExploreLVInfoTable                               m_CSVExploreLVInfoTable=null;
    private CSVItemWingNameInfo                                 m_ItemWingNameInfo=null;
    private CSVItemWingInfo                                     m_ItemWingInfo;
    private CSVPVPPlayerTable                                   m_PVPPlayerTable;
    /// <summary>
    /// m_ItemWingNameInfo above, these two item name fields and the three pet name fields below are
    /// the only ones UpdateLanguage replaces. m_ItemWingInfo and m_PVPPlayerTable are set once by
    /// LoadCSV.
    /// </summary>
    private CSVItemNameInfo                                     m_ItemUnityNameInfo=null;
    private CSVItemUniteNameInfo                                m_ItemNameEndPoint=null;
    private CSVPetNameHpTable                                   m_PetNameHpTable=null;
    private CSVPetNameDefTable                                  m_PetNameDefTable=null;
    private CSVPetNamAtkTable                                   m_PetNamAtkTable=null;
    private CSVSoldierAnimationTable                            m_SoldierAnimationTable;

    /// <summary>
    /// The enemy and player top tables are created right after the soldier tables in LoadCSV.
    /// </summary>
    private CSVEnemyTopTable                                    m_EnemyTopTable=null;
    private CSVPlayerTopTable                                   m_PlayerTopTable=null;
    private CSVItemBowInfo                                      m_CSVItembowTable;
    private CSVSkillAct_FemaleArcher_TB                         m_CSVSkillAct_FemaleArcher;
    private CSVSkillPsv_FemaleArcher_TB                         m_CSVSkillPsv_FemaleArcher;

    public CSVSkillAct_FemaleArcher_TB SkillAct_FemaleArcherTB
    {
        // Like every property here, this returns the field as it stands, with no lazy load, so it
        // yields null before LoadCSV.
        get { return m_CSVSkillAct_FemaleArcher; }
    }
    public CSVSkillPsv_FemaleArcher_TB SkillPsv_FemaleArcherTB
    {
        get { return m_CSVSkillPsv_FemaleArcher; }
    }
    public  CSV_ArcherInfoTB Female_ArcherInfoTable 
    {
        get { return m_ArcherInfoTB; } 
    }

    public CSVEnemyTopTable EnemyTopTable
    {
        get
        {
            // Null until LoadCSV reaches m_EnemyTopTable, and it stays null if an earlier
            // constructor in LoadCSV throws.
            return m_EnemyTopTable;
        }
    }
    public CSVPlayerTopTable PlayerTopTable
    {
        get
        {
            return m_PlayerTopTable;
        }
    }
    public CSVSolidersInfo SolidersInfo
    {
        get { return m_SolidersInfo; }
    }
    public CSVSoldierRowInfo SoldierRowInfo
    {
        get { return m_SoldierRowInfo; }
    }
    public CSVGeneralInfo GeneralInfo
    {
        get { return m_GeneralInfo; }
    }
    public CSVSoldierAnimationTable SoldierAnimationTable
    {
        get { return m_SoldierAnimationTable; }
    }
    public CSVPetNameHpTable PetNameHpTable
    {
        // The three pet name properties return whatever UpdateLanguage last built, so a reference
        // kept across an UpdateLanguage call points at the old table.
        get { return m_PetNameHpTable; }
    }
    public CSVPetNameDefTable PetNameDefTable
    {
        get { return m_PetNameDefTable; }
    }
    public CSVPetNamAtkTable PetNamAtkTable
    {
        get { return m_PetNamAtkTable; }
    }
    public CSVItemWingInfo ItemWingInfo
    {
        get { return m_ItemWingInfo; }
    }
    public CSVItemWingNameInfo ItemWingNameInfo
    {
        get { return m_ItemWingNameInfo; }
    }
    /// <summary>
    /// 各装备名称存提取CSV属性
    /// </summary>
    public CSVItemNameInfo ItemNameInfo
    {
        // Returns the CSVItemNameInfo held in m_ItemUnityNameInfo, while ItemNameEndPoint below
        // returns the CSVItemUniteNameInfo in m_ItemNameEndPoint. The field names and type names
        // cross over.
        get { return m_ItemUnityNameInfo; }
    }
    public CSVItemUniteNameInfo ItemNameEndPoint
    {
        // Rebuilt by each UpdateLanguage call, so read it through this property after a language
        // change.
        get { return m_ItemNameEndPoint; }
    }
    public CSVCountryCodeTb CountryCodeTb
    {
        get { return m_CountryCodeTb; }
    }
    public CSVRewardTable RewardTable
    {
        get { return m_RewardTable; }
    }
    public CSVPetExpTable PetExpTable
    {
        get { return m_PetExpTable; }
    }
    public CSVMissionTables MissionTables
    {
        get { return m_MissionTable; }
    }
    /// <summary>
    /// 加载页面背景图CSV属性
    /// </summary>
    public CSVLoadSceneTable LoadSceneTable
    {
        get { return m_CSVLoadSceneTable; }
    }
    public CSVStrongLevelUpTable StrongLevelUpTable
    {
        get { return m_StrongLevelUpTable; }
    }
    public CSVStrongLevelTable StrongLevelTable
    {
        get { return m_StrongLevelTable; }
    }
    public CSVSoundTableInfo SoundTableInfo
    {
        get { return m_SoundTableInfo; }
    }
    /// <summary>
    /// 游戏内按钮位置的配置
    /// </summary>
    public CSVButtonPosition ButtonPosition
    {
        get { return m_ButtonPosition; }
    }
    public CSVReInfoceLevelInfo ReInfoceLevelInfo
    {
        get { return m_ReInfoceLevelInfo; }
    }
    public CSVBossRaidTable BossRaidTable
    {
        get { return m_BossRaidTable; }
    }
    public CSVPet_BearInfo PetHp_Level_TB
    {
        // The pet level tables are exposed under stat names: PetHp_Level_TB returns the bear
        // table, PetAtk_Level_TB the wolf table and PetDef_Level_TB the fox table.
        get { return m_BearInfo; }
    }
    public CSVPet_WolfInfoTable PetAtk_Level_TB
    {
        get { return m_WolfInfo; }
    }
    public CSVPet_FoxInfoTable PetDef_Level_TB
    {
        get { return m_FoxInfo; }
    }
    public CSVPetListTB_Hp_Info PetTypeTB_Hp_Info
    {
        get { return m_PetListTB_Hp_Info; }
    }
    public CSVPetListTB_Def_Info PetTypeTB_Def_Info
    {
        get { return m_PetListTB_Def_Info; }
    }
    public CSVPetListTB_Atk_Info PetTypeTB_Atk_Info
    {
        get { return m_PetListTB_Atk_Info; }
    }
    public CSVMiddleBossTable MiddleBossTable
    {
        get { return m_CSVMiddleBossTable; }
    }
    public CSVChampBossTable ChampBossTable
    {
        get { return m_CSVChampBossTable; }
    }
    public CSVBigBossTable BigBossTable
    {
        get { return m_CSVBigBossTable; }
    }
    public CSVDungeonLevelTable DungeonLevelTable
    {
        // Null before LoadCSV despite the explicit initialiser on the field.
        get { return m_CSVDungeonLevelTable; }
    }
    public CSVEnemyAnimationTable EnemyAnimationTable
    {
        get { return m_EnemyAnimationTable; }
    }
    public CSVPetAnimationTable PetAnimatoinTable
    {
        get { return m_PetAnimationTable; }
    }
    public CSVSkillActiveTable SkillActiveTable
    {
        get { return m_SkillActiveTable; }
    }
    public CSVSkillPassiveTable SkillPassiveTable
    {
        get { return m_SkillPassiveTable; }
    }
    public CSVSwordTable SwordTable
    {
        get { return m_SwordTable; }
    }
	public CSVAnimationTable PlayerAnimInfo
	{
		get { return m_AnimationTable; }
	}
	public CSVMonsterTable MonsterTable
	{
	    get { return m_MonsterTable; }
	}
	public CSVClientNameTable ClientNameTable
	{
		get { return m_ClientNameTable; }
	}
    public CSV_WarriorInfoTable WarriorInfoTable
    {
        get { return m_WarriorInfoTable; }
    }
    public CSVExploreLVInfoTable ExploreLVInfoTable
    {
        get { return m_CSVExploreLVInfoTable; }
    }
    public CSVTimeAtkInfoTable TimeAtkInfoTable
    {
        get { return m_CSVTimeAtkInfoTable; }
    }
    public CSVItemHelmetInfo ItemHelmet
    {
        get { return m_CSVItemHelmet; }
    }
    public CSVItemShoulderInfo ItemShoulder
    {
        get { return m_CSVItemShoulder; }
    }
    public CSVPVPPlayerTable PVPPlayerTable
    {
        // Returns m_PVPPlayerTable, the field LoadCSV assigns.
        get { return m_PVPPlayerTable; }
    }
    public CSVItemWPInfo ItemWP
    {
        get { return m_CSVItemWP; }
    }
    public CSVItemPantsInfo ItemPants
    {
        get { return m_CSVItemPants; }
    }
    public CSVItemNecklareInfo ItemNecklare
    {
        get { return m_CSVItemNecklare; }
    }
    public CSVItemRingInfo ItemRing
    {
        get { return m_CSVItemRing; }
    }
    public CSVItemShieldInfo ItemShield
    {
        get { return m_CSVItemShield; }
    }
    public CSVItemFootInfo ItemFootInfo
    {
        get { return m_CSVItemFootInfo; }
    }
    public CSVItemBowInfo ItemBowInfo
    {
        get { return m_CSVItembowTable; }
    }
	public void 	LoadCSV()
	{
        // Constructors run in this order, and each reads its resource before the next starts. If
        // one throws, LoadCSV stops there and every later field stays null. For example, a missing
        // "CSV/CSVSwordTableInfo" asset makes CSVSwordTable's constructor throw on the null
        // TextAsset, leaving m_SwordTable and everything from m_SkillActiveTable onward null.
        m_CSVExploreLVInfoTable = new CSVExploreLVInfoTable();
		m_CSVLoadSceneTable = new CSVLoadSceneTable();
        m_ButtonPosition = new CSVButtonPosition();
        m_AnimationTable = new CSVAnimationTable();
        m_SwordTable = new CSVSwordTable();
        m_SkillActiveTable = new CSVSkillActiveTable();
        m_SkillPassiveTable = new CSVSkillPassiveTable();
        m_PetListTB_Hp_Info = new CSVPetListTB_Hp_Info();
        m_PetListTB_Def_Info = new CSVPetListTB_Def_Info();
        m_PetListTB_Atk_Info = new CSVPetListTB_Atk_Info();
        m_BearInfo = new CSVPet_BearInfo();
        m_WolfInfo = new CSVPet_WolfInfoTable();
        m_FoxInfo = new CSVPet_FoxInfoTable();
        m_PetAnimationTable = new CSVPetAnimationTable();
        m_EnemyAnimationTable = new CSVEnemyAnimationTable();
        m_CSVMiddleBossTable = new CSVMiddleBossTable();
        m_CSVChampBossTable = new CSVChampBossTable();
        m_CSVBigBossTable = new CSVBigBossTable();
        m_CSVDungeonLevelTable = new CSVDungeonLevelTable();
        // The time attack table reads only its own resource, so its position among these calls
        // carries no data dependency on the tables around it.
        m_CSVTimeAtkInfoTable=new CSVTimeAtkInfoTable();
        m_CSVItemRing = new CSVItemRingInfo();
        m_CSVItemPants = new CSVItemPantsInfo();
        m_CSVItemWP = new CSVItemWPInfo();
        m_PVPPlayerTable = new CSVPVPPlayerTable();
        m_CSVItemShoulder = new CSVItemShoulderInfo();
        m_CSVItemHelmet = new CSVItemHelmetInfo();
        m_CSVItemNecklare = new CSVItemNecklareInfo();
        m_CSVItemShield = new CSVItemShieldInfo();
        m_CSVItemFootInfo = new CSVItemFootInfo();
        m_CSVItembowTable = new CSVItemBowInfo();
        m_ReInfoceLevelInfo = new CSVReInfoceLevelInfo();
		// The two strength tables and the sound table each load independently; the order among
		// these three lines only decides which ones get assigned if one of them throws.
		m_StrongLevelUpTable = new CSVStrongLevelUpTable ();
        m_SoundTableInfo = new CSVSoundTableInfo();
        m_StrongLevelTable = new CSVStrongLevelTable();
        m_MissionTable = new CSVMissionTables();
        m_MonsterTable = new CSVMonsterTable();

        m_PetExpTable=new CSVPetExpTable();
        m_ClientNameTable = new CSVClientNameTable();
        m_BossRaidTable = new CSVBossRaidTable();
        m_RewardTable = new CSVRewardTable();
        // The warrior table here and m_ArcherInfoTB below come from separate resources but share
        // the tagPlayerRow layout.
        m_WarriorInfoTable = new CSV_WarriorInfoTable();
        m_CountryCodeTb=new CSVCountryCodeTb();
        m_ItemWingInfo = new CSVItemWingInfo();
        m_SoldierAnimationTable = new CSVSoldierAnimationTable();

        // New Soldier CSV
        m_SolidersInfo = new CSVSolidersInfo();
		// The soldier, general and top tables follow in sequence, so a failure in the soldier
		// tables also leaves the top tables, the archer table and both female archer skill tables
		// null.
		m_SoldierRowInfo = new CSVSoldierRowInfo();
		m_GeneralInfo = new CSVGeneralInfo();
        m_EnemyTopTable = new CSVEnemyTopTable();
        m_PlayerTopTable = new CSVPlayerTopTable();
        m_ArcherInfoTB = new CSV_ArcherInfoTB();
        m_CSVSkillAct_FemaleArcher = new CSVSkillAct_FemaleArcher_TB();
        m_CSVSkillPsv_FemaleArcher = new CSVSkillPsv_FemaleArcher_TB();

        // Called last so the name tables are also built during the initial load. Calling LoadCSV
        // again rebuilds every table, the name tables included.
        UpdateLanguage();
	}
    /// <summary>
    /// 游戏语言性更新
    /// </summary>
    public void UpdateLanguage()
    {
        // Because these fields are cleared first, a throw in a constructor below leaves the
        // cleared fields that were not yet reassigned null instead of holding their previous
        // instance. For example, a throw in CSVPetNameDefTable's constructor leaves
        // m_PetNameHpTable new, m_PetNameDefTable, m_PetNamAtkTable, m_ItemWingNameInfo and
        // m_ItemUnityNameInfo null, and m_ItemNameEndPoint on its old instance.
        m_PetNameHpTable = null;
        m_PetNameDefTable = null;
        m_PetNamAtkTable = null;
        m_ItemWingNameInfo = null;
        m_ItemUnityNameInfo = null;

        // Each assignment replaces the field's reference. Code that saved a table from an earlier
        // call still holds the old object, and only later reads through the properties see the new
        // ones.
        m_PetNameHpTable = new CSVPetNameHpTable();
        m_PetNameDefTable = new CSVPetNameDefTable();
        m_PetNamAtkTable = new CSVPetNamAtkTable();
        
        m_ItemWingNameInfo = new CSVItemWingNameInfo();
        // m_ItemNameEndPoint is not cleared above; it is simply overwritten here, so it keeps its
        // previous instance if an earlier constructor in this method throws.
        m_ItemNameEndPoint = new CSVItemUniteNameInfo();
        m_ItemUnityNameInfo = new CSVItemNameInfo();
    }
}
