/*
 * Loads the wolf pet stat table from CSV/CSVPet_WolfInfo and parses it into tagPetInfo rows
 * indexed from 1. The constructor feeds the resource text to register. register fills strInfo_Col
 * from the header, marks the table registered, and reads one tagPetInfo per data row.
 */
using System.Globalization;
using UnityEngine;

public class CSVPet_WolfInfoTable
{
	public int Info_Row;
	public int Info_Col;
	public string[] strInfo_Col;
	public bool isregister;
	private tagPetInfo[] data;

	public tagPetInfo this[int in_Index]
	{
		get
		{
			// Index 0 and indexes at or past data.Length are logged and pause the editor; the
			// array read still follows.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVPet_WolfInfo");
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVPet_WolfInfoTable()
	{
		string path = "CSV/CSVPet_WolfInfo";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// register returns without allocating anything when the parser cannot report the table
		// size.
		bLoad = dCSV.getFileRowCol(ref Info_Row, ref Info_Col);
		if (!bLoad)
		{
			return;
		}
		isregister = true;
		data = new tagPetInfo[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int i = 0; i < Info_Col; i++)
		{
			strInfo_Col[i] = dCSV.getTok();
			dCSV.getTok();
		}
		// The two float columns use the invariant culture so that a point separator parses on any
		// locale. The six integer columns use int.Parse and throw on non-integer text.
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
			data[j].m_AddCriti = float.Parse(dCSV.getTok(), CultureInfo.InvariantCulture);
			dCSV.getTok();
			data[j].Sell_Gold = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].Up_NeedGold = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].fAddBuf = float.Parse(dCSV.getTok(), CultureInfo.InvariantCulture);
			dCSV.getTok();
		}
	}
}
