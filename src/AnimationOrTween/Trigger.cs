using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Trigger condition for the animation.
	/// </summary>
	
	public enum Trigger
	{
		/// <summary>
		/// Unity serializes enums as their numbers, so add new triggers only at the end.
		/// </summary>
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
