/*
 * Loads the helmet item sheet into tagPartItemRow rows and returns them by 1-based index. It reads
 * the same seventeen int, float and string columns in the same order as the bow and foot loaders,
 * through the usual constructor, register and indexer path.
 */
using UnityEngine;
using System.Globalization;

public class CSVItemHelmetInfo
{
    //시트 로우, 컬럼 개수 저장
    public int Info_Row;
    public int Info_Col;
    public string [] strInfo_Col;

    public bool isregister = false;     //로드완료체크
    tagPartItemRow [] data;   //데이타 로드

    public CSVItemHelmetInfo()
    {
        string fName = "CSV/CSVItemHelmetInfo";
        TextAsset gTxt = (TextAsset)Resources.Load( fName , typeof(TextAsset));
        register( gTxt.text );
    }

    public tagPartItemRow this[int in_Index]
    {
        get 
        {
            // A rejected index writes two error lines, the index and then data.Length, before
            // Debug.Break pauses the Editor; the return still runs afterwards.
            if( in_Index < 1 ||
                data.Length <= in_Index )
            {
                Debug.LogError("in_Index" + in_Index);
                Debug.LogError("CSVItemHelmetInfo" + data.Length);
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
        // isregister turns true before any cell is parsed, so a bad cell later leaves it true with
        // the rows from that point on unfilled.
        isregister = true;

        int i = 0;

        data = new tagPartItemRow[ Info_Row ];
        strInfo_Col = new string[ Info_Col ];

        for( i = 0; i < Info_Col; i++ )  // 컬럼 개수만큼 반복
        {
            strInfo_Col[i] = dCSV.getTok(); // 컬럼 이름 저장
            dCSV.getTok(); // 탭제거.
        }

        // 데이터 입력.
        for( i = 1; i < Info_Row; i++ )  // 로우 개수만큼 반복
        {
            // iID is stored as read and never compared with the slot index, so row i's iID can
            // differ from i.
            data[i].iID = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].iNeedExp = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].strGrade = dCSV.getTok(); 
            dCSV.getTok(); 
            // Float cells are parsed with the invariant culture, whatever the device's decimal separator.
            data[i].fAtk_Speed = float.Parse ( dCSV.getTok(), CultureInfo.InvariantCulture); 
            dCSV.getTok(); 
            data[i].fAtk = float.Parse ( dCSV.getTok(), CultureInfo.InvariantCulture); 
            dCSV.getTok(); 
            data[i].fDef = float.Parse ( dCSV.getTok(), CultureInfo.InvariantCulture); 
            dCSV.getTok(); 
            data[i].fAddHP = float.Parse ( dCSV.getTok(), CultureInfo.InvariantCulture); 
            dCSV.getTok(); 
            data[i].fCriti_Rate = float.Parse ( dCSV.getTok(), CultureInfo.InvariantCulture); 
            dCSV.getTok(); 
            data[i].fCriti_Demage_Ratio = float.Parse ( dCSV.getTok(), CultureInfo.InvariantCulture); 
            dCSV.getTok(); 
            data[i].strUIName = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].strNormalName = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].iPrice = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].fGetBackHP = float.Parse ( dCSV.getTok(), CultureInfo.InvariantCulture); 
            dCSV.getTok(); 
            data[i].iEquip_LimitLv = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].iZone = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].fMoveSpeed = float.Parse ( dCSV.getTok(), CultureInfo.InvariantCulture); 
            dCSV.getTok(); 
            // strArcher_UIName is kept as raw text, like strUIName and strNormalName; all three
            // are copied without conversion.
            data[i].strArcher_UIName = dCSV.getTok(); 
            dCSV.getTok(); 
        }
    }
}
