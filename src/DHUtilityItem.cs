/*
 * Rolls random loot and records it for the current player. GetPercentGift decides whether a drop
 * happens, and ItemOnly_WP_SD_RING_NECK and GetEquipItem pick an eParts kind while sharing one
 * last-roll field. The AddItemToPlayer overloads and TempAddItemToPlayer file the result into the
 * DHGlobal singleton's slot lists and fMountOfExpArr, or raise saved counters in TPlayerPrefs.
 * GetCurrentItemLevel builds an item level from the saved chapter and stage: GetChapterLevel gives
 * a base in steps of 100, and GetZoneItemNumber adds a random offset whose range depends on stage,
 * a saved counter and, after a clear, the saved score.
 */
using UnityEngine;

public class DHUtilityItem
{
    /// <summary>
    /// Last value drawn by either ItemOnly_WP_SD_RING_NECK or GetEquipItem. Both read and overwrite
    /// it, so a call to one changes the repeat check of the other. It starts at 0.
    /// </summary>
    static int prevnum = 0;

    /// <summary>
    /// Returns true when a drop should happen. The stage picks a percent chance passCount, and the
    /// draw succeeds when passCount exceeds a roll in 0..99. Stage 3 (50) wins on rolls 0..49, a
    /// 50% chance. Stages 7 and above, and negative stages, fall to 100 and always win. Whatever
    /// the roll, the result is false once g_ItemCount reaches 4.
    /// </summary>
    public static bool GetPercentGift(int InwayPointStage)
    {
        // 1 passcount
        int passCount = 0;
        switch (InwayPointStage)
        {
            case 0:
            case 1:
                passCount = 20;
                break;
            case 2:
                passCount = 40;
                break;
            case 3:
                passCount = 50;
                break;
            case 4:
                passCount = 65;
                break;
            case 5:
                passCount = 80;
                break;
            case 6:
                passCount = 90;
                break;
            default:
                passCount = 100;
                break;
        }
        // Integer Random.Range excludes its upper bound, so the roll is 0..99. It is drawn even
        // when the item-count cap below decides the result.
        int randNum = Random.Range(0, 100);

        if (SingltonBase<DHGlobal>.Instance.g_ItemCount >= 4)
        {
            return false;
        }
        else if (passCount > randNum)
        {
            return true;
        }
        return false;
    }

    // 4weapons
    public static eParts ItemOnly_WP_SD_RING_NECK()
    {
        // Picks one of four part kinds with equal odds, using quarters of a 0..99 roll.
        int nRand = Random.Range(0, 100);
        // A roll equal to the previous call's is redrawn once. The second draw is kept even if it
        // repeats, so repeats are less likely but still possible.
        if (prevnum == nRand)
        {
            nRand = Random.Range(0, 100);
        }
        prevnum = nRand;
        // Bands are 0..24 SHIELD, 25..49 WEAPON, 50..74 NECKLARE and 75..99 RING, each 25 values
        // wide.
        if (0 <= nRand && 25 > nRand)
        {
            return eParts.SHIELD;
        }
        else if (25 <= nRand && 50 > nRand)
        {
            return eParts.WEAPON;
        }
        else if (50 <= nRand && 75 > nRand)
        {
            return eParts.NECKLARE;
        }
        return eParts.RING;
    }
    
    /// <summary>
    /// Maps a roll in 0..MaxCount-1 to a part kind. With the default MaxCount of 10 the roll is
    /// 0..9. STONE (10) needs a MaxCount of at least 11, and MANA (11) needs at least 12. A roll
    /// with no case, such as 8, yields WEAPON, so by default WEAPON gets two of the ten values.
    /// </summary>
    public static eParts GetEquipItem(int InItemLevel = 1, int MaxCount = 10)
    {
        int nRand = UnityEngine.Random.Range(0, MaxCount);
        // Up to two redraws happen when the roll matches prevnum, and the third draw is kept as
        // is. prevnum may hold a 0..99 roll from ItemOnly_WP_SD_RING_NECK, which can also match
        // here.
        if (prevnum == nRand)
        {
            nRand =  Random.Range(0, MaxCount);
        }
        if (prevnum == nRand)
        {
            nRand = Random.Range(0, MaxCount);
        }
        prevnum = nRand;
        switch (nRand)
        {
            case 1:  return eParts.HELMET;
            case 2:  return eParts.SHOULDER;
            case 3:  return eParts.ARMOR;
            case 4:  return eParts.SHIELD;
            case 0:  return eParts.WEAPON;
            case 7:  return eParts.NECKLARE;
            case 6:  return eParts.RING;
            case 5:  return eParts.FOOT;
            case 9:  return eParts.POTION;
            case 11: return eParts.MANA;
            case 10: return eParts.STONE;
            default: return eParts.WEAPON;
        }
        
    }

