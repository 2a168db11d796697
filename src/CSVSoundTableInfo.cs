/*
 * Loads the CSV/CSVSoundTable resource into tagSoundRow rows read by a 1-based index. The
 * constructor hands the text to register, which keeps the header names in strInfo_Col and fills
 * one row per data line.
 */
using UnityEngine;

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
			// data[0] holds no row. Index 0 and past-the-end indexes log and pause the editor.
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
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// A failed size read ends register with isregister false.
		bLoad = dCSV.getFileRowCol(ref Info_Row, ref Info_Col);
		if (!bLoad)
		{
			return;
		}
		isregister = true;
		data = new tagSoundRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int i = 0; i < Info_Col; i++)
		{
			strInfo_Col[i] = dCSV.getTok();
			dCSV.getTok();
		}
		// Each row is an integer number followed by three text fields, each read with a dropped
		// token after it.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].m_Num = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].Snd_Town1 = dCSV.getTok();
			dCSV.getTok();
			data[j].Stage = dCSV.getTok();
			dCSV.getTok();
			data[j].Snd_pvp = dCSV.getTok();
			dCSV.getTok();
		}
	}
}
