/*
 * Signed like Direction: -1 after reverse, 1 after forward, and DoNotDisable is the default 0.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,

		DoNotDisable = 0,

		DisableAfterForward = 1,
	}
}
