/*
 * Loads the tab-separated resource "CSV/CSVSwordTableInfo" into tagSwordRow records. Each record
 * holds a name and five integer stats. The constructor hands the text to register, which records
 * the header in strInfo_Col and fills slots from 1 upward for the bounds-checked indexer.
 */
using System;

// SWORD
public class CSVSwordTable
{
	public int		Info_Row=0;
	public int		Info_Col=0;
	private tagSwordRow[]	data = null;
	public string[]	strInfo_Col=null;
	public bool 	isregister=false;

    public tagSwordRow this[int in_Index]
    {
        get
        {
            // Index 0 is treated as invalid because register never fills that slot.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                UnityEngine.Debug.LogError("CSVSwordTable");
                UnityEngine.Debug.Break();
            }
            return data[in_Index];
        }
    }

	// constructor Loding file or resource
	public CSVSwordTable()
	{
		String str;

		str = "CSV/CSVSwordTableInfo";
		UnityEngine.TextAsset txt;
		txt =(UnityEngine.TextAsset) UnityEngine.Resources.Load (str,typeof(UnityEngine.TextAsset));
		register(txt.text);
	}

	public void register(String in_LoadData)
    {
        bool    isOpen;
        // file read
        DHCSVParser parser =new DHCSVParser('\t');
        parser.readTextString(in_LoadData);
		// Both counts are written through ref before the success check, so Info_Row and Info_Col
		// may hold values even when register returns early.
		isOpen = parser.getFileRowCol(ref Info_Row,ref Info_Col);
        if (isOpen == false)
        {
			return;
		}
		isregister = true;
        data = new tagSwordRow[Info_Row];
        strInfo_Col = new String[Info_Col];
        int i;
        for (i = 0; i < Info_Col; i++)
        {
            strInfo_Col[i] = parser.getTok(0);	// col0
            parser.getTok(0);	// col0
        }
        for (i = 1; i < Info_Row; i++)
        {
            // Six fields per row: the name is kept raw, and five integers are parsed with
            // int.Parse under the current culture. Columns beyond the sixth are not read.
            data[i].strName = parser.getTok(0);	    parser.getTok(0);
            data[i].AttackAbility = int.Parse(parser.getTok(0));	    parser.getTok(0);
            data[i].DefenceAbility = int.Parse(parser.getTok(0));	    parser.getTok(0);
            data[i].Need_Dimond = int.Parse(parser.getTok(0));	    parser.getTok(0);
            data[i].Need_Gold = int.Parse(parser.getTok(0));	    parser.getTok(0);
            data[i].Critical_Ratio = int.Parse(parser.getTok(0));	    parser.getTok(0);
        }
    }
}
