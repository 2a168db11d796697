/*
 * Loads the WorldMapSara text for the current language, English by default, splits it into lines
 * on '\n', caches them in stringList and unloads the asset. GetList loads on first use and returns
 * one line by zero-based index.
 */
using UnityEngine;

public class DHworldMapSaraLoadTxt : DHLoadTextBase
{

    public DHworldMapSaraLoadTxt()
        : base()
    { }

    protected override void OnLoad()
    {
        if (this.stringList.Length > 0)
        {
            return;
        }
        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE: _txtFile = (TextAsset)Resources.Load("Language/WorldMapSara_Hangle"); break;
            case eLangugage.ENGLISH: _txtFile = (TextAsset)Resources.Load("Language/WorldMapSara_English"); break;
            case eLangugage.RUSIAN: _txtFile = (TextAsset)Resources.Load("Language/WorldMapSara_Rusian"); break;
            case eLangugage.CHINESE: _txtFile = (TextAsset)Resources.Load("Language/WorldMapSara_China"); break;
            case eLangugage.JAPAN: _txtFile = (TextAsset)Resources.Load("Language/WorldMapSara_Japan"); break;
            case eLangugage.PORTUGAL: _txtFile = (TextAsset)Resources.Load("Language/WorldMapSara_Portugal"); break;


            default: _txtFile = (TextAsset)Resources.Load("Language/WorldMapSara_English"); break;
        }

        fileFullPath = _txtFile.text;
        nCount = 0;
        // A file ending in a newline yields a final empty entry, which still counts toward the
        // line indices.
        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }

    public string GetList(int InTex)
    {
        if (this.stringList.Length <= 0)
        {
            OnLoad();
        }

        // For example, InTex 4 returns the fifth line of the file.
        return this.stringList[InTex];
    }
}
