/*
 * Loads the PvP rank text table for the DHGlobal language from a Resources text asset, splits it
 * into lines and returns a line by ePvpRankList value, loading on the first GetList call when the
 * list is empty.
 */
using UnityEngine;
using System;
//PvPRank
public class DHPvPRankLoadText : DHLoadTextBase
{
    public DHPvPRankLoadText () {}

    protected override void OnLoad()
    {
        // Skips loading when lines are already present, so the language chosen on the first load
        // stays in use.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/PVPRank_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/PVPRank_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/PVPRank_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/PVPRank_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/PVPRank_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/PVPRank_Portugal");  break;

            // Any language value not listed falls back to the English rank file.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/PVPRank_English");   break;
         }


        fileFullPath = _txtFile.text;
        nCount = 0;

        // Only '\n' separates entries: "a", newline, "b", newline gives "a", "b" and an empty
        // entry.
        stringList = fileFullPath.Split('\n');

        // The text has already been copied out of the asset, so it can be unloaded.
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(ePvpRankList InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // The ePvpRankList integer value indexes the lines from zero; a value at or past the line
        // count throws IndexOutOfRangeException.
        return stringList[(int)InTex];
    }
}
