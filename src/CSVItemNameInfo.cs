/*
 * Loads a localized item name sheet into tagPartItemNameRow rows, each an int iID and a name
 * string. The constructor first picks one of six language assets: from the stored language setting
 * when the ON_SETUP flag is set, and from the device language otherwise. It then passes the asset
 * text to register; parsing and indexing work as in the other tables.
 */
using UnityEngine;

public class CSVItemNameInfo
{
    //시트 로우, 컬럼 개수 저장
    public int Info_Row;
    public int Info_Col;
    public string [] strInfo_Col;

    public bool isregister = false;     //로드완료체크
    tagPartItemNameRow [] data;   //데이타 로드

    public CSVItemNameInfo()
    {
        string fName;
        // GetBool defaults to false, so the device language decides until something is stored.
        // Once ON_SETUP is true, the stored language number takes over.
        if (TPlayerPrefs.GetBool("ON_SETUP", false)) 
        {
            // Language numbers 0 and 4 both load the Korean asset, and 1 loads English, as does
            // any number outside 0 to 6. For example, a stored 7 falls to default and loads
            // CSVItemInfoName_English.
            switch( TPlayerPrefs.GetInt("language", 0))
            {
                case 0 :
                case 4:
                    fName = "Language/CSVItemInfoName_Korean";
                    break;
                case 1 :
                    fName = "Language/CSVItemInfoName_English";
                    break;
                case 2 :
                    fName = "Language/CSVItemInfoName_Rusian";
                    break;
                case 3 :
                    fName = "Language/CSVItemInfoName_China";
                    break;
                case 5 :
                    fName = "Language/CSVItemInfoName_Japan";
                    break;
                case 6 :
                    fName = "Language/CSVItemInfoName_Portugal";
                    break;
                default :
                    fName = "Language/CSVItemInfoName_English";
                    break;
            }
        }
        else
        {
            // Only Korean, Russian, Chinese, Japanese and Portuguese device languages get their
            // own asset; every other device language loads English.
            if( SystemLanguage.Korean == Application.systemLanguage ) 
            {
                fName = "Language/CSVItemInfoName_Korean";
            }
            else if( SystemLanguage.Russian == Application.systemLanguage ) 
            {
                fName = "Language/CSVItemInfoName_Rusian";
            }
            else if( SystemLanguage.Chinese == Application.systemLanguage ) 
            {
                fName = "Language/CSVItemInfoName_China";
            }
            else if( SystemLanguage.Japanese == Application.systemLanguage ) 
            {
                fName = "Language/CSVItemInfoName_Japan";
            }
            else if( SystemLanguage.Portuguese == Application.systemLanguage ) 
            {
                fName = "Language/CSVItemInfoName_Portugal";
            }
            else
            {
                fName = "Language/CSVItemInfoName_English";
            }
        }
        
        TextAsset gTxt = (TextAsset)Resources.Load( fName , typeof(TextAsset));
        register( gTxt.text );
    }

    public tagPartItemNameRow this[int in_Index]
    {
        get 
        {
            if( in_Index < 1 ||
                data.Length <= in_Index )
            {
                Debug.LogError("CSVItemWPInfoName:" + in_Index);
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

        data = new tagPartItemNameRow[ Info_Row ];
        strInfo_Col = new string[ Info_Col ];

        for( i = 0; i < Info_Col; i++ )  // 컬럼 개수만큼 반복
        {
            strInfo_Col[i] = dCSV.getTok(); // 컬럼 이름 저장
            dCSV.getTok(); // 탭제거.
        }

        // 데이터 입력.
        for( i = 1; i < Info_Row; i++ )  // 로우 개수만큼 반복
        {
            // Each row is iID and then the name, each followed by one discarded token, so a row
            // consumes four tokens.
            data[i].iID = int.Parse ( dCSV.getTok()); 
            dCSV.getTok(); 
            data[i].strContentName = dCSV.getTok(); 
            dCSV.getTok(); 
        }
    }
}
