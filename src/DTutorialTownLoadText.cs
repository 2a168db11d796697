/*
 * Loads the town tutorial text for the current language, falling back to English, splits it on
 * '\n' into stringList and unloads the asset. GetList loads on first use and returns a line by
 * zero-based index.
 */
using UnityEngine;

public class DTutorialTownLoadText : DHLoadTextBase
{

    public DTutorialTownLoadText()
        : base()
    { }

    protected override void OnLoad()
    {
        // Skipping the reload keeps the first language's lines cached for the life of this object.
        if (this.stringList.Length > 0)
        { return; }
        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Town_Hangle"); break;
            case eLangugage.ENGLISH: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Town_English"); break;
            case eLangugage.RUSIAN: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Town_Rusian"); break;
            case eLangugage.CHINESE: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Town_China"); break;
            case eLangugage.PORTUGAL: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Town_Portugal"); break;
            case eLangugage.JAPAN: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Town_Japan"); break;
            default: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Town_English"); break;
        }

        fileFullPath = _txtFile.text;
        nCount = 0;
        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }

    public string GetList(int InTex)
    {
        if (this.stringList.Length <= 0)
        {
            OnLoad();
        }

        // Indices count lines from zero, and each entry keeps any '\r' before its newline.
        return this.stringList[InTex];
    }
}
