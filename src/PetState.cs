/// <summary>
/// Pet behaviour states with explicit values 0 to 16; MAX is 17, their count.
/// </summary>
public enum PetState
{
	IDLE = 0,
	FOLLOW = 1,
	ENEMY_ATTACK_FOLLOW = 2,
	ATTACK = 3,
	HITED = 4,
	DIE = 5,
	DELAY_ANIM = 6,
	CHASE_PLAYER = 7,
	PET_DIE = 8,
	CLOSE_TO_ENEMY = 9,
	CUTE = 10,
	PLAYER_DIE = 11,
	MOVE_BACK = 12,
	STOP_AI = 13,
	RIDER_RUN = 14,
	RIDER_ATTACK = 15,
	RIDER_IDLE = 16,
	MAX = 17
}
