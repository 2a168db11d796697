/*
 * Defines table classes that each load one tab-separated text resource when constructed and keep
 * its rows in an array, looked up by row number. Each constructor picks a resource path, loads it
 * as a TextAsset through Resources.Load and passes its text to register. register asks DHCSVParser
 * for the row and column counts, reads the header row into strInfo_Col, then parses each later row
 * into a struct in a fixed field order. Seven tables share the tagPartItemRow stat layout; the
 * other three hold part names, wing names and scene-load entries, and two of those pick their file
 * by language.
 */
using UnityEngine;
using System.Globalization;

/// <summary>
/// Loads the necklace item table from CSV/CSVItemNecklareInfo as soon as it is constructed, so
/// creating an instance already does the file read and parsing.
/// </summary>
public class CSVItemNecklareInfo
{
	public int Info_Row ;		// 줄수 
    public int Info_Col ;		// 칸수 
	/// <summary>
	/// Header names from the first row, one per column, in file order; filled before any data row
	/// is parsed.
	/// </summary>
	public string [] strInfo_Col ;
	/// <summary>
	/// Set to true only after the parser reports a size; when it stays false, data is never
	/// allocated and the indexer cannot be used.
	/// </summary>
	public bool isregister =false ;
	/// <summary>
	/// Indexed by row number, with the header as row 0, so data[0] is never written by register.
	/// </summary>
	private tagPartItemRow[] data ;
	
	public CSVItemNecklareInfo()
	{
		// Resources.Load paths are relative to a Resources folder and carry no file extension.
		string filename = "CSV/CSVItemNecklareInfo";
		TextAsset stbloadfile = (TextAsset)Resources.Load(filename,typeof(TextAsset));
		// If no TextAsset exists at the path, Resources.Load returns null and reading .text
		// throws, so the constructor fails instead of producing an empty table.
		register(stbloadfile.text);
	}
	
	public tagPartItemRow this[int in_Index]
	{
		get 
		{
			// Valid indices run from 1 to data.Length - 1. Debug.Break only pauses the editor, so
			// execution still reaches the array access: index 0 returns the unfilled slot, and an
			// index at or past Length throws IndexOutOfRangeException.
			if( in_Index<=0 || data.Length<=in_Index)
			{
				Debug.LogError("CSVItemNecklareInfo"+in_Index);
				Debug.Break(); 
			} 
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData)
	{
		bool isok ;
		// Despite the CSV name, cells are split on tab characters, so cell text may contain
		// commas.
		DHCSVParser pr = new DHCSVParser('\t') ; 
		pr.readTextString(in_LoadData) ;			// 칸수 줄수를 정한다. 
		// getFileRowCol writes both counts through ref; on false the method returns before
		// touching isregister, data or strInfo_Col.
		isok = pr.getFileRowCol(ref Info_Row, ref Info_Col) ;
		if (isok==false)
		{  return ; }
		isregister = true; 
		// Sizing by Info_Row, header included, makes each array index equal its row number in the
		// file.
		data = new tagPartItemRow[Info_Row] ;
		strInfo_Col = new string[Info_Col] ;
		int ii ;
		// The first Info_Col value tokens are taken as column names, so the header must come first
		// and have as many cells as Info_Col.
		for(ii=0 ; ii<Info_Col  ; ++ii)
		{ 
			// Each wanted token is followed by a second getTok(0) whose result is thrown away;
			// this read-then-discard pairing is used for every cell in this file and must be kept
			// when adding or moving fields.
			strInfo_Col[ii] = pr.getTok(0) ;  pr.getTok(0);
		}
		// Row 0 was the header, so parsing starts at 1. With Info_Row = 4, rows 1, 2 and 3 are
		// filled and the indexer accepts 1 to 3.
		for(ii=1 ; ii<Info_Row  ; ++ii)
		{ 
			// int.Parse and float.Parse throw on empty or non-numeric cells, so one bad cell aborts
			// the whole load. Decimal cells are read with the invariant culture's number format.
			data[ii].iID = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iNeedExp = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			// Grade is kept as the raw cell text with no parsing or validation.
			data[ii].strGrade = pr.getTok(0) ; pr.getTok(0);
			data[ii].fAtk_Speed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAtk = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fDef = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAddHP  = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Rate = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Demage_Ratio = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			// Both name fields are copied as raw text, so an empty cell yields whatever getTok
			// returns for it.
			data[ii].strUIName = pr.getTok(0) ; pr.getTok(0);
 			data[ii].strNormalName = pr.getTok(0) ; pr.getTok(0);
			data[ii].iPrice = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fGetBackHP = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].iEquip_LimitLv = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iZone = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fMoveSpeed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			// Seventeen values are read per row no matter what Info_Col is, so the sheet must have
			// exactly these columns in exactly this order or later fields read the wrong cells.
			data[ii].strArcher_UIName = pr.getTok(0) ; pr.getTok(0);
		}
	}
}


