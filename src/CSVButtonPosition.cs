/*
 * Reads the tab-separated resource CSV/CSVButtonPosition into tagBtnPosInfo entries and serves
 * them by index from 1. Each entry holds a Pos number and two x, y, z integer triples.
 * Construction passes the loaded text to register, which counts rows and columns, stores header
 * names in strInfo_Col and parses every later line.
 */
using UnityEngine;

// B#
// 테이블을 읽는 클레스
public class CSVButtonPosition
{
    public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;

    public bool isregister;

    //#################################            *** 요거 이름만 바꿔 ***
    private tagBtnPosInfo[] data;


    public CSVButtonPosition()   //CSV 파일 이름 바꿔 주면 됨. (양식 변경하지 말것)
    {
        string path = "CSV/CSVButtonPosition";

        TextAsset zipFile = (TextAsset)Resources.Load(path, typeof(TextAsset));

        this.register(zipFile.text);
    }
    // 데이터 보내 주는 친구
    public tagBtnPosInfo this[int in_Index]
    {
        get
        {
            // Index 0 is rejected, as is anything at or beyond data.Length, because the header
            // line occupies row 0 and that slot is never filled.
            if ((in_Index <= 0) || (data.Length <= in_Index))
            {
                Debug.LogError("CSVButtonPosition" + in_Index);
                Debug.Break();
            }

            return data[in_Index];
        }

    }

    public void register(string in_LoadData)
    {
        DHCSVParser csvParser = new DHCSVParser((char)('\t'));  // 분리 문자를 여기서 바꿔 줘도 됨
        csvParser.readTextString(in_LoadData);
        //카운트 해주고
        bool ret = csvParser.getFileRowCol(ref Info_Row, ref Info_Col);
        if (!ret)
        {
            return;
        }


        isregister = true;
        //세팅하고
        data = new tagBtnPosInfo[Info_Row];
        strInfo_Col = new string[Info_Col];

        //처리하고(스킵 정보는 읽지말고 스킵 하게)
        for (int i = 0; i < Info_Col; i++)
        {
            strInfo_Col[i] = csvParser.getTok(0);
            csvParser.getTok(0);
        }

        for (int i = 1; i < Info_Row; i++)
        {
            // All seven fields are parsed with int.Parse, so a decimal value such as 1.5 in the
            // sheet throws FormatException and stops registration partway through.
            data[i].Pos = int.Parse(csvParser.getTok(0));
            csvParser.getTok(0);
            data[i].x = int.Parse(csvParser.getTok(0));
            csvParser.getTok(0);
            data[i].y = int.Parse(csvParser.getTok(0));
            csvParser.getTok(0);
            data[i].z = int.Parse(csvParser.getTok(0));
            csvParser.getTok(0);
            data[i].x2 = int.Parse(csvParser.getTok(0));
            csvParser.getTok(0);
            data[i].y2 = int.Parse(csvParser.getTok(0));
            csvParser.getTok(0);
            data[i].z2 = int.Parse(csvParser.getTok(0));
            csvParser.getTok(0);

        }
    }
}
