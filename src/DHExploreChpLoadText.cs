/*
 * Loads the explore chapter text table for the language set in DHGlobal from a Resources text
 * asset, splits it into lines and returns a line by eExploreRank value. GetList triggers OnLoad
 * when the list is empty.
 */
using UnityEngine;
using System;
//Explore_Chapter
public class DHExploreChpLoadText : DHLoadTextBase
{
    public DHExploreChpLoadText () {}
    protected override void OnLoad()
    {
        // Skips loading once lines are present, so the language chosen on the first load stays in
        // use.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreChapter_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreChapter_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreChapter_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreChapter_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreChapter_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreChapter_Portugal");  break;

            // Language values without a case of their own use the English file.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/ExploreChapter_English");   break;
         }

        fileFullPath = _txtFile.text;
        nCount = 0;

        // Splitting on '\n' alone means "x", newline, "y" gives two entries, and a trailing
        // newline would add an empty third one.
        stringList = fileFullPath.Split('\n');

        // fileFullPath and stringList already hold the text, so the asset is released.
        Resources.UnloadAsset(_txtFile);
    }

    public string GetList(eExploreRank InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // The eExploreRank value's integer is the zero-based line index; a value beyond the last
        // line throws IndexOutOfRangeException.
        return stringList[(int)InTex];
    }
}