/// <summary>
/// Same loader as the necklace table, reading CSV/CSVItemPantsInfo into the shared tagPartItemRow
/// layout.
/// </summary>
public class CSVItemPantsInfo
{
	public int Info_Row ;		// 줄수 
    public int Info_Col ;		// 칸수 
	public string [] strInfo_Col ;
	public bool isregister =false ;
	private tagPartItemRow[] data ;
	
	public CSVItemPantsInfo()
	{
		string filename = "CSV/CSVItemPantsInfo";
		TextAsset stbloadfile = (TextAsset)Resources.Load(filename,typeof(TextAsset));
		register(stbloadfile.text);
	}
	
	public tagPartItemRow this[int in_Index]
	{
		get 
		{
			// Bad indices log the class name with the index, pause the editor and still reach the
			// array access.
			if( in_Index<=0 || data.Length<=in_Index)
			{
				Debug.LogError("CSVItemPantsInfo"+in_Index);
				Debug.Break(); 
			} 
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData)
	{
		bool isok ;
		DHCSVParser pr = new DHCSVParser('\t') ; 
		pr.readTextString(in_LoadData) ;			// 칸수 줄수를 정한다. 
		isok = pr.getFileRowCol(ref Info_Row, ref Info_Col) ;
		if (isok==false)
		{  return ; }
		isregister = true; 
		data = new tagPartItemRow[Info_Row] ;
		strInfo_Col = new string[Info_Col] ;
		int ii ;
		for(ii=0 ; ii<Info_Col  ; ++ii)
		{ 
			strInfo_Col[ii] = pr.getTok(0) ;  pr.getTok(0);
		}
		// Fields are filled in the order of the getTok calls, so this list and the sheet's column
		// order must change together.
		for(ii=1 ; ii<Info_Row  ; ++ii)
		{ 
			data[ii].iID = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iNeedExp = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].strGrade = pr.getTok(0) ; pr.getTok(0);
			// With the invariant culture, a cell such as 1.5 reads as 1.5 whatever the device
			// locale is.
			data[ii].fAtk_Speed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAtk = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fDef = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAddHP  = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Rate = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Demage_Ratio = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strUIName = pr.getTok(0) ; pr.getTok(0);
 			data[ii].strNormalName = pr.getTok(0) ; pr.getTok(0);
			data[ii].iPrice = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fGetBackHP = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].iEquip_LimitLv = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iZone = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fMoveSpeed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strArcher_UIName = pr.getTok(0) ; pr.getTok(0);
		}
	}
}


/// <summary>
/// Ring stats from CSV/CSVItemRingInfo, parsed with the same seventeen-field row layout as the
/// other item tables.
/// </summary>
public class CSVItemRingInfo
{
	public int Info_Row ;		// 줄수 
    public int Info_Col ;		// 칸수 
	public string [] strInfo_Col ;
	public bool isregister =false ;
	private tagPartItemRow[] data ;
	
	public CSVItemRingInfo()
	{
		string filename = "CSV/CSVItemRingInfo";
		TextAsset stbloadfile = (TextAsset)Resources.Load(filename,typeof(TextAsset));
		register(stbloadfile.text);
	}
	
