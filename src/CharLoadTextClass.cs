/*
 * Each class here picks a per-screen text asset under Resources/Language from the global language
 * setting, reads it, splits it into lines in the inherited stringList, and then unloads the asset.
 * The GetList methods call OnLoad only when stringList is empty, then return the line whose
 * zero-based index is the enum value (or int) passed in. OnLoad returns at once when stringList
 * already holds entries, so the language is read only on the first load. Only the town class has
 * OnUpdateLoad, which drops the lines and reloads. Any language without its own case falls back to
 * the English file.
 */
using UnityEngine;

    /// <summary>
    /// Rank screen lines, looked up by eRankList.
    /// </summary>
    public class DHRankLoadText : DHLoadTextBase
    {
        public DHRankLoadText() { }

        protected override void OnLoad()
        {
            // Once lines exist, a later call returns here without reloading. A language change
            // after the first load therefore keeps the old text in this class.
            if (stringList.Length > 0)
                return;

            // The language is read from the DHGlobal singleton at load time, not at lookup time.
            switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
            {
                case eLangugage.HANGLE:
                    _txtFile = (TextAsset)Resources.Load("Language/Rank_Hangle");
                    break;
                case eLangugage.ENGLISH:
                    _txtFile = (TextAsset)Resources.Load("Language/Rank_English");
                    break;
                case eLangugage.RUSIAN:
                    _txtFile = (TextAsset)Resources.Load("Language/Rank_Rusian");
                    break;
                case eLangugage.CHINESE:
                    _txtFile = (TextAsset)Resources.Load("Language/Rank_China");
                    break;
                case eLangugage.JAPAN:
                    _txtFile = (TextAsset)Resources.Load("Language/Rank_Japan");
                    break;
                case eLangugage.PORTUGAL:
                    _txtFile = (TextAsset)Resources.Load("Language/Rank_Portugal");
                    break;
                // Any language value not listed above loads the English rank file.
                default:
                    _txtFile = (TextAsset)Resources.Load("Language/Rank_English");
                    break;
            }

            // If no asset exists at the chosen path, Resources.Load returns null and reading .text
            // throws a NullReferenceException.
            fileFullPath = _txtFile.text;
            nCount = 0;
            // Splitting on '\n' alone means "A\nB\n" becomes ["A", "B", ""], with an empty last
            // entry. With CRLF line endings, each entry keeps its trailing '\r'.
            stringList = fileFullPath.Split('\n');
            // The asset is unloaded only after its text has been read and split, so later lookups
            // rely on stringList alone.
            Resources.UnloadAsset(_txtFile);
        }

        /// <summary>
        /// Loads on demand when the list is empty, so callers need no separate load call.
        /// </summary>
        public virtual string GetList(eRankList InTex)
        {
            if (stringList.Length < 1)
                OnLoad();

            // The enum's integer value is the zero-based line number: a member worth 2 returns the
            // file's third line. A value at or past stringList.Length throws
            // IndexOutOfRangeException.
            return stringList[(int)InTex];
        }
    }
    
    /// <summary>
    /// Skill screen text. The file depends on both the language and the player character.
    /// WARRIOR gets the base file and every other character gets the FemaleArcher file.
    /// </summary>
    public class DHSkillLoadText : DHLoadTextBase
    {
        public DHSkillLoadText() { }

        protected override void OnLoad()
        {
            if (stringList.Length > 0)
                return;

            // For skill text, both the language and DHGlobal.g_CurrentPlayerIndex are read here.
            // After the first load, a later change to either one does not reload the file in this
            // class.
            switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
            {
                case eLangugage.HANGLE:
                    // Only WARRIOR is tested, so any further player type also receives the
                    // FemaleArcher text.
                    if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_Hangle");
                    else
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_FemaleArcher_Hangle");
                    break;
                case eLangugage.ENGLISH:
                    if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_English");
                    else
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_FemaleArcher_English");
                    break;
                case eLangugage.RUSIAN:
                    if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_Rusian");
                    else
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_FemaleArcher_Rusian");
                    break;
                case eLangugage.CHINESE:
                    if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_China");
                    else
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_FemaleArcher_China");
                    break;
                case eLangugage.JAPAN:
                    if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_Japan");
                    else
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_FemaleArcher_Japan");
                    break;
                case eLangugage.PORTUGAL:
                    if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_Portugal");
                    else
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_FemaleArcher_Portugal");
                    break;
                default:
                    // The fallback for unlisted languages still honours the WARRIOR check and
                    // picks between the two English files.
                    if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                         _txtFile = (TextAsset)Resources.Load("Language/SkillScene_English");
                    else
                        _txtFile = (TextAsset)Resources.Load("Language/SkillScene_FemaleArcher_English");
                    break;
            }
          
            // The same read, split and unload steps as the other loaders, so the line indexing
            // rules are identical.
            fileFullPath = _txtFile.text;
            nCount = 0;
            stringList = fileFullPath.Split('\n');
            Resources.UnloadAsset(_txtFile);
         }

         /// <summary>
         /// Builds the damage, cool time and MP text from its arguments and never reads stringList,
         /// so it works before any load. Each colored part puts the label in colour 9fd9ff and the
         /// value in white (ffffff). For ENGLISH with 12.5, 8 and 30, it returns "[9fd9ff]Damage:
         /// [ffffff]+12.5 %   \n[9fd9ff]Cool time: [ffffff]8 Sec\n[9fd9ff]Mp: [ffffff]30 Mp",
         /// spread over three lines.
         /// </summary>
         public string GetRestString(float InDamage , int CooTime ,int InSpendMP)
         {
             // InDamage is a float joined by string concatenation, so it uses the current
             // culture's format; 12.5 may appear as "12,5" under some cultures.
             switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
             {
                 case eLangugage.HANGLE:
                     return "[9fd9ff]데미지: [ffffff]+" + InDamage + " % \n[9fd9ff]쿨 타임: [ffffff]" + CooTime + " 초\n[9fd9ff]마나소모: [ffffff]" + InSpendMP + " Mp";

                 case eLangugage.ENGLISH:
                     return "[9fd9ff]Damage: [ffffff]+" + InDamage + " %   \n[9fd9ff]Cool time: [ffffff]" + CooTime + " Sec\n[9fd9ff]Mp: [ffffff]" + InSpendMP + " Mp";
                 case eLangugage.RUSIAN:
                     // RUSIAN returns the same English wording as ENGLISH.
                     return "[9fd9ff]Damage: [ffffff]+" + InDamage + " %   \n[9fd9ff]Cool time: [ffffff]" + CooTime + " Sec\n[9fd9ff]Mp: [ffffff]" + InSpendMP + " Mp";
             }
             // CHINESE, JAPAN, PORTUGAL and any other language reach this plain one-line form with
             // no colour codes. For 12.5, 8 and 30 it gives "Damage: 12.5%   Cooltime: 8Sec/
             // 30Mp".
             return ("Damage: " + InDamage + "%   Cooltime: " + CooTime + "Sec/ " + InSpendMP + "Mp");
         }
        
         /// <summary>
         /// Returns one coloured line for a passive skill's bonus, such as "[9fd9ff]Attack:
         /// [ffffff]+5%" for PASSIVE_ATK_UP and 5 in ENGLISH. Only seven passive skill values and
         /// only the HANGLE, ENGLISH and RUSIAN languages produce text. Every other skill or
         /// language yields null, so callers must handle a null result.
         /// </summary>
         public string GetPassiveRestString(eSKILL InCurrentSkill , float InDamage)
         {
             switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
             {
                 case eLangugage.HANGLE:
                     switch (InCurrentSkill)
                     {
                         case eSKILL.PASSIVE_ATK_UP:
                             return "[9fd9ff]무기 공격력: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_CRITICAL_RATIO_UP:
                             return "[9fd9ff]치명타 확율: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_CRITICAL_DMG_UP:
                             return "[9fd9ff]치명타 공격력: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_MP_UP:
                             return "[9fd9ff]마나: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_HP_UP:
                             return "[9fd9ff]체력: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_ARMOR_UP:
                             return "[9fd9ff]방어력: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_MOVE_SPEED_UP:
                             return "[9fd9ff]이동 속도: [ffffff]+" + InDamage + "%";
                     }

                     // A skill not among the seven passive cases breaks out here and ends at the
                     // null return.
                     break;
                 case eLangugage.ENGLISH:
                 // Stacking the RUSIAN label under ENGLISH makes both languages share the same
                 // English passive labels.
                 case eLangugage.RUSIAN:
                     switch (InCurrentSkill)
                     {
                         case eSKILL.PASSIVE_ATK_UP:
                             return "[9fd9ff]Attack: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_CRITICAL_RATIO_UP:
                             return "[9fd9ff]Hit Chance: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_CRITICAL_DMG_UP:
                             return "[9fd9ff]Hit Damage: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_MP_UP:
                             return "[9fd9ff]Mp: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_HP_UP:
                             return "[9fd9ff]Hp: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_ARMOR_UP:
                             return "[9fd9ff]Defense: [ffffff]+" + InDamage + "%";
                         case eSKILL.PASSIVE_MOVE_SPEED_UP:
                             return "[9fd9ff]Speed : [ffffff]+" + InDamage + "%";
                     }
                    break;
             }
             // Reached for CHINESE, JAPAN, PORTUGAL, unlisted languages, and any unmatched skill.
             return null;
         }
    }

    /// <summary>
    /// Time attack screen lines, looked up by eTimeAtk and loaded the same way as the rank text.
    /// </summary>
    public class DHTimeAttackLoadTxt : DHLoadTextBase
    {
        public DHTimeAttackLoadTxt() { }

        protected override void OnLoad()
        {
            // The same early return as the other loaders, so the first language loaded stays in
            // use.
            if (stringList.Length > 0)
                return;

            switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
            {
                case eLangugage.HANGLE:
                    _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_Hangle");
                    break;
                case eLangugage.ENGLISH:
                    _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_English");
                    break;
                case eLangugage.RUSIAN:
                    _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_Rusian");
                    break;
                case eLangugage.CHINESE:
                    _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_China");
                    break;
                case eLangugage.PORTUGAL:
                    _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_Portugal");
                    break;
                case eLangugage.JAPAN:
                    _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_Japan");
                    break;
                // Unlisted languages load the English time attack file.
                default:
                     _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_English");
                     break;
            }

            fileFullPath = _txtFile.text;
            nCount = 0;
            stringList = fileFullPath.Split('\n');
            Resources.UnloadAsset(_txtFile);
        }

        public string GetList(eTimeAtk InTex)
        {
            if (stringList.Length < 1)
                OnLoad();

            // Indexing is zero-based by the eTimeAtk value. A value past the last line throws
            // IndexOutOfRangeException.
            return stringList[(int)InTex];
        }
    }

    /// <summary>
    /// Title screen lines, looked up by eTitle.
    /// </summary>
    public class DHTitleLoadText : DHLoadTextBase
    {
        public DHTitleLoadText() { }

        protected override void OnLoad()
        {
            if (stringList.Length > 0)
                return;

            switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
            {
                case eLangugage.HANGLE:
                    _txtFile = (TextAsset)Resources.Load("Language/Title_Hangle");
                    break;
                case eLangugage.ENGLISH:
                    _txtFile = (TextAsset)Resources.Load("Language/Title_English");
                    break;
                case eLangugage.RUSIAN:
                    _txtFile = (TextAsset)Resources.Load("Language/Title_Rusian");
                    break;
                case eLangugage.CHINESE:
                    _txtFile = (TextAsset)Resources.Load("Language/Title_China");
                    break;
                case eLangugage.JAPAN:
                    _txtFile = (TextAsset)Resources.Load("Language/Title_Japan");
                    break;
                case eLangugage.PORTUGAL:
                    _txtFile = (TextAsset)Resources.Load("Language/Title_Portugal");
                    break;
                // Unlisted languages load the English title file.
                default:
                    _txtFile = (TextAsset)Resources.Load("Language/Title_English");
                    break;
            }

            fileFullPath = _txtFile.text;
            nCount = 0;
            stringList = fileFullPath.Split('\n');
            Resources.UnloadAsset(_txtFile);
        }

        public virtual string GetList(eTitle InTex)
        {
            if (stringList.Length < 1)
                OnLoad();

            // Returns the zero-based line for the eTitle value, loading first if the list is
            // empty.
            return stringList[(int)InTex];
        }
    }

    /// <summary>
    /// Town screen lines, looked up by eTownTxt. Unlike the other loaders, this one can be reloaded
    /// through OnUpdateLoad.
    /// </summary>
    public class DHTownLoadText : DHLoadTextBase
    {
        public DHTownLoadText() { }

        /// <summary>
        /// Each listed language, CHINESE included, loads its own town file on first load.
        /// OnUpdateLoad has the same cases.
        /// </summary>
        protected override void OnLoad()
        {
            if (stringList.Length > 0)
                return;

            switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
            {
                case eLangugage.HANGLE:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_Hangle");
                    break;
                case eLangugage.ENGLISH:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_English");
                    break;
                case eLangugage.RUSIAN:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_Rusian");
                    break;
                case eLangugage.CHINESE:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_China");
                    break;
                case eLangugage.JAPAN:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_Japan");
                    break;
                case eLangugage.PORTUGAL:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_Portugal");
                    break;
                default:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_English");
                    break;
            }

            fileFullPath = _txtFile.text;
            nCount = 0;
            stringList = fileFullPath.Split('\n');
            Resources.UnloadAsset(_txtFile);
        }

        /// <summary>
        /// Reloads the town file unconditionally using the language that is current now. This lets
        /// a language change take effect without building a new object. Unlike OnLoad, it has no
        /// early return.
        /// </summary>
        public override void OnUpdateLoad()
        {
            // Dropping the old lines first means the list is replaced rather than kept when this
            // method ends.
            if (stringList.Length > 0)
                stringList = null;

            // Reads g_eLangugage again here, so the chosen file follows the latest setting.
            switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
            {
                case eLangugage.HANGLE:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_Hangle");
                    break;
                case eLangugage.ENGLISH:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_English");
                    break;
                case eLangugage.RUSIAN:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_Rusian");
                    break;
                case eLangugage.CHINESE:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_China");
                    break;
                case eLangugage.JAPAN:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_Japan");
                    break;
                case eLangugage.PORTUGAL:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_Portugal");
                    break;
                default:
                    _txtFile = (TextAsset)Resources.Load("Language/Town_English");
                    break;
            }

            // The lines are rebuilt with the same split and unload steps as OnLoad, so indexes
            // keep their meaning across a reload.
            fileFullPath = _txtFile.text;
            nCount = 0;
            stringList = fileFullPath.Split('\n');
            Resources.UnloadAsset(_txtFile);
        }
        /// <summary>
        /// Overrides the base lookup. It loads on demand when the list is empty, then returns the
        /// zero-based line for the eTownTxt value.
        /// </summary>
        public override string GetList(eTownTxt InTex)
        {
            if (stringList.Length < 1)
                OnLoad();

            return stringList[(int)InTex];
        }
    }

    /// <summary>
    /// Inventory tutorial lines, indexed by a plain int rather than an enum.
    /// </summary>
    public class DHTutorialInventoryLoadText : DHLoadTextBase
    {
        public DHTutorialInventoryLoadText() { }

        protected override void OnLoad()
        {
            if (stringList.Length > 0)
                return;

            switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
            {
                case eLangugage.HANGLE:
                    _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_Hangle");
                    break;
                case eLangugage.ENGLISH:
                    _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_English");
                    break;
                case eLangugage.RUSIAN:
                    _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_Rusian");
                    break;
                case eLangugage.CHINESE:
                    _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_China");
                    break;
                case eLangugage.PORTUGAL:
                    _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_Portugal");
                    break;
                case eLangugage.JAPAN:
                    _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_Japan");
                    break;
                // Unlisted languages load the English inventory tutorial file.
                default:
                    _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_English");
                    break;
            }

            fileFullPath = _txtFile.text;
            nCount = 0;
            stringList = fileFullPath.Split('\n');
            Resources.UnloadAsset(_txtFile);
        }

        /// <summary>
        /// Takes a raw int, so nothing ties the index to the file's layout. Index 0 is the first
        /// line, and a negative index or one at or past the line count throws
        /// IndexOutOfRangeException.
        /// </summary>
        public virtual string GetList(int InTex)
        {
            if (stringList.Length < 1)
                OnLoad();

            return stringList[InTex];
        }
    }
