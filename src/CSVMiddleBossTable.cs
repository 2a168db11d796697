/*
 * Loads a tab-separated middle-boss table from the Resources folder when constructed and serves
 * its rows through an indexer. The constructor reads the text asset and passes its text to
 * register. register gets row and column counts from DHCSVParser, sizes the arrays, consumes the
 * header, then fills each record by reading tokens in a fixed field order. Slot 0 of the row array
 * is never filled, so usable indices run from 1 to Info_Row - 1.
 */
using UnityEngine;

public class CSVMiddleBossTable
{
    public int Info_Row = 0;
    public int Info_Col = 0;
    /// <summary>
    /// Column names taken from the header, one per column; the type token paired with each name is
    /// read but not kept.
    /// </summary>
    public string[]	strInfo_Col;
    /// <summary>
    /// Becomes true only after the parser reports row and column counts; if that call fails it
    /// stays false and data is never allocated.
    /// </summary>
    public bool isregister = false;

    tagMiddleBossRow[] data;
    public CSVMiddleBossTable()
    {
		string csvPath;    		
		csvPath = "CSV/CSVMiddleBossTable";	
		// Resources.Load returns null when nothing exists at the path, so a missing asset surfaces
		// as a NullReferenceException on .text.
		TextAsset buildDataCSV = (TextAsset)Resources.Load(csvPath, typeof(TextAsset));
		register(buildDataCSV.text);
    }

    public tagMiddleBossRow this[int in_Index]
    {
        get
        {
            // Index 0 fails this check even though it is inside the array; the access below still
            // runs afterwards and returns the unfilled slot 0. Negative or too-large indices log,
            // pause the editor, then throw IndexOutOfRangeException.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                Debug.LogError("CSVMiddleBossTable");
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
        data = new tagMiddleBossRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        // The header holds two tokens per column, the name and a type token, so 5 columns consume
        // 10 tokens here.
        for (int Col = 0; Col < Info_Col; ++Col)
        {
            strInfo_Col[Col] = csv.getTok(0);
            csv.getTok(0);	// data type
        }

        // Starts at 1 so records land at the indices the indexer accepts; with Info_Row = 4 this
        // reads three records into slots 1 to 3.
        for (int Row = 1; Row < Info_Row; ++Row)
        {
            // The parser is a single forward stream, so fields must be read in the sheet's column
            // order, and each value is followed by one extra token that is discarded. int.Parse
            // throws FormatException on a non-numeric cell, which stops the load partway through.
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
			
			// The hp, pdef, AttackDmg triple repeats for suffixes 2 through 10, in that order
			// within each group.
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