	public tagPartItemRow this[int in_Index]
	{
		get 
		{
			// The check allows 1 to data.Length - 1; it throws NullReferenceException if register
			// failed and left data null.
			if( in_Index<=0 || data.Length<=in_Index)
			{
				Debug.LogError("CSVItemRingInfo:"+in_Index);
				Debug.Break(); 
			} 
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData)
	{
		bool isok ;
		DHCSVParser pr = new DHCSVParser('\t') ; 
		pr.readTextString(in_LoadData) ;			// 칸수 줄수를 정한다. 
		isok = pr.getFileRowCol(ref Info_Row, ref Info_Col) ;
		if (isok==false)
		{  return ; }
		isregister = true; 
		data = new tagPartItemRow[Info_Row] ;
		strInfo_Col = new string[Info_Col] ;
		int ii ;
		for(ii=0 ; ii<Info_Col  ; ++ii)
		{ 
			strInfo_Col[ii] = pr.getTok(0) ;  pr.getTok(0);
		}
		// Any row that fails to parse throws out of register, and the constructor with it, leaving
		// the table unusable.
		for(ii=1 ; ii<Info_Row  ; ++ii)
		{ 
			data[ii].iID = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iNeedExp = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].strGrade = pr.getTok(0) ; pr.getTok(0);
			data[ii].fAtk_Speed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAtk = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fDef = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAddHP  = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Rate = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Demage_Ratio = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strUIName = pr.getTok(0) ; pr.getTok(0);
 			data[ii].strNormalName = pr.getTok(0) ; pr.getTok(0);
			data[ii].iPrice = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fGetBackHP = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].iEquip_LimitLv = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iZone = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fMoveSpeed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strArcher_UIName = pr.getTok(0) ; pr.getTok(0);
		}
	}
}

/// <summary>
/// Shield stats from CSV/CSVItemShieldInfo, using the same tagPartItemRow layout.
/// </summary>
public class CSVItemShieldInfo
{
	public int Info_Row ;		// 줄수 
    public int Info_Col ;		// 칸수 
	public string [] strInfo_Col ;
	public bool isregister =false ;
	private tagPartItemRow[] data ;
	
	public CSVItemShieldInfo()
	{
		string filename = "CSV/CSVItemShieldInfo";
		TextAsset stbloadfile = (TextAsset)Resources.Load(filename,typeof(TextAsset));
		register(stbloadfile.text);
	}
	
	public tagPartItemRow this[int in_Index]
	{
		get 
		{
			if( in_Index<=0 || data.Length<=in_Index)
			{
				Debug.LogError("CSVItemShieldInfo:"+in_Index);
				Debug.Break(); 
			} 
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData)
	{
		bool isok ;
		DHCSVParser pr = new DHCSVParser('\t') ; 
		pr.readTextString(in_LoadData) ;			// 칸수 줄수를 정한다. 
		isok = pr.getFileRowCol(ref Info_Row, ref Info_Col) ;
		if (isok==false)
		{  return ; }
		isregister = true; 
		data = new tagPartItemRow[Info_Row] ;
		strInfo_Col = new string[Info_Col] ;
		int ii ;
		for(ii=0 ; ii<Info_Col  ; ++ii)
		{ 
			strInfo_Col[ii] = pr.getTok(0) ;  pr.getTok(0);
		}
		// int.Parse here uses the current culture, which for plain digit cells gives the same
		// result on any device.
		for(ii=1 ; ii<Info_Row  ; ++ii)
		{ 
			data[ii].iID = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iNeedExp = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].strGrade = pr.getTok(0) ; pr.getTok(0);
			data[ii].fAtk_Speed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAtk = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fDef = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAddHP  = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Rate = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Demage_Ratio = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strUIName = pr.getTok(0) ; pr.getTok(0);
 			data[ii].strNormalName = pr.getTok(0) ; pr.getTok(0);
			data[ii].iPrice = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fGetBackHP = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].iEquip_LimitLv = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iZone = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fMoveSpeed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strArcher_UIName = pr.getTok(0) ; pr.getTok(0);
		}
	}
}


