using System.Globalization;
using UnityEngine;

/// <summary>
/// Fox pet stats per level. Same layout and column order as the bear and wolf tables.
/// </summary>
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
			// Slot 0 is never filled, so index 0 is rejected too. Out-of-range indexes still throw
			// after the log.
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
		bool flag = false;
		DHCSVParser dHCSVParser = new DHCSVParser('\t');
		dHCSVParser.readTextString(in_LoadData);
		flag = dHCSVParser.getFileRowCol(ref Info_Row, ref Info_Col);
		if (!flag)
		{
			return;
		}
		isregister = true;
		data = new tagPetInfo[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int i = 0; i < Info_Col; i++)
		{
			strInfo_Col[i] = dHCSVParser.getTok();
			// Skips the separator token that follows each header cell.
			dHCSVParser.getTok();
		}
		// The reads below must keep the file's column order exactly, because the parser returns
		// tokens strictly in sequence.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].Lv = int.Parse(dHCSVParser.getTok());
			dHCSVParser.getTok();
			data[j].Atk = int.Parse(dHCSVParser.getTok());
			dHCSVParser.getTok();
			data[j].Def = int.Parse(dHCSVParser.getTok());
			dHCSVParser.getTok();
			data[j].Hp = int.Parse(dHCSVParser.getTok());
			dHCSVParser.getTok();
			// Invariant-culture parse: values written with a point read the same in every
			// locale.
			data[j].m_AddCriti = float.Parse(dHCSVParser.getTok(), CultureInfo.InvariantCulture);
			dHCSVParser.getTok();
			data[j].Sell_Gold = int.Parse(dHCSVParser.getTok());
			dHCSVParser.getTok();
			data[j].Up_NeedGold = int.Parse(dHCSVParser.getTok());
			dHCSVParser.getTok();
			data[j].fAddBuf = float.Parse(dHCSVParser.getTok(), CultureInfo.InvariantCulture);
			dHCSVParser.getTok();
		}
	}
}
