/*
 * Picks a pet-name table for the player's language, loads it from Resources, and parses its
 * tab-separated text into rows read back by a 1-based index. The constructor settles the resource
 * path first, either from a saved setting or from the device language. It then hands the text to
 * register, which fills the header names in strInfo_Col and the rows in data and sets isregister.
 * Callers read rows through the indexer only after that.
 */
using UnityEngine;

public class CSVPetNameHpTable
{
	public int Info_Row;
	public int Info_Col;
	public string[] strInfo_Col;
	public bool isregister;
	private tagPetNameRow[] data;

	/// <summary>
	/// Valid indexes run from 1 to data.Length - 1, because register never fills slot 0. A bad
	/// index is logged and pauses the editor through Debug.Break, but the array read below still
	/// runs.
	/// </summary>
	public tagPetNameRow this[int in_Index]
	{
		get
		{
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("tagPetNameRow:" + in_Index);
				Debug.Break();
			}
			return data[in_Index];
		}
	}

	public CSVPetNameHpTable()
	{
		string empty = string.Empty;
		empty = "Language/Pet_HP_English";
		// A saved language choice takes precedence over the device language once the ON_SETUP flag
		// is set. For example, language 4 maps to the same Hangle table as 0, and an unlisted
		// value such as 9 falls back to English.
		if (TPlayerPrefs.GetBool("ON_SETUP", false))
		{
			int @int = TPlayerPrefs.GetInt("language", 0);
			switch (@int)
			{
			case 0:
			case 4:
				empty = "Language/Pet_HP_Hangle";
				break;
			case 1:
				empty = "Language/Pet_HP_English";
				break;
			case 2:
				empty = "Language/Pet_HP_Rusian";
				break;
			case 3:
				empty = "Language/Pet_HP_China";
				break;
			case 5:
				empty = "Language/Pet_Hp_Japan";
				break;
			case 6:
				empty = "Language/Pet_Hp_Portugal";
				break;
			default:
				empty = "Language/Pet_HP_English";
				break;
			}
		}
		else if (Application.systemLanguage == SystemLanguage.Korean)
		{
			empty = "Language/Pet_HP_Hangle";
		}
		else if (Application.systemLanguage == SystemLanguage.Russian)
		{
			empty = "Language/Pet_HP_Rusian";
		}
		else if (Application.systemLanguage == SystemLanguage.Chinese)
		{
			empty = "Language/Pet_HP_China";
		}
		else if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			empty = "Language/Pet_Hp_Japan";
		}
		else if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			empty = "Language/Pet_Hp_Portugal";
		}
		else
		{
			// Any device language other than the five checked above gets the English table.
			empty = "Language/Pet_HP_English";
		}
		TextAsset textAsset = (TextAsset)Resources.Load(empty, typeof(TextAsset));
		register(textAsset.text);
	}

	public void register(string in_LoadData)
	{
		bool bLoad = false;
		// If getFileRowCol reports failure, register returns early: isregister stays false and
		// data is not allocated by this call.
		DHCSVParser dCSV = new DHCSVParser('\t');
		dCSV.readTextString(in_LoadData);
		bLoad = dCSV.getFileRowCol(ref Info_Row, ref Info_Col);
		if (!bLoad)
		{
			return;
		}
		isregister = true;
		data = new tagPetNameRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		// The first Info_Col values are the header names. Each value is followed by one extra
		// token that is read and dropped, so the reads must stay in pairs or every later field
		// shifts.
		for (int i = 0; i < Info_Col; i++)
		{
			strInfo_Col[i] = dCSV.getTok();
			dCSV.getTok();
		}
		// Data rows fill data[1] through data[Info_Row - 1]. With Info_Row 4, three rows are read
		// and data[0] keeps default values. Each row is an integer index and then a name; a
		// non-integer index makes int.Parse throw.
		for (int j = 1; j < Info_Row; j++)
		{
			data[j].index = int.Parse(dCSV.getTok());
			dCSV.getTok();
			data[j].strPetName = dCSV.getTok();
			dCSV.getTok();
		}
	}
}