/// <summary>
/// Shoulder stats from CSV/CSVItemShoulderInfo, parsed like the other item tables.
/// </summary>
public class CSVItemShoulderInfo
{
	public int Info_Row ;		// 줄수 
    public int Info_Col ;		// 칸수 
	public string [] strInfo_Col ;
	public bool isregister =false ;
	private tagPartItemRow[] data ;
	
	public CSVItemShoulderInfo()
	{
		string filename = "CSV/CSVItemShoulderInfo";
		TextAsset stbloadfile = (TextAsset)Resources.Load(filename,typeof(TextAsset));
		register(stbloadfile.text);
	}
	
	public tagPartItemRow this[int in_Index]
	{
		get 
		{
			if( in_Index<=0 || data.Length<=in_Index)
			{
				Debug.LogError("CSVItemShoulderInfo:"+in_Index);
				Debug.Break(); 
			} 
			return data[in_Index];
		}
	}
	
	/// <summary>
	/// register may also be called again on an existing instance; it replaces data and strInfo_Col
	/// with freshly allocated arrays.
	/// </summary>
	public void register(string in_LoadData)
	{
		bool isok ;
		DHCSVParser pr = new DHCSVParser('\t') ; 
		pr.readTextString(in_LoadData) ;			// 칸수 줄수를 정한다. 
		isok = pr.getFileRowCol(ref Info_Row, ref Info_Col) ;
		if (isok==false)
		{  return ; }
		isregister = true; 
		data = new tagPartItemRow[Info_Row] ;
		strInfo_Col = new string[Info_Col] ;
		int ii ;
		for(ii=0 ; ii<Info_Col  ; ++ii)
		{ 
			strInfo_Col[ii] = pr.getTok(0) ;  pr.getTok(0);
		}
		for(ii=1 ; ii<Info_Row  ; ++ii)
		{ 
			data[ii].iID = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iNeedExp = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].strGrade = pr.getTok(0) ; pr.getTok(0);
			data[ii].fAtk_Speed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAtk = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fDef = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAddHP  = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Rate = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Demage_Ratio = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strUIName = pr.getTok(0) ; pr.getTok(0);
 			data[ii].strNormalName = pr.getTok(0) ; pr.getTok(0);
			data[ii].iPrice = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fGetBackHP = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].iEquip_LimitLv = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iZone = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fMoveSpeed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strArcher_UIName = pr.getTok(0) ; pr.getTok(0);
		}
	}
}

/// <summary>
/// Loads a language-specific table of name strings with one column per equipment part, choosing the
/// resource file before parsing.
/// </summary>
public class CSVItemUniteNameInfo
{
	public int Info_Row ;		// 줄수 
    public int Info_Col ;		// 칸수 
	public string [] strInfo_Col ;
	public bool isregister =false ;
	private tagIndexPartsNameRow[] data ;
	
	public CSVItemUniteNameInfo()
	{
		string filename = "CSV/CSVItemEndName_English";
		// A saved setting decides the file only when the ON_SETUP flag is true; otherwise the
		// device language does. Both routes fall back to English.
		if(TPlayerPrefs.GetBool("ON_SETUP", false) == true){
			switch(TPlayerPrefs.GetInt("language",0)){
			// KOREAN and KOREAN2 both load the same Korean file.
			case ((int)Language.KOREAN):
			case ((int)Language.KOREAN2):
				filename = "Language/CSVItemEndName_Korea";
				break;
			case ((int)Language.ENGLISH):
				filename = "Language/CSVItemEndName_English";
				break;
			case ((int)Language.RUSSIAN):
				filename = "Language/CSVItemEndName_Russian";
				break;
			case ((int)Language.CHINESE):
				filename = "Language/CSVItemEndName_Chinese";
				break;
			case ((int)Language.JAPAN):
				filename = "Language/CSVItemEndName_Japanese";
				break;
			case ((int)Language.PROTUGAL):
				filename = "Language/CSVItemEndName_Protugal";
				break;
			// Any stored language value not listed here, including values added to the Language
			// enum later, loads English.
			default:
				filename = "Language/CSVItemEndName_English";
				break;
			}
		}else{
			// Only these device languages have their own files; every other SystemLanguage gets
			// the English table.
			if(Application.systemLanguage == SystemLanguage.Korean){
				filename = "Language/CSVItemEndName_Korea";
			}
			else if(Application.systemLanguage == SystemLanguage.Russian){
				filename = "Language/CSVItemEndName_Russian";
			}
			else if(Application.systemLanguage == SystemLanguage.Chinese){
				filename = "Language/CSVItemEndName_Chinese";
			}
			else if(Application.systemLanguage == SystemLanguage.Portuguese){
				filename = "Language/CSVItemEndName_Protugal";
			}else if(Application.systemLanguage == SystemLanguage.Japanese){
				filename = "Language/CSVItemEndName_Japanese";
			}else{
				filename = "Language/CSVItemEndName_English";
			}
		}
			
		// These localized files live under Language/ rather than CSV/, and each path must match
		// its asset name exactly as written.
		TextAsset stbloadfile = (TextAsset)Resources.Load(filename,typeof(TextAsset));
		register(stbloadfile.text);
	}
	
