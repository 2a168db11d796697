/*
 * Builds the monster table from a tab-separated asset in Resources when constructed and offers
 * one-based access to its rows. The constructor feeds the asset text to register. register sizes
 * storage from the counts DHCSVParser reports, reads the header's name and type tokens, then fills
 * each record's fields in stream order. Slot 0 of the array is left at its default, so lookups run
 * from 1 to Info_Row - 1.
 */
using UnityEngine;

public class CSVMonsterTable
{
    public int Info_Row = 0;
    public int Info_Col = 0;
    /// <summary>
    /// One header name per column; the type token that follows each name is dropped.
    /// </summary>
    public string[]	strInfo_Col;
    /// <summary>
    /// Stays false, with data unallocated, when getFileRowCol reports failure.
    /// </summary>
    public bool isregister = false;

    tagMonsterRow[] data;
    public CSVMonsterTable()
    {
		string csvPath;    			
		csvPath = "CSV/CSVMonsterTable";			
		// A missing asset makes Resources.Load return null, so the .text access throws
		// NullReferenceException.
		TextAsset buildDataCSV = (TextAsset)Resources.Load(csvPath, typeof(TextAsset));
		register(buildDataCSV.text);
    }


	public tagMonsterRow this[int in_Index]
    {
        get
        {
            // Index 0 triggers the log and editor pause even though it is in range, and then
            // returns the unfilled slot 0. Out-of-range indices throw IndexOutOfRangeException
            // once the log has run.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                Debug.LogError("CSVMonsterTable");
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
        data = new tagMonsterRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        // Two header tokens are consumed per column, so 8 columns consume 16 tokens before the
        // first record.
        for (int Col = 0; Col < Info_Col; ++Col)
        {
            strInfo_Col[Col] = csv.getTok(0);
            csv.getTok(0);	// data type
        }

        // Begins at 1 to match the indexer's lower bound; with Info_Row = 3 it reads records into
        // slots 1 and 2.
        for (int Row = 1; Row < Info_Row; ++Row)
        {
            // Field order must match the sheet's column order because every getTok call advances
            // the same cursor, and each value is followed by one discarded token. A non-integer
            // cell in a numeric field throws FormatException.
            data[Row].monnum = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monname = csv.getTok(0);	
			csv.getTok(0);
			data[Row].monexpl = csv.getTok(0);	
			csv.getTok(0);
			data[Row].rewardcoin = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].normal_exp = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].hard_exp = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monhp = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monpdef = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monAttackDmg = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			
			// The hp, pdef, AttackDmg group repeats for suffixes 2 through 10, always in that
			// order.
			data[Row].monhp2 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monpdef2 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monAttackDmg2 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			
			
			
			data[Row].monhp3 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monpdef3 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monAttackDmg3 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			
			data[Row].monhp4 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monpdef4 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monAttackDmg4 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			
			
			
			data[Row].monhp5 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monpdef5 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monAttackDmg5 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			
			data[Row].monhp6 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monpdef6 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monAttackDmg6 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			
			
			
			data[Row].monhp7 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monpdef7 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monAttackDmg7 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			
			
			data[Row].monhp8 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monpdef8 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monAttackDmg8 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			
			
			
			data[Row].monhp9 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monpdef9 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monAttackDmg9 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			
			data[Row].monhp10 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monpdef10 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			data[Row].monAttackDmg10 = int.Parse(csv.getTok(0));	
			csv.getTok(0);
			
        }
    }

}
