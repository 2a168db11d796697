/*
 * Loads a tab-separated PVP player table from Resources at construction and serves records by
 * index from 1. register reads the counts from DHCSVParser, skips the header's name and type
 * tokens, then fills sixteen fields per record, discarding one token after each value.
 */
using UnityEngine;

public class CSVPVPPlayerTable
{
    public int Info_Row = 0;
    public int Info_Col = 0;
    public string[]	strInfo_Col;
    public bool isregister = false;

    tagPvpPlayerRow[] data;
    public CSVPVPPlayerTable()
    {
		string csvPath;    		
		csvPath = "CSV/CSVPVPPlayerTable";			
		TextAsset buildDataCSV = (TextAsset)Resources.Load(csvPath, typeof(TextAsset));
		register(buildDataCSV.text);
    }
    public tagPvpPlayerRow this[int in_Index]
    {
        get
        {
            // The log includes the requested index. Index 0 still returns the empty slot 0 after
            // the pause, while out-of-range values throw.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                Debug.LogError("CSVPVPPlayerTable:" + in_Index);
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
        data = new tagPvpPlayerRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int Col = 0; Col < Info_Col; ++Col)
        {
            strInfo_Col[Col] = csv.getTok(0);
            csv.getTok(0);	// data type
        }

        // Records fill slots 1 to Info_Row - 1. name and coutnry_code are kept as raw strings, and
        // every other field must be an integer or int.Parse throws.
        for (int Row = 1; Row < Info_Row; ++Row)
        {
            data[Row].iID = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].name = csv.getTok(0);
			csv.getTok(0);
			data[Row].iPlayerLv = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].ihm_lv = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].ish_lv = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].ipt_lv = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].isd_lv = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].ift_lv = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].ihp = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].wp_lv = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].wg_lv = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].iatk_score = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].idef_score = int.Parse(csv.getTok(0));
			csv.getTok(0);
			// natoin_code is parsed as a number, but the next column, coutnry_code, is stored as
			// text without any conversion.
			data[Row].natoin_code = int.Parse(csv.getTok(0));
			csv.getTok(0);
			data[Row].coutnry_code = csv.getTok(0);
			csv.getTok(0);
			data[Row].player_type = int.Parse(csv.getTok(0));
			csv.getTok(0);

        }
    }
}
