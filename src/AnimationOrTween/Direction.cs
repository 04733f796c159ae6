using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Which direction the tween will play.
	/// </summary>
	
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1, }

	/// <summary>
	/// When to disable the target panel.
	/// </summary>
	
	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1, }

	/// <summary>
	/// How to play the tween when the panel is enabled.
	/// </summary>
	
	public enum EnableCondition { DoNothing = 0, EnableThenPlay = 1, IgnoreDisabledState = 2, }
}
