/*
 * Loads the lobby text table for the DHGlobal language from a Resources text asset, splits it into
 * lines and returns a line by eLobby value. GetList loads on demand when the list is empty.
 */
using UnityEngine;
using System;
//Lobby
public class DHLobbyLoadText : DHLoadTextBase
{
    public DHLobbyLoadText () {}

    protected override void OnLoad()
    {
        // Returns early when lines already exist, so the asset is read only while the list is
        // empty.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_Portugal");  break;

            // Language values without a case of their own fall back to English.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_English");   break;
         }


        fileFullPath = _txtFile.text;
        nCount = 0;

        // Each '\n' ends an entry: "a", newline, "b" gives two entries, and a trailing newline
        // adds an empty third.
        stringList = fileFullPath.Split('\n');

        // The asset is unloaded after its text has been copied out.
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(eLobby InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // The eLobby value's integer is the zero-based line index; an index past the last line
        // throws IndexOutOfRangeException.
        return stringList[(int)InTex];
    }
}
