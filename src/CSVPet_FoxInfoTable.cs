/*
 * Reads the CSV/CSVFoxInfo resource into tagPetInfo rows with the same eight-field layout as the
 * other pet stat tables. Construction loads the text and calls register. register sizes data by
 * the reported row count, stores header names, and fills rows from index 1 up, so index 0 is never
 * a real row.
 */
using System.Globalization;
using UnityEngine;

public class CSVPet_FoxInfoTable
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
			// Only indexes 1 to data.Length - 1 hold parsed rows. Other values log and call
			// Debug.Break before the read is still attempted.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVPet_FoxInfoTable");
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVPet_FoxInfoTable()
	{
		string path = "CSV/CSVFoxInfo";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// When no row and column counts come back, nothing is allocated and isregister remains
		// false.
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
		// With Info_Row 5, four data rows land in data[1]..data[4]. Every field read is paired
		// with a discarded token, so adding a column means adding two reads here.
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
			// Invariant-culture parse: values written with a point read the same in every
			// locale.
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
