/*
 * Loads CSV/CSVPlayerTopStageInfo into tagSoldierInfo rows addressed from index 1. The constructor
 * passes the resource text to register, which keeps the header names in strInfo_Col and fills one
 * row per data line after it.
 */
using UnityEngine;

public class CSVPlayerTopTable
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
			// Rows start at 1; index 0 and indexes at or past data.Length are logged with the
			// array length before the read.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVPlayerTopStageInfo" + in_Index + "data.Length:" + data.Length);
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVPlayerTopTable()
	{
		string path = "CSV/CSVPlayerTopStageInfo";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// A failed size read ends register early with isregister still false.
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
		// Six integer fields per row, each followed by one discarded token. A blank or decimal
		// cell makes int.Parse throw and stops loading partway.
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
