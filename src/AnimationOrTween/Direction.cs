/*
 * Signed play directions: Reverse is -1, Forward 1, and Toggle is the default 0.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,

		Toggle = 0,

		Forward = 1,
	}
}
