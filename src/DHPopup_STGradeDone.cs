/*
 * Fills the reinforcement result popup for one equipment part and applies the stat change it
 * reports. OnReInfoceDone picks the warrior routine or the per-player routine from
 * DHGlobal.g_CurrentPlayerIndex. Both routines switch on the part and read the old attack and
 * defence, either from TPlayerPrefs keys when DHReInforce.g_bAttachEquip is true or from the
 * acquired-slot entry at the given index. When CurrentSelectedLv exceeds PreviousSelectedLv they
 * add the summed per-level gains from DHReInforce.GetStrongValue, write the result back to the
 * same store and show both columns. OnSendMessageToEventProcess separately posts a player event
 * through DHNotificationCenter.
 */
using UnityEngine;
using DungeonDLL;

//강화결과창
public class DHPopup_STGradeDone : DHPopUpBase, ISoundMessage
{
    /// <summary>
    /// These are the after-column labels. Because they are public, Unity serializes them and they
    /// are wired in the inspector. Both Done routines write them only after the new stats are
    /// stored. The before values go to the inherited uilabel_lv, uilabel_atk and uilabel_def
    /// instead.
    /// </summary>
    public UILabel txtAfterLv;
    public UILabel txtAfterAtk;
    public UILabel txtAfterDef;

    /// <summary>
    /// Builds a Noti_Player whose player is this popup's GameObject and whose event comes from
    /// DHPlayerEvent.Create with the given type, then hands it to the DHNotificationCenter
    /// instance. It touches no label or stat and does not depend on the reinforcement routines
    /// having run.
    /// </summary>
    public void OnSendMessageToEventProcess( DHPlayerEvent.Type EventType )
    {
        // A new notice object is built on every call, so nothing from an earlier post is reused.
        Noti_Player Noti = new Noti_Player();
        Noti.player = this.gameObject;
        Noti.playerEvent = DHPlayerEvent.Create(EventType);
        // The name string is the only routing information passed, so it has to match the name the
        // receiving side listens for; the notice object carries the sender and the event.
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION" , Noti);
    }

    /// <summary>
    /// This is the entry point for showing a result. InParts picks the equipment part, iLv becomes
    /// iCurrentSlot_Index and indexes the acquired-slot lists, InIsSpecialUpGrade turns on the
    /// random gain multiplier, and InOk goes into uilabel_AtkSpeed. The character index alone
    /// decides which routine runs.
    /// </summary>
    public void OnReInfoceDone( eParts InParts, int iLv, bool InIsSpecialUpGrade, string InOk )
    {
        // Reads the static DHGlobal.g_CurrentPlayerIndex directly, not the SingltonBase instance
        // used for the level fields elsewhere in this class.
        switch(DHGlobal.g_CurrentPlayerIndex)
        {
            // Warrior goes to the routine whose prefs keys are fixed W_ names with no character
            // index.
            case PLAYER.WARRIOR :
                OnWarriorReinforceDone( InParts, iLv, InIsSpecialUpGrade, InOk );
            break;

            // Female archer goes to the routine whose prefs keys end in the numeric character
            // index.
            case PLAYER.FEMALE_ARCHER :
                OnPlayersReinforceDone( InParts, iLv, InIsSpecialUpGrade, InOk );
            break;

            // Any other character also lands in the warrior routine, so its equipped stats are
            // read from and written to the W_ keys rather than index-suffixed ones.
            default:
                OnWarriorReinforceDone( InParts, iLv, InIsSpecialUpGrade, InOk );
                break;
        }
    }

