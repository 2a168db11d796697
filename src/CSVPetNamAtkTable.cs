/*
 * Loads localized attack-pet names from one of several tab-separated assets under Language in
 * Resources, then exposes them by index from 1. The constructor picks the asset from a stored
 * language number when the ON_SETUP flag is set, and otherwise from the device's system language.
 * register then reads an integer index and a name string for each record.
 */
using UnityEngine;

public class CSVPetNamAtkTable
{
    public int Info_Row = 0;
    public int Info_Col = 0;
    public string[]	strInfo_Col;
    public bool isregister = false;

    tagPetNameRow[] data;
    public CSVPetNamAtkTable()
    {
		string csvPath;    		
		// When the flag is set, the stored language number decides the file; when it is unset, the
		// stored number is ignored and the device language decides instead.
		if(TPlayerPrefs.GetBool("ON_SETUP",false))
		{
			switch(TPlayerPrefs.GetInt("language", 0) )
			{
			// Both 0 and 4 map to the Hangle file, and 0 is also the default when no language key
			// is stored.
			case 0 :
			case 4 :
				csvPath = "Language/Pet_Atk_Hangle";
				break;
			case 1 :
				csvPath = "Language/Pet_Atk_English";
				break;
			case 2 :
				csvPath = "Language/Pet_Atk_Rusian";
				break;
			case 3 :
				csvPath = "Language/Pet_Atk_China";
				break;
			case 5 :
				csvPath = "Language/Pet_Atk_Japan";
				break;
			case 6 :
				csvPath = "Language/Pet_Atk_Portugal";
				break;
			// Any stored number outside 0 to 6 falls back to the English file.
			default :
				csvPath = "Language/Pet_Atk_English";				
				break;
			}
		}
		else
		{
			// Only Korean, Russian, Chinese, Japanese and Portuguese get their own files; every
			// other system language uses English.
			if (Application.systemLanguage == SystemLanguage.Korean) 
			{
				csvPath = "Language/Pet_Atk_Hangle";
			}
			else if (Application.systemLanguage == SystemLanguage.Russian) 
			{
				csvPath = "Language/Pet_Atk_Rusian";
			}
			else if (Application.systemLanguage == SystemLanguage.Chinese) 
			{
				csvPath = "Language/Pet_Atk_China";
			}
			else if(Application.systemLanguage == SystemLanguage.Japanese) 
			{
				csvPath = "Language/Pet_Atk_Japan";
			}
			else if(Application.systemLanguage == SystemLanguage.Portuguese) 
			{
				csvPath = "Language/Pet_Atk_Portugal";			
			}
			else
			{
				csvPath = "Language/Pet_Atk_English";			
			}
		}
		// A null result from Resources.Load for a missing language asset makes the .text access
		// throw NullReferenceException.
		TextAsset buildDataCSV = (TextAsset)Resources.Load(csvPath, typeof(TextAsset));
		register(buildDataCSV.text);
    }
    public tagPetNameRow this[int in_Index]
    {
        get
        {
            // Index 0 still returns the unfilled slot 0 after the log and pause; indices outside
            // the array throw.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                Debug.LogError("tagPetNameRow:" +in_Index);
                Debug.Break();
            }
            return data[in_Index];
        }
    }

    public void register(string in_LoadData)
    {
        DHCSVParser csv = new DHCSVParser('\t');
        csv.readTextString(in_LoadData);

        if (!csv.getFileRowCol(ref Info_Row, ref Info_Col))
            return;

        isregister = true;
        data = new tagPetNameRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int Col = 0; Col < Info_Col; ++Col)
        {
            strInfo_Col[Col] = csv.getTok(0);
            csv.getTok(0);	// data type
        }

        // Records fill slots 1 to Info_Row - 1; index must parse as an integer, and strPetName is
        // kept as the raw cell text.
        for (int Row = 1; Row < Info_Row; ++Row)
        {
            data[Row].index = int.Parse(csv.getTok(0));		            
			csv.getTok(0);
			data[Row].strPetName = csv.getTok(0);		            
			csv.getTok(0);
        }
    }
}
