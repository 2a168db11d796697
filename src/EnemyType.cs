// enemigos que se pueden generar en los mapas
public enum EnemyType
{
    // mobs normales
    SKELETON_WARRIOR,
    SMALL_BOMB,
    GORDO,
    GOBLIN_WARRIOR02,
    SKELETON_ARCHER,
    UNDEADMAN,
    DEADMAN,
    GOAT,
    BAT,
    BAT_BLUE,
    BAT_BROWN, 
    BAT_WHITE,
    SPIDER,
    SPIDER_BLACK,
    SPIDER_RED,
    SPIDER_WHITE,
    SPIDER_PURPLE,
    INFERNAL_DOG,
    INFERNAL_DOG_GRAY,
    INFERNAL_DOG_RED,
    MASKER,
    /// <summary>
    /// The explicit 22 skips 21, so no member has the value 21, and the members after it count on
    /// from 22 up to SPOIL_FAT_HELL at 34.
    /// </summary>
    SPIDER_SCALE_CHANGE = 22,
    SKEL_SOLDER_DF,
    YETY_MONSTER_DF,
    SKELETON_WARRIOR2,
    MAN_ZI,
    SHEREN,
    SPOIL_FAT,
    GREEN_ZOMBIE,
    XIEZI,
    ZOMBIE_BLACK,
    MAN_ZI_HELL,
    SHEREN_HELL,
    SPOIL_FAT_HELL,


    // para los mid boss
    MIDDLE_BOSS_GORDO = 101,
    /// <summary>
    /// Each mid boss counts on by one from the explicit 101, ending with MIDDLE_ABETH at 119.
    /// </summary>
    MIDDLE_BOSS_SKELETON,
    MIDDLE_BOSS_DEADMAN,
    MIDDLE_BOSS_GOAT,
    MIDDLE_BOSS_BAT,
    MIDDLE_MASKER,
    MIDDLE_NATURAL,      
    MIDDEL_CYCLOPS,
    MIDDLE_REPTIL,
    MIDDLE_REPTIL2,
    MIDDLE_HELL_DOG,
    MIDDLE_MAGMA_GREEN,
    MIDDLE_MAGMA_BIG_RED,
    MIDDLE_SHEREN,
    MIDDLE_TWOHEAD_GREEN,
    MIDDLE_TWOHEAD_RED,
    MIDDLE_SPOIL_FAT,
    MIDDLE_XIEZI,
    MIDDLE_ABETH,
    

    // para los boss
    CHAMP_BOSS_DEADMAN = 200,
    /// <summary>
    /// Bosses take 200 to 204, and final bosses take 400 and 401.
    /// </summary>
    CHAMP_BOSS_BUTCHER,
    CHAMP_BOSS_BIG_BAT,
    CHAMP_BOSS_ARACHNID,
    CHAMP_BOSS_WIRINOM,

    // para boos final
    FINALCHAMP_BOSS01 = 400,
    FINAL_CHAMP_BOSS02,

    DF_YETY_MONSTER = 501,
    DF_SKELETON_SOLDIER,
    /// <summary>
    /// Max is 503, and SKELETON after it is 504, so Max is not the largest value.
    /// </summary>
    Max,
    SKELETON
}
