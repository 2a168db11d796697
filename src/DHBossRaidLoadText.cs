/*
 * Loads the boss raid text table for the language set in DHGlobal from a Resources text asset,
 * splits it into one string per line and returns lines by eBossRaidtxt value. GetList calls OnLoad
 * when the list is empty, and OnLoad returns early once lines exist.
 */
using UnityEngine;
using System;
//BossRaid
public class DHBossRaidLoadText : DHLoadTextBase
{
    public DHBossRaidLoadText () {}

    protected override void OnLoad()
    {
        // Once stringList has entries the file is not read again, so a later language change is
        // not picked up unless the list is emptied elsewhere.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/BossRaid_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/BossRaid_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/BossRaid_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/BossRaid_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/BossRaid_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/BossRaid_Portugal");  break;
            // Any language value not listed above falls back to the English file.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/BossRaid_English");   break;
         }

        fileFullPath = _txtFile.text;
        nCount = 0;

        // Only '\n' separates entries: text "a", newline, "b", newline gives three entries ("a",
        // "b", ""), and a file with CRLF endings leaves a trailing '\r' on each line.
        stringList = fileFullPath.Split('\n');

        // The text has already been copied into fileFullPath, so the asset can be unloaded without
        // losing the lines.
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(eBossRaidtxt InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // The enum's integer value is the zero-based line number: value 2 returns the third line,
        // and a value at or past the line count throws IndexOutOfRangeException.
        return stringList[(int)InTex];
    }
}
