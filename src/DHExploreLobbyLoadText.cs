/*
 * Loads the explore lobby text table for the current DHGlobal language from a Resources text
 * asset, splits it into lines and returns a line for each eExploreLobby value. GetList loads on
 * first use when the list is empty.
 */
using UnityEngine;
using System;
//Explore_lobby
public class DHExploreLobbyLoadText : DHLoadTextBase
{
    public DHExploreLobbyLoadText () {}
    protected override void OnLoad()
    {
        // An already filled list is kept, so this method reads the asset at most once while the
        // list stays filled.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreLobby_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreLobby_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreLobby_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreLobby_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreLobby_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreLobby_Portugal");  break;
             
            // Unlisted language values fall back to the English file.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreLobby_English");   break;
         }

        fileFullPath = _txtFile.text;
        nCount = 0;

        // Entries are separated by '\n' only; CRLF files leave '\r' at the end of each entry, and
        // a final newline adds an empty entry.
        stringList = fileFullPath.Split('\n');

        // The asset is unloaded after its text has been copied out, so this order must be kept.
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(eExploreLobby InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // The enum value's integer picks the line: value 0 is the first line, and a value past the
        // last line throws IndexOutOfRangeException.
        return stringList[(int)InTex];
    }
}
