/*
 * Loads the WifiZone text for the current language from Resources, falling back to English for any
 * other value. It splits the text on '\n' into stringList and unloads the asset. GetList loads on
 * first use and returns the line at the eWifi value's index.
 */
using UnityEngine;

public class DHWifiZoneLoadText : DHLoadTextBase {

    public DHWifiZoneLoadText()
        : base()
    { }

    protected override void OnLoad()
    {
        // Once lines are cached, later calls keep them even if the language changes.
        if (this.stringList.Length > 0)
        {
            return;
        }
        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:	_txtFile = (TextAsset)Resources.Load("Language/WifiZone_Hangle");    break;
            case eLangugage.ENGLISH:	_txtFile = (TextAsset)Resources.Load("Language/WifiZone_English");   break;
            case eLangugage.RUSIAN:	_txtFile = (TextAsset)Resources.Load("Language/WifiZone_Rusian");    break;
            case eLangugage.CHINESE:	_txtFile = (TextAsset)Resources.Load("Language/WifiZone_China");     break;
            case eLangugage.JAPAN:	_txtFile = (TextAsset)Resources.Load("Language/WifiZone_Japan");     break;
            case eLangugage.PORTUGAL:	_txtFile = (TextAsset)Resources.Load("Language/WifiZone_Portugal");     break;

            default: _txtFile = (TextAsset)Resources.Load("Language/WifiZone_English"); break;
        }

        fileFullPath = _txtFile.text;
        nCount = 0;
        stringList = fileFullPath.Split ('\n');
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(eWifi InTex )
    {
        if (this.stringList.Length <= 0)
        {
            OnLoad();
        }

        // The enum value is a zero-based line index, so value 2 returns the third line; each entry
        // keeps any '\r' before its newline.
        return this.stringList[(int)InTex];
    }
}
