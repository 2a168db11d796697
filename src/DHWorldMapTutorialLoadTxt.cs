/*
 * Loads the world map tutorial text for the current language, English by default, splits it on
 * '\n' into stringList and unloads the asset. GetList loads on first use and returns a line by
 * zero-based index.
 */
using UnityEngine;

public class DHWorldMapTutorialLoadTxt : DHLoadTextBase
{
    public DHWorldMapTutorialLoadTxt()
        : base()
    {


    }
    protected override void OnLoad()
    {
        // Returns early once lines are cached, so a later language change is not picked up.
        if (this.stringList.Length > 0)
        {
            return;
        }
        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_Hangle"); break;
            case eLangugage.ENGLISH: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_English"); break;
            case eLangugage.RUSIAN: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_Rusian"); break;
            case eLangugage.CHINESE: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_China"); break;
            case eLangugage.JAPAN: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_Japan"); break;
            case eLangugage.PORTUGAL: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_Portugal"); break;


            default: _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_English"); break;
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

        // InTex 0 returns the first line; an index at or past the line count throws
        // IndexOutOfRangeException.
        return this.stringList[InTex];
    }
}
