/*
 * Loads the CSV/CSVSolderRow resource into tagSoldierInfo rows read by a 1-based index. The
 * constructor passes the text to register, which fills strInfo_Col from the header and then six
 * integer fields per data line.
 */
using UnityEngine;

public class CSVSoldierRowInfo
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
			// Indexes outside 1 to data.Length - 1 are logged with the array length and pause the
			// editor.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVsolderInfo" + in_Index + "data.Length:" + data.Length);
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVSoldierRowInfo()
	{
		string path = "CSV/CSVSolderRow";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// If the size cannot be read, register returns early with isregister false.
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
		// With Info_Row 4, rows land in data[1]..data[3]. Any non-integer cell makes int.Parse
		// throw and stops loading.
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
