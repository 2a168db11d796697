/*
 * Reads and writes the upgrade state of each piece of equipment: its grade, its strengthen level,
 * its accumulated experience and a float value. It also turns grades into costs, stat bonuses,
 * sprite names and colours. Getters and setters branch the same way, first on the active player,
 * then on the part, then on bAttachedEqup. The key strings and slot lists chosen in those branches
 * have to match across GetEquipmentClass, GetEquipmentLevel, SetEquipmentClassUp,
 * SetEquipmentLevel and SetNeedExpUpdate, or one item's state ends up split across two entries.
 * Costs and bonuses come from tables in DHGlobal.s_ScriptCSVPool, read at offsets built from the
 * level and grade, and from the items in DHGlobal's fMountOfExpArr list. SetNeedExpUpdate also
 * reads DHGlobal's PreviousSelectedLv and CurrentSelectedLv, so those values have to be set before
 * it is called.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static helpers for equipment upgrading. Worn gear (bAttachedEqup true) is stored in
/// TPlayerPrefs, and gear in the acquired slot lists lives on the DHGlobal singleton.
/// PLAYER.WARRIOR uses fixed "W_" keys, while every other player uses lower-case keys ending in
/// the numeric player index.
/// </summary>
public class DHReInforce
{

    public static  bool g_bAttachEquip;

    static Dictionary<string, int> s_WeaponLimitedLevel;
    static Dictionary<string, int> s_HelmetLimitedLevel;
    static Dictionary<string, int> s_ArmorLimitedLevel;
    /// <summary>
    /// Instances hold no state. The three GetUpGrade_ methods are the only non-static members, so
    /// they are the only reason to create an instance; every other helper is called on the type.
    /// </summary>
    public DHReInforce()
    {
    }
    /// <summary>
    /// Moves a grade one rung up the ladder C, B, A, S, SS, SSS. For example, GetNextGrade(C)
    /// returns B and GetNextGrade(S) returns SS.
    /// </summary>
    public static eItemClass GetNextGrade(eItemClass InCurrentGrade)
    {
       // The case order here does not follow the ladder. Each case names the grade being promoted
       // from, so the cases can be listed in any order without changing the result.
       switch(InCurrentGrade)
       {
    
           case eItemClass.A:
               return eItemClass.S;
       
           case eItemClass.B:
               return eItemClass.A;

           case eItemClass.C:
               return eItemClass.B;
     
           case eItemClass.S:
               return eItemClass.SS;

           case eItemClass.SS:
               return eItemClass.SSS;

           // SSS maps to itself, so the top grade never changes. A caller can tell that no further
           // promotion exists by checking whether the result equals the argument.
           case eItemClass.SSS:
               return eItemClass.SSS;
       }
       // Any eItemClass value with no case above, such as SKY_BLUE (which GetLevelColor handles),
       // comes back unchanged instead of being promoted.
       return InCurrentGrade;
    }

    /// <summary>
    /// Moves a grade one rung down, the inverse of GetNextGrade for B through SSS. SSS drops to SS,
    /// S drops to A, A to B and B to C.
    /// </summary>
    public static eItemClass GetBackGrade(eItemClass InCurrentGrade)
    {
        switch (InCurrentGrade)
        {

            case eItemClass.A:
                return eItemClass.B;

            case eItemClass.B:
                return eItemClass.C;

            case eItemClass.S:
                return eItemClass.A;

            case eItemClass.SS:
                return eItemClass.S;

            case eItemClass.SSS:
                return eItemClass.SS;

        }
        // C has no case, so it reaches this line and stays C; the lowest grade cannot drop
        // further. The same happens to any value not listed, so GetBackGrade(GetNextGrade(x))
        // gives back x for C through SS, but not for SSS.
        return InCurrentGrade;
    }


  

    /// <summary>
    /// Returns a random bonus of 15% to 25% of the given ability, rounded to one decimal place. A
    /// new percentage is drawn on every call, so two calls with the same ability usually differ. A
    /// caller that shows the bonus and then applies it has to keep the returned value rather than
    /// call again.
    /// </summary>
    public static float GetAfterAbility(float ablity)
    {
           // With float arguments, UnityEngine.Random.Range can return either endpoint, so the
           // factor lies in the closed range 0.15 to 0.25. It uses Unity's shared random state, so
           // seeding Random elsewhere changes the values drawn here.
           float fVal=UnityEngine.Random.Range(0.15f, 0.25f);

           // Example: an ability of 37 with a factor of 0.17 gives 6.29 before rounding. An
           // ability of 0 always gives 0.
           float fUP_Amounut= ablity * fVal;

           // The value is rounded by formatting it with the pattern #0.0 and parsing the text
           // back. So 6.29 becomes "6.3" and then 6.3f, and 0.04 becomes "0.0" and then 0, so a
           // small ability can produce no bonus at all. Both string.Format and float.Parse use the
           // current culture here, so a comma decimal separator survives the round trip.
           string fInts = string.Format("{0:#0.0}", fUP_Amounut);
           float fFinal = float.Parse(fInts);
           return fFinal;
       
    }



    //목표 이놈이 나올때까지 figure 계산
	public static int GetReinForceNeedGold()
    {
        // Gold cost of strengthening with the items currently in the shared fMountOfExpArr list:
        // each item's Price is doubled and the results are added up. Example: items priced 100 and
        // 250 give 200 + 500 = 700. The list is only read, so its contents stay under the caller's
        // control.
        int iReInForceGold = 0;

        // An empty list returns 0 through the else branch. The loop alone would also leave 0, so
        // the branch only spells out the empty case.
        if(SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count>0)
        {

            foreach (PartsItem item in SingltonBase<DHGlobal>.Instance.fMountOfExpArr)
            {
                // Each entry in the list is counted separately, so the same item added twice is
                // charged twice.
                iReInForceGold += item.Price * 2;
            }
        }
        else
        {
            // Assigning before returning has no effect beyond returning 0.
            return iReInForceGold = 0;
        }
        return iReInForceGold;
    }




    //목표 이놈이 나올때까지 figure 계산
    public static int GetReInForceNeedGreenStone()
    {
        
        // Green-stone cost for the same items. It recomputes the gold figure exactly as
        // GetReinForceNeedGold does, then converts it at one stone for each full 750 gold, plus
        // one.
        int iGreenStone = 0;
        
        int iReInForceGold = 0;
      
        // An empty list returns 0 and skips the +1 below. So no items means no stones, while even
        // one cheap item costs at least one stone.
        if (SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count > 0)
        {
      
            foreach (PartsItem item in SingltonBase<DHGlobal>.Instance.fMountOfExpArr)
            {
                // This must stay the same formula as in GetReinForceNeedGold, or the gold and
                // stone costs shown for one set of items will no longer match.
                iReInForceGold += item.Price *2;
            }
        }
        else
        {
            // Returns 0 rather than 1 for an empty list, as described above.
            return iGreenStone = 0;
        }


        // Integer division truncates before the +1 is added. Examples: 700 gold gives 0 + 1 = 1
        // stone, 750 gives 2, 1499 gives 2 and 1500 gives 3.
        iGreenStone = iReInForceGold / 750 + 1;

        return iGreenStone;
    }

    /// <summary>
    /// Gold needed to take an item of the given grade from strengthen level `level` to the next
    /// one. It reads row level + 1 of ReInfoceLevelInfo and the column named after the grade (fA,
    /// fB, fC, fS, fSS, fSSS), so level 0 reads row 1 and the table needs a row at level + 1. This
    /// is a different method from the parameterless GetReinForceNeedGold, whose name differs only
    /// in letter case and which prices material items instead.
    /// </summary>
    public static int GetReInforceNeedGold(eItemClass InItemClass,int level)
    {
        // Every case reads the same row; only the column changes with the grade.
        switch (InItemClass)
        {
            case eItemClass.A:
                // Example: an A-grade item at level 2 costs ReInfoceLevelInfo[3].fA.
                tagStrongLvRow fA = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return fA.fA;

          
            case eItemClass.B:
               
                 tagStrongLvRow fB = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return fB.fB;

           
            case eItemClass.C:
             tagStrongLvRow fC = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return fC.fC;
         
            case eItemClass.S:
             tagStrongLvRow fS = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return fS.fS;
       
            case eItemClass.SS:
              tagStrongLvRow fSS = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return fSS.fSS;
         
            case eItemClass.SSS:
              tagStrongLvRow fSSS = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return fSSS.fSSS;
        }
        // A grade with no case, such as SKY_BLUE, is charged using the C column of the same row.
        tagStrongLvRow fC2 = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
        return fC2.fC;
    }


    /// <summary>
    /// Green stones needed for the same step. It uses the same row rule, level + 1, as
    /// GetReInforceNeedGold, but reads the SP_ column for the grade. The two methods share one row,
    /// so a level has to exist in the table for both costs.
    /// </summary>
    public static int GetReInforceNeedGreenStone(eItemClass InItemClass,int level)
    {
        switch (InItemClass)
        {
            case eItemClass.A:
                  // Example: an A-grade item at level 0 reads ReInfoceLevelInfo[1].SP_A.
                  tagStrongLvRow SP_A = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return SP_A.SP_A;

             
            case eItemClass.B:
                  tagStrongLvRow SP_B = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return SP_B.SP_B;
              
              
            case eItemClass.C:
                  tagStrongLvRow SP_C = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return SP_C.SP_C;
              
            case eItemClass.S:
                  tagStrongLvRow SP_S = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return SP_S.SP_S;
           
            case eItemClass.SS:
                  tagStrongLvRow SP_SS = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return SP_SS.SP_SS;
         
            case eItemClass.SSS:
                  tagStrongLvRow SP_SSS = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                   return SP_SSS.SP_SSS;
           
        }
        // A grade with no case falls back to the SP_C column, matching the gold method's fallback
        // to fC.
        tagStrongLvRow SP_C2 = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
        return SP_C2.SP_C;

    }




 
    /// <summary>
    /// Current grade of one item of the active player. When bAttachedEqup is true the grade comes
    /// from TPlayerPrefs and InCurrentSlot_Index is ignored. Otherwise it comes from entry
    /// InCurrentSlot_Index of the matching acquired slot list, so the index must lie within that
    /// list. The key and list for each part are the same ones SetEquipmentClassUp writes, so the
    /// two methods have to change together.
    /// </summary>
    public static eItemClass GetEquipmentClass(eParts InPart, int InCurrentSlot_Index,bool bAttachedEqup)
    {

        //player0에서 착용한 장비다.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {

            // ARMOR uses the Pants list and PT keys, and SHOULDER uses the Soulder list. Every
            // method here uses these same spellings, so renaming one place means renaming all of
            // them.
            switch (InPart)
            {
                case eParts.HELMET:

                    // Worn gear needs no slot index, because each part has a single stored entry
                    // for each player.
                    if (bAttachedEqup)
                    {
                        // The stored int is cast directly to eItemClass. When no grade was ever
                        // saved, the fallback 0 gives whichever eItemClass member has the value 0.
                        return ((eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0));
                    }
                    else
                    {
                        // Slot gear returns the entry's item_Grade exactly as it is stored in
                        // DHGlobal's list.
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[InCurrentSlot_Index].item_Grade;
                    }
              

                // ARMOR reads W_PT_Grade for worn gear, the same key SetEquipmentClassUp writes
                // for ARMOR.
                case eParts.ARMOR:
               
                    if (bAttachedEqup)
                    {
                        return (eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0);
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[InCurrentSlot_Index].item_Grade;
                    }

                case eParts.NECKLARE:
                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("W_NK_Grade", 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[InCurrentSlot_Index].item_Grade;
                    }
                 
                case eParts.RING:
                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("W_RG_Grade", 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[InCurrentSlot_Index].item_Grade;
                    }
                  
                case eParts.SHOULDER:
                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("W_SH_Grade", 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[InCurrentSlot_Index].item_Grade;
                    }
                   

               

                case eParts.WEAPON:
                 
                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("W_WP_Grade", 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[InCurrentSlot_Index].item_Grade;
                    }
                 

                // For the warrior, SHIELD uses the SD key prefix.
                case eParts.SHIELD:
                
                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("W_SD_Grade", 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[InCurrentSlot_Index].item_Grade;
                    }
                 

                case eParts.FOOT:
               
                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[InCurrentSlot_Index].item_Grade;
                    }
                 

                case eParts.WING:
                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("W_WG_Grade", 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[InCurrentSlot_Index].item_Grade;
                    }
                  
            }
        }

      //==================================================

        //player1에서 착용한 장비다.
        else
        {
            // In this branch each part maps to the same list as for the warrior, but each key ends
            // with the player's numeric PLAYER value. For example, a player whose value is 2 reads
            // hm_grade_2. The slot lists are the same DHGlobal lists in both branches; only the
            // stored worn gear is kept separately for each player.
            switch (InPart)
            {
                case eParts.HELMET:

                    if (bAttachedEqup)
                    {
                        // The key prefixes here are lower-case and differ from the warrior's, so
                        // data saved under W_HM_Grade is never read for other players.
                        return ((eItemClass)TPlayerPrefs.GetInt("hm_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[InCurrentSlot_Index].item_Grade;
                    }


                case eParts.ARMOR:

                    if (bAttachedEqup)
                    {
                        return (eItemClass)TPlayerPrefs.GetInt("pt_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[InCurrentSlot_Index].item_Grade;
                    }

                case eParts.NECKLARE:
                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("nk_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[InCurrentSlot_Index].item_Grade;
                    }

                case eParts.RING:
                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("rg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[InCurrentSlot_Index].item_Grade;
                    }

                case eParts.SHOULDER:
                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("sh_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[InCurrentSlot_Index].item_Grade;
                    }




                case eParts.WEAPON:

                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("wp_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[InCurrentSlot_Index].item_Grade;
                    }


                case eParts.SHIELD:

                    if (bAttachedEqup)
                    {
                        // For non-warrior players SHIELD uses the bow_ prefix, where the warrior
                        // uses W_SD_. The same split appears in the level, experience and write
                        // methods.
                        return ((eItemClass)TPlayerPrefs.GetInt("bow_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[InCurrentSlot_Index].item_Grade;
                    }


                case eParts.FOOT:

                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("ft_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[InCurrentSlot_Index].item_Grade;
                    }


                case eParts.WING:
                    if (bAttachedEqup)
                    {
                        return ((eItemClass)TPlayerPrefs.GetInt("wg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                    }
                    else
                    {
                        return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[InCurrentSlot_Index].item_Grade;
                    }

            }
        }

        // Reached only for a part with none of the nine cases, which is reported as grade C.
        return eItemClass.C;
    
    }

    //뭐를 강화할려고 하느냐
    //참여  레밸이냐 단계 ㄴ분이냐?
    //몇번째 장비이냐, // 착용 중인지 여부 
   //강화 수치 어느 정도냐



    public static int GetEquipmentLevel(eParts InPart,int iCurrentSlot_Index,bool bAttachedEqup)
    {
            
              //player0에서 착용한 장비다.
            if(DHGlobal.g_CurrentPlayerIndex==PLAYER.WARRIOR)
            {

                // Returns the strengthen level of one item: the StrongLV key for worn gear or
                // Item_StrongLv on the slot entry. It branches on player, part and bAttachedEqup
                // in the same way as GetEquipmentClass. Worn gear with no saved level reads the
                // fallback 0.
                switch (InPart)
                {
                    case eParts.HELMET:

                          if(bAttachedEqup)
                          {
                                // SetEquipmentClassUp and SetEquipmentLevel write these exact key
                                // strings, so the spelling, including the upper-case LV, must stay
                                // the same in all three methods.
                                return (TPlayerPrefs.GetInt("W_HM_StrongLV", 0));
                          }
                          else
	                      {
		            		  	// For slot gear the index is used directly as a list position, so
		            		  	// it must lie within the Helmet list.
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_StrongLv;
	                      }
                       
                        

                    case eParts.ARMOR:
                      
                        if(bAttachedEqup)
                        {
                            return (TPlayerPrefs.GetInt("W_PT_StrongLV", 0));
                        }
                           else
	                      {
		            		  	return  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_StrongLv;
	                      }

                    case eParts.NECKLARE:
                        if(bAttachedEqup)
                        {
                            return (TPlayerPrefs.GetInt("W_NK_StrongLV", 0));
                        }
                           else
	                      {
		            		  	return  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_StrongLv;
	                      }
                    
                    case eParts.RING:
                          if(bAttachedEqup)
                          {
                              return (TPlayerPrefs.GetInt("W_RG_StrongLV", 0));
                          }
                            else
	                      {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_StrongLv;
	                      }
                       
                    case eParts.SHOULDER:
                      
                        if(bAttachedEqup)
                        {
                            return (TPlayerPrefs.GetInt("W_SH_StrongLV", 0));
                        }
                           else
	                      {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_StrongLv;
	                      }

                    case eParts.WEAPON:
                       
                           if(bAttachedEqup)
                           {
                               return (TPlayerPrefs.GetInt("W_WP_StrongLV", 0));
                           }
                              else
	                       {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_StrongLv;
	                       }
                       
                    
                    case eParts.SHIELD:
                      
                        if(bAttachedEqup)
                        {
                              return (TPlayerPrefs.GetInt("W_SD_StrongLV", 0));
                        }
                           else
	                      {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_StrongLv;
	                      }
                       
                    
                    case eParts.FOOT:
                     
                         if(bAttachedEqup)
                         {
                                return (TPlayerPrefs.GetInt("W_FT_StrongLV", 0));
                         }
                        else
	                    {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_StrongLv;
	                    }
                       
                    
                    case eParts.WING:
                        if(bAttachedEqup)
                        {
                             return (TPlayerPrefs.GetInt("W_WG_StrongLV", 0));
                        }
                        else
	                    {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_StrongLv;
	                    }
                }
            }

          //==================================================
          
          //player1에서 착용한 장비다.
            else
            {
                switch (InPart)
                {
                    case eParts.HELMET:
          
                        if(bAttachedEqup)
                        {
                            return (TPlayerPrefs.GetInt("hm_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                        }
                        else
	                    {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[iCurrentSlot_Index].Item_StrongLv;
	                    }
          
          
                    case eParts.ARMOR:
          
                        if(bAttachedEqup)
                        {
                            return (TPlayerPrefs.GetInt("pt_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                        }
                        else
	                      {
		            		  	return  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[iCurrentSlot_Index].Item_StrongLv;
	                      }
          
                    case eParts.NECKLARE:
                        if(bAttachedEqup)
                        {
                            return (TPlayerPrefs.GetInt("nk_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                        }
                        else
	                      {
		            		  	return  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[iCurrentSlot_Index].Item_StrongLv;
	                      }
                    
                    case eParts.RING:
                          if(bAttachedEqup)
                          {
                              return (TPlayerPrefs.GetInt("rg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                          }
                          else
	                        {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[iCurrentSlot_Index].Item_StrongLv;
	                        }
                       
                    case eParts.SHOULDER:
                      
                        if(bAttachedEqup)
                        {
                            return (TPlayerPrefs.GetInt("sh_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                        }
                        else
	                      {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[iCurrentSlot_Index].Item_StrongLv;
	                      }
          
                    case eParts.WEAPON:
                       
                           if(bAttachedEqup)
                           {
                               return (TPlayerPrefs.GetInt("wp_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                           }
                              else
	                       {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[iCurrentSlot_Index].Item_StrongLv;
	                       }
                       
                    
                    case eParts.SHIELD:
                      
                        if(bAttachedEqup)
                        {
                              return (TPlayerPrefs.GetInt("bow_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                        }
                           else
	                      {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[iCurrentSlot_Index].Item_StrongLv;
	                      }
                       
                    
                    case eParts.FOOT:
                     
                         if(bAttachedEqup)
                         {
                                return (TPlayerPrefs.GetInt("ft_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                         }
                        else
	                    {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[iCurrentSlot_Index].Item_StrongLv;
	                    }
                       
                    
                    case eParts.WING:
                        if(bAttachedEqup)
                        {
                             return (TPlayerPrefs.GetInt("wg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
                        }
                        else
	                    {
		            		  	return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[iCurrentSlot_Index].Item_StrongLv;
	                    }
                }
            }
            // Reached only when the part has no case. The -1 keeps an unknown part apart from a
            // real level, because a level reset by SetEquipmentClassUp is stored as 0.
            Debug.LogError("잘못 된 값이 들어 왔다");
            return (-1);
   }

	
    //--------------------extra----------------------

 //강화 했을을 때 그 장비의 Grade를 업데이트 시킨다.
    public static void SetEquipmentClassUp(eParts InPart, int id,bool bAttachedEqup,eItemClass InNextClass)
    {

        // SetEquipmentClassUp sets one item to InNextClass and restarts it at strengthen level 0,
        // with its float value (the _P key, or PowerUp on a slot entry) set to 0. Nothing here
        // checks that InNextClass is above the current grade. id is the slot position for unworn
        // gear and is ignored for worn gear.
        int playerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

       
         // Both branches log at error level, so every call leaves an error-level entry, even when
         // the update completes.
         if (bAttachedEqup)
           {
               Debug.LogError("장비 착용 쪽이다");
           }
           else
           {
               Debug.LogError("UIGRID 에 있는 장비다");
           }



           // The warrior writes the fixed W_ keys; any other player writes the suffixed keys in
           // the else branch below.
           if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
           {


               switch (InPart)
               {
                   case eParts.HELMET:

                       if (bAttachedEqup)
                       {
                           // All three values are written together, so the new grade starts at
                           // level 0 with a zero float value instead of carrying over the previous
                           // grade's progress. GetStrongValue and the level-cost lookups then read
                           // the first row for the new grade.
                           TPlayerPrefs.SetFloat("W_HM_P", 0);
                           TPlayerPrefs.SetInt("W_HM_StrongLV", 0);
                           // The grade is stored as its int value, which GetEquipmentClass casts
                           // back to eItemClass.
                           TPlayerPrefs.SetInt("W_HM_Grade",(int)InNextClass);

                       }
                       else
                       {
                           Debug.Log("id:" + id);
                           // The slot branch uses the entry's own fields in place of the keys:
                           // PowerUp for _P, Item_StrongLv for StrongLV, item_Grade for Grade.
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[id].item_Grade =InNextClass;

                       }



                       break;

                   case eParts.ARMOR:

                       if (bAttachedEqup)
                       {
                         

                           TPlayerPrefs.SetFloat("W_PT_P", 0f);
                           TPlayerPrefs.SetInt("W_PT_StrongLV", 0);
                           TPlayerPrefs.SetInt("W_PT_Grade",(int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[id].item_Grade = InNextClass;

                       }


                       break;

                   case eParts.NECKLARE:

                       if (bAttachedEqup)
                       {
                           TPlayerPrefs.SetFloat("W_NK_P", 0f);
                           TPlayerPrefs.SetInt("W_NK_StrongLV", 0);
                           TPlayerPrefs.SetInt("W_NK_Grade",(int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[id].item_Grade = InNextClass;

                       }


                       break;

                   case eParts.RING:

                       if (bAttachedEqup)
                       {
                           TPlayerPrefs.SetFloat("W_RG_P", 0f);
                           TPlayerPrefs.SetInt("W_RG_StrongLV", 0);
                         TPlayerPrefs.SetInt("W_RG_Grade",(int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[id].item_Grade = InNextClass;

                       }


                       break;

                   case eParts.SHOULDER:

                       if (bAttachedEqup)
                       {
                           TPlayerPrefs.SetFloat("W_SH_P", 0f);
                           TPlayerPrefs.SetInt("W_SH_StrongLV", 0);
                           TPlayerPrefs.SetInt("W_SH_Grade",(int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[id].item_Grade = InNextClass ;

                       }


                       break;

                   case eParts.WEAPON:

                       
                       if (bAttachedEqup)
                       {
                           TPlayerPrefs.SetFloat("W_WP_P", 0f);
                           TPlayerPrefs.SetInt("W_WP_StrongLV", 0);
                           TPlayerPrefs.SetInt("W_WP_Grade",(int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[id].item_Grade = InNextClass;

                       }
                       break;

                   case eParts.SHIELD:

                      
                       if (bAttachedEqup)
                       {
                           TPlayerPrefs.SetFloat("W_SD_P", 0f);
                           TPlayerPrefs.SetInt("W_SD_StrongLV", 0);
                           TPlayerPrefs.SetInt("W_SD_Grade",(int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[id].item_Grade = InNextClass;

                       }

                       break;

                   case eParts.FOOT:

                      
                       if (bAttachedEqup)
                       {
                           TPlayerPrefs.SetFloat("W_FT_P", 0f);
                           TPlayerPrefs.SetInt("W_FT_StrongLV", 0);
                           TPlayerPrefs.SetInt("W_FT_Grade",(int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[id].item_Grade = InNextClass;

                       }

                       break;

                   case eParts.WING:

                      

                       if (bAttachedEqup)
                       {
                           TPlayerPrefs.SetFloat("W_WG_P", 0f);
                           TPlayerPrefs.SetInt("W_WG_StrongLV", 0);
                           TPlayerPrefs.SetInt("W_WG_Grade",(int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[id].item_Grade = InNextClass;

                       }

                       break;
               }

           }

          

           //==================================================

           else
           {
               // The non-warrior branch writes the p_, stronglv_ and grade_ keys, each ending with
               // the player's numeric PLAYER value.
               switch (InPart)
               {
                   case eParts.HELMET:

                       if (bAttachedEqup)
                       {
                         

                           // For a player whose value is 2 this writes hm_p_2, hm_stronglv_2 and
                           // hm_grade_2.
                           TPlayerPrefs.SetFloat("hm_p_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
                           TPlayerPrefs.SetInt("hm_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                           TPlayerPrefs.SetInt("hm_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, (int)InNextClass);

                       }
                       else
                       {
                           Debug.Log("id:" + id);
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[id].item_Grade = InNextClass;

                       }



                       break;

                   case eParts.ARMOR:

                       if (bAttachedEqup)
                       {
                          
                           TPlayerPrefs.SetFloat("pt_p_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
                           TPlayerPrefs.SetInt("pt_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                           TPlayerPrefs.SetInt("pt_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, (int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[id].item_Grade = InNextClass;

                       }


                       break;

                   case eParts.NECKLARE:

                       if (bAttachedEqup)
                       {
                         
                           TPlayerPrefs.SetFloat("nk_p_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
                           TPlayerPrefs.SetInt("nk_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                           TPlayerPrefs.SetInt("nk_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, (int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[id].item_Grade = InNextClass;

                       }


                       break;

                   case eParts.RING:

                       if (bAttachedEqup)
                       {
                           TPlayerPrefs.SetFloat("rg_p_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
                           TPlayerPrefs.SetInt("rg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                           TPlayerPrefs.SetInt("rg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, (int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[id].item_Grade = InNextClass;

                       }


                       break;

                   case eParts.SHOULDER:

                       if (bAttachedEqup)
                       {

                           TPlayerPrefs.SetFloat("sh_p_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
                           TPlayerPrefs.SetInt("sh_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                           TPlayerPrefs.SetInt("sh_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, (int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[id].item_Grade = InNextClass;

                       }


                       break;

                   case eParts.WEAPON:

      
                       if (bAttachedEqup)
                       {
                         

                           TPlayerPrefs.SetFloat("wp_p_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
                           TPlayerPrefs.SetInt("wp_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                           TPlayerPrefs.SetInt("wp_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, (int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[id].item_Grade = InNextClass;

                       }


                       
                       break;

                   case eParts.SHIELD:

                       if (bAttachedEqup)
                       {

                           // SHIELD again uses the bow_ prefix for non-warrior players, matching
                           // GetEquipmentClass and GetEquipmentLevel.
                           TPlayerPrefs.SetFloat("bow_p_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
                           TPlayerPrefs.SetInt("bow_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                           TPlayerPrefs.SetInt("bow_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, (int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[id].item_Grade = InNextClass;

                       }

                       break;

                   case eParts.FOOT:

                       if (bAttachedEqup)
                       {
                  
                           TPlayerPrefs.SetFloat("ft_p_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
                           TPlayerPrefs.SetInt("ft_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                           TPlayerPrefs.SetInt("ft_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, (int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[id].item_Grade = InNextClass;

                       }

                       break;

                   case eParts.WING:

                       if (bAttachedEqup)
                       {

                           TPlayerPrefs.SetFloat("wg_p_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
                           TPlayerPrefs.SetInt("wg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                           TPlayerPrefs.SetInt("wg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, (int)InNextClass);
                       }
                       else
                       {
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[id].PowerUp = 0f;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[id].Item_StrongLv = 0;
                           SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[id].item_Grade = InNextClass;

                       }

                       break;
               }

           }
    }


    //강화 했을을 때 그 장비의 Lv업데이트 시킨다.
    public static void SetEquipmentLevel(eParts InPart, int id, bool bAttachedEqup,int Lv,float InfExp)
    {

        
        // SetEquipmentLevel stores a new strengthen level Lv and float value InfExp for one item
        // and leaves its grade untouched. It uses the same keys and slot fields that
        // SetEquipmentClassUp resets. Both values are stored as given, with no limit, so a Lv
        // beyond the stat table is kept and is only capped later when GetStrongValue reads it.
        int playerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

       
        if (bAttachedEqup)
        {
            Debug.LogError("장비 착용 쪽이다");
        }
        else
        {
            Debug.LogError("UIGRID 에 있는 장비다");
        }



        // The warrior writes the W_ keys ending in _P and _StrongLV.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {


            switch (InPart)
            {
                case eParts.HELMET:

                    if (bAttachedEqup)
                    {
                        // The float goes under the _P key and the level under StrongLV.
                        // GetEquipmentLevel reads the level back; no method here reads the _P
                        // value.
                        TPlayerPrefs.SetFloat("W_HM_P",InfExp);
                        TPlayerPrefs.SetInt("W_HM_StrongLV", Lv);
                     
                    }
                    else
                    {
                        // For slot gear the same pair of values goes to PowerUp and Item_StrongLv
                        // of entry id.
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[id].Item_StrongLv = Lv;
                       
                    }



                    break;

                case eParts.ARMOR:

                    if (bAttachedEqup)
                    {
                       
                       
                        TPlayerPrefs.SetFloat("W_PT_P", InfExp);
                        TPlayerPrefs.SetInt("W_PT_StrongLV",Lv);
                       
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[id].Item_StrongLv =Lv;
                        
                    }


                    break;

                case eParts.NECKLARE:

                    if (bAttachedEqup)
                    {

                        TPlayerPrefs.SetFloat("W_NK_P", InfExp);
                        TPlayerPrefs.SetInt("W_NK_StrongLV",Lv);
                      
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[id].Item_StrongLv = Lv;
                     
                    }


                    break;

                case eParts.RING:

                    if (bAttachedEqup)
                    {

                        TPlayerPrefs.SetFloat("W_RG_P", InfExp);
                        TPlayerPrefs.SetInt("W_RG_StrongLV",Lv);
                      
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[id].Item_StrongLv = Lv;
                       
                    }


                    break;

                case eParts.SHOULDER:

                    if (bAttachedEqup)
                    {
                        TPlayerPrefs.SetFloat("W_SH_P", InfExp);
                        TPlayerPrefs.SetInt("W_SH_StrongLV",Lv);
                       
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[id].Item_StrongLv = Lv;
                       
                    }


                    break;

                case eParts.WEAPON:

                   
                    if (bAttachedEqup)
                    {
                       
                        TPlayerPrefs.SetFloat("W_WP_P", InfExp);
                        TPlayerPrefs.SetInt("W_WP_StrongLV",Lv);
                      
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[id].Item_StrongLv = Lv;
                      
                    }
                    break;

                case eParts.SHIELD:

                   
                    if (bAttachedEqup)
                    {
                        TPlayerPrefs.SetFloat("W_SD_P", InfExp);
                        TPlayerPrefs.SetInt("W_SD_StrongLV",Lv);
                       
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[id].Item_StrongLv = Lv;
                       
                    }

                    break;

                case eParts.FOOT:

                  
                    if (bAttachedEqup)
                    {
                       
                        TPlayerPrefs.SetFloat("W_FT_P", InfExp);
                        TPlayerPrefs.SetInt("W_FT_StrongLV",Lv);
                      
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[id].Item_StrongLv = Lv;
                     
                    }

                    break;

                case eParts.WING:

                  

                    if (bAttachedEqup)
                    {
                        TPlayerPrefs.SetFloat("W_WG_P", InfExp);
                        TPlayerPrefs.SetInt("W_WG_StrongLV",Lv);
                      
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[id].Item_StrongLv = Lv;
                      
                    }

                    break;
            }

        }

       

        //==================================================

        else
        {
            // For other players, each key ends with the numeric PLAYER value.
            switch (InPart)
            {
                case eParts.HELMET:

                    if (bAttachedEqup)
                    {

                        // Example: a player whose value is 2 stores hm_p_2 and hm_stronglv_2.
                        TPlayerPrefs.SetFloat("hm_p_" + (int)DHGlobal.g_CurrentPlayerIndex, InfExp);
                        TPlayerPrefs.SetInt("hm_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,Lv);
                       
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[id].Item_StrongLv = Lv;
                      
                    }



                    break;

                case eParts.ARMOR:

                    if (bAttachedEqup)
                    {
                       

                        TPlayerPrefs.SetFloat("pt_p_" + (int)DHGlobal.g_CurrentPlayerIndex, InfExp);
                        TPlayerPrefs.SetInt("pt_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,Lv);
                     
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[id].Item_StrongLv = Lv;
                       
                    }


                    break;

                case eParts.NECKLARE:

                    if (bAttachedEqup)
                    {
                      

                        TPlayerPrefs.SetFloat("nk_p_" + (int)DHGlobal.g_CurrentPlayerIndex, InfExp);
                        TPlayerPrefs.SetInt("nk_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,Lv);
                     
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[id].Item_StrongLv = Lv;
                     
                    }


                    break;

                case eParts.RING:

                    if (bAttachedEqup)
                    {
                      

                        TPlayerPrefs.SetFloat("rg_p_" + (int)DHGlobal.g_CurrentPlayerIndex, InfExp);
                        TPlayerPrefs.SetInt("rg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,Lv);
                      
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[id].Item_StrongLv = Lv;
                        
                    }


                    break;

                case eParts.SHOULDER:

                    if (bAttachedEqup)
                    {
                       

                        TPlayerPrefs.SetFloat("sh_p_" + (int)DHGlobal.g_CurrentPlayerIndex, InfExp);
                        TPlayerPrefs.SetInt("sh_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,Lv);
                       
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[id].Item_StrongLv = Lv;
                       
                    }


                    break;

                case eParts.WEAPON:

                    
                    if (bAttachedEqup)
                    {

                        TPlayerPrefs.SetFloat("wp_p_" + (int)DHGlobal.g_CurrentPlayerIndex, InfExp);
                        TPlayerPrefs.SetInt("wp_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,Lv);
                      
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[id].Item_StrongLv = Lv;
                      
                    }


                    break;

                case eParts.SHIELD:

                    if (bAttachedEqup)

                    {
                      

                        // SHIELD writes the bow_ keys, the ones GetEquipmentLevel reads for
                        // non-warrior players.
                        TPlayerPrefs.SetFloat("bow_p_" + (int)DHGlobal.g_CurrentPlayerIndex, InfExp);
                            TPlayerPrefs.SetInt("bow_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,Lv);
                           
                        }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[id].Item_StrongLv = Lv;
                       
                    }

                    break;

                case eParts.FOOT:

                    if (bAttachedEqup)
                    {
                      

                        TPlayerPrefs.SetFloat("ft_p_" + (int)DHGlobal.g_CurrentPlayerIndex, InfExp);
                        TPlayerPrefs.SetInt("ft_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,Lv);
                      
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[id].Item_StrongLv = Lv;
                       
                    }

                    break;

                case eParts.WING:

                    if (bAttachedEqup)
                    {
                       

                        TPlayerPrefs.SetFloat("wg_p_" + (int)DHGlobal.g_CurrentPlayerIndex, InfExp);
                        TPlayerPrefs.SetInt("wg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex,Lv);
                      
                    }
                    else
                    {
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[id].PowerUp = InfExp;
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[id].Item_StrongLv = Lv;
                      
                    }

                    break;
            }

        }
    }



    /// <summary>
    /// Experience added for one level step: 20% of the amount DHStrongExp.GetStringNeedExp returns
    /// for DHGlobal's CurrentSelectedLv, the part and the grade. Example: an amount of 500 gives
    /// 100. It takes no level argument, so the selection on the singleton decides which level is
    /// used.
    /// </summary>
    private static float GetLevelCount(eItemClass InClass, eParts Inpart)
    {

        // The two log lines repeat the same lookup, once without and once with the 20% factor; the
        // return statement performs it a third time.
        Debug.Log("GEtLevelCount-20% 더해 지기전의 값:" + (DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, Inpart, InClass)));
        Debug.Log("GEtLevelCount-20% 더해 진 값:" + (DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, Inpart, InClass)*0.2f));
        // Returned as a float. Callers cast the result with (int), which truncates, so an amount
        // of 123 gives 24.6 and adds 24.
        return DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, Inpart, InClass)*0.2f;
    }



    //강화 했을을 때 그 장비의 "필요 경험치"업데이트 시킨다.
    // 몇 번 강화 됐나 상관없이 전체 경험치를 모두 메긴다.
    //SetNeedExpUpdate(eParts,slotIndex,eItemClass,InLevel,착출중인지 여부
   
    public static void SetNeedExpUpdate(eParts InPart,int slotIndex,eItemClass InClass,int InLv,bool bAttachedEqup)
    {

        // SetNeedExpUpdate adds one step of experience from GetLevelCount to an item's running
        // total. The total is stored under the Exp key for worn gear, or in iNeedExp on a slot
        // entry. It adds only while PreviousSelectedLv is below CurrentSelectedLv, and nothing
        // here changes PreviousSelectedLv, so calling it twice with the same selection adds twice.
        int playerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

       
        // Uses the same error-level logging of the branch as the two setters above.
        if (bAttachedEqup)
        {
            Debug.LogError("장비 착용 쪽이다");
        }
        else
        {
            Debug.LogError("UIGRID 에 있는 장비다");
        }

        // index holds the worn item's stored index or the slot item's level. It is only checked
        // against 0 for worn gear and does not change the experience that is written.
        int index=1;
        int Accumulate_Exp=1;
        //player0에서 착용한 장비다.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {


            // The warrior branch reads and writes the W_ keys ending in _Index and _Exp.
            switch (InPart)
            {
                case eParts.HELMET:

                       

                    if (bAttachedEqup)
                    {
                          // For worn gear the stored index is read first. A value of 0 or below,
                          // including the fallback for a missing key, means nothing is worn there;
                          // the method logs an error but still goes on to add experience.
                          index=TPlayerPrefs.GetInt("W_HM_Index", 0);
                            
                         // The check only logs. It does not return, so the experience update below
                         // runs whatever the index is.
                         if(index<=0)
                         {
                             Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                         }

                        // Example: PreviousSelectedLv 3 with CurrentSelectedLv 4 passes the check.
                        // 4 with 4, or 5 with 4, skips it and leaves the stored total unchanged.
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            // Reads the stored total (fallback 0), adds the truncated step and
                            // writes the sum back. For example, a stored 240 plus a step of 24.6
                            // gives 264.
                            Accumulate_Exp = TPlayerPrefs.GetInt("W_HM_Exp", 0) + (int)(GetLevelCount(InClass, InPart));
                            TPlayerPrefs.SetInt("W_HM_Exp", Accumulate_Exp);
                        }

                        
                    }
                    else
                    {
                        // For slot gear, index is set from the entry's current Item_StrongLv.
                        index= SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[slotIndex].Item_StrongLv;

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            // The slot total lives in iNeedExp. It is increased rather than
                            // replaced, so it adds up over every strengthening of that item.
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));
                      

                                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[slotIndex].iNeedExp = Accumulate_Exp;
                            // Only the two helmet slot branches, this one and the non-warrior one,
                            // also set Item_StrongLv to InLv. For every other part, and for worn
                            // helmets, InLv is not used, so their level has to be stored with
                            // SetEquipmentLevel.
                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[slotIndex].Item_StrongLv = InLv;

                        }
                        
                    }



                    break;

                case eParts.ARMOR:

                      

                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("W_PT_Index", 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("W_PT_Exp", 0) + (int)(GetLevelCount(InClass, InPart));
                            TPlayerPrefs.SetInt("W_PT_Exp", Accumulate_Exp);
                        }

                        
                    }
                    else
                    {
                        // The ARMOR slot branch uses the Pants list, as GetEquipmentClass does.
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            // Only iNeedExp changes here; the Pants entry keeps its level.
                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[slotIndex].iNeedExp = Accumulate_Exp;
                          
                        }

                    }


                    break;

                case eParts.NECKLARE:

                   
                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("W_NK_Index", 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("W_NK_Exp", 0) + (int)(GetLevelCount(InClass, InPart));
                            TPlayerPrefs.SetInt("W_NK_Exp", Accumulate_Exp);
                        }

                           
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[slotIndex].iNeedExp = Accumulate_Exp;


                        }

                    }
                
                    break;

                case eParts.RING:

                   
                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("W_RG_Index", 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("W_RG_Exp", 0) + (int)(GetLevelCount(InClass, InPart));
                            TPlayerPrefs.SetInt("W_RG_Exp", Accumulate_Exp);
                        }
                           
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[slotIndex].iNeedExp = Accumulate_Exp;
                        }

                    }

                    
                    break;

                case eParts.SHOULDER:

                   
                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("W_SH_Index", 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("W_SH_Exp", 0) + (int)(GetLevelCount(InClass, InPart));
                            TPlayerPrefs.SetInt("W_SH_Exp", Accumulate_Exp);
                        }

                           
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));
                                // The shoulder slot branches log iNeedExp before and after the
                                // write, so the old and new totals appear next to each other.
                                Debug.Log("1exp:" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[slotIndex].iNeedExp);
                                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[slotIndex].iNeedExp = Accumulate_Exp;
                                Debug.Log("2exp:" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[slotIndex].iNeedExp);

                            }
                    }


                    break;

                case eParts.WEAPON:

                    
                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("W_WP_Index", 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("W_WP_Exp", 0) + (int)(GetLevelCount(InClass, InPart));
                            TPlayerPrefs.SetInt("W_WP_Exp", Accumulate_Exp);
                        }

                         
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[slotIndex].iNeedExp = Accumulate_Exp;

                        }

                    }
                    break;

                case eParts.SHIELD:

                   
                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("W_SD_Index", 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("W_SD_Exp", 0) + (int)(GetLevelCount(InClass, InPart));
                            TPlayerPrefs.SetInt("W_SD_Exp", Accumulate_Exp);
                        }


                          
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[slotIndex].iNeedExp = Accumulate_Exp;

                        }

                    }

                    break;

                case eParts.FOOT:

                   
                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("W_FT_Index", 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("W_FT_Exp", 0) + (int)(GetLevelCount(InClass, InPart));
                            TPlayerPrefs.SetInt("W_FT_Exp", Accumulate_Exp);
                        }

                          
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[slotIndex].iNeedExp = Accumulate_Exp;

                        }

                    }

                  
                    break;

                case eParts.WING:

                  
                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("W_WG_Index", 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("W_WG_Exp", 0) + (int)(GetLevelCount(InClass, InPart));
                            TPlayerPrefs.SetInt("W_WG_Exp", Accumulate_Exp);
                        }
                         
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[slotIndex].iNeedExp = Accumulate_Exp;
                        }
                    }
                    break;
                    
            }

        }



        //==================================================

        else
        {
           
            // The non-warrior branch reads the index_ keys and reads and writes the exp_ keys,
            // each ending with the numeric PLAYER value.
            switch (InPart)
            {
                case eParts.HELMET:


                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("hm_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            // Example: a player whose value is 2 adds to hm_exp_2, after checking
                            // hm_index_2.
                            Accumulate_Exp = TPlayerPrefs.GetInt("hm_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + (int)(GetLevelCount(InClass, InPart));

                           TPlayerPrefs.SetInt("hm_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, Accumulate_Exp);
                        }

                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[slotIndex].iNeedExp = Accumulate_Exp;

                            // Like the warrior helmet branch, this writes InLv as the slot level
                            // after the experience.
                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[slotIndex].Item_StrongLv = InLv;

                        }
                    }


                    break;

                case eParts.ARMOR:

                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("pt_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("pt_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + (int)(GetLevelCount(InClass, InPart));


                            TPlayerPrefs.SetInt("pt_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, Accumulate_Exp);
                        }

                        
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[slotIndex].iNeedExp = Accumulate_Exp;

                        }
                    }


                    break;

                case eParts.NECKLARE:

                   

                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("nk_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }


                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("nk_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + (int)(GetLevelCount(InClass, InPart));


                            TPlayerPrefs.SetInt("nk_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, Accumulate_Exp);
                        }

                        
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare[slotIndex].iNeedExp = Accumulate_Exp;

                        }
                    }


                    break;

                case eParts.RING:

                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("rg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("rg_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + (int)(GetLevelCount(InClass, InPart));


                            TPlayerPrefs.SetInt("rg_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, Accumulate_Exp);

                        }
                           
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring[slotIndex].iNeedExp = Accumulate_Exp;

                        }
                         
                    }

                    
                    break;

                case eParts.SHOULDER:

                   

                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("sh_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("sh_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + (int)(GetLevelCount(InClass, InPart));


                            TPlayerPrefs.SetInt("sh_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, Accumulate_Exp);
                        }
                           
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[slotIndex].Item_StrongLv;

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));

                            Debug.Log("1exp:" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[slotIndex].iNeedExp);
                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[slotIndex].iNeedExp = Accumulate_Exp;
                            Debug.Log("2exp:" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[slotIndex].iNeedExp);


                        }
                    }


                    break;

                case eParts.WEAPON:

                   
                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("wp_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("wp_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + (int)(GetLevelCount(InClass, InPart));


                            TPlayerPrefs.SetInt("wp_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, Accumulate_Exp);
                        }

                            
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[slotIndex].iNeedExp = Accumulate_Exp;

                        }
                    }

                    break;

                case eParts.SHIELD:

                    if (bAttachedEqup)
                    {
                        // SHIELD reads bow_index_ and bow_exp_ for non-warrior players, while the
                        // warrior uses W_SD_Index and W_SD_Exp.
                        index = TPlayerPrefs.GetInt("bow_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            // Adds the same truncated 20% step as every other branch.
                            Accumulate_Exp = TPlayerPrefs.GetInt("bow_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + (int)(GetLevelCount(InClass, InPart));

                            TPlayerPrefs.SetInt("bow_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, Accumulate_Exp);
                        }

                           
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[slotIndex].iNeedExp = Accumulate_Exp;

                        }
                    }


                    break;

                case eParts.FOOT:

                   
                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("ft_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("ft_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + (int)(GetLevelCount(InClass, InPart));

                            TPlayerPrefs.SetInt("ft_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, Accumulate_Exp);
                        }

                        
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[slotIndex].iNeedExp = Accumulate_Exp;

                        }
                    }
                      
                    break;

                case eParts.WING:

                   
                    if (bAttachedEqup)
                    {
                        index = TPlayerPrefs.GetInt("wg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                        if (index <= 0)
                        {
                            Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                        }

                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = TPlayerPrefs.GetInt("wg_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) + (int)(GetLevelCount(InClass, InPart));

                            TPlayerPrefs.SetInt("wg_exp_" + (int)DHGlobal.g_CurrentPlayerIndex, Accumulate_Exp);
                        }
                         
                    }
                    else
                    {
                        index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[slotIndex].Item_StrongLv;
                        if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                        {
                            Accumulate_Exp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[slotIndex].iNeedExp + (int)(GetLevelCount(InClass, InPart));



                            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[slotIndex].iNeedExp = Accumulate_Exp;
                        }
                    }

                        
                    break;
            }
        }





    }


    /// <summary>
    /// Returns -1 for every part and level. Unlike most of the class, this is an instance method,
    /// so it needs a DHReInforce object.
    /// </summary>
    public float GetUpGrade_Level(eParts InParts, int iLv)
    {
        return -1;
    }

    /// <summary>
    /// Returns -1 for every part and level, like GetUpGrade_Level.
    /// </summary>
    public float GetUpGrade_Atk(eParts InParts, int iLv)
    {
        return -1;
    }

    /// <summary>
    /// Returns -1 for every part and level, like the other two GetUpGrade_ methods.
    /// </summary>
    public float GetUpGrade_Def(eParts InParts, int iLv)
    {
        return -1;
    }

    /// <summary>
    /// Text label for a grade, the inverse of GetEnumClass for the six letter grades. For example,
    /// SS gives "SS".
    /// </summary>
    public static string GetStrClass(eItemClass IneItemClass)
    {

        switch (IneItemClass)
        {
            case eItemClass.A:
                return "A";

            case eItemClass.B:
                return "B";

            case eItemClass.C:
                return "C";

            case eItemClass.S:
                return "S";

            case eItemClass.SS:
                return "SS";

            case eItemClass.SSS:
                return "SSS";
        }

        // Any other value, such as SKY_BLUE, is labelled "C".
        return "C";
     }




    /// <summary>
    /// Parses a grade label. A switch on a string compares exact, case-sensitive text, so "a" or "
    /// A" does not match "A".
    /// </summary>
    public static eItemClass GetEnumClass(string strGrade)
    {
        switch (strGrade)
        {
            case "C":
                 return eItemClass.C;

            case "B":
                  return eItemClass.B;

            case "A":
                   return eItemClass.A;

            case "S":
                   return eItemClass.S;

            case "SS":
                   return eItemClass.SS;

            case "SSS":
                   return eItemClass.SSS;

        }

        // An unknown label, an empty string or null all give C. GetStrClass turns that back into
        // "C", so a bad label comes out as C on a round trip.
        return eItemClass.C;
    }

	//가져와서 이 파츠가 +를 몇을 더해야 하는지 알아낸다.
    public static float GetStrongValue(eParts InParts,eItemClass InClass,int Lv ,bool InAtk_Def)
    {
        // The +1 makes Lv 0 read row 1. The cap at 5 means Lv 4 and every higher level all read
        // the last row of the grade's block.
        Lv += 1;

        if (Lv > 5)
        {
           
            // The error is logged before the level is capped, so each call with too high a level
            // leaves an entry. With Lv capped at 5, the highest row read is 5 + 15 = 20.
            Debug.LogError("overflow array over");
            Lv = 5;
        }

        // Table rows come in blocks of five for each grade, with Lv between 1 and 5 after the +1:
        // C reads rows 1-5, B rows 6-10, A rows 11-15 and S rows 16-20. Example: an A-grade weapon
        // at level 2 becomes Lv 3 and reads row 13. A negative level lands below its grade's
        // block; for example, level -1 on a C item reads row 0.
        switch (InParts)
        {
            // InAtk_Def set to true picks the attack column and false picks the defence column.
            // Each part has its own pair of columns, W_ for weapons.
            case eParts.WEAPON:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def)
                        {
                          
                            // Example: an S-grade weapon at level 0 reads W_ATK of row 1 + 15 =
                            // 16.
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].W_ATK;
                        }
                        else
                        {
                            
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].W_DEF;
                        }
                        
                       

                    case eItemClass.A:
                        if (InAtk_Def)
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].W_ATK;
                        }
                        else
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].W_DEF;
                        }
                      
                    case eItemClass.B:
                        if (InAtk_Def)
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].W_ATK;
                        }
                        else
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].W_DEF;
                        }
                      
                    case eItemClass.C:
                        if (InAtk_Def)
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].W_ATK;
                        }
                        else
                        {
                           
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].W_DEF;
                        }

                    // SS, SSS and any other grade have no block in the table and get a bonus of 0.
                    default:
                        return 0;
                       
                }

            case eParts.HELMET:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def)
                        {
                           
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].H_ATK;
                        }
                        else
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].H_DEF;
                        }
                        
                       

                    case eItemClass.A:
                        if (InAtk_Def)
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].H_ATK;
                        }
                        else
                        {
                           
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].H_DEF;
                        }
                    
                    case eItemClass.B:
                        if (InAtk_Def)
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].H_ATK;
                        }
                        else
                        {
                      
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].H_DEF;
                        }
                   
                    case eItemClass.C:
                        if (InAtk_Def)
                        {
                     
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].H_ATK;
                        }
                        else
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].H_DEF;
                        }

                    default:
                        return 0;
                       
                }

            // ARMOR reads the B_ columns, even though its stored keys use PT and its slot list is
            // Pants.
            case eParts.ARMOR:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def)
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].B_ATK;
                        }
                        else
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].B_DEF;
                        }
                        
                       

                    case eItemClass.A:
                        if (InAtk_Def)
                        {
                           
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].B_ATK;
                        }
                        else
                        {
                           
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].B_DEF;
                        }
                    
                    case eItemClass.B:
                        if (InAtk_Def)
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].B_ATK;
                        }
                        else
                        {
                           
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].B_DEF;
                        }
                   
                    case eItemClass.C:
                        if (InAtk_Def)
                        {
                           
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].B_ATK;
                        }
                        else
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].B_DEF;
                        }

                    default:
                        return 0;
                       
                }

            case eParts.SHOULDER:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def)
                        {
                         
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].SH_ATK;
                        }
                        else
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].SH_DEF;
                        }
                       

                    case eItemClass.A:
                        if (InAtk_Def)
                        {
                         
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].SH_ATK;
                        }
                        else
                        {
                       
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].SH_DEF;
                        }
                   
                    case eItemClass.B:
                        if (InAtk_Def)
                        {
                     
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].SH_ATK;
                        }
                        else
                        {
                     
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].SH_DEF;
                        }
                  
                    case eItemClass.C:
                        if (InAtk_Def)
                        {
                      
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].SH_ATK;
                        }
                        else
                        {
                        
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].SH_DEF;
                        }

                    default:
                        return 0;
                 
                }

            // SHIELD reads the SD_ columns for every player, independent of the bow_ keys used
            // when saving non-warrior gear.
            case eParts.SHIELD:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def)
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].SD_ATK;
                        }
                        else
                        {
                         
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].SD_DEF;
                        }
                       

                    case eItemClass.A:
                        if (InAtk_Def)
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].SD_ATK;
                        }
                        else
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].SD_DEF;
                        }
                   
                    case eItemClass.B:
                        if (InAtk_Def)
                        {
                           
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].SD_ATK;
                        }
                        else
                        {
                         
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].SD_DEF;
                        }
                    
                    case eItemClass.C:
                        if (InAtk_Def)
                        {
                        
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].SD_ATK;
                        }
                        else
                        {
                         
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].SD_DEF;
                        }

                    default:
                        return 0;
                       
                }

            case eParts.FOOT:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def)
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].FT_ATK;
                        }
                        else
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].FT_DEF;
                        }
                      

                    case eItemClass.A:
                        if (InAtk_Def)
                        {
                         
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].FT_ATK;
                        }
                        else
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].FT_DEF;
                        }
                    
                    case eItemClass.B:
                        if (InAtk_Def)
                        {
                        
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].FT_ATK;
                        }
                        else
                        {
                        
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].FT_DEF;
                        }
                  
                    case eItemClass.C:
                        if (InAtk_Def)
                        {
                           
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].FT_ATK;
                        }
                        else
                        {
                         
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].FT_DEF;
                        }

                    default:
                        return 0;
                
                }

            case eParts.WING:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def)
                        {
              
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].WG_ATK;
                        }
                        else
                        {
                    
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].WG_DEF;
                        }
                     

                    case eItemClass.A:
                        if (InAtk_Def)
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].WG_ATK;
                        }
                        else
                        {
                       
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].WG_DEF;
                        }
                   
                    case eItemClass.B:
                        if (InAtk_Def)
                        {
                        
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].WG_ATK;
                        }
                        else
                        {
                          
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].WG_DEF;
                        }
                  
                    case eItemClass.C:
                        if (InAtk_Def)
                        {
                         
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].WG_ATK;
                        }
                        else
                        {
                      
                            return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].WG_DEF;
                        }

                    default:
                        return 0;
                      
                }

        }

        
        // NECKLARE, RING and any part without a case reach this line; they log an error and get a
        // bonus of 0.
        Debug.LogError("overflow");
        return 0;
    }




   
     /// <summary>
     /// Sprite name for a grade given as text. Only "C", "B", "A" and "S" have names, so "SS",
     /// "SSS", lower-case letters or any other text fall back to ClassC.
     /// </summary>
     public static string GetSprLevelName(string strName)
     {
    
         switch(strName)
         {
             case "C":
               return "ClassC";
               
             case "B":
             
                  return "ClassB";
            
             case "A":
            
                 return "ClassA";
            
             case "S":
            
                return "ClassS";
          
         }
    
         // This fallback is the C sprite, while GetSprClassName falls back to the S sprite, so the
         // same SSS grade shows different frames depending on which method is used.
         return "ClassC";
     }


      /// <summary>
      /// Sprite name for a grade value, with the Slot_ prefix when isSlotImge is true. Both
      /// parameters are optional, so a call with no arguments returns ClassC.
      /// </summary>
      public static string GetSprClassName(eItemClass InCUrrentClass = eItemClass.C,bool isSlotImge=false)
      {
          switch (InCUrrentClass)
          {
              case eItemClass.C: 
                   if(isSlotImge)
                   {
                     return "Slot_ClassC";
                   }
                   else
                   {
                    return "ClassC";
                   }
                   
                   
              case eItemClass.B:
                  if(isSlotImge)
                  {
                     
                      return "Slot_ClassB";
                  }
                  else
                  {
                      return "ClassB";
                  }
                   
                  
              case eItemClass.A: 
                  if(isSlotImge)
                   {
                     
                      return "Slot_ClassA";
                   }
                   else
                   {
                      return "ClassA";
                   }
                 
                  
              case eItemClass.S:
                    if(isSlotImge)
                  {
                     
                      return "Slot_ClassS";
                  }
                  else
                   {
                      return "ClassS";
                  }
                 

          }


          // SS, SSS and any other grade reach this line, are logged, and get the S sprite, so an
          // SSS item shows the same frame as an S item.
          Debug.Log(" this is error ----------somting wroing--------InCUrrentClass:"+InCUrrentClass +"isSlotImge:"+isSlotImge);
          if (isSlotImge)
          {

              return "Slot_ClassS";
          }
          else
          {
              return "ClassS";
          }
       }



    /// <summary>
    /// Formats a number with one decimal place using the same pattern GetAfterAbility rounds with,
    /// so a displayed bonus matches the stored one.
    /// </summary>
    public static string GetLimitDot(float Value)
    {
        // Examples: 6.29 gives "6.3", 0.5 gives "0.5" because the digit before the point is always
        // kept, and 1234.56 gives "1234.6".
        return string.Format("{0:#0.0}", Value);
        
    }


    //10레벨 후처리에 필요한
    public static Color GetLevelColor(eItemClass InCUrrentClass = eItemClass.C)
    {
           // Text colour for a grade, as RGBA components from 0 to 1: grey for C, blue for B,
           // yellow for A and orange for S. A call with no argument gives the C grey.
           switch (InCUrrentClass)
           {
               case eItemClass.C : 
                   return new Color(0.6f, 0.6f, 0.6f, 1f);
                   
                    
                   
               case eItemClass.B:
                  return new Color(0f, 0.49f, 1f, 1f);
                   
                   
                  
               case eItemClass.A:
                   return new Color(0.95f, 0.89f, 0f, 1f);

               case eItemClass.S:
                   return new Color(0.91f, 0.48f, 0f, 1f);
                 
               // SKY_BLUE has no case in GetNextGrade, GetBackGrade or the sprite methods; this is
               // its only mapping in these helpers.
               case eItemClass.SKY_BLUE:
                   return new Color(0.54f, 0.925f, 1f, 1f);


           }

           // SS, SSS and any other value get the same grey as C.
           return new Color(0.6f, 0.6f, 0.6f, 1f);
    }


    /// <summary>
    /// Converts a helmet name of the form helmet_N, with N from 1 to 41, to N, or returns 0. Before
    /// it looks at the argument, it checks whether the current player has a worn helmet name
    /// stored; if not, it returns 0 whatever name is passed.
    /// </summary>
    public static int GetIndexHelmet(string helmetName)
    {

        // The warrior's stored name is under W_HM_ItemName; every other player's is under
        // hm_itemname_ followed by the numeric PLAYER value.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {

            // A missing key reads as string.Empty through the fallback, so IsNullOrEmpty covers a
            // helmet name that was never saved. The text "0" is treated the same as no helmet.
            if ((TPlayerPrefs.GetString("W_HM_ItemName", string.Empty) =="0" || string.IsNullOrEmpty(TPlayerPrefs.GetString("W_HM_ItemName", string.Empty))))
            {
                return 0;
            }
         }
         else if (TPlayerPrefs.GetString("hm_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty) =="0" || string.IsNullOrEmpty(TPlayerPrefs.GetString("hm_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty)))
         {
              return 0;
         }
         
         // Once a helmet name is stored, only the argument decides the result. For example, with
         // helmet_7 stored, GetIndexHelmet("helmet_12") returns 12. Matching is exact, so
         // "Helmet_3" or "helmet_03" return 0.
         switch (helmetName)
            {
                case "helmet_1":
                    return 1;

                case "helmet_2":
                      return 2;
                   
                case "helmet_3":
                   return 3;
                   
                case "helmet_4":
                   return 4;
                   
                case "helmet_5":
                    return 5;
                   
                case "helmet_6":
                   return 6;
                   
                case "helmet_7":
                   return 7;
                   
                case "helmet_8":
                    return 8;
                   
                case "helmet_9":
                    return 9;
                   
                case "helmet_10":
                    return 10;
                   
                case "helmet_11":
                    return 11;
                   
                case "helmet_12":
                    return 12;
                   
                case "helmet_13":
                    return 13;
                   
                case "helmet_14":
                    return 14;
                   
                case "helmet_15":
                      return 15;
                   
                case "helmet_16":
                      return 16;
                   
                case "helmet_17":
                      return 17;
                   
                case "helmet_18":
                     return 18;
                   
                case "helmet_19":
                      return 19;
                   
                case "helmet_20":
                      return 20;
                   
                case "helmet_21":
                     return 21;
                   
                case "helmet_22":
                      return 22;
                   
                case "helmet_23":
                     return 23;
                   
                case "helmet_24":
                      return 24;
                   
                case "helmet_25":
                      return 25;
                   
                case "helmet_26":
                     return 26;
                   
                case "helmet_27":
                      return 27;
                   
                case "helmet_28":
                     return 28;
                   
                case "helmet_29":
                    return 29;
                   
                case "helmet_30":
                    return 30;
                   
                case "helmet_31":
                     return 31;
                   
                case "helmet_32":
                      return 32;
                   
                case "helmet_33":
                    return 33; 
                   
                case "helmet_34":
                    return 34;
                   
                case "helmet_35":
                     return 35;
                   
                case "helmet_36":
                    return 36;
                   
                case "helmet_37":
                     return 37;
                   
                case "helmet_38":
                     return 38;
                   
                case "helmet_39":
                    return 39;
                   
                case "helmet_40":
                     return 40;
                   
                case "helmet_41":
                     return 41;
                   
            }
            // Any name outside helmet_1 to helmet_41 returns 0, the same value as no worn helmet,
            // so the result alone does not tell the two cases apart.
            return 0;
    }
}
