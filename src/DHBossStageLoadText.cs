/*
 * Loads the text for the current stage from a Resources text asset, chosen first by the language
 * set in DHGlobal and then by the active scene's name. The file is split into one string per line
 * and returned by plain integer index. GetList calls OnLoad when the list is empty, and OnLoad
 * returns early once lines exist. Because the scene is read only at load time, the lines belong to
 * whichever scene was active on the first load.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using System;
using System.Collections.Generic;

//스테이지
public class DHBossStageLoadText : DHLoadTextBase
{
    public DHBossStageLoadText () {}

    static Dictionary<string,int> chapter1stageTable;
    static Dictionary<string,int> chapter2stageTable;
    static Dictionary<string,int> chapter3stageTable;
    static Dictionary<string,int> chapter4stageTable;
    static Dictionary<string,int> chapter5stageTable;
    static Dictionary<string,int> findStageNumby;

    /// <summary>
    /// Picks the asset path in two steps, language and then scene name, and then follows the same
    /// read, split and unload steps as the other loaders.
    /// </summary>
    protected override void OnLoad()
    {
        // Once stringList has entries nothing is reloaded, even if a different scene becomes
        // active later.
        if (stringList.Length > 0)
            return;

        // Each language case holds its own scene switch, so a new scene must be added to every
        // language block to load in all languages.
        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                {
                    // The active scene is read here, at load time, not when GetList is called.
                    Scene curScene = SceneManager.GetActiveScene();
                     // Maps scene name to file: under Hangle, "DHChapter3_9" loads
                     // BossStageCH3_6_Hangle. For a scene name not listed, _txtFile is not
                     // assigned and keeps whatever it held before.
                     switch(curScene.name)
                     {
                         // The chapter 1, stage 1 scene loads the PetStore text, not a boss stage
                         // file, so its indices follow that file's line order.
                         case "DHChapter1_1":
                               _txtFile = (TextAsset)Resources.Load("Language/PetStore_Hangle");
                               break;
                         	// Scenes named ChapterN_9 load the BossStageCHN_6 file for the same
                         	// chapter N.
                         	case "DHChapter1_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH1_6_Hangle");
                               break;

                        	case "DHChapter2_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH2_6_Hangle"); 
                               break;

                        	case "DHChapter3_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH3_6_Hangle");
                               break;

                        	case "DHChapter4_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH4_6_Hangle"); 
                               break;

                        	case "DHChapter5_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH5_6_Hangle");
                               break;
                     }
                }
                break;

            // Same six scene names as the Hangle block, with Russian files.
            case eLangugage.RUSIAN:
                {
                    Scene curScene = SceneManager.GetActiveScene();
                     switch(curScene.name)
                     {
                         case "DHChapter1_1":
                               _txtFile = (TextAsset)Resources.Load("Language/PetStore_Rusian");
                               break;
                         	case "DHChapter1_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH1_6_Rusian");
                               break;

                        	case "DHChapter2_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH2_6_Rusian"); 
                               break;

                        	case "DHChapter3_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH3_6_Rusian");
                               break;

                        	case "DHChapter4_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH4_6_Rusian"); 
                               break;

                        	case "DHChapter5_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH5_6_Rusian");
                               break;
                     }
                }
                break;

            // Same six scene names, with Chinese files.
            case eLangugage.CHINESE:
                {
                    Scene curScene = SceneManager.GetActiveScene();
                     switch(curScene.name)
                     {
                         case "DHChapter1_1":
                               _txtFile = (TextAsset)Resources.Load("Language/PetStore_China");
                               break;
                         	case "DHChapter1_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH1_6_China");
                               break;

                        	case "DHChapter2_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH2_6_China"); 
                               break;

                        	case "DHChapter3_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH3_6_China");
                               break;

                        	case "DHChapter4_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH4_6_China"); 
                               break;

                        	case "DHChapter5_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH5_6_China");
                               break;
                     }
                }
                break;

            // Same six scene names, with Japanese files.
            case eLangugage.JAPAN:
                {
                    Scene curScene = SceneManager.GetActiveScene();
                     switch(curScene.name)
                     {
                         case "DHChapter1_1":
                               _txtFile = (TextAsset)Resources.Load("Language/PetStore_Japan");
                               break;
                         	case "DHChapter1_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH1_6_Japan");
                               break;

                        	case "DHChapter2_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH2_6_Japan"); 
                               break;

                        	case "DHChapter3_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH3_6_Japan");
                               break;

                        	case "DHChapter4_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH4_6_Japan"); 
                               break;

                        	case "DHChapter5_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH5_6_Japen");
                               break;
                     }
                }
                break;

            // Same six scene names, with Portuguese files.
            case eLangugage.PORTUGAL:
                {
                    Scene curScene = SceneManager.GetActiveScene();
                     switch(curScene.name)
                     {
                         case "DHChapter1_1":
                               _txtFile = (TextAsset)Resources.Load("Language/PetStore_Portugal");
                               break;
                         	case "DHChapter1_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH1_6_Portugal");
                               break;

                        	case "DHChapter2_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH2_6_Portugal"); 
                               break;

                        	case "DHChapter3_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH3_6_Portugal");
                               break;

                        	case "DHChapter4_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH4_6_Portugal"); 
                               break;

                        	case "DHChapter5_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH5_6_Portugal");
                               break;
                     }
                }
                break;

            // English and any language value not listed above share this block and load the
            // English files.
            case eLangugage.ENGLISH:
            default:
                {
                      Scene curScene = SceneManager.GetActiveScene();
                     switch(curScene.name)
                     {
                         case "DHChapter1_1":
                               _txtFile = (TextAsset)Resources.Load("Language/PetStore_English");
                               break;
                         	case "DHChapter1_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH1_6_English");
                               break;

                        	case "DHChapter2_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH2_6_English"); 
                               break;

                        	case "DHChapter3_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH3_6_English");
                               break;

                        	case "DHChapter4_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH4_6_English"); 
                               break;

                        	case "DHChapter5_9":
                               _txtFile = (TextAsset)Resources.Load("Language/BossStageCH5_6_English");
                               break;
                     } 
                }
                break;
         }


        // The text is read from the selected asset before it is unloaded below.
        fileFullPath = _txtFile.text;
        nCount = 0;

        // Only '\n' separates entries, so a trailing newline adds an empty last entry and CRLF
        // files keep a '\r' at the end of each line.
        stringList = fileFullPath.Split('\n');

        // The lines are already held in stringList, so the asset can be released.
        Resources.UnloadAsset(_txtFile);
    }

    /// <summary>
    /// Takes a raw int instead of an enum, so the caller must know the line layout of whichever
    /// file the active scene selected.
    /// </summary>
    public string GetList(int InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // Index 0 is the first line; a negative index or one at or past the line count throws
        // IndexOutOfRangeException.
        return stringList[InTex];
    }
}
