using UnityEngine;

/// <summary>
/// Animation names per soldier slot and general, keyed by row number.
/// </summary>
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
			// Slot 0 is never filled. An invalid index is logged and still throws on access.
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
		bool flag = false;
		DHCSVParser dHCSVParser = new DHCSVParser('\t');
		dHCSVParser.readTextString(in_LoadData);
		flag = dHCSVParser.getFileRowCol(ref Info_Row, ref Info_Col);
		if (!flag)
		{
			return;
		}
		isregister = true;
		data = new tagSoldierAnimaRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int i = 0; i < Info_Col; i++)
		{
			strInfo_Col[i] = dHCSVParser.getTok();
			// Drops the separator token after each header cell.
			dHCSVParser.getTok();
		}
		// Only m_Num is parsed as a number; the six name columns are kept as raw strings.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].m_Num = int.Parse(dHCSVParser.getTok());
			dHCSVParser.getTok();
			data[j].SOLDIER_00_ROW = dHCSVParser.getTok();
			dHCSVParser.getTok();
			data[j].SOLIDER_01 = dHCSVParser.getTok();
			dHCSVParser.getTok();
			data[j].SOLDIER_02 = dHCSVParser.getTok();
			dHCSVParser.getTok();
			data[j].SOLDIER_03 = dHCSVParser.getTok();
			dHCSVParser.getTok();
			data[j].GENERAL_01 = dHCSVParser.getTok();
			dHCSVParser.getTok();
			data[j].GENERAL_02 = dHCSVParser.getTok();
			dHCSVParser.getTok();
		}
	}
}