	public tagIndexPartsNameRow this[int in_Index]
	{
		get 
		{
			if( in_Index<=0 || data.Length<=in_Index)
			{
				Debug.LogError("CSVItemUniteNameInfo:"+in_Index);
				Debug.Break(); 
			} 
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData)
	{
		bool isok ;
		DHCSVParser pr = new DHCSVParser('\t') ; 
		pr.readTextString(in_LoadData) ;			// 칸수 줄수를 정한다. 
		isok = pr.getFileRowCol(ref Info_Row, ref Info_Col) ;
		if (isok==false)
		{  return ; }
		isregister = true; 
		// Uses tagIndexPartsNameRow, so rows hold only name strings and nothing is parsed as a
		// number.
		data = new tagIndexPartsNameRow[Info_Row] ;
		strInfo_Col = new string[Info_Col] ;
		int ii ;
		for(ii=0 ; ii<Info_Col  ; ++ii)
		{ 
			strInfo_Col[ii] = pr.getTok(0) ;  pr.getTok(0);
		}
		// As in the other tables, row numbers start at 1 and the header cells have already been
		// consumed.
		for(ii=1 ; ii<Info_Row  ; ++ii)
		{ 
			// Nine text cells per row, in this part order; a sheet with columns in another order
			// would put names on the wrong parts.
			data[ii].armor = pr.getTok(0) ; pr.getTok(0);
			data[ii].foot = pr.getTok(0) ; pr.getTok(0);
			data[ii].helmet= pr.getTok(0) ; pr.getTok(0);
			data[ii].necklare = pr.getTok(0) ; pr.getTok(0);
			data[ii].ring = pr.getTok(0) ; pr.getTok(0);
			data[ii].shield = pr.getTok(0) ; pr.getTok(0);
			data[ii].shoulder = pr.getTok(0) ; pr.getTok(0);
			data[ii].weapon = pr.getTok(0) ; pr.getTok(0);
			data[ii].bow = pr.getTok(0) ; pr.getTok(0);
		}
	}
}


/// <summary>
/// Weapon stats from CSV/CSVItemWPInfo, using the shared seventeen-field item layout.
/// </summary>
public class CSVItemWPInfo
{
	public int Info_Row ;		// 줄수 
    public int Info_Col ;		// 칸수 
	public string [] strInfo_Col ;
	public bool isregister =false ;
	private tagPartItemRow[] data ;
	
	public CSVItemWPInfo()
	{
		string filename = "CSV/CSVItemWPInfo";
		TextAsset stbloadfile = (TextAsset)Resources.Load(filename,typeof(TextAsset));
		register(stbloadfile.text);
	}
	
