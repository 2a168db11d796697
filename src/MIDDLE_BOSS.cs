// booses que hay en el jeugo
public enum MIDDLE_BOSS
{
	DEADMAN =1,
	GORDO,
	SKELETON_WARIOR = 4,
	/// <summary>
	/// GOAT is 3 though listed after SKELETON_WARIOR at 4.
	/// </summary>
	GOAT = 3,
	MASK = 5,
	MONSTER_NATURAL,
	MONSTER_CYCLOP,
	REPTIL,
	REPTIL2,
	HELL_DOG,
	MAGMA_GREEN,
	MAGMA_BIG_RED,
	SHEREN,
	TWOHEAD_GREEN,
	TWOHEAD_RED,
	SPOIL_FAT,
	XIEZI,
	ABETH,
	MAX,
	BATMEN
}
