using UnityEngine;

/// <summary>
/// Sound names per entry for town, stage and PvP.
/// </summary>
public class CSVSoundTableInfo
{
	public int Info_Row;
	public int Info_Col;
	public string[] strInfo_Col;
	public bool isregister;
	private tagSoundRow[] data;

	public tagSoundRow this[int in_Index]
	{
		get
		{
			// Slot 0 is unused. Invalid indexes are logged and then throw.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVSoundTableInfo");
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVSoundTableInfo()
	{
		string path = "CSV/CSVSoundTable";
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
		data = new tagSoundRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int i = 0; i < Info_Col; i++)
		{
			strInfo_Col[i] = dHCSVParser.getTok();
			// Skips the separator token after each header cell.
			dHCSVParser.getTok();
		}
		// Only m_Num is numeric; the three sound columns are stored as raw strings.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].m_Num = int.Parse(dHCSVParser.getTok());
			dHCSVParser.getTok();
			data[j].Snd_Town1 = dHCSVParser.getTok();
			dHCSVParser.getTok();
			data[j].Stage = dHCSVParser.getTok();
			dHCSVParser.getTok();
			data[j].Snd_pvp = dHCSVParser.getTok();
			dHCSVParser.getTok();
		}
	}
}
