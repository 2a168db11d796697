/*
 * Loads the CSV/CSVRewardTable resource into tagRewardRow rows addressed from index 1. The
 * constructor reads the text and calls register, which fills the header names in strInfo_Col and
 * then seven integer fields per data row.
 */
using UnityEngine;

public class CSVRewardTable
{
	public int Info_Row;

	public int Info_Col;

	public string[] strInfo_Col;

	public bool isregister;

	private tagRewardRow[] data;

	public tagRewardRow this[int in_Index]
	{
		get
		{
			// Valid indexes are 1 to data.Length - 1. Others are logged and pause the editor
			// before the read.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVRewardTable");
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVRewardTable()
	{
		string path = "CSV/CSVRewardTable";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// No size from the parser means an early return with isregister false.
		bLoad = dCSV.getFileRowCol(ref Info_Row, ref Info_Col);
		if (!bLoad)
		{
			return;
		}
		isregister = true;
		data = new tagRewardRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int i = 0; i < Info_Col; i++)
		{
			strInfo_Col[i] = dCSV.getTok();
			dCSV.getTok();
		}
		// Three delay values come first and then three matching amounts, after the row number. All
		// seven are integers, each followed by a dropped token, and non-integer text makes
		// int.Parse throw.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].m_Num = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].iEnterkey_DelayTime = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].iGold_DelayTime = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].iGem_DelayTime = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].iEnterkey_Value = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].iGold_Value = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].iGem_Value = int.Parse(dCSV.getTok());
			dCSV.getTok();
		}
	}
}
