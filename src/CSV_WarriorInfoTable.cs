/*
 * Builds tagPlayerRow records from the tab-separated resource "CSV/CSVWarrioInfo". It uses the
 * same column order as CSV_ArcherInfoTB. register takes the header into strInfo_Col, then parses
 * each data row into slots from 1 upward. The indexer reads those slots after a range check that
 * logs and pauses but does not stop the read.
 */
using System;
using System.Globalization;


public class CSV_WarriorInfoTable
{
	public int		Info_Row=0;
	public int		Info_Col=0;
	private tagPlayerRow[]	data = null;
	public string[]	strInfo_Col=null;
	public bool isregister=false;

    public tagPlayerRow this[int in_Index]
    {
        get
        {
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                UnityEngine.Debug.LogError("CSV_WarriorInfoTable" + in_Index);
                UnityEngine.Debug.Break();
            }
            return data[in_Index];
        }
    }

	// constructor Loding file or resource
	public CSV_WarriorInfoTable()
	{
		String str;

		// This string must match the asset name under a Resources folder exactly. If it does not,
		// Resources.Load returns null and the txt.text read below throws.
		str = "CSV/CSVWarrioInfo";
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
		// A failed open leaves isregister false and data null, so callers should check isregister
		// before indexing.
		if (isOpen == false) {
			return;
		}
		isregister = true;
		data = new tagPlayerRow[Info_Row];
		strInfo_Col = new String[Info_Col];
		int i;
		for (i = 0; i < Info_Col; i++) {
			strInfo_Col[i] = parser.getTok(0);	// col0
			parser.getTok(0);	// col0
		}
		// Loop bound is Info_Row, not data.Length, but the two are equal because data was sized
		// from Info_Row just above.
		for (i = 1; i < Info_Row; i++) {
				// Fixed order of eleven values: iLevel is an int, and the ten stats are floats
				// under the invariant culture. Inserting a column in the file without changing
				// this list shifts every later field.
				data[i].iLevel =int.Parse(parser.getTok(0));		parser.getTok(0);
				data[i].fAtk =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
				data[i].fDef =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
				data[i].fHP =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
				data[i].fNeed_EXP =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
				data[i].fCritiDmg =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
				data[i].fGetBackHP =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
				data[i].fCritiRatio =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
				data[i].fGetBackMP =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
				data[i].fMP =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
				data[i].fMoveSpeed =float.Parse(parser.getTok(0), CultureInfo.InvariantCulture);		parser.getTok(0);
		}
	}
}
