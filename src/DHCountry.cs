using UnityEngine;

public class DHCountry
{

	/// <summary>
	/// Gets the name of the country.
	/// </summary>
	/// <returns>The country name.</returns>
	/// <param name="strcode">Strcode.</param>
	public static string GetCountryName(string strcode)
	{
		int nCount = DHGlobal.s_ScriptCSVPool.CountryCodeTb.Info_Row;
		// Row 0 is never compared. The first matching row wins, and no match returns null.
		for (int i = 1; i < nCount; ++i)
		{
			if(strcode == DHGlobal.s_ScriptCSVPool.CountryCodeTb[i].icon_name)
			{
				return DHGlobal.s_ScriptCSVPool.CountryCodeTb[i].unity_languge;
			}
		}

		return null;
	}

	/// <summary>
	/// Gets the index of the country.
	/// </summary>
	/// <returns>The country index.</returns>
	/// <param name="strcode">Strcode.</param>
	public static int GetCountryIndex(string strcode)
	{
		int nCount = DHGlobal.s_ScriptCSVPool.CountryCodeTb.Info_Row;
		// Same scan as GetCountryName, but returns the row index, or -1 when nothing matches.
		for (int i = 1; i < nCount; ++i)
		{
			if(strcode == DHGlobal.s_ScriptCSVPool.CountryCodeTb[i].icon_name)
			{
				return i;
			}
		}
		
		return -1;
	}
}
