/*
 * Loads the pet store text table for the language set in DHGlobal from a Resources text asset,
 * splits it into lines and returns a line by ePetStore value. GetList calls OnLoad when the list
 * is empty.
 */
using UnityEngine;
using System;
//PetStore
public class DHPetStoreLoadText : DHLoadTextBase
{
    public DHPetStoreLoadText () {}

    protected override void OnLoad()
    {
        // A filled list is kept as is, so language changes after the first load are not picked up
        // here.
        if (stringList.Length > 0)
            return;

        switch(SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_Hangle");    break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_English");   break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_Rusian");    break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_China");     break;
            case eLangugage.JAPAN:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_Japan");     break;
            case eLangugage.PORTUGAL:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_Portugal");  break;

            // Unlisted language values load the English pet store file.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_English");   break;
         }

        fileFullPath = _txtFile.text;
        nCount = 0;

        // Splits on '\n' alone, so CRLF files leave '\r' on each entry and a trailing newline adds
        // an empty last entry.
        stringList = fileFullPath.Split('\n');

        // The asset is released only after its text has been copied into fileFullPath.
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(ePetStore InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // The ePetStore integer value is the zero-based line number: value 0 is the first line,
        // and values past the end throw IndexOutOfRangeException.
        return stringList[(int)InTex];
    }
}
