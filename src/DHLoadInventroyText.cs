/*
 * Loads the inventory scene's text lines for the current game language into the base class's
 * string list and resets the line counter.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHLoadInventroyText : DHLoadTextBase
{
    public DHLoadInventroyText()
    {
    }
    override protected void OnLoad()
    {
        // Once the list holds lines, later calls return at once, so the file is read only once per
        // instance.
        if (stringList.Length > 0)
        {
            return;
        }

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                {

                    _txtFile = (TextAsset)Resources.Load("Language/InventoryScene_Hangle");
                    break;
                }
            case eLangugage.ENGLISH:
                {
                    _txtFile = (TextAsset)Resources.Load("Language/InventoryScene_English");
                    break;
                }
            case eLangugage.RUSIAN:
                {
                    _txtFile = (TextAsset)Resources.Load("Language/InventoryScene_Rusian");
                    break;
                }
            case eLangugage.CHINESE:
                {
                    _txtFile = (TextAsset)Resources.Load("Language/InventoryScene_China");
                    break;
                }
            case eLangugage.PORTUGAL:
                {
                    _txtFile = (TextAsset)Resources.Load("Language/InventoryScene_Portugal");
                    break;
                }
            case eLangugage.JAPAN:
                {
                    _txtFile = (TextAsset)Resources.Load("Language/InventoryScene_Japan");
                    break;
                }
            // Any language without its own case falls back to the English file.
            default:
                {

                    _txtFile = (TextAsset)Resources.Load("Language/InventoryScene_English");
                    break;
                }
        }
        // The whole text is kept in fileFullPath, the counter is reset to 0 and the text is split
        // on '\n' into one entry per line, all before the text asset is unloaded.
        fileFullPath = _txtFile.text;
        this.nCount = 0;
        this.stringList = this.fileFullPath.Split(new char[] { '\n' });

        Resources.UnloadAsset(_txtFile);
    }
}
