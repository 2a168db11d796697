/*
 * Fourteen event kinds numbered 0 to 13 in declaration order; OnClick, value 0, is the default.
 */
namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,

		OnHover,

		OnPress,

		OnHoverTrue,

		OnHoverFalse,

		OnPressTrue,

		OnPressFalse,

		OnActivate,

		OnActivateTrue,

		OnActivateFalse,

		OnDoubleClick,

		OnSelect,

		OnSelectTrue,

		OnSelectFalse,
	}
}
