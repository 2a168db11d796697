/*
 * Loads a tab-separated pet experience table from Resources and exposes its records from index 1.
 * Each record pairs an iLevel with the fNeedExp value read from the same row of the sheet.
 */
using UnityEngine;

public class CSVPetExpTable{
	public int Info_Row = 0;
    public int Info_Col = 0;
    public string[] strInfo_Col;
    public bool isregister = false;
    tagPetExpRow[] data;

    public CSVPetExpTable()
    {
		string csvPath;    		
		csvPath = "CSV/CSVPetExpTable";			
		TextAsset buildDataCSV = (TextAsset)Resources.Load(csvPath, typeof(TextAsset));
		register(buildDataCSV.text);
    }

    public tagPetExpRow this[int in_Index]
    {
        get
        {
            // Index 0 logs and pauses the editor, yet still returns the unfilled slot 0; indices
            // past the end throw.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                Debug.LogError("CSVPetExpTable" + in_Index);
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
        data = new tagPetExpRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int Col = 0; Col < Info_Col; ++Col)
        {
            strInfo_Col[Col] = csv.getTok(0);
            csv.getTok(0);	// data type
        }

        // Reads Info_Row - 1 records. fNeedExp is parsed with int.Parse, so a cell such as 1.5
        // throws FormatException.
        for (int Row = 1; Row < Info_Row; ++Row)
        {
            data[Row].iLevel = int.Parse(csv.getTok(0));
            csv.getTok(0);
            data[Row].fNeedExp = int.Parse(csv.getTok(0));
            csv.getTok(0);
        }
    }
}
