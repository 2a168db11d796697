/*
 * Loads the enemy animation sheet into tagEnemyAnimatoinRow rows: an int m_Num followed by one
 * string column per enemy kind, all kept as raw text. The constructor, register and indexer follow
 * the same path as the other tables, so rows are read strictly by position and served from index
 * 1.
 */
using UnityEngine;

public class CSVEnemyAnimationTable
{
    //시트 로우, 컬럼 개수 저장
    public int Info_Row;
    public int Info_Col;
    public string [] strInfo_Col;

    /// <summary>
    /// Set to true right after the counts are read and before any cell is parsed. An exception
    /// thrown while filling rows therefore still leaves it true, with the later rows unfilled.
    /// </summary>
    public bool isregister = false;     //로드완료체크
    tagEnemyAnimatoinRow [] data;   //데이타 로드

    public CSVEnemyAnimationTable()
    {
        string fName = "CSV/CSVEnemyAnimationTable";
        TextAsset gTxt = (TextAsset)Resources.Load( fName , typeof(TextAsset));
        register( gTxt.text );
    }

    public tagEnemyAnimatoinRow this[int in_Index]
    {
        get 
        {
            if( in_Index < 1 ||
                data.Length <= in_Index )
            {
                Debug.LogError("CSVEnemyAnimationTable");
                // Debug.Break pauses the Editor only at the end of the frame; the return below
                // still runs for the rejected index.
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

        // Slot 0 stays at its default value; the data loop fills slots 1 to Info_Row - 1.
        data = new tagEnemyAnimatoinRow[ Info_Row ];
        strInfo_Col = new string[ Info_Col ];

        for( i = 0; i < Info_Col; i++ )  // 컬럼 개수만큼 반복
        {
            strInfo_Col[i] = dCSV.getTok(); // 컬럼 이름 저장
            dCSV.getTok(); // 탭제거.
        }

        // 데이터 입력.
        for( i = 1; i < Info_Row; i++ )  // 로우 개수만큼 반복
        {
            // m_Num is the only converted cell; a non-numeric value there makes int.Parse throw
            // and stops the whole load.
            data[i].m_Num = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            // The 38 string columns after m_Num are read by position only. A new enemy kind needs
            // a sheet column and a read pair here at the same place, or every later name shifts
            // into the wrong field.
            data[i].SKELETON_WARRIOR = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].SMALL_BOMB = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].GORDO = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].GOBLIN_WARRIOR02 = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].SKELETON_ARCHER = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].KOBOLD_WARRIOR = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].DEAD_MAN = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].GOAT = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].BAT = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].SPIDER = dCSV.getTok();
            dCSV.getTok(); 
            data[i].INFERNAL_DOG = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MASK_MONSTER = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MIDDLE_BOSS_GORDO = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MIDDLE_BOSS_SKELETON = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MIDDLE_BOSS_DEADMAN = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MIDDLE_BOSS_GOAT = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MIDDLE_BOSS_MASK = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].CHAMP_BOSS_DEADMAN = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].CHAMP_BOSS_BUTCHER = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].CHAMP_BOSS_BIG_BAT = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].CHAMP_BOSS_ARACHNID = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].CHAMP_BOSS_WIRINOM = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].SKELETON_SOLIDER = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].YETY_MONSTER = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MIDDLE_BOSS_NATURAL = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MIDDLE_BOSS_CYCLOP = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].SKELETON_WARRIOR2 = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MIDDLE_BOSS_REPTIL = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MAN_ZI = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].SHEREN = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].SPOIL_FAT = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].GREEN_ZOMBIE = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].XIEZI = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].HELL_DOG = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MAGMA_GREEN = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].MAGMA_BIG_RED = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].TWOHEAD = dCSV.getTok(); 
            dCSV.getTok(); 
            data[i].ABETH = dCSV.getTok(); 
            // Each row consumes 78 tokens: 39 values, each followed by one discarded token.
            dCSV.getTok(); 
        }
    }
}
