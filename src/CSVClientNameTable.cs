/*
 * Loads the client name sheet into tagNameInfo rows, each an int no and a name, by the same
 * constructor, register and indexer path as CSVChampBossTable. The error log for a rejected index
 * includes the index itself.
 */
using UnityEngine;

public class CSVClientNameTable
{
    //시트 로우, 컬럼 개수 저장
    public int Info_Row;
    public int Info_Col;
    public string [] strInfo_Col;

    public bool isregister = false;     //로드완료체크
    tagNameInfo [] data;   //데이타 로드

    public CSVClientNameTable()
    {
        string fName = "CSV/CSVClientNameTable";
        TextAsset gTxt = (TextAsset)Resources.Load( fName , typeof(TextAsset));
        register( gTxt.text );
    }

    public tagNameInfo this[int in_Index]
    {
        get 
        {
            if( in_Index < 1 ||
                data.Length <= in_Index )
            {
                Debug.LogError("CSVClientNameTable" + in_Index);
                Debug.Break();
            }
            return data [in_Index];
        }
    }

    public void register( string in_LoadData )
    {
        DHCSVParser dCSV = new DHCSVParser('\t'); // 탭문자열 읽어오는 새로운파서만들어서 나누어진다.
        dCSV.readTextString( in_LoadData );

        // On false, register returns before allocating anything, so data keeps its previous value
        // (null on the first call) and isregister stays false.
        bool bLoad = dCSV.getFileRowCol( ref Info_Row, ref Info_Col );
        if (false == bLoad)
            return;
        isregister = true;

        int i = 0;

        data = new tagNameInfo[ Info_Row ];
        strInfo_Col = new string[ Info_Col ];

        for( i = 0; i < Info_Col; i++ )  // 컬럼 개수만큼 반복
        {
            strInfo_Col[i] = dCSV.getTok(); // 컬럼 이름 저장
            dCSV.getTok(); // 탭제거.
        }

        // 데이터 입력.
        for( i = 1; i < Info_Row; i++ )  // 로우 개수만큼 반복
        {
            // A row reads two values, each paired with one discarded token, so it consumes four
            // tokens.
            data[i].no = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].name = dCSV.getTok(); 
            dCSV.getTok(); 
        }
    }
}
