/*
 * Builds tagBigBossRow entries from the tab-separated resource CSV/CSVBigBossTable, one per data
 * line, available through the indexer from index 1. Construction loads the text and calls
 * register, which reads the header names into strInfo_Col and then reads nine fields per line in
 * file column order.
 */
using UnityEngine;

// B#
// 테이블을 읽는 클레스
public class CSVBigBossTable  
{
    public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;

    public bool isregister;

//#################################            *** 요거 이름만 바꿔 ***
    private tagBigBossRow[] data;

    public CSVBigBossTable()   //CSV 파일 이름 바꿔 주면 됨. (양식 변경하지 말것)
    {
        string path = "CSV/CSVBigBossTable";
        TextAsset zipFile = (TextAsset)Resources.Load(path, typeof(TextAsset));
        // Resources.Load returns null when no TextAsset exists at the path, and reading .text on
        // null then throws NullReferenceException.
        this.register(zipFile.text);
    }

   // 데이터 보내 주는 친구
    public tagBigBossRow this[int in_Index]
    {
        get
        {
			if ((in_Index <= 0) || (data.Length <= in_Index))     
            { 
                Debug.LogError("CSVBigBossTable");
                Debug.Break(); 
            }
                   
			return data[in_Index]; 
        }
		
    }

    public void register( string in_LoadData )
    {
        DHCSVParser csvParser = new DHCSVParser((char)('\t'));  // 분리 문자를 여기서 바꿔 줘도 됨
        csvParser.readTextString(in_LoadData);
        //카운트 해주고
        bool ret = csvParser.getFileRowCol(ref Info_Row, ref Info_Col);
        // If counting fails, isregister stays false and data stays null, so any later indexer call
        // throws at data.Length.
        if (!ret)
            return;
		isregister = true;
        //세팅하고
          data = new tagBigBossRow[Info_Row];
          strInfo_Col = new string[Info_Col];

          //처리하고(스킵 정보는 읽지말고 스킵 하게)
          for (int i = 0; i < Info_Col; i++)
          {
              strInfo_Col[i] = csvParser.getTok(0);
			  csvParser.getTok(0);
          }

          for (int i = 1; i < Info_Row; i++)
          {
              // Seven of the nine fields go through int.Parse, which throws FormatException on an
              // empty or non-numeric cell. By that point isregister is already true.
              data[i].monnum = int.Parse(csvParser.getTok(0));
              csvParser.getTok(0);
              data[i].monname = csvParser.getTok(0);
              csvParser.getTok(0);
              data[i].monexpl = csvParser.getTok(0);
              csvParser.getTok(0);
              data[i].monhp = int.Parse(csvParser.getTok(0));
              csvParser.getTok(0);
              data[i].monpdef = int.Parse(csvParser.getTok(0));
              csvParser.getTok(0);
              data[i].monAttackDmg = int.Parse(csvParser.getTok(0));
              csvParser.getTok(0);
              data[i].rewardcoin = int.Parse(csvParser.getTok(0));
              csvParser.getTok(0);
              data[i].rewardpt = int.Parse(csvParser.getTok(0));
              csvParser.getTok(0);
              data[i].rewardtemnum = int.Parse(csvParser.getTok(0));
              csvParser.getTok(0);
          }
    }
}
