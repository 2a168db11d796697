/*
 * Loads a tab-separated pet animation table from Resources at construction and provides indexed
 * access from 1. register takes the counts from DHCSVParser and skips the two header tokens per
 * column. It then reads a numeric m_Num followed by string columns into each record, discarding
 * one token after each value.
 */
using UnityEngine;

public class CSVPetAnimationTable
{
    public int Info_Row = 0;
    public int Info_Col = 0;
    public string[]	strInfo_Col;
    public bool isregister = false;

    tagPetAnimatoinRow[] data;
    public CSVPetAnimationTable()
    {
		string csvPath;    		
		csvPath = "CSV/CSVPetAnimationTable";			
		TextAsset buildDataCSV = (TextAsset)Resources.Load(csvPath, typeof(TextAsset));
		register(buildDataCSV.text);
    }
    public tagPetAnimatoinRow this[int in_Index]
    {
        get
        {
            // Index 0 logs and pauses the editor but still returns slot 0, which is never filled.
            // Out-of-range indices throw after the log.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                Debug.LogError("CSVPetAnimationTable");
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
        data = new tagPetAnimatoinRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        // Consumes a name and a type token for each column before the first record is read.
        for (int Col = 0; Col < Info_Col; ++Col)
        {
            strInfo_Col[Col] = csv.getTok(0);
            csv.getTok(0);	// data type
        }

        for (int Row = 1; Row < Info_Row; ++Row)
        {
            // m_Num is the only field parsed as an integer, so only that cell can fail with
            // FormatException. Every later column is stored as the raw string.
            data[Row].m_Num = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].Bear = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Fox = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Wolf = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Crocodile = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Lion = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Rhinoceros = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Crow = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Eagle = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Owl = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Goat = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Boar = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Stag = csv.getTok(0);	
			csv.getTok(0);
			// The string columns are read in a fixed sequence, so a column inserted into the sheet
			// would shift every later field by one.
			data[Row].PlayerAiAnimation = csv.getTok(0);	
			csv.getTok(0);
			data[Row].Tyannosaurus = csv.getTok(0);
			csv.getTok(0);
			data[Row].Velociraptor = csv.getTok(0);
			csv.getTok(0);
			data[Row].Sponosaurus = csv.getTok(0);
			csv.getTok(0);
			data[Row].wolf_saddle = csv.getTok(0);
			csv.getTok(0);
			data[Row].tiger_saddle = csv.getTok(0);
			csv.getTok(0);
			data[Row].boar_saddle = csv.getTok(0);
			csv.getTok(0);
			data[Row].rhino_saddle = csv.getTok(0);
			csv.getTok(0);
			data[Row].horse_saddle = csv.getTok(0);
			csv.getTok(0);

        }
    }
}
