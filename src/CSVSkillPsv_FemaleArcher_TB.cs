/*
 * Parses the CSV/CSVSkillPSV_FemaleArcher_TB resource into tagPassiveSkill rows with the same
 * twelve-column layout as the general passive skill table. The constructor feeds the text to
 * register. register fills strInfo_Col from the header, sets isregister, and stores rows from
 * index 1 upward.
 */
using System.Globalization;
using UnityEngine;

public class CSVSkillPsv_FemaleArcher_TB
{
	public int Info_Row;
	public int Info_Col;
	public string[] strInfo_Col;
	public bool isregister;
	private tagPassiveSkill[] data;

	public tagPassiveSkill this[int in_Index]
	{
		get
		{
			// Valid indexes are 1 through data.Length - 1. Index 0 and past-the-end values are
			// logged and pause the editor before the read runs.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVSkillPassive_femaileArcherTable");
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVSkillPsv_FemaleArcher_TB()
	{
		string path = "CSV/CSVSkillPSV_FemaleArcher_TB";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// A missing size ends register at once, leaving isregister false and data unassigned.
		bLoad = dCSV.getFileRowCol(ref Info_Row, ref Info_Col);
		if (!bLoad)
		{
			return;
		}
		isregister = true;
		data = new tagPassiveSkill[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int i = 0; i < Info_Col; i++)
		{
			// Header names come first, one per column, each paired with a discarded token.
			strInfo_Col[i] = dCSV.getTok();
			dCSV.getTok();
		}
		// Twelve columns, in the order of the reads below. Float columns are parsed using the
		// invariant culture.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].strName = dCSV.getTok();
			dCSV.getTok();
			data[j].w_psv_atkup = float.Parse(dCSV.getTok(), CultureInfo.InvariantCulture);
			dCSV.getTok();
			data[j].w_psv_criti_ratio = float.Parse(dCSV.getTok(), CultureInfo.InvariantCulture);
			dCSV.getTok();
			data[j].w_psv_criti_dmg = float.Parse(dCSV.getTok(), CultureInfo.InvariantCulture);
			dCSV.getTok();
			data[j].w_psv_mpup = float.Parse(dCSV.getTok(), CultureInfo.InvariantCulture);
			dCSV.getTok();
			data[j].w_psv_speedup = float.Parse(dCSV.getTok(), CultureInfo.InvariantCulture);
			dCSV.getTok();
			data[j].w_psv_hpup = float.Parse(dCSV.getTok(), CultureInfo.InvariantCulture);
			dCSV.getTok();
			data[j].w_psv_armor = float.Parse(dCSV.getTok(), CultureInfo.InvariantCulture);
			dCSV.getTok();
			// These integer columns throw on decimal or empty text. Each read is paired with a
			// dropped token, so adding a column takes two reads.
			data[j].w_psv_gold = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].w_psv_gem = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].w_psv_limit1 = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].w_psv_linit2 = int.Parse(dCSV.getTok());
			dCSV.getTok();
		}
	}
}
