/*
 * Loads the CSV/CSVSkillAC_FemaleArcher_TB resource into tagActiveSkill rows read by a 1-based
 * index. The constructor passes the text to register. register stores the header names in
 * strInfo_Col, sets isregister, and reads one skill per data line from data[1] on.
 */
using System.Globalization;
using UnityEngine;

public class CSVSkillAct_FemaleArcher_TB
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
			// Index 0 holds no skill, so valid indexes are 1 to data.Length - 1. An invalid one is
			// logged with its value before the read still runs.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVSkillActive_female_arcer_Table" + in_Index);
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVSkillAct_FemaleArcher_TB()
	{
		string path = "CSV/CSVSkillAC_FemaleArcher_TB";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// A failed size read leaves isregister false and data unallocated.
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
		// Each row holds seven fields: the name as text, the damage, and five integers. Every
		// field is followed by one discarded token, so the column order in the file must match
		// these reads.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].strName = dCSV.getTok();
			dCSV.getTok();
			// Damage is the only float column here and is parsed using the invariant culture.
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
