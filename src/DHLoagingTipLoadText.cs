/*
 * Loads the loading-tip text table for the DHGlobal language from a Resources text asset, splits
 * it into lines and returns a line by eLoadingTip value, calling OnLoad from GetList when the list
 * is empty.
 */
using UnityEngine;
using System;
//Loadingtip
public class DHLoagingTipLoadText : DHLoadTextBase
{
    public DHLoagingTipLoadText () {}
    
    protected override void OnLoad()
    {
        // Once lines are present, nothing is reloaded, so the first-loaded language stays in use.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_Portugal");  break;

            // Any language value without its own case uses the English tip file.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_English");   break;
         }


        fileFullPath = _txtFile.text;
        nCount = 0;

        // Split on '\n' only: a final newline adds an empty entry, and files with CRLF endings
        // leave '\r' on each entry.
        stringList = fileFullPath.Split('\n');

        // The text has already been copied into fileFullPath, so the asset can be unloaded.
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(eLoadingTip InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // The eLoadingTip value's integer selects the line from zero; a value at or past the line
        // count throws IndexOutOfRangeException.
        return stringList[(int)InTex];
    }
}
