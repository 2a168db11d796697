/*
 * Loads the infinite lobby text table for the DHGlobal language from a Resources text asset,
 * splits it into lines and returns a line by eInfiniteLobby value. GetList calls OnLoad on demand
 * when the list is empty.
 */
using UnityEngine;
using System;
//InfiniteLobby
public class DHInfiniteLobbyLoadText : DHLoadTextBase
{
    public DHInfiniteLobbyLoadText () {}
    protected override void OnLoad()
    {
        // If lines are already present the asset is not read again, so the first-loaded language
        // remains in use.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/InfiniteLobby_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/InfiniteLobby_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/InfiniteLobby_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/InfiniteLobby_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/InfiniteLobby_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/InfiniteLobby_Portugal");  break;
 
            // Language values without their own case load the English file.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/InfiniteLobby_English");   break;
         }

        fileFullPath = _txtFile.text;
        nCount = 0;

        // Splits on '\n' only, so "a", newline, "b", newline gives "a", "b" and an empty third
        // entry; CRLF files keep '\r' on each line.
        stringList = fileFullPath.Split('\n');

        // The asset is unloaded after its text has been copied into fileFullPath.
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(eInfiniteLobby InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // The eInFiniteLobby integer value is the zero-based line number; values past the last
        // line throw IndexOutOfRangeException.
        return stringList[(int)InTex];
    }
}
