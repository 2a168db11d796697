/*
 * Loads the attack pet list from a tab-separated Resources asset and exposes its records from
 * index 1. register reads guId, Ui_Prefabe_Name, rider and attack_type from each row, discarding
 * one token after each value. It fills the same row type with the same field order as the def and
 * hp list tables, which differ only in the asset path.
 */
using UnityEngine;

public class CSVPetListTB_Atk_Info
{
	public int Info_Row = 0;
    public int Info_Col = 0;
    public string[]	strInfo_Col;
    public bool isregister = false;

    tagPetListRow[] data;

    public CSVPetListTB_Atk_Info()
    {
		string csvPath;    		
		csvPath = "CSV/CSVPetListTable_atk";			
		TextAsset buildDataCSV = (TextAsset)Resources.Load(csvPath, typeof(TextAsset));
		register(buildDataCSV.text);
    }

    public tagPetListRow this[int in_Index]
    {
        get
        {
            // Index 0 still returns the empty slot 0 after the log and pause; out-of-range indices
            // throw.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                Debug.LogError("CSVPetListTable" + in_Index);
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
        data = new tagPetListRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int Col = 0; Col < Info_Col; ++Col)
        {
            strInfo_Col[Col] = csv.getTok(0);
            csv.getTok(0);	// data type
        }

        // Reads Info_Row - 1 records into slots 1 onward. guId, rider and attack_type must be
        // integers, and Ui_Prefabe_Name is kept as text.
        for (int Row = 1; Row < Info_Row; ++Row)
        {
            data[Row].guId = int.Parse(csv.getTok(0));
            csv.getTok(0);
            data[Row].Ui_Prefabe_Name = csv.getTok(0);
            csv.getTok(0);
            data[Row].rider = int.Parse(csv.getTok(0));
            csv.getTok(0);
			data[Row].attack_type = int.Parse(csv.getTok(0));
            csv.getTok(0);
        }
    }
}