	public tagPartItemRow this[int in_Index]
	{
		get 
		{
			if( in_Index<=0 || data.Length<=in_Index)
			{
				Debug.LogError("CSVItemWPInfo:"+in_Index);
				Debug.Break(); 
			} 
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData)
	{
		bool isok ;
		DHCSVParser pr = new DHCSVParser('\t') ; 
		pr.readTextString(in_LoadData) ;			// 칸수 줄수를 정한다. 
		isok = pr.getFileRowCol(ref Info_Row, ref Info_Col) ;
		if (isok==false)
		{  return ; }
		isregister = true; 
		data = new tagPartItemRow[Info_Row] ;
		strInfo_Col = new string[Info_Col] ;
		int ii ;
		for(ii=0 ; ii<Info_Col  ; ++ii)
		{ 
			strInfo_Col[ii] = pr.getTok(0) ;  pr.getTok(0);
		}
		for(ii=1 ; ii<Info_Row  ; ++ii)
		{ 
			// Number cells must not be empty; a blank ID or price cell makes int.Parse throw and
			// stops the load.
			data[ii].iID = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iNeedExp = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].strGrade = pr.getTok(0) ; pr.getTok(0);
			data[ii].fAtk_Speed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAtk = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fDef = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAddHP  = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Rate = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Demage_Ratio = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strUIName = pr.getTok(0) ; pr.getTok(0);
 			data[ii].strNormalName = pr.getTok(0) ; pr.getTok(0);
			data[ii].iPrice = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fGetBackHP = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].iEquip_LimitLv = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iZone = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fMoveSpeed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strArcher_UIName = pr.getTok(0) ; pr.getTok(0);
		}
	}
}

/// <summary>
/// Wing stats from CSV/CSVItemWingInfo, parsed the same way as the other item stat tables.
/// </summary>
public class CSVItemWingInfo
{
	public int Info_Row ;		// 줄수 
    public int Info_Col ;		// 칸수 
	public string [] strInfo_Col ;
	public bool isregister =false ;
	private tagPartItemRow[] data ;
	
	public CSVItemWingInfo()
	{
		string filename = "CSV/CSVItemWingInfo";
		TextAsset stbloadfile = (TextAsset)Resources.Load(filename,typeof(TextAsset));
		register(stbloadfile.text);
	}
	
	public tagPartItemRow this[int in_Index]
	{
		get 
		{
			if( in_Index<=0 || data.Length<=in_Index)
			{
				Debug.LogError("CSVItemWingInfo:"+in_Index);
				Debug.Break(); 
			} 
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData)
	{
		bool isok ;
		DHCSVParser pr = new DHCSVParser('\t') ; 
		pr.readTextString(in_LoadData) ;			// 칸수 줄수를 정한다. 
		isok = pr.getFileRowCol(ref Info_Row, ref Info_Col) ;
		if (isok==false)
		{  return ; }
		isregister = true; 
		data = new tagPartItemRow[Info_Row] ;
		strInfo_Col = new string[Info_Col] ;
		int ii ;
		for(ii=0 ; ii<Info_Col  ; ++ii)
		{ 
			strInfo_Col[ii] = pr.getTok(0) ;  pr.getTok(0);
		}
		for(ii=1 ; ii<Info_Row  ; ++ii)
		{ 
			// These values line up with the wing name table only through what the sheets contain;
			// this loader reads no other table.
			data[ii].iID = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iNeedExp = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].strGrade = pr.getTok(0) ; pr.getTok(0);
			data[ii].fAtk_Speed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAtk = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fDef = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fAddHP  = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Rate = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].fCriti_Demage_Ratio = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strUIName = pr.getTok(0) ; pr.getTok(0);
 			data[ii].strNormalName = pr.getTok(0) ; pr.getTok(0);
			data[ii].iPrice = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fGetBackHP = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].iEquip_LimitLv = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].iZone = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].fMoveSpeed = float.Parse(pr.getTok(0), CultureInfo.InvariantCulture) ; pr.getTok(0);
			data[ii].strArcher_UIName = pr.getTok(0) ; pr.getTok(0);
		}
	}
}

