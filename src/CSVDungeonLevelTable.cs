/*
 * Reads the dungeon level sheet into tagDungeonRow rows of six int columns and serves them by
 * 1-based index, with the same load, register and index steps as CSVChampBossTable.
 */
using UnityEngine;

public class CSVDungeonLevelTable
{
    //시트 로우, 컬럼 개수 저장
    public int Info_Row;
    public int Info_Col;
    public string [] strInfo_Col;

    public bool isregister = false;     //로드완료체크
    tagDungeonRow [] data;   //데이타 로드

    public CSVDungeonLevelTable()
    {
        string fName = "CSV/CSVDungeonLevelTable";
        // The path is relative to a Resources folder and carries no extension. When no asset is
        // found, Resources.Load returns null and gTxt.text throws NullReferenceException, so the
        // constructor fails before register runs.
        TextAsset gTxt = (TextAsset)Resources.Load( fName , typeof(TextAsset));
        register( gTxt.text );
    }

    public tagDungeonRow this[int in_Index]
    {
        get 
        {
            if( in_Index < 1 ||
                data.Length <= in_Index )
            {
                Debug.LogError("CSVDungeonLevelTable");
                Debug.Break();
            }
            return data [in_Index];
        }
    }

    public void register( string in_LoadData )
    {
        DHCSVParser dCSV = new DHCSVParser('\t'); // 탭문자열 읽어오는 새로운파서만들어서 나누어진다.
        dCSV.readTextString( in_LoadData );

        bool bLoad = dCSV.getFileRowCol( ref Info_Row, ref Info_Col );
        if (false == bLoad)
            return;
        isregister = true;

        int i = 0;

        data = new tagDungeonRow[ Info_Row ];
        strInfo_Col = new string[ Info_Col ];

        for( i = 0; i < Info_Col; i++ )  // 컬럼 개수만큼 반복
        {
            strInfo_Col[i] = dCSV.getTok(); // 컬럼 이름 저장
            dCSV.getTok(); // 탭제거.
        }

        // 데이터 입력.
        for( i = 1; i < Info_Row; i++ )  // 로우 개수만큼 반복
        {
            // All six cells go through int.Parse in this fixed order, so each row consumes twelve
            // tokens and the sheet must keep the same column order.
            data[i].dungeonnum = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].Lv_Atk = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].Lv_Def = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].Lv_Hp = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].LV_Exp = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].LV_Middle_Exp = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
        }
    }
}
