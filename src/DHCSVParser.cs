using System.Collections.Generic;

/// <summary>
/// Reader for the tab-separated design tables (CSV* classes). readTextString splits the text into
/// lines and cells, getFileRowCol gives the number of lines (the header line included) and the
/// number of cells of the header line, and getTok hands out the cells one after another, from the
/// header line down. Every cell is followed by one separator token (the separator itself, or "\n"
/// after the last cell of a line), which the tables read and drop.
/// </summary>
public class DHCSVParser
{
	private char			m_Separator;
	private List<string>	m_Tokens = new List<string>();
	private int				m_TokPos = 0;
	private int				m_Row = 0;		// 줄수
	private int				m_Col = 0;		// 칸수

	public DHCSVParser(char separator)
	{
		m_Separator = separator;
	}

	/// <summary>
	/// Splits the whole text. CR LF and CR count as line ends; empty lines (such as the one after
	/// the final line end) hold no row.
	/// </summary>
	public void readTextString(string in_Text)
	{
		m_Tokens.Clear();
		m_TokPos = 0;
		m_Row = 0;
		m_Col = 0;

		string[] lines = in_Text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
		string sep = m_Separator.ToString();
		foreach (string line in lines)
		{
			if (line.Length == 0)
				continue;

			string[] cells = line.Split(m_Separator);
			if (m_Row == 0)
				m_Col = cells.Length;

			for (int i = 0; i < cells.Length; i++)
			{
				m_Tokens.Add(cells[i]);
				m_Tokens.Add(i < cells.Length - 1 ? sep : "\n");
			}
			m_Row++;
		}
	}

	/// <summary>
	/// Row count includes the header line. False when the text held no line.
	/// </summary>
	public bool getFileRowCol(ref int out_Row, ref int out_Col)
	{
		out_Row = m_Row;
		out_Col = m_Col;
		return m_Row > 0;
	}

	/// <summary>
	/// Next token (a cell or the separator after it); an empty string once all are read. Every
	/// caller passes 0 or nothing for in_Type, and it changes nothing.
	/// </summary>
	public string getTok(int in_Type = 0)
	{
		if (m_TokPos >= m_Tokens.Count)
			return string.Empty;
		return m_Tokens[m_TokPos++];
	}
}
