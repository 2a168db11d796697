/*
 * Reads the CSV/CSVSkillActiveTable resource into tagActiveSkill rows with the same seven-field
 * layout as the archer skill table. The constructor passes the text to register. register fills
 * strInfo_Col and the rows from index 1, and sets isregister once the size is known.
 */
using System.Globalization;
using UnityEngine;

public class CSVSkillActiveTable
{
	public int Info_Row;
	public int Info_Col;
	public string[] strInfo_Col;
	public bool isregister;
	private tagActiveSkill[] data;

	public tagActiveSkill this[int in_Index]
	{
		get
		{
			// Only 1 to data.Length - 1 map to parsed skills. Other indexes are logged and pause
			// the editor.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVSkillActiveTable" + in_Index);
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVSkillActiveTable()
	{
		string path = "CSV/CSVSkillActiveTable";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// Without a row and column count, register returns before allocating anything.
		bLoad = dCSV.getFileRowCol(ref Info_Row, ref Info_Col);
		if (!bLoad)
		{
			return;
		}
		isregister = true;
		data = new tagActiveSkill[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int i = 0; i < Info_Col; i++)
		{
			strInfo_Col[i] = dCSV.getTok();
			dCSV.getTok();
		}
		// With Info_Row 3, two skills are read into data[1] and data[2]. The five integer fields
		// throw on non-integer text.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].strName = dCSV.getTok();
			dCSV.getTok();
			// Invariant-culture float parse of the damage value.
			data[j].w_damge = float.Parse(dCSV.getTok(), CultureInfo.InvariantCulture);
			dCSV.getTok();
			data[j].w_cool_time = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].w_spend_mp = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].w_gold_price = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].w_gem_price = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].w_limitLv = int.Parse(dCSV.getTok());
			dCSV.getTok();
		}
	}
}
