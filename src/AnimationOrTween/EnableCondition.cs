/*
 * Three implicitly numbered choices, 0 to 2; DoNothing, value 0, is the default.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,

		EnableThenPlay,

		IgnoreDisabledState,
	}
}
