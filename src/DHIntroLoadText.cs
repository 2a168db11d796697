/*
 * Loads the intro scenario text for the language set in DHGlobal from a Resources text asset,
 * splits it into lines and returns a line by eIntroSinario value, loading on the first GetList
 * call when the list is empty.
 */
using UnityEngine;
using System;
//Intro
public class DHIntroLoadText : DHLoadTextBase
{
    public DHIntroLoadText () {}
    protected override void OnLoad()
    {
        // Returns at once when lines are loaded, so the file is not read again while the list is
        // filled.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/Intro_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/Intro_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/Intro_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/Intro_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/Intro_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/Intro_Portugal");  break;

            // Any other language value uses the English intro file.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/Intro_English");   break;
         }

        fileFullPath = _txtFile.text;
        nCount = 0;

        // Only '\n' separates entries; a trailing newline adds an empty final entry, and CRLF text
        // leaves '\r' at each entry's end.
        stringList = fileFullPath.Split('\n');

        // The text is already held in fileFullPath and stringList, so the asset is released.
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(eIntroSinario InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // The eIntroSinario value's integer is the line index: value 1 returns the second line,
        // and out-of-range values throw IndexOutOfRangeException.
        return stringList[(int)InTex];
    }
}
