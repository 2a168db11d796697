/*
 * Parses the tab-separated resource "CSV/CSVTimeAtkStep" into tagPartTimeAtkRow records of four
 * integers each. The constructor loads the text and calls register, which fills slots 1 onward
 * after storing the header. The indexer logs and pauses on an index outside 1 to Info_Row - 1.
 */
using System;



public class CSVTimeAtkInfoTable
{
	public int		Info_Row=0;
	public int		Info_Col=0;
	private tagPartTimeAtkRow[]	data = null;
	public string[]	strInfo_Col=null;
	public bool 	isregister=false;
    public tagPartTimeAtkRow this[int in_Index]
    {
        get
        {
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                UnityEngine.Debug.LogError("CSVTimeAtkInfoTable:" + in_Index);
                UnityEngine.Debug.Break();
            }
            return data[in_Index];
        }
    }

	// constructor Loding file or resource
	public CSVTimeAtkInfoTable()
	{
		String str;

		str = "CSV/CSVTimeAtkStep";
		UnityEngine.TextAsset txt;
		txt =(UnityEngine.TextAsset) UnityEngine.Resources.Load (str,typeof(UnityEngine.TextAsset));
		register(txt.text);
	}

	public void register(String in_LoadData)
	{
		bool 	isOpen;
		// file read
		DHCSVParser parser =new DHCSVParser('\t');
		parser.readTextString(in_LoadData);
        isOpen = parser.getFileRowCol(ref Info_Row, ref Info_Col);
        if (isOpen == false)
        {
			return;
		}
		isregister = true;
		data = new tagPartTimeAtkRow[Info_Row];
		strInfo_Col = new String[Info_Col];
		int i;
		for (i = 0; i < Info_Col; i++) {
			strInfo_Col[i] = parser.getTok(0);	// col0
			parser.getTok(0);	// col0
		}
		for (i = 1; i < Info_Row; i++) {

			// Each row yields step, gem reward, gold reward and difficulty in that order, all via
			// int.Parse. A non-numeric cell throws and leaves the table partly filled.
			data[i].iSTEP= int.Parse(parser.getTok(0));	            parser.getTok(0);
			data[i].IRewardGem =int.Parse( parser.getTok(0)); parser.getTok(0);
			data[i].IRewardGold =int.Parse( parser.getTok(0)); parser.getTok(0);
            data[i].idifficult =int.Parse( parser.getTok(0)); parser.getTok(0);
            
		}
	}
}