    /// <summary>
    /// This is the per-player version. Every prefs key is a part prefix plus the numeric character
    /// index, such as hm_atk_ followed by (int)g_CurrentPlayerIndex, so each character keeps its
    /// own equipped values. For each part it fills the before labels, works out the new attack and
    /// defence, stores them where they were read, then fills the after labels. Filling the before
    /// labels first is what keeps them showing the old numbers.
    /// </summary>
    protected override void OnPlayersReinforceDone( eParts InParts, int iLv, bool InIsSpecialUpGrade, string InOk )
    {
        // The caller's string is shown exactly as passed; no text lookup or number formatting is
        // applied to it.
        uilabel_AtkSpeed.text = InOk;
        int nRenderPlayer = (int)DHGlobal.g_CurrentPlayerIndex;
        // Every slot-list branch below indexes with this value. So whenever g_bAttachEquip is
        // false, iLv must be a valid position in the list that belongs to InParts.
        iCurrentSlot_Index = iLv;

        int level = 0;
        float fDefve = 0.0f;
        float fAtkve = 0.0f;

        float fAfterAtkVe = 0.0f;
        float fAfterDefVe = 0.0f;

        float fadd_atk = 0.0f;
        float fadd_def = 0.0f;

        // PreviousSelectedLv is the level before the attempt. It feeds the before level label and
        // is also the first level whose gain is added.
        level = SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
        // The atlas is picked by the part's enum value and set before any spriteName below, so the
        // item name is resolved in that part's atlas.
        m_MainSprite.atlas = m_InventoryMananer.GetAtals( (int)InParts );

        // The header gets the same SUCCESS_STRENTH entry whichever part is shown, and it is set
        // before the switch runs.
        uilabel_EquipName.text = InvenText.GetList( eTXT.SUCCESS_STRENTH );
        // Each case repeats one pattern with its own key prefix and slot list. A part value with
        // no case keeps only the atlas, header and AtkSpeed text set above, and no stat is read or
        // written.
        switch(InParts)
        {
            case eParts.HELMET:
            // g_bAttachEquip picks the data source. True reads and writes TPlayerPrefs under hm_
            // keys; false reads and writes the helmet entry at iCurrentSlot_Index. Each path
            // writes back to the place it read from and leaves the other store alone.
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped helmet's base defence and attack, with 0 passed as the
                // default. They are the only two prefs values this branch changes.
                fDefve = TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                fAtkve = TPlayerPrefs.GetFloat("hm_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                // The before level is PreviousSelectedLv, so a value of 3 shows the LV text
                // followed by +3.
                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                // The before attack is the base plus the hm_atk_gy_ value, formatted by {0:#0.0}.
                // That format gives one decimal place and at least one integer digit, so 7 shows
                // as 7.0 and 12.46 as 12.5.
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("hm_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                // The grade is stored as an int and cast to eItemClass. It chooses the gain table
                // passed to GetStrongValue and plays no part in the background sprite.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("hm_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                // In the equipped path the sprite name comes straight from prefs, and the
                // inherited sprNameBase is left as it was.
                m_MainSprite.spriteName = TPlayerPrefs.GetString("hm_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty );
                // The level background uses the global g_eItemClassAsReinforce, not the
                // TargetClass read just above.
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                // Gains apply only when the level rose. When CurrentSelectedLv equals or is below
                // PreviousSelectedLv, the else branch keeps attack and defence as they were read.
                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    // The check above guarantees that addLevel is at least 1 here.
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    // When more than one level was gained, the code sums the gain of each level
                    // from PreviousSelectedLv up to CurrentSelectedLv minus 1.
                    if ( addLevel > 1 ) 
                    {
                        // Worked example: PreviousSelectedLv 3 and CurrentSelectedLv 5 give
                        // addLevel 2, so the passes use levels 3 and 4. If their attack gains are
                        // 1.5 and 2.0, fadd_atk ends at 3.5.
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            // C# reads the left fadd_atk before it evaluates the right side. The
                            // inner assignment holds the new gain only briefly, and the compound
                            // add then stores the earlier total plus that gain, so each pass adds
                            // one level. The final argument asks for attack (true) or defence
                            // (false).
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        // When exactly one level was gained, only the gain at PreviousSelectedLv
                        // is used. That is the same result the loop would give for addLevel 1.
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }

                    // The special flag scales only the summed gain; the base value read from the
                    // store is never multiplied.
                    if( InIsSpecialUpGrade )
                    {
                        // Random.Range with two floats returns a value from 1.1 to 1.4 inclusive,
                        // and each call draws again, so attack and defence get separate
                        // multipliers. Example: base 10, gain 2 and a draw of 1.25 give 12.5.
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        // The normal result is base plus summed gain; for example 10 + 3.5 gives
                        // 13.5.
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    // With no level rise, the old values pass through unchanged and are written
                    // back exactly as they were.
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Only the base keys are written here. The hm_atk_gy_ and hm_def_gy_ keys are read
                // for display and left untouched.
                TPlayerPrefs.SetFloat("hm_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterAtkVe );
                TPlayerPrefs.SetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterDefVe );

                // The after level comes from hm_stronglv_, which this popup reads but never
                // writes. It therefore shows whatever level was stored there before the call.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("hm_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                // The after values add the same _gy_ amount used in the before labels, so the gap
                // between the two columns is exactly the applied gain.
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("hm_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }
            else
            {
                // In the slot path the base stats come from the acquired helmet entry at
                // iCurrentSlot_Index. The _gy_ amounts shown beside them still come from the
                // index-suffixed hm_ prefs keys.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("hm_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                // The grade for the gain lookup is the slot item's own item_Grade rather than a
                // prefs value.
                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].item_Grade;
                // sprNameBase is an inherited field. In this path it is set from the slot item's
                // name and then used as the sprite name.
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                // The rise check and summing are the same as in the equipped path, but the slot
                // item's grade is passed as TargetClass.
                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            // Each pass asks for PreviousSelectedLv + count, so the levels summed
                            // are consecutive, start at the old level and stop one short of the
                            // new one.
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    // A special upgrade draws fresh multipliers for this item as well; nothing is
                    // carried over from an earlier call.
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // The new values go into the slot entry instead of TPlayerPrefs, overwriting the
                // Item_Atk and Item_Def read at the top of this branch.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                // The after level is the slot item's Item_StrongLv, which this method reads but
                // does not set.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("hm_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

            }
            break;

            // Shoulder uses sh_ prefs keys when equipped and the SlotPartItem_Soulder list
            // otherwise.
            case eParts.SHOULDER:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These base values exclude the sh_ _gy_ amounts, which are added only when the
                // labels are built.
                fDefve = TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                fAtkve = TPlayerPrefs.GetFloat("sh_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                // Here the grade is read before the labels are filled. The labels do not use it,
                // so the order changes nothing.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("sh_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("sh_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                // The equipped shoulder's sprite name comes from sh_itemname_, with string.Empty
                // passed as the default.
                m_MainSprite.spriteName = TPlayerPrefs.GetString("sh_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                // This is the level-rise check for the equipped shoulder; an unchanged or lower
                // level keeps the stats as read.
                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the new shoulder base stats under the same index-suffixed keys read at
                // the top of this branch.
                TPlayerPrefs.SetFloat("sh_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterAtkVe );
                TPlayerPrefs.SetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterDefVe );

                // The after level is read from sh_stronglv_ and is not changed by this popup.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("sh_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("sh_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }
            else
            {
                // The slot path for shoulder indexes SlotPartItem_Soulder with iCurrentSlot_Index.
                // A position outside that list throws here, before any stat label changes.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_Def;

                // The grade for the shoulder gain table comes from the slot entry itself.
                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].item_Grade;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("sh_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Writes the shoulder result into its slot entry rather than into prefs.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                // The after level for the slot shoulder is its Item_StrongLv as it stood before
                // this call.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("sh_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }
            break;

            // ARMOR keeps its values under pt_ keys and in SlotPartItem_Pants; both are what this
            // case uses for the part.
            case eParts.ARMOR:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped armor's base stats from pt_def_ and pt_atk_, with the
                // character index appended.
                fDefve = TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                fAtkve = TPlayerPrefs.GetFloat("pt_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("pt_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                // The armor grade comes from pt_grade_ and is cast to eItemClass for the gain
                // lookup.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("pt_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                
                m_MainSprite.spriteName = TPlayerPrefs.GetString("pt_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                // Example: PreviousSelectedLv 6 and CurrentSelectedLv 7 give addLevel 1, so the
                // single-level branch reads the gain at level 6.
                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the armor result under pt_atk_ and pt_def_ for the current character.
                TPlayerPrefs.SetFloat("pt_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterAtkVe );
                TPlayerPrefs.SetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterDefVe );

                // The after level for equipped armor is read from pt_stronglv_.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("pt_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("pt_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }
            else
            {
                // Slot armor stats come from SlotPartItem_Pants at iCurrentSlot_Index, while the
                // display extras still come from the pt_ _gy_ keys.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("pt_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                // The armor grade in this path is taken from the slot entry's item_Grade.
                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].item_Grade;
                
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Writes the armor result back into the Pants slot entry.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("pt_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }
            break;

            // WEAPON uses wp_ keys when equipped and the SlotPartItem_WP list otherwise.
            case eParts.WEAPON:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped weapon's base defence and attack; the wp_ _gy_ values are
                // kept separate and only added for display.
                fDefve = TPlayerPrefs.GetFloat("wp_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                fAtkve = TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("wp_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                // The grade and sprite name for the equipped weapon come from wp_grade_ and
                // wp_itemname_.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("wp_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                m_MainSprite.spriteName = TPlayerPrefs.GetString("wp_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                // Example: if the attempt left the level at 4, with previous 4 and current 4, this
                // test is false. The weapon keeps its stats and the after labels match the before
                // ones.
                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the weapon result under wp_atk_ and wp_def_.
                TPlayerPrefs.SetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterAtkVe );
                TPlayerPrefs.SetFloat("wp_def_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterDefVe );

                // The after level for the equipped weapon comes from wp_stronglv_.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("wp_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("wp_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }
            else
            {
                // The slot weapon's stats come from SlotPartItem_WP at iCurrentSlot_Index.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("wp_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].item_Grade;
                
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }
                // Writes the weapon result into the WP slot entry.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("wp_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }
            break;

            // In this routine SHIELD uses the bow_ prefix for its own stats and for the _gy_
            // amounts in both paths. The slot path reads SlotPartItem_Shield.
            case eParts.SHIELD:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // The equipped shield's base stats are read from bow_def_ and bow_atk_ with the
                // character index appended.
                fDefve = TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                fAtkve = TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                // The grade for the equipped shield comes from bow_grade_.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("bow_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                
                m_MainSprite.spriteName = TPlayerPrefs.GetString("bow_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the shield result under the bow_ keys it was read from.
                TPlayerPrefs.SetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterAtkVe );
                TPlayerPrefs.SetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterDefVe );

                // The after level for the equipped shield comes from bow_stronglv_.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("bow_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }

            else
            {
                // The slot shield's stats come from SlotPartItem_Shield at iCurrentSlot_Index.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].item_Grade;
                
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase ;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Writes the shield result into its slot entry.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_StrongLv;
                // The after attack adds bow_atk_gy_ here too, even though the base came from the
                // slot list.
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }
            break;

            // FOOT uses ft_ keys when equipped and SlotPartItem_Foot otherwise.
            case eParts.FOOT:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped foot item's base stats from ft_def_ and ft_atk_.
                fDefve = TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                fAtkve = TPlayerPrefs.GetFloat("ft_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("ft_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                // The grade for the equipped foot item comes from ft_grade_.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("ft_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                
                m_MainSprite.spriteName = TPlayerPrefs.GetString("ft_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex ,string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the foot result under ft_atk_ and ft_def_.
                TPlayerPrefs.SetFloat("ft_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterAtkVe );
                TPlayerPrefs.SetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterDefVe );

                // The after level for the equipped foot item comes from ft_stronglv_.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("ft_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("ft_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

            }
            else
            {
                // The slot foot item's stats come from SlotPartItem_Foot at iCurrentSlot_Index.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("ft_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].item_Grade;
                
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                //強化成功？
                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    // addLevel is the number of levels gained. For example, going from 4 to 7
                    // gives 3, so the loop sums the gains at levels 4, 5 and 6.
                    int addLevel = (int)SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - (int)SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;

                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Writes the foot result into its slot entry.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                // The after level for the slot foot item is its Item_StrongLv.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("ft_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }
            break;

            // WING uses wg_ keys when equipped and SlotPartItem_Wing otherwise; it is the last
            // case in this switch.
            case eParts.WING:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped wing's base stats from wg_def_ and wg_atk_.
                fDefve = TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                fAtkve = TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                // The grade for the equipped wing comes from wg_grade_.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("wg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                
                m_MainSprite.spriteName = TPlayerPrefs.GetString("wg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the wing result under wg_atk_ and wg_def_.
                TPlayerPrefs.SetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterAtkVe );
                TPlayerPrefs.SetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, fAfterDefVe );

                // The after level for the equipped wing comes from wg_stronglv_.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("wg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }
            else
            {
                // The slot wing's stats come from SlotPartItem_Wing at iCurrentSlot_Index.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );

                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].item_Grade;
                
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                //強化成功の場合
                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    // The number of wing levels gained; a value of 2 or more takes the summing
                    // loop.
                    int addLevel = (int)SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - (int)SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Writes the wing result into its slot entry.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                // The after level for the slot wing is its Item_StrongLv.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) ) );
            }
            break;
        }
    }

    /// <summary>
    /// This is the warrior version. It takes the same steps as OnPlayersReinforceDone, but every
    /// prefs key is a fixed W_ name with no character index, such as W_HM_Atk. As a result, only
    /// one set of equipped values exists for everything routed here. The slot-list branches use the
    /// same lists and the same index as the per-player routine.
    /// </summary>
    protected override void OnWarriorReinforceDone( eParts InParts, int iLv, bool InIsSpecialUpGrade, string InOk )
    {
        // InOk is shown as given, just as in the per-player routine.
        uilabel_AtkSpeed.text = InOk;
        int nRenderPlayer = (int)DHGlobal.g_CurrentPlayerIndex;
        // The same index rule applies: when g_bAttachEquip is false, iLv must be a valid position
        // in the list for InParts.
        iCurrentSlot_Index = iLv;

        int level = 0;
        float fDefve = 0.0f;
        float fAtkve = 0.0f;

        float fAfterAtkVe = 0.0f;
        float fAfterDefVe = 0.0f;

        float fadd_atk = 0.0f;
        float fadd_def = 0.0f;

        // The old level feeds the before label and is the starting level for summing gains.
        level = SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
        // The part's atlas is set first so the sprite names assigned in each case resolve against
        // it.
        m_MainSprite.atlas = m_InventoryMananer.GetAtals( (int)InParts );

        uilabel_EquipName.text = InvenText.GetList( eTXT.SUCCESS_STRENTH );
        // Each case mirrors the per-player routine, but the key prefixes are W_HM, W_SH, W_PT,
        // W_WP, W_SD, W_FT and W_WG.
        switch(InParts)
        {
        // HELMET uses W_HM_ keys when equipped and SlotPartItem_Helmet otherwise.
        case eParts.HELMET:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped helmet's base stats, with 0 passed as the default;
                // W_HM_Atk_GY and W_HM_Def_GY are only added for display.
                fDefve = TPlayerPrefs.GetFloat("W_HM_Def", 0);
                fAtkve = TPlayerPrefs.GetFloat("W_HM_Atk", 0);

                // The before level is the old level, so PreviousSelectedLv 0 shows +0.
                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0) ) );

                // The grade from W_HM_Grade is cast to eItemClass and selects the gain table.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0);
                // The sprite name comes from W_HM_ItemName; sprNameBase is not set in this path.
                m_MainSprite.spriteName = TPlayerPrefs.GetString("W_HM_ItemName", string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                // Gains are added only when the level rose; otherwise the helmet keeps the values
                // read above.
                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            // Example: PreviousSelectedLv 2 and CurrentSelectedLv 5 give addLevel
                            // 3. The passes fetch gains at levels 2, 3 and 4 and add each to the
                            // running total.
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        // A single-level rise fetches only the gain at the old level.
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }

                    // The special flag multiplies the summed gain by a random factor; the base is
                    // added unscaled.
                    if( InIsSpecialUpGrade )
                    {
                        // With a summed gain of 4, the added amount lies between 4.4 and 5.6.
                        // Attack and defence draw their factors separately.
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        // Without the special flag, the full summed gain is added once.
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    // With no level rise, the helmet values are kept and written back unchanged.
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the helmet result under W_HM_Atk and W_HM_Def, the same keys read at the
                // top of this branch.
                TPlayerPrefs.SetFloat("W_HM_Atk", fAfterAtkVe );
                TPlayerPrefs.SetFloat("W_HM_Def", fAfterDefVe );

                // The after level comes from W_HM_StrongLV, which this popup reads but never
                // writes.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("W_HM_StrongLV", 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0) ) );
            }
            else
            {
                // The slot helmet's base stats come from SlotPartItem_Helmet at
                // iCurrentSlot_Index; the display extras still come from the W_HM_ _GY keys.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0) ) );

                // The grade comes from the slot item, not from prefs.
                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].item_Grade;
                // The inherited sprNameBase takes the slot item's name and then becomes the sprite
                // name.
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Writes the helmet result into its slot entry rather than prefs.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                // The after level is the slot helmet's Item_StrongLv as it stood before the call.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0) ) );
            }
            break;

        // SHOULDER uses W_SH_ keys when equipped and SlotPartItem_Soulder otherwise.
        case eParts.SHOULDER:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped shoulder's base defence and attack from W_SH_Def and
                // W_SH_Atk.
                fDefve = TPlayerPrefs.GetFloat("W_SH_Def", 0);
                fAtkve = TPlayerPrefs.GetFloat("W_SH_Atk", 0);

                // The grade is read before the labels are filled; the labels do not use it.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("W_SH_Grade", 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0) ) );

                // The sprite name for the equipped shoulder comes from W_SH_ItemName.
                m_MainSprite.spriteName = TPlayerPrefs.GetString("W_SH_ItemName", string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the shoulder result under W_SH_Atk and W_SH_Def.
                TPlayerPrefs.SetFloat("W_SH_Atk", fAfterAtkVe );
                TPlayerPrefs.SetFloat("W_SH_Def", fAfterDefVe );

                // The after level comes from W_SH_StrongLV.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("W_SH_StrongLV", 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0) ) );
            }
            else
            {
                // The slot shoulder's stats come from SlotPartItem_Soulder at iCurrentSlot_Index.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_Def;

                // The gain table for the slot shoulder follows its own item_Grade.
                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].item_Grade;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0) ) );

                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Writes the shoulder result into its slot entry.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                // The after level for the slot shoulder is its Item_StrongLv.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0) ) );
                
            }
            break;

            // ARMOR uses W_PT_ keys when equipped and SlotPartItem_Pants otherwise.
            case eParts.ARMOR:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped armor's base stats from W_PT_Def and W_PT_Atk.
                fDefve = TPlayerPrefs.GetFloat("W_PT_Def", 0);
                fAtkve = TPlayerPrefs.GetFloat("W_PT_Atk", 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0) ) );

                // The grade for the equipped armor comes from W_PT_Grade.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0);
                
                m_MainSprite.spriteName = TPlayerPrefs.GetString("W_PT_ItemName", string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the armor result under W_PT_Atk and W_PT_Def.
                TPlayerPrefs.SetFloat("W_PT_Atk", fAfterAtkVe );
                TPlayerPrefs.SetFloat("W_PT_Def", fAfterDefVe );

                // The after level comes from W_PT_StrongLV.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("W_PT_StrongLV", 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0) ) );

            }
            else
            {
                // The slot armor's stats come from SlotPartItem_Pants at iCurrentSlot_Index.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0) ) );

                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].item_Grade;
                
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Writes the armor result into its Pants slot entry.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0) ) );
            }
            break;

            // WEAPON uses W_WP_ keys when equipped and SlotPartItem_WP otherwise.
            case eParts.WEAPON:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped weapon's base stats from W_WP_Def and W_WP_Atk.
                fDefve = TPlayerPrefs.GetFloat("W_WP_Def", 0);
                fAtkve = TPlayerPrefs.GetFloat("W_WP_Atk", 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0) ) );

                // The grade and sprite name for the equipped weapon come from W_WP_Grade and
                // W_WP_ItemName.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("W_WP_Grade", 0);
                m_MainSprite.spriteName = TPlayerPrefs.GetString("W_WP_ItemName", string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the weapon result under W_WP_Atk and W_WP_Def.
                TPlayerPrefs.SetFloat("W_WP_Atk", fAfterAtkVe );
                TPlayerPrefs.SetFloat("W_WP_Def", fAfterDefVe );

                // The after level comes from W_WP_StrongLV.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("W_WP_StrongLV", 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0) ) );
            }
            else
            {
                // The slot weapon's stats come from SlotPartItem_WP at iCurrentSlot_Index.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0) ) );

                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].item_Grade;
                
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }
                // Writes the weapon result into its slot entry.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0) ) );
            }
            break;

            // SHIELD here uses W_SD_ keys, unlike the bow_ keys of the per-player routine, and
            // SlotPartItem_Shield when not equipped.
            case eParts.SHIELD:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped shield's base stats from W_SD_Def and W_SD_Atk.
                fDefve = TPlayerPrefs.GetFloat("W_SD_Def", 0);
                fAtkve = TPlayerPrefs.GetFloat("W_SD_Atk", 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0) ) );

                // The grade for the equipped shield comes from W_SD_Grade.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("W_SD_Grade", 0);
                
                m_MainSprite.spriteName = TPlayerPrefs.GetString("W_SD_ItemName", string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the shield result under W_SD_Atk and W_SD_Def.
                TPlayerPrefs.SetFloat("W_SD_Atk", fAfterAtkVe );
                TPlayerPrefs.SetFloat("W_SD_Def", fAfterDefVe );

                // The after level comes from W_SD_StrongLV.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("W_SD_StrongLV", 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0) ) );
            }
            else
            {
                // The slot shield's stats come from SlotPartItem_Shield at iCurrentSlot_Index.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0) ) );

                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].item_Grade;
                
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Writes the shield result into its slot entry.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0) ) );
            }
            break;

            // FOOT uses W_FT_ keys when equipped and SlotPartItem_Foot otherwise.
            case eParts.FOOT:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped foot item's base stats from W_FT_Def and W_FT_Atk.
                fDefve = TPlayerPrefs.GetFloat("W_FT_Def", 0);
                fAtkve = TPlayerPrefs.GetFloat("W_FT_Atk", 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0) ) );

                // The grade for the equipped foot item comes from W_FT_Grade.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0);
                
                m_MainSprite.spriteName = TPlayerPrefs.GetString("W_FT_ItemName", string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the foot result under W_FT_Atk and W_FT_Def.
                TPlayerPrefs.SetFloat("W_FT_Atk", fAfterAtkVe );
                TPlayerPrefs.SetFloat("W_FT_Def", fAfterDefVe );

                // The after level comes from W_FT_StrongLV.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("W_FT_StrongLV", 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0) ) );

            }
            else
            {
                // The slot foot item's stats come from SlotPartItem_Foot at iCurrentSlot_Index.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0) ) );

                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].item_Grade;
                
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;

                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Writes the foot result into its slot entry.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0) ) );
            }
            break;

            // WING uses W_WG_ keys when equipped and SlotPartItem_Wing otherwise; it is the last
            // case in the warrior switch.
            case eParts.WING:
            if(DHReInforce.g_bAttachEquip == true)
            {
                // These are the equipped wing's base stats from W_WG_Def and W_WG_Atk.
                fDefve = TPlayerPrefs.GetFloat("W_WG_Def", 0);
                fAtkve = TPlayerPrefs.GetFloat("W_WG_Atk", 0);

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0) ) );

                // The grade for the equipped wing comes from W_WG_Grade.
                eItemClass TargetClass = (eItemClass)TPlayerPrefs.GetInt("W_WG_Grade", 0);
                
                m_MainSprite.spriteName = TPlayerPrefs.GetString("W_WG_ItemName", string.Empty );
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Stores the wing result under W_WG_Atk and W_WG_Def.
                TPlayerPrefs.SetFloat("W_WG_Atk", fAfterAtkVe );
                TPlayerPrefs.SetFloat("W_WG_Def", fAfterDefVe );

                // The after level comes from W_WG_StrongLV.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + TPlayerPrefs.GetInt("W_WG_StrongLV", 0);
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0) ) );
            }
            else
            {
                // The slot wing's stats come from SlotPartItem_Wing at iCurrentSlot_Index.
                fAtkve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_Atk;
                fDefve = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_Def;

                uilabel_lv.text = InvenText.GetList( eTXT.LV ) + "+" + level.ToString();
                uilabel_atk.text  = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}"
                                                , ( fAtkve + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0) ) );
                uilabel_def.text =  InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}"
                                                        , (fDefve + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0) ) );

                eItemClass TargetClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].item_Grade;
                
                sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_Name;

                m_MainSprite.spriteName = sprNameBase;
                m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);

                if ( SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ) {
                    int addLevel = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv - SingltonBase<DHGlobal>.Instance.PreviousSelectedLv;
                    if ( addLevel > 1 ) 
                    {
                        for ( int count = 0; count < addLevel; count++ ) 
                        {
                            fadd_atk += fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, true );
                            fadd_def += fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv + count, false );
                        }
                    }
                    else
                    {
                        fadd_atk = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, true );
                        fadd_def = DHReInforce.GetStrongValue( InParts, TargetClass,  SingltonBase<DHGlobal>.Instance.PreviousSelectedLv, false );
                    }
                    if( InIsSpecialUpGrade )
                    {
                        fAfterAtkVe = ( fAtkve + (fadd_atk * UnityEngine.Random.Range( 1.1f, 1.4f )));
                        fAfterDefVe = ( fDefve + (fadd_def * UnityEngine.Random.Range( 1.1f, 1.4f )));
                    }
                    else
                    {
                        fAfterAtkVe = ( fAtkve + fadd_atk );
                        fAfterDefVe = ( fDefve + fadd_def );
                    }
                }
                else
                {
                    fAfterAtkVe = fAtkve;
                    fAfterDefVe = fDefve;
                }

                // Writes the wing result into its slot entry.
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_Atk = fAfterAtkVe;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_Def = fAfterDefVe;

                // The after level for the slot wing is its Item_StrongLv, and the after stats add
                // the W_WG_ _GY amounts for display.
                txtAfterLv.text = InvenText.GetList( eTXT.LV ) + "+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing[ iCurrentSlot_Index ].Item_StrongLv;
                txtAfterAtk.text = InvenText.GetList( eTXT.ATK ) + "+" + string.Format("{0:#0.0}", ( fAfterAtkVe + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0) ));
                txtAfterDef.text = InvenText.GetList( eTXT.DEF ) + "+" + string.Format("{0:#0.0}", ( fAfterDefVe + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0) ) );
            }
            break;
        }
    }
}