/// <summary>
/// Loads wing display names keyed by ID, choosing a file per language the same way the part-name
/// table does, but with Korean as the starting path.
/// </summary>
public class CSVItemWingNameInfo
{
	public int Info_Row ;		// 줄수 
    public int Info_Col ;		// 칸수 
	public string [] strInfo_Col ;
	public bool isregister =false ;
	private tagPartItemNameRow[] data ;

	
	public CSVItemWingNameInfo()
	{
		string filename = "Language/CSVItemWingNameInfo_Korean";
		
		// The ON_SETUP flag and language value come through TPlayerPrefs with defaults false and
		// 0, so without saved values the device language is used.
		if(TPlayerPrefs.GetBool("ON_SETUP", false) == true){
			switch(TPlayerPrefs.GetInt("language",0)){
			// Both Korean enum values share one file; the resource file names here are spelled
			// differently from the part-name table, so each table needs its own assets.
			case ((int)Language.KOREAN):
			case ((int)Language.KOREAN2):
				filename = "Language/CSVItemWingNameInfo_Korean";
				break;
			case ((int)Language.ENGLISH):
				filename = "Language/CSVItemWingNameInfo_English";
				break;
			case ((int)Language.RUSSIAN):
				filename = "Language/CSVItemWingNameInfo_Rusian";
				break;
			case ((int)Language.CHINESE):
				filename = "Language/CSVItemWingNameInfo_China";
				break;
			case ((int)Language.JAPAN):
				filename = "Language/CSVItemWingNameInfo_Japan";
				break;
			case ((int)Language.PROTUGAL):
				filename = "Language/CSVItemWingNameInfo_Portugal";
				break;
			// Stored language values with no case here fall back to English.
			default:
				filename = "Language/CSVItemWingNameInfo_English";
				break;
			}
		}else{
			// Device languages other than these five load the English wing names.
			if(Application.systemLanguage == SystemLanguage.Korean){
				filename = "Language/CSVItemWingNameInfo_Korean";
			}else if(Application.systemLanguage == SystemLanguage.Russian){
				filename = "Language/CSVItemWingNameInfo_Rusian";
			}
			else if(Application.systemLanguage == SystemLanguage.Chinese){
				filename = "Language/CSVItemWingNameInfo_China";
			}else if(Application.systemLanguage == SystemLanguage.Japanese){
				filename = "Language/CSVItemWingNameInfo_Japan";
			}
			else if(Application.systemLanguage == SystemLanguage.Portuguese){
				filename = "Language/CSVItemWingNameInfo_Portugal";
			}else{
				filename = "Language/CSVItemWingNameInfo_English";
			}
		}
		

		// A missing language file makes Resources.Load return null and the .text read throw, so
		// every listed language needs its asset present.
		TextAsset stbloadfile = (TextAsset)Resources.Load(filename,typeof(TextAsset));
		register(stbloadfile.text);
	}

	public tagPartItemNameRow this[int in_Index]
	{
		get 
		{
			// Same range rule as the other tables; the logged label is the text written here
			// followed by the index.
			if( in_Index<=0 || data.Length<=in_Index)
			{
				Debug.LogError("CSVItemShoulderNameInfo:"+in_Index);
				Debug.Break(); 
			} 
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData)
	{
		bool isok ;
		DHCSVParser pr = new DHCSVParser('\t') ; 
		pr.readTextString(in_LoadData) ;			// 칸수 줄수를 정한다. 
		isok = pr.getFileRowCol(ref Info_Row, ref Info_Col) ;
		// Unlike the other loaders, a failed size read is also logged before returning.
		if (isok==false)
		{ Debug.LogError ( "register false");  return ; }
		isregister = true; 
		data = new tagPartItemNameRow[Info_Row] ;
		strInfo_Col = new string[Info_Col] ;
		int ii ;
		for(ii=0 ; ii<Info_Col  ; ++ii)
		{ 
			strInfo_Col[ii] = pr.getTok(0) ;  pr.getTok(0);
		}
		for(ii=1 ; ii<Info_Row  ; ++ii)
		{ 
			// Two cells per row: a numeric ID parsed with int.Parse and the display name as raw
			// text.
			data[ii].iID 			= int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].strContentName = pr.getTok(0) ; pr.getTok(0);
		}
	}
}		


