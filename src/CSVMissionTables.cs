/*
 * Loads a tab-separated mission table from Resources at construction and exposes it through an
 * indexer starting at 1. register takes the row and column counts from DHCSVParser, skips the
 * two-token-per-column header, then parses nine integer fields per record, discarding one token
 * after each value.
 */
using UnityEngine;

public class CSVMissionTables
{
    public int Info_Row = 0;
    public int Info_Col = 0;
    public string[]	strInfo_Col;
    public bool isregister = false;

    tagMissionInfo[] data;
    public CSVMissionTables()
    {
		string csvPath;    		
			csvPath = "CSV/CSVMissionTable";			
		TextAsset buildDataCSV = (TextAsset)Resources.Load(csvPath, typeof(TextAsset));
		register(buildDataCSV.text);
    }

    public tagMissionInfo this[int in_Index]
    {
        get
        {
            // Index 0 logs and pauses the editor but still returns the empty slot 0; indices
            // outside the array throw after the log.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                Debug.LogError("CSVMissionTable" + in_Index + "data.Length:" + data.Length);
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
        data = new tagMissionInfo[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int Col = 0; Col < Info_Col; ++Col)
        {
            strInfo_Col[Col] = csv.getTok(0);
            csv.getTok(0);	// data type
        }

        // Reads Info_Row - 1 records into slots 1 onward. Every field is parsed with int.Parse, so
        // an empty or non-numeric cell throws FormatException.
        for (int Row = 1; Row < Info_Row; ++Row)
        {
            data[Row].num = int.Parse(csv.getTok(0));		            
			csv.getTok(0);
			data[Row].rd_gold = int.Parse(csv.getTok(0));		            
			csv.getTok(0);
			data[Row].rd_gem = int.Parse(csv.getTok(0));		            
			csv.getTok(0);
			data[Row].rd_wp_a_c = int.Parse(csv.getTok(0));		            
			csv.getTok(0);
			data[Row].rd_wp_s = int.Parse(csv.getTok(0));		            
			csv.getTok(0);
			data[Row].rd_amror_a_c = int.Parse(csv.getTok(0));		            
			csv.getTok(0);
			data[Row].rd_amror_s = int.Parse(csv.getTok(0));		            
			csv.getTok(0);
			data[Row].re_crackOfMonster = int.Parse(csv.getTok(0));		            
			csv.getTok(0);
			data[Row].totalCount = int.Parse(csv.getTok(0));		            
			csv.getTok(0);

        }
    }

}