    /// <summary>
    /// Files an already built item by its InPart. Equipment kinds are appended to the matching list
    /// in g_Aquired_SlotList; ARMOR goes into SlotPartItem_Pants and SHOULDER into
    /// SlotPartItem_Soulder. POTION, MANA and STONE are not stored as objects; each only adds one
    /// to its saved count. Kinds without a case are dropped. Nothing stops the same instance from
    /// being added twice.
    /// </summary>
    public static void AddItemToPlayer(PartsItem InPartsItem)
    {
        int player_num = (int)DHGlobal.g_CurrentPlayerIndex;

        {
            switch(InPartsItem.InPart)
            {
                case eParts.HELMET:
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(InPartsItem);
                    break;
                case eParts.SHOULDER:
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(InPartsItem);
                    break;
                case eParts.ARMOR:
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(InPartsItem);
                    break;
                case eParts.SHIELD:
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(InPartsItem);
                    break;
                case eParts.WEAPON:
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(InPartsItem);
                    break;
                case eParts.RING:
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Add(InPartsItem);
                    break;
                case eParts.NECKLARE:
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Add(InPartsItem);
                    break;
                case eParts.FOOT:
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(InPartsItem);
                    break;
                case eParts.WING:
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(InPartsItem);
                    break;
                case eParts.POTION:
                    {
                        // Reads the count, adds one and writes it back. A missing key counts as 0,
                        // so the first potion stores 1.
                        int potion = TPlayerPrefs.GetInt("h_potion", 0);
                        potion++;
                        TPlayerPrefs.SetInt("h_potion", potion);
                    } break;
                case eParts.MANA:
                    {
                        int potion = TPlayerPrefs.GetInt("m_potion", 0);
                        potion++;
                        TPlayerPrefs.SetInt("m_potion", potion);
                    } break;
                case eParts.STONE:
                    {
                        int potion = TPlayerPrefs.GetInt("mystone", 0);
                        potion++;
                        TPlayerPrefs.SetInt("mystone", potion);
                    } break;
            }
        }
    }

