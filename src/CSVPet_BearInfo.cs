/*
 * Parses a tab-separated pet stat table from the CSV/CSVPet_BearInfo resource into tagPetInfo
 * rows, looked up by a 1-based index. The constructor loads the text and passes it to register.
 * register records the header names in strInfo_Col, sets isregister, and stores each data row at
 * its own row number.
 */
using System.Globalization;
using UnityEngine;

public class CSVPet_BearInfo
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
			// Slot 0 never holds a file row, so index 0 is rejected together with anything past
			// the end. The check only logs and pauses the editor; the read below still happens.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVPetInfo" + in_Index + "data.Length:" + data.Length);
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVPet_BearInfo()
	{
		string path = "CSV/CSVPet_BearInfo";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// A failed size read leaves isregister false and data unallocated, and the method returns
		// early.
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
		// Eight fields per row, in fixed order, each followed by a dropped token. The file's
		// column order must match these reads exactly: a shifted column lands in the wrong field
		// or makes int.Parse throw.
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
			// float.Parse uses the invariant culture, so a decimal point in the file reads the same
			// on every device locale.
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
