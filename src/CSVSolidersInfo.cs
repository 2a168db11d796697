/*
 * Loads the CSV/CSVSolders resource into tagSoldierInfo rows with the same six integer columns as
 * the soldier row table. The constructor passes the text to register, which stores the header
 * names and fills rows from index 1.
 */
using UnityEngine;

public class CSVSolidersInfo
{
	public int Info_Row;
	public int Info_Col;
	public string[] strInfo_Col;
	public bool isregister;
	private tagSoldierInfo[] data;

	public tagSoldierInfo this[int in_Index]
	{
		get
		{
			// Valid indexes start at 1, because data[0] is never filled. A bad index is logged
			// with the array length, and the read still runs.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVsolderInfo" + in_Index + "data.Length:" + data.Length);
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVSolidersInfo()
	{
		string path = "CSV/CSVSolders";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// No table size means an early return, with isregister left false.
		bLoad = dCSV.getFileRowCol(ref Info_Row, ref Info_Col);
		if (!bLoad)
		{
			return;
		}
		isregister = true;
		data = new tagSoldierInfo[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int i = 0; i < Info_Col; i++)
		{
			strInfo_Col[i] = dCSV.getTok();
			dCSV.getTok();
		}
		// Every field is read as an integer and followed by one discarded token, so the file's
		// column order must match these six reads.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].Lv = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].Atk = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].Def = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].Hp = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].Up_NeedGold = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].Up_NeedST = int.Parse(dCSV.getTok());
			dCSV.getTok();
		}
	}
}
