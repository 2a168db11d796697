/*
 * Builds a table of tagStrongUpRow records from the tab-separated resource "CSV/CSVStrongUpTable",
 * indexed by row number. The constructor loads the text and calls register. register asks the
 * parser for the row and column counts, allocates one slot per row, reads the header into
 * strInfo_Col, and then parses each data row into its slot. Slot 0 is never written, and the
 * indexer rejects it.
 */
using System;
using System.Globalization;

public class CSVStrongLevelUpTable
{
	public int		Info_Row=0;
	public int		Info_Col=0;
	private tagStrongUpRow[]	data = null;
	public string[]	strInfo_Col=null;
	public bool 	isregister=false;

    public tagStrongUpRow this[int in_Index]
    {
        get
        {
            // The error log includes the index, and Debug.Break pauses the editor. The access on
            // the next line still runs, so an index past the end throws anyway.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                UnityEngine.Debug.LogError("CSVStrongUpTable" + in_Index);
                UnityEngine.Debug.Break();
            }
            return data[in_Index];
        }
    }

	// constructor Loding file or resource
	public CSVStrongLevelUpTable()
	{
		String str;

		str = "CSV/CSVStrongUpTable";
		UnityEngine.TextAsset txt;
		txt =(UnityEngine.TextAsset) UnityEngine.Resources.Load (str,typeof(UnityEngine.TextAsset));
		register(txt.text);
	}

	public void register(String in_LoadData)
    {
        bool    isOpen;
        DHCSVParser parser =new DHCSVParser('\t');
        parser.readTextString(in_LoadData);
		isOpen = parser.getFileRowCol(ref Info_Row,ref Info_Col);
        if (isOpen == false)
        {
			return;
		}
		isregister = true;
        // With Info_Row = 5, the array has five slots: the row loop fills slots 1 through 4, and
        // slot 0 stays as allocated.
        data = new tagStrongUpRow[Info_Row];
        strInfo_Col = new String[Info_Col];
        int i;
        // Each header cell read is followed by a second getTok(0) whose result is dropped. The row
        // loop uses the same pairing, so both loops consume tokens in step.
        for (i = 0; i < Info_Col; i++)
        {
            strInfo_Col[i] = parser.getTok(0);	// col0
            parser.getTok(0);	// col0
        }
        for (i = 1; i < Info_Row; i++)
        {
				// Fifteen values per row. m_Num uses int.Parse with no culture argument, so it
				// follows the current culture, while the fourteen attack and defence floats use
				// the invariant culture. A malformed cell throws FormatException out of the
				// constructor.
				data[i].m_Num =int.Parse(parser.getTok(0));	parser.getTok(0);
				data[i].W_ATK =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].W_DEF =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].H_ATK =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].H_DEF =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].SH_ATK =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].SH_DEF =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].B_ATK =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].B_DEF =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].FT_ATK =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].FT_DEF =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].SD_ATK =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].SD_DEF =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].WG_ATK =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
				data[i].WG_DEF =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);	parser.getTok(0);
		}
    }
}
