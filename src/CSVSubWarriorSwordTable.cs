/*
 * Reads the tab-separated resource "CSV/CSVSubWarriorSwordTableInfo" into tagSubWarriorSwordRow
 * records. Each record holds a name and eleven integers. Construction loads the text and calls
 * register, which fills strInfo_Col from the header and then fills slots 1 onward. The indexer
 * serves those slots after checking the range.
 */
using System;

// SWORDSubTable
public class CSVSubWarriorSwordTable
{
	public int		Info_Row=0;
	public int		Info_Col=0;
	private tagSubWarriorSwordRow[]	data = null;
	public string[]	strInfo_Col=null;
	public bool 	isregister=false;

    public tagSubWarriorSwordRow this[int in_Index]
    {
        get
        {
            // Unlike most of the sibling tables, this log message omits the index. The read below
            // still happens after the pause.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                UnityEngine.Debug.LogError("CSVSubWarriorSwordTable");
                UnityEngine.Debug.Break();
            }
            return data[in_Index];
        }
    }

	// constructor Loding file or resource
	public CSVSubWarriorSwordTable()
	{
		String str;

		str = "CSV/CSVSubWarriorSwordTableInfo";
		UnityEngine.TextAsset txt;
		txt =(UnityEngine.TextAsset) UnityEngine.Resources.Load (str,typeof(UnityEngine.TextAsset));
		register(txt.text);
	}

	public void register(String in_LoadData)
	{
		bool 	isOpen;
		// file read
		DHCSVParser parser =new DHCSVParser('\t');
		parser.readTextString(in_LoadData);
		isOpen = parser.getFileRowCol(ref Info_Row,ref Info_Col);
		// On failure isregister stays false and data stays null, so any indexer call would throw
		// on data.Length.
		if (isOpen == false) {
			return;
		}
		isregister = true;
		data = new tagSubWarriorSwordRow[Info_Row];
		strInfo_Col = new String[Info_Col];
		int i;
		for (i = 0; i < Info_Col; i++) {
			strInfo_Col[i] = parser.getTok(0);	// col0
			parser.getTok(0);	// col0
		}
		// Row 0 of the file is consumed as the header above, so data rows land in slots 1 to
		// Info_Row - 1.
		for (i = 1; i < Info_Row; i++) {
				// Twelve fields per row, in fixed order. strName keeps the token as read, and each
				// of the eleven integers goes through int.Parse, which throws on an empty or
				// non-numeric cell and aborts the whole load.
				data[i].strName = parser.getTok(0);	parser.getTok(0);
				data[i].SWORDSubW_1 = int.Parse(parser.getTok(0));	parser.getTok(0);
				data[i].SWORDSubW_2 = int.Parse(parser.getTok(0));	parser.getTok(0);
				data[i].SWORDSubW_3 = int.Parse(parser.getTok(0));	parser.getTok(0);
				data[i].SWORDSubW_4 = int.Parse(parser.getTok(0));	parser.getTok(0);
				data[i].SWORDSubW_5 = int.Parse(parser.getTok(0));	parser.getTok(0);
				data[i].SWORDSubW_6 = int.Parse(parser.getTok(0));	parser.getTok(0);
				data[i].SWORDSubW_7 = int.Parse(parser.getTok(0));	parser.getTok(0);
				data[i].SWORDSubW_8 = int.Parse(parser.getTok(0));	parser.getTok(0);
				data[i].SWORDSubW_9 = int.Parse(parser.getTok(0));	parser.getTok(0);
				data[i].SWORDSubW_10 = int.Parse(parser.getTok(0));	parser.getTok(0);
				data[i].SWORDSubW_11 = int.Parse(parser.getTok(0));	parser.getTok(0);
		}
    }
}
