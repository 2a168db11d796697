/*
 * Loads the item shop text table for the DHGlobal language from a Resources text asset, splits it
 * into lines and returns a line by eItemShoptxt value. GetList calls OnLoad when the list is
 * empty.
 */
using UnityEngine;
using System;
//ItemShop
public class DHItemShopLoadText : DHLoadTextBase
{
    public DHItemShopLoadText () {}

    protected override void OnLoad()
    {
        // Skips loading once stringList has entries, so the language chosen on the first load is
        // kept.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/ItemShop_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/ItemShop_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/ItemShop_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/ItemShop_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/ItemShop_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/ItemShop_Portugal");  break;

            // Language values not listed fall back to the English shop file.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/ItemShop_English");   break;
         }
        fileFullPath = _txtFile.text;
        nCount = 0;

        // Entries split on '\n' only: "a", newline, "b", newline gives "a", "b" and "", and CRLF
        // files keep '\r' on each entry.
        stringList = fileFullPath.Split('\n');

        // The asset is released only after its text has been copied out.
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(eItemShoptxt InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // The enum's integer value indexes the lines from zero; a value at or past the line count
        // throws IndexOutOfRangeException.
        return stringList[(int)InTex];
    }
}
