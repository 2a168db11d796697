/// <summary>
/// Ids that say which branch of an enemy's state machine asked for a state change. They are passed
/// as the int id of EnemyAIBase.SetNextState, so SIDE_ID holds int constants.
/// </summary>
public class CEnemyFSMSide
{
	public static class SIDE_ID
	{
		public const int SIDE_IDLE					= 0;
		public const int SIDE_ON_SENCE_ATTACKING	= 1;
		public const int SIDE_FOLLOWING				= 2;
		public const int SIDE_FOLLOWING_IDLE		= 3;
		public const int SIDE_FOLLOWING_ATTACKING	= 4;
		public const int SIDE_DIE					= 5;
	}
}
