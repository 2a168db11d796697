/*
 * Loads the stage 1 tutorial text for the DHGlobal language from a Resources text asset, splits it
 * into lines and returns a line by plain integer index. GetList calls OnLoad when the list is
 * empty.
 */
using UnityEngine;
using System;
//Tutorial_Stage1
public class DHInGameTutorialTxt : DHLoadTextBase
{
    public DHInGameTutorialTxt () {}
    protected override void OnLoad()
    {
        // Skips reloading once stringList holds lines, so language changes after the first load do
        // not take effect here.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Stage1_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Stage1_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Stage1_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Stage1_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Stage1_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Stage1_Portugal");  break;

            // Any language value not listed uses the English tutorial file.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Stage1_English");   break;
         }

        fileFullPath = _txtFile.text;
        nCount = 0;

        // Each '\n' ends an entry, so a file ending in a newline yields an empty last entry, and
        // CRLF endings leave '\r' on each entry.
        stringList = fileFullPath.Split('\n');

        // The text was copied out above, so the asset can be unloaded.
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(int InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // Takes a raw int, not an enum: index 0 is the first line, and an index outside 0 to line
        // count minus 1 throws IndexOutOfRangeException.
        return stringList[InTex];
    }
}
