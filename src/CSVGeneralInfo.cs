/*
 * Reads the Generals sheet into tagSoldierInfo rows with the same six int columns, in the same
 * order, as CSVEnemyTopTable. Rows are served by 1-based index through the usual constructor,
 * register and indexer path.
 */
using UnityEngine;

public class CSVGeneralInfo
{
    //시트 로우, 컬럼 개수 저장
    public int Info_Row;
    public int Info_Col;
    public string [] strInfo_Col;

    public bool isregister = false;     //로드완료체크
    tagSoldierInfo [] data;   //데이타 로드

    public CSVGeneralInfo()
    {
        string fName = "CSV/Generals";
        TextAsset gTxt = (TextAsset)Resources.Load( fName , typeof(TextAsset));
        register( gTxt.text );
    }

    public tagSoldierInfo this[int in_Index]
    {
        get 
        {
            // An index of 0 is rejected too, since slot 0 is the header's place and is never
            // filled.
            if( in_Index < 1 ||
                data.Length <= in_Index )
            {
                Debug.LogError("CSVGeneralInfo" + in_Index + "data.Length:" + data.Length);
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

        data = new tagSoldierInfo[ Info_Row ];
        strInfo_Col = new string[ Info_Col ];

        for( i = 0; i < Info_Col; i++ )  // 컬럼 개수만큼 반복
        {
            strInfo_Col[i] = dCSV.getTok(); // 컬럼 이름 저장
            dCSV.getTok(); // 탭제거.
        }

        // 데이터 입력.
        for( i = 1; i < Info_Row; i++ )  // 로우 개수만큼 반복
        {
            // Columns are taken by position, so Lv, Atk, Def, Hp, Up_NeedGold and Up_NeedST must
            // stay in this order in the sheet. A cell such as "12.0" makes int.Parse throw
            // FormatException.
            data[i].Lv = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].Atk = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].Def = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].Hp = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].Up_NeedGold = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].Up_NeedST = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
        }
    }
}