/// <summary>
/// Loads CSV/CSVSceneLoadTable, where each row holds a number followed by one text cell per named
/// scene or chapter stage.
/// </summary>
public class CSVLoadSceneTable
{
	public int Info_Row ;		// 줄수 
    public int Info_Col ;		// 칸수 
	public string [] strInfo_Col ;
	public bool isregister =false ;
	/// <summary>
	/// Row structs indexed by row number like the other tables, with slot 0 left unfilled.
	/// </summary>
	private tagLoadScenenRow[] data ;
	
	public CSVLoadSceneTable()
	{				
		string filename = "CSV/CSVSceneLoadTable";				
		TextAsset stbloadfile = (TextAsset)Resources.Load(filename,typeof(TextAsset));
		register(stbloadfile.text);	
	}
	
	public tagLoadScenenRow this[int in_Index]
	{
		get 
		{
			// This message does not include the index, so a bad lookup shows only the table name.
			if( in_Index<=0 || data.Length<=in_Index)
			{
				Debug.LogError("CSVSceneLoadTable");
				Debug.Break(); 
			} 
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData)
	{
		bool isok ;
		DHCSVParser pr = new DHCSVParser('\t') ; 
		pr.readTextString(in_LoadData) ;			// 칸수 줄수를 정한다. 
		isok = pr.getFileRowCol(ref Info_Row, ref Info_Col) ;
		if (isok==false)
		{  return ; }
		isregister = true; 
		data = new tagLoadScenenRow[Info_Row] ;
		strInfo_Col = new string[Info_Col] ;
		int ii ;
		for(ii=0 ; ii<Info_Col  ; ++ii)
		{ 
			strInfo_Col[ii] = pr.getTok(0) ;  pr.getTok(0);
		}
		for(ii=1 ; ii<Info_Row  ; ++ii)
		{ 
			// Only the first cell is parsed as a number; all later cells are stored as text
			// exactly as read.
			data[ii].m_Num = int.Parse(pr.getTok(0)) ; pr.getTok(0);
			data[ii].lobby = pr.getTok(0) ; pr.getTok(0);
			data[ii].Intro = pr.getTok(0) ; pr.getTok(0);
			data[ii].town = pr.getTok(0) ; pr.getTok(0);
			data[ii].Item_shop= pr.getTok(0) ; pr.getTok(0);
			data[ii].Pet_shop= pr.getTok(0) ; pr.getTok(0);
			data[ii].Worldmap= pr.getTok(0) ; pr.getTok(0);
			data[ii].Inventory= pr.getTok(0) ; pr.getTok(0);
			data[ii].Skill= pr.getTok(0) ; pr.getTok(0);
			// Chapter cells come in five groups of nine, from chapter_1_1 to chapter_5_9; with the
			// nine leading fields that makes 54 reads per row.
			data[ii].chapter_1_1 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_1_2 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_1_3 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_1_4 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_1_5 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_1_6 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_1_7 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_1_8 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_1_9 = pr.getTok(0) ; pr.getTok(0);
			
			data[ii].chapter_2_1 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_2_2 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_2_3 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_2_4 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_2_5 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_2_6 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_2_7 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_2_8 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_2_9 = pr.getTok(0) ; pr.getTok(0);
			
			data[ii].chapter_3_1 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_3_2 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_3_3 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_3_4 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_3_5 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_3_6 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_3_7 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_3_8 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_3_9 = pr.getTok(0) ; pr.getTok(0);
			
			data[ii].chapter_4_1 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_4_2 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_4_3 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_4_4 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_4_5 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_4_6 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_4_7 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_4_8 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_4_9 = pr.getTok(0) ; pr.getTok(0);

			data[ii].chapter_5_1 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_5_2 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_5_3 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_5_4 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_5_5 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_5_6 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_5_7 = pr.getTok(0) ; pr.getTok(0);
			data[ii].chapter_5_8 = pr.getTok(0) ; pr.getTok(0);
			// The last field of each row; any further cells in the sheet would be read as the
			// start of the next row.
			data[ii].chapter_5_9 = pr.getTok(0) ; pr.getTok(0);
		}
	}
}