    /// <summary>
    /// Builds a basic item of the given kind and level through DHUtility.OnCreateBasicPartsItem and
    /// appends it only to fMountOfExpArr. The slot lists and the saved consumable counts are left
    /// untouched, unlike AddItemToPlayer(eParts, int). Every listed kind takes the same path, and a
    /// kind without a case creates nothing.
    /// </summary>
    public static void TempAddItemToPlayer(eParts Inpart, int InItemLevel)
    {
        PartsItem createItem = null;
        switch (Inpart)
        {
            case eParts.HELMET:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.HELMET);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
            case eParts.SHOULDER:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.SHOULDER);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
            case eParts.ARMOR:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.ARMOR);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
            case eParts.SHIELD:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.SHIELD);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
            case eParts.WEAPON:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.WEAPON);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
            case eParts.RING:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.RING);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
            case eParts.NECKLARE:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.NECKLARE);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
            case eParts.FOOT:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.FOOT);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
            case eParts.WING:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.WING);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
            case eParts.POTION:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.POTION);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
            case eParts.MANA:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.MANA);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
            case eParts.STONE:
                createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.STONE);
                SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                break;
        }
    }


    /// <summary>
    /// Creates a basic item and records it in two places. Equipment goes into its
    /// g_Aquired_SlotList list and into fMountOfExpArr as the same instance. POTION, MANA and STONE
    /// go into fMountOfExpArr and also raise their saved count by one. This combines
    /// TempAddItemToPlayer with the routing of AddItemToPlayer(PartsItem).
    /// </summary>
    public static void AddItemToPlayer(eParts Inpart, int InItemLevel)
    {
        int player_num = (int)DHGlobal.g_CurrentPlayerIndex;
        PartsItem createItem = null;
        {
            switch (Inpart)
            {
                case eParts.HELMET:
                    createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.HELMET);
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(createItem);
                    SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                    break;
                case eParts.SHOULDER:
                    createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.SHOULDER);
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(createItem);
                    SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                    break;
                case eParts.ARMOR:
                    createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.ARMOR);
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(createItem);
                    SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                    break;
                case eParts.SHIELD:
                    createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.SHIELD);
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(createItem);
                    SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                    break;
                case eParts.WEAPON:
                    createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.WEAPON);
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(createItem);
                    SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                    break;
                case eParts.RING:
                    createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.RING);
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Add(createItem);
                    SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                    break;
                case eParts.NECKLARE:
                    createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.NECKLARE);
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Add(createItem);
                    SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                    break;
                case eParts.FOOT:
                    createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.FOOT);
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(createItem);
                    SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                    break;
                case eParts.WING:
                    createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.WING);
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(createItem);
                    SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                    break;
                case eParts.POTION:
                    {
                        createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.POTION);
                        SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                        int potion = TPlayerPrefs.GetInt("h_potion", 0);                        
                        potion++;
                        TPlayerPrefs.SetInt("h_potion", potion);
                    }break;
                case eParts.MANA:
                    {
                        createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.MANA);
                        SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                        int potion = TPlayerPrefs.GetInt("m_potion", 0);
                        potion++;
                        TPlayerPrefs.SetInt("m_potion", potion);
                    }break;
                case eParts.STONE:
                    {
                        createItem = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.STONE);
                        SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(createItem);
                        int potion = TPlayerPrefs.GetInt("mystone", 0);
                        potion++;
                        TPlayerPrefs.SetInt("mystone", potion);
                    }break;
            }
        }
    }

    /// <summary>
    /// Returns a random level near InLv. Unity's integer Random.Range excludes its upper bound, so
    /// InLv 10 gives Range(5, 15), a value in 5..14. The result is never InLv+5.
    /// </summary>
    public static int GetItemRandge(int InLv)
    {
        int minLv = InLv - 5;

        // The lower bound is clamped to 1, so InLv 3 gives Range(1, 8), a value in 1..7.
        if (minLv <= 1)
        {
            minLv = 1;
        }

        int maxLv = InLv + 5;
        // When InLv+5 reaches 1000 the lower bound is raised to at least 1000 and the upper bound
        // is left alone, so the range stays near InLv.
        if (maxLv >= 1000)
        {
            // Example: InLv 995 makes maxLv 1000 and minLv 1000. Unity returns min when both
            // bounds are equal, so the result is exactly 1000.
            minLv = Mathf.Max(minLv, 1000);
        }

        int randLv = UnityEngine.Random.Range(minLv, maxLv);
        return randLv;
    }

    /// <summary>
    /// Maps a tier number to a display color. Tiers 0..5 get fixed colors; anything else, including
    /// negatives, gets white.
    /// </summary>
    public static Color GetLvColor(int InLv)
    {
        switch (InLv)
        {
            case 0:
                return Color.cyan;
            case 1:
                return Color.green;
            case 2:
                return Color.yellow;
            case 3:
                {
                    // Tier 3 uses a custom opaque color with red 0.97, green 0.67 and blue 0.29.
                    Color iceCold = new Color(0.97f, 0.67f, 0.29f, 1f);
                    return iceCold;
                }
            case 4:
                return Color.magenta;
            case 5:
                return Color.red;
            default:
                return Color.white;
        }
    }

    /// <summary>
    /// Rolls a level for a new item from the current character's saved progress. The base comes
    /// from GetChapterLevel, a multiple of 100, and the offset rnad comes from GetZoneItemNumber.
    /// Without StageClear, the offset range widens with the stage and, from stage 8, with the
    /// stage_cnt counter. With StageClear, it depends on the score saved for that chapter and
    /// stage. The method may write stage_cnt back to 0. Example: chapter 2 (base 100) at stage 3
    /// draws 1..34, giving 101..134.
    /// </summary>
    public static int GetCurrentItemLevel(bool StageClear = false)
    {
        int Chapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        int Stage = TPlayerPrefs.GetInt("cur_stag_normal", 0);
        // WARRIOR uses the plain keys. Every other character reads keys suffixed with an
        // underscore and its index, such as "cur_chap_normal_2" for index 2. Missing keys give
        // chapter 0 and stage 0.
        if (PLAYER.WARRIOR != DHGlobal.g_CurrentPlayerIndex)
        {
            Chapter = TPlayerPrefs.GetInt("cur_chap_normal" + "_" + (((int)DHGlobal.g_CurrentPlayerIndex)), 0);
            Stage = TPlayerPrefs.GetInt("cur_stag_normal" + "_" + (((int)DHGlobal.g_CurrentPlayerIndex)), 0);
        }
        int ItemLv = 0;
        // Starts at 1 and keeps that value when no branch below assigns it, for example a cleared
        // stage whose saved score is not 2, 3 or 4.
        int rnad = 1;
        ItemLv = GetChapterLevel(Chapter);
        if(false == StageClear)
        {
            // Runs three passes, each overwriting rnad, so only the last pass's value is used. Any
            // stage_cnt resets made by earlier passes remain saved.
            for(int i = 0; i < 3; i++)
            { 
               // Stages 0..7 draw from a fixed range that grows with the stage: stage 0 or 1 gives
               // 1..24, stage 4 gives 1..39, and stage 7 gives 1..59.
               switch (Stage)
               {
                   case 0:
                   case 1:
                       rnad = GetZoneItemNumber(1, 25);
                       break;
                   case 2:
                       rnad = GetZoneItemNumber(1, 30);
                       break;
                   case 3:
                       rnad = GetZoneItemNumber(1, 35);
                       break;
                   case 4:
                       rnad = GetZoneItemNumber(1, 40);
                       break;
                   case 5:
                       rnad = GetZoneItemNumber(1, 51);
                       break;
                   case 6:
                       rnad = GetZoneItemNumber(1, 55);
                       break;
                   case 7:
                       rnad = GetZoneItemNumber(1, 60);
                       break;
                   case 8:
                       {
                           // Stage 8: while stage_cnt is under 10, the draw is 1..50. At 10 or
                           // more it is 1..78, and any result of 76 or more resets the counter to
                           // 0. After that, the wider range is used again only once the counter is
                           // back at 10 or more. Non-WARRIOR characters use the suffixed counter
                           // key.
                           if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                           {
                               if (TPlayerPrefs.GetInt("stage_cnt", 0) < 10)
                               {
                                   rnad = GetZoneItemNumber(1, 51);
                               }
                               else
                               {
                                   rnad = GetZoneItemNumber(1, 79);
                                   if (rnad >= 76)
                                   {
                                       TPlayerPrefs.SetInt("stage_cnt", 0);
                                   }
                               }
                           }
                           else
                           {
                               if (TPlayerPrefs.GetInt("stage_cnt" + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) < 10)
                               {
                                   rnad = GetZoneItemNumber(1, 51);
                               }
                               else
                               {
                                   rnad = GetZoneItemNumber(1, 79);
                                   if (rnad >= 76)
                                   {
                                       TPlayerPrefs.SetInt("stage_cnt" + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                                   }
                               }
                           }
                           break;
                       }
                   case 9:
                       {
                           // Stage 9 follows stage 8, except that the wider range is 1..80.
                           if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                           {
                               if (TPlayerPrefs.GetInt("stage_cnt", 0) < 10)
                               {
                                   rnad = GetZoneItemNumber(1, 51);
                               }
                               else
                               {
                                   rnad = GetZoneItemNumber(1, 81);
                                   if (rnad >= 76)
                                   {
                                       TPlayerPrefs.SetInt("stage_cnt", 0);
                                   }
                               }
                           }
                           else
                           {
                               if (TPlayerPrefs.GetInt("stage_cnt" + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) < 10)
                               {
                                   rnad = GetZoneItemNumber(1, 51);
                               }
                               else
                               {
                                   rnad = GetZoneItemNumber(1, 81);
                                   if (rnad >= 76)
                                   {
                                       TPlayerPrefs.SetInt("stage_cnt" + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                                   }
                               }
                           }
                           break;
                       }
                   default:
                       {
                           // Stages 10 and above, and negative stages: the draw is 1..80 while
                           // stage_cnt is under 10 and 1..99 otherwise. In both cases a result of
                           // 76 or more resets the counter to 0.
                           if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                           {
                               if (TPlayerPrefs.GetInt("stage_cnt", 0) < 10)
                               {
                                   rnad = GetZoneItemNumber(1, 81);
                                   if (rnad >= 76)
                                       TPlayerPrefs.SetInt("stage_cnt", 0);
                               }
                               else
                               {
                                   rnad = GetZoneItemNumber(1, 100);
                                   if (rnad >= 76)
                                       TPlayerPrefs.SetInt("stage_cnt", 0);
                               }
                           }
                           else
                           {
                               if (TPlayerPrefs.GetInt("stage_cnt" + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) < 10)
                               {
                                   rnad = GetZoneItemNumber(1, 81);
                                   if (rnad >= 76)
                                       TPlayerPrefs.SetInt("stage_cnt" + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                               }
                               else
                               {
                                   rnad = GetZoneItemNumber(1, 100);
                                   if (rnad >= 76)
                                       TPlayerPrefs.SetInt("stage_cnt" + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                               }
                               // continue moves to the next pass. Nothing follows the switch in
                               // the loop body, so it acts like the break used in the WARRIOR
                               // path.
                               continue;
                           }
                           break;
                       }
               }
            }

               // Adjusts the last pass's value, for stages 6 to 9 only.
               switch(Stage)
               {
                   case 6:
                   case 7:
                       // Stage 6 draws 1..54 and stage 7 draws 1..59. A value of 51 or more is
                       // redrawn in 51..75, so these stages never yield more than 75.
                       if (rnad >= 51)
                           rnad = GetZoneItemNumber(51, 76);
                       break;
                   case 8:
                   case 9:
                       // For stages 8 and 9, a value of 76 or more is redrawn. If stage_cnt is
                       // under 10, the new value is 1..80, with a reset on 76 or more. Otherwise,
                       // the counter is reset first and the value is drawn from 76..99.
                       if (rnad >= 76)
                       {
                           if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
                           {
                               if (TPlayerPrefs.GetInt("stage_cnt", 0) < 10)
                               {
                                   rnad = GetZoneItemNumber(1, 81);
                                   if (rnad >= 76)
                                       TPlayerPrefs.SetInt("stage_cnt", 0);
                               }
                               else
                               {
                                   TPlayerPrefs.SetInt("stage_cnt", 0);
                                   rnad = GetZoneItemNumber(76, 100);
                               }
                           }
                           else
                           {
                               if (TPlayerPrefs.GetInt("stage_cnt" + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) < 10)
                               {
                                   rnad = GetZoneItemNumber(1, 81);
                                   if (rnad >= 76)
                                       TPlayerPrefs.SetInt("stage_cnt" + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                               }
                               else
                               {
                                   TPlayerPrefs.SetInt("stage_cnt" + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                                   rnad = GetZoneItemNumber(76, 100);
                               }
                           }
                       }
                       break;
               }
        }
        else
        {
            // After a clear, the saved score picks the offset range: 4 gives 35..99, 3 gives
            // 25..75, and 2 gives 20..50. The key joins the prefix, chapter, an underscore and the
            // stage, for example "curr_normal_score1_2" for chapter 1 stage 2. Non-WARRIOR
            // characters append an underscore and their index. Any other score, including a
            // missing key read as 0, leaves rnad at 1.
            if (PLAYER.WARRIOR == DHGlobal.g_CurrentPlayerIndex)
            {
                if (TPlayerPrefs.GetInt("curr_normal_score" + Chapter + "_" + Stage, 0) == 4)
                {
                    // Only the last of the three draws is kept.
                    for (int i = 0; i < 3; i++)
                    {
                        rnad = GetZoneItemNumber(35, 100);
                    }
                }
                else if (TPlayerPrefs.GetInt("curr_normal_score" + Chapter + "_" + Stage, 0) == 3)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        rnad = GetZoneItemNumber(25, 76);
                    }

                }
                else if (TPlayerPrefs.GetInt("curr_normal_score" + Chapter + "_" + Stage, 0) == 2)
                {
                    rnad = GetZoneItemNumber(20, 51);
                }
            }
            else
            {
                if (TPlayerPrefs.GetInt("curr_normal_score" + Chapter + "_" + Stage + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) == 4)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        rnad = GetZoneItemNumber(35, 100);
                    }
                }
                else if (TPlayerPrefs.GetInt("curr_normal_score" + Chapter + "_" + Stage + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) == 3)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        rnad = GetZoneItemNumber(25, 76);
                    }

                }
                else if (TPlayerPrefs.GetInt("curr_normal_score" + Chapter + "_" + Stage + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) == 2)
                {
                    rnad = GetZoneItemNumber(20, 51);
                }
            }
        }

        // Example: chapter 4 (base 300) cleared with score 3 and an offset roll of 40 returns 340.
        int RETURNvalue = rnad + ItemLv;
        return RETURNvalue;
    }
    /// <summary>
    /// Returns a uniform integer in min..max-1. Both bounds are scaled by 10, a value is drawn in
    /// min*10..max*10-1, and integer division by 10 scales it back, so each result covers ten raw
    /// values. For example, (1, 25) draws 10..249 and returns 1..24.
    /// </summary>
    static int GetZoneItemNumber(int min, int max)
    {
        int rnad = 0;
        min = min * 10;
        max = max * 10;
        // Five draws are made and only the last is kept; the earlier ones only advance Unity's
        // random state.
        for (int i = 0; i < 5; i++)
            rnad = Random.Range(min, max);
        rnad = rnad / 10;
        return rnad;
    }
    /// <summary>
    /// Converts a chapter number to a base item level. Chapters 0 and 1 give 0, and chapters 2..20
    /// give (chapter - 1) * 100, so chapter 5 gives 400 and chapter 20 gives 1900.
    /// </summary>
    public static int GetChapterLevel(int InChapterLevel)
    {
        int RETvlaue = 0;
        switch (InChapterLevel)
        {
            case 0:
            case 1:
                RETvlaue = 0;
                break;
            case 2:
                RETvlaue = 100;
                break;
            case 3:
                RETvlaue = 200;
                break;
            case 4:
                RETvlaue = 300;
                break;
            case 5:
                RETvlaue = 400;
                break;
            case 6:
                RETvlaue = 500;
                break;
            case 7:
                RETvlaue = 600;
                break;
            case 8:
                RETvlaue = 700;
                break;
            case 9:
                RETvlaue = 800;
                break;
            case 10:
                RETvlaue = 900;
                break;
            case 11:
                RETvlaue = 1000;
                break;
            case 12:
                RETvlaue = 1100;
                break;
            case 13:
                RETvlaue = 1200;
                break;
            case 14:
                RETvlaue = 1300;
                break;
            case 15:
                RETvlaue = 1400;
                break;
            case 16:
                RETvlaue = 1500;
                break;
            case 17:
                RETvlaue = 1600;
                break;
            case 18:
                RETvlaue = 1700;
                break;
            case 19:
                RETvlaue = 1800;
                break;
            case 20:
                RETvlaue = 1900;
                break;
            default:
                // Any other chapter, including negatives and 21 or more, gets a random base in
                // 1..1449 and logs an error instead of throwing.
                RETvlaue = Random.Range(1, 1450);
                Debug.LogError("this is error>>>>>>>>>");
                break;
        }

        return RETvlaue;
    }
}
