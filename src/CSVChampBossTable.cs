/*
 * Builds an in-memory table of tagChampBossRow from a tab-separated text asset and hands rows out
 * by index. The constructor loads the asset through Resources and passes its text to register.
 * register takes the row and column counts from DHCSVParser, sizes the arrays, keeps the header
 * names and then fills each data row by reading cells in column order. After that, only the
 * indexer reads data.
 */
using UnityEngine;

public class CSVChampBossTable
{
    //시트 로우, 컬럼 개수 저장
    public int Info_Row;
    public int Info_Col;
    public string [] strInfo_Col;

    public bool isregister = false;     //로드완료체크
    /// <summary>
    /// Used from index 1: slot 0 is allocated, but register never writes it.
    /// </summary>
    tagChampBossRow [] data;   //데이타 로드

    public CSVChampBossTable()
    {
        string fName = "CSV/CSVChampBossTable";
        TextAsset gTxt = (TextAsset)Resources.Load( fName , typeof(TextAsset));
        register( gTxt.text );
    }

    public tagChampBossRow this[int in_Index]
    {
        get 
        {
            // Valid indexes run from 1 to data.Length - 1; with Info_Row 4 that is 1, 2 and 3.
            // Debug.Break only pauses the Editor, so the return below still runs for a rejected
            // index.
            if( in_Index < 1 ||
                data.Length <= in_Index )
            {
                Debug.LogError("CSVChampBossTable");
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

        // Rows are stored at the index they have in the sheet, with the header in row 0. The data
        // loop reads Info_Row - 1 rows into slots 1 to Info_Row - 1.
        data = new tagChampBossRow[ Info_Row ];
        strInfo_Col = new string[ Info_Col ];

        for( i = 0; i < Info_Col; i++ )  // 컬럼 개수만큼 반복
        {
            strInfo_Col[i] = dCSV.getTok(); // 컬럼 이름 저장
            dCSV.getTok(); // 탭제거.
        }

        // 데이터 입력.
        for( i = 1; i < Info_Row; i++ )  // 로우 개수만큼 반복
        {
            // Cells are matched by position, never by header name. These reads must follow the
            // sheet's column order exactly, and a column added to or removed from the sheet needs
            // the same change here. Otherwise every later value lands in the wrong field or fails
            // to parse.
            data[i].monnum = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monname = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].monexpl = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].rewardcoin = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].normal_exp = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].hard_exp = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monhp = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monpdef = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monAttackDmg = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monhp2 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monpdef2 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monAttackDmg2 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monhp3 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monpdef3 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monAttackDmg3 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monhp4 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monpdef4 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monAttackDmg4 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monhp5 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monpdef5 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monAttackDmg5 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monhp6 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monpdef6 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monAttackDmg6 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monhp7 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monpdef7 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monAttackDmg7 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monhp8 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monpdef8 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monAttackDmg8 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monhp9 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monpdef9 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monAttackDmg9 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monhp10 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monpdef10 = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].monAttackDmg10 = int.Parse ( dCSV.getTok()); 
            // Each row consumes 72 tokens: 36 values, each followed by one discarded token.
            dCSV.getTok(); 
        }
    }
}
