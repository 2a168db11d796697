/*
 * Loads the in-game text table for the DHGlobal language from a Resources text asset, splits it
 * into lines and returns a line by eInGame value, loading on the first GetList call when the list
 * is empty.
 */
using UnityEngine;
using System;
//Ingame
public class DHInGameLoadText : DHLoadTextBase
{
    public DHInGameLoadText () {}
    protected override void OnLoad()
    {
        // Once lines are loaded this returns at once, so the language in use on the first load is
        // kept.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/InGame_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/InGame_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/InGame_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/InGame_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/InGame_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/InGame_Portugal");  break;
 
            // Language values without a case of their own fall back to English.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/InGame_English");   break;
         }

        fileFullPath = _txtFile.text;
        nCount = 0;

        // Split on '\n' only: text "a", newline, "b" becomes ["a", "b"]; a trailing newline would
        // add "" as a third entry.
        stringList = fileFullPath.Split('\n');

        // Releases the asset, whose text has already been copied into fileFullPath.
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(eInGame InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // Line index equals the eInGame value's integer; an index at or beyond the line count
        // throws IndexOutOfRangeException.
        return stringList[(int)InTex];
    }
}
