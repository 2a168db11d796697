using UnityEngine;
using DungeonDLL;
//DHLoadBW_Mission
public enum eMISSION_NAME
{
	/// <summary>
	/// Each value's position is the line index in the mission text file. Inserting or reordering
	/// values shifts every later text.
	/// </summary>
	COIN_50 ,
	COIN_300,
	COIN_800,
	DELETE_CABIN_3 ,
	DELETE_CABIN_5,
	DELETE_CABIN_8,
	DELETE_CABIN_12,
	REINFORCE_WP_TRY,
	REINFORCE_WP_SUCCESS,
	REINFORCE_WP_20,
	PURCHACE_100_DEDAL,
	
	LOGIN_1 ,
	LOGIN_3,
	LOGIN_7,
	LOGIN_14 ,
	

	BUY_LEVEL_UP_POTION,
	LOGIN,


	WP_LEVEL_4,
	WP_LEVEL_6,
	ARMOR_LEVEL_4,
	ARMOR_LEVEL_6,
	
	BOW_WP,
	OCNACE_WP,
	ONEHAND_WP,
	OPEN_3PET,
	
	COIN_LOSE_PERCENT_20,
	MONSTAR_LIEFT_20,
	WP_LEVEL_LEFT_4,
	WP_LEVEL_LEFT_6,
	ARMOR_LEVEL_LEFT_4,
	
	ARMOR_LEVEL_LEFT_6,
	BOW_WP_LEFT,
	ANCNCE_WP_LEFT,
	ONEHAND_WP_LEFT,
	DEFENCE_CHALLENGE_OPEN,
	
	SOUL_JAR_OPEN,
	PET_LEVEL_4,
	PET_LEVEL_6,
	USED_GOLD_POTION_LEFT,
	
	USED_GOLD_POTION_EXPLORE_LEFT,
	DEDAL_STONE_WP,
	DEDAL_STONE_ARMOR,
	DEDAL_STONE_PETS,
	DEFENCE_FLOORE_10

	,DEDAL_STONE_LEFT
	
};
public class BWMissionLoadText : DHLoadTextBase 
{
	public BWMissionLoadText ()
	{
	}
	protected override void OnLoad ()
	{
		// Once lines are loaded this returns at once, so a language change needs OnUpdateLoad.
		if (stringList.Length > 0)
						return;
		switch (SingltonBase<DHGlobal>.Instance.g_eLangugage) {
		case eLangugage.HANGLE:
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Hangle");
						break;
		case eLangugage.ENGLISH:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_English");
						break;
		case eLangugage.RUSIAN:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Rusian");
						break;
		case eLangugage.CHINESE:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_China");
						break;
		case eLangugage.JAPAN:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Japan");
						break;
		case eLangugage.PORTUGAL:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Portugal");
						break;
		// Languages without their own file fall back to English.
		default:
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_English");
						break;
		}

		fileFullPath = _txtFile.text;
		nCount = 0;
		// Splitting on '\n' only leaves a trailing '\r' on each line of a file with CRLF endings.
		stringList = fileFullPath.Split ('\n');
		// The text is already held as a string in fileFullPath, so stringList still holds the text
		// after the asset is unloaded.
		Resources.UnloadAsset(_txtFile);

	}
	/// <summary>
	/// Unlike OnLoad, this always reloads, for the current language.
	/// </summary>
	public override void OnUpdateLoad ()
	{
		if (stringList.Length > 0) {
						stringList = null;
				}
		switch (SingltonBase<DHGlobal>.Instance.g_eLangugage) {
		case eLangugage.HANGLE:
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Hangle");
						break;
		case eLangugage.ENGLISH:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_English");
						break;
		case eLangugage.RUSIAN:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Rusian");
						break;
		case eLangugage.CHINESE:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_China");
						break;
		case eLangugage.JAPAN:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Japan");
						break;
		case eLangugage.PORTUGAL:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Portugal");
						break;
		default:
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_English");
						break;
		}
		
		fileFullPath = _txtFile.text;
		nCount = 0;
		stringList = fileFullPath.Split ('\n');
		Resources.UnloadAsset(_txtFile);
	}



	/// <summary>
	/// The value must be below the line count. A missing line throws IndexOutOfRangeException.
	/// </summary>
	public virtual string GetList (eMISSION_NAME InTex)
	{
		if (stringList.Length <= 0) {
						OnLoad();
				}
		
		return stringList [(int)InTex];	
	}

	

}
