/*
 * Loads the CSVCountryCode text asset into tagNationRow rows of two string cells and returns rows
 * 1 to data.Length - 1, by the same constructor, register and indexer path as the other tables.
 */
using UnityEngine;

public class CSVCountryCodeTb
{
    //시트 로우, 컬럼 개수 저장
    public int Info_Row;
    public int Info_Col;
    public string [] strInfo_Col;

    public bool isregister = false;     //로드완료체크
    tagNationRow [] data;   //데이타 로드

    public CSVCountryCodeTb()
    {
        string fName = "CSV/CSVCountryCode";
        TextAsset gTxt = (TextAsset)Resources.Load( fName , typeof(TextAsset));
        register( gTxt.text );
    }

    public tagNationRow this[int in_Index]
    {
        get 
        {
            if( in_Index < 1 ||
                data.Length <= in_Index )
            {
                Debug.LogError("CSVCountryCode :" + in_Index);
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

        data = new tagNationRow[ Info_Row ];
        strInfo_Col = new string[ Info_Col ];

        for( i = 0; i < Info_Col; i++ )  // 컬럼 개수만큼 반복
        {
            // Each header name is paired with one discarded token, so the header consumes 2 ×
            // Info_Col tokens before the first data cell. strInfo_Col keeps the names in sheet
            // order.
            strInfo_Col[i] = dCSV.getTok(); // 컬럼 이름 저장
            dCSV.getTok(); // 탭제거.
        }

        // 데이터 입력.
        for( i = 1; i < Info_Row; i++ )  // 로우 개수만큼 반복
        {
            // Both cells are stored as raw strings with no conversion, so their order in the sheet
            // is the only constraint on them.
            data[i].icon_name = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].unity_languge = dCSV.getTok(); 
            dCSV.getTok(); 
        }
    }
}
