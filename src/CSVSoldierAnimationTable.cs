/*
 * Loads the CSV/CSVSoldierAnimationTable resource into tagSoldierAnimaRow rows addressed from
 * index 1. The constructor passes the text to register, which records the header names in
 * strInfo_Col and one row per data line.
 */
using UnityEngine;

public class CSVSoldierAnimationTable
{
	public int Info_Row;
	public int Info_Col;
	public string[] strInfo_Col;
	public bool isregister;
	private tagSoldierAnimaRow[] data;

	public tagSoldierAnimaRow this[int in_Index]
	{
		get
		{
			// Slot 0 is empty, so index 0 is rejected. A bad index logs and pauses, but the read
			// still follows.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVSoldierAnimationTable");
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVSoldierAnimationTable()
	{
		string path = "CSV/CSVSoldierAnimationTable";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// A failed size read leaves isregister false and returns without allocating data.
		bLoad = dCSV.getFileRowCol(ref Info_Row, ref Info_Col);
		if (!bLoad)
		{
			return;
		}
		isregister = true;
		data = new tagSoldierAnimaRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int i = 0; i < Info_Col; i++)
		{
			strInfo_Col[i] = dCSV.getTok();
			dCSV.getTok();
		}
		// Only the row number is parsed as an integer. The six following fields are kept exactly
		// as the file's text, each followed by a dropped token.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].m_Num = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].SOLDIER_00_ROW = dCSV.getTok();
			dCSV.getTok();
			data[j].SOLIDER_01 = dCSV.getTok();
			dCSV.getTok();
			data[j].SOLDIER_02 = dCSV.getTok();
			dCSV.getTok();
			data[j].SOLDIER_03 = dCSV.getTok();
			dCSV.getTok();
			data[j].GENERAL_01 = dCSV.getTok();
			dCSV.getTok();
			data[j].GENERAL_02 = dCSV.getTok();
			dCSV.getTok();
		}
	}
}
