/*
 * Loads the CSV/CSVSkillPassiveTable resource into tagPassiveSkill rows read back by a 1-based
 * index. The constructor passes the resource text to register. register keeps the header names in
 * strInfo_Col, marks the table registered, and parses one passive skill per data line.
 */
using System.Globalization;
using UnityEngine;

public class CSVSkillPassiveTable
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
			// data[0] is never filled, so index 0 is out of range along with anything at or past
			// data.Length. The check logs and pauses, and the read still follows.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVSkillPassiveTable");
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVSkillPassiveTable()
	{
		string path = "CSV/CSVSkillPassiveTable";
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		// If the parser gives no size, the method returns early with isregister false.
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
			// The header holds Info_Col names. Each name is followed by one extra token that is
			// read and dropped.
			strInfo_Col[i] = dCSV.getTok();
			dCSV.getTok();
		}
		// Twelve columns per row, starting with the name. The float columns use the invariant culture
		// when parsed.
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
			// The last four columns go through int.Parse, so text such as 1.0 there throws even
			// though the float columns before them accept it.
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
