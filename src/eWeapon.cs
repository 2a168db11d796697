/// <summary>
/// NONE is 0 and the default; LEVEL_01 to LEVEL_21 are 1 to 21, so MAX is 22.
/// </summary>
public enum eWeapon
{
	NONE = 0,
	LEVEL_01 = 1 ,
	LEVEL_02 , 
	LEVEL_03 , 
	LEVEL_04 , 
	LEVEL_05 , 
	LEVEL_06 , 
	LEVEL_07 , 
	LEVEL_08 , 
	LEVEL_09 ,
	LEVEL_10,
	LEVEL_11,
	LEVEL_12,
	LEVEL_13,
	LEVEL_14,
	LEVEL_15,
	LEVEL_16,
	LEVEL_17,
	LEVEL_18,
	LEVEL_19,
	LEVEL_20,
	LEVEL_21,
	MAX
}
