/*
 * Parses the CSV/CSVItemReInforceLevelTable resource into tagStrongLvRow rows, one per grade, read
 * back by a 1-based index. The constructor loads the text and calls register. register keeps the
 * header names in strInfo_Col, sets isregister, and fills rows from data[1].
 */
using UnityEngine;

public class CSVReInfoceLevelInfo
{
	public int Info_Row;

	public int Info_Col;

	public string[] strInfo_Col;

	public bool isregister;

	private tagStrongLvRow[] data;

	public tagStrongLvRow this[int in_Index]
	{
		get
		{
			// data[0] is never filled, so index 0 counts as out of range. A bad index logs and
			// pauses, but the read still runs.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVItemReInforceLevelTable");
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVReInfoceLevelInfo()
	{
		string path = "CSV/CSVItemReInforceLevelTable";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// If the parser returns no size, register stops with isregister false and data left
		// unassigned.
		bLoad = dCSV.getFileRowCol(ref Info_Row, ref Info_Col);
		if (!bLoad)
		{
			return;
		}
		isregister = true;
		data = new tagStrongLvRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int i = 0; i < Info_Col; i++)
		{
			strInfo_Col[i] = dCSV.getTok();
			dCSV.getTok();
		}
		// Grade is kept as raw text. The twelve values after it are all parsed with int.Parse, so
		// a decimal such as 1.5 in any of them throws. Reads come in pairs, with every second
		// token dropped.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].Grade = dCSV.getTok();
			dCSV.getTok();
			data[j].fC = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].fB = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].fA = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].fS = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].fSS = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].fSSS = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].SP_C = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].SP_B = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].SP_A = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].SP_S = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].SP_SS = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].SP_SSS = int.Parse(dCSV.getTok());
			dCSV.getTok();
		}
	}
}
