/*
 * Loads a tab-separated text resource into an array of tagStrongRow records that is read by row
 * number. The constructor fetches the resource and passes its text to register. register sizes
 * both arrays from the parser's row and column counts, stores the header cells in strInfo_Col, and
 * fills the slots from 1 upward. The indexer then returns those slots.
 */
using System;
using System.Globalization;

public class CSVStrongLevelTable
{
	public int		Info_Row=0;
	public int		Info_Col=0;
	private tagStrongRow[]	data = null;
	public string[]	strInfo_Col=null;
	/// <summary>
	/// Set only after getFileRowCol succeeds. When it fails, register returns early, and data and
	/// strInfo_Col stay null.
	/// </summary>
	public bool 	isregister=false;

    public tagStrongRow this[int in_Index]
    {
        get
        {
            // Valid indices run from 1 to data.Length - 1. The log and the editor pause do not
            // stop the read: index 0 returns the unfilled slot, and an out-of-range index still
            // throws on the array access below.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                UnityEngine.Debug.LogError("CSVStrongTable"+in_Index);
                UnityEngine.Debug.Break();
            }
            return data[in_Index];
        }
    }

	// constructor Loding file or resource
	public CSVStrongLevelTable()
	{
		String str;

		str = "CSV/CSVStrongTable";
		UnityEngine.TextAsset txt;
		txt =(UnityEngine.TextAsset) UnityEngine.Resources.Load (str,typeof(UnityEngine.TextAsset));
		// Resources.Load returns null when no asset exists at the path, so this txt.text read
		// throws and the table is never built.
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
        data = new tagStrongRow[Info_Row];
        strInfo_Col = new String[Info_Col];
        int i;
        for (i = 0; i < Info_Col; i++)
        {
            strInfo_Col[i] = parser.getTok(0);	// col0
            parser.getTok(0);	// col0
        }
        // Each row consumes a fixed eight values no matter what Info_Col holds. m_Num takes the
        // raw token unparsed, while the seven float columns parse with the invariant culture, so
        // "1.5" reads the same under any device locale.
        for (i = 1; i < Info_Row; i++)
        {
            data[i].m_Num = parser.getTok(0);		parser.getTok(0);
            data[i].HM_fEnd = float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
            data[i].Body_fEnd = float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
            data[i].SH_fEnd = float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
            data[i].WP_fEnd = float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
            data[i].Shield_fEnd = float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
            data[i].Foot_fEnd = float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
            data[i].Wing_fEnd= float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
        }
    }
}
