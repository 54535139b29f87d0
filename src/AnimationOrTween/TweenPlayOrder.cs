namespace AnimationOrTween
{
	/// <summary>
	/// Direction dictates what will happen when the tween is toggled.
	/// </summary>

	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 };

	/// <summary>
	/// What to do with the target game object once the tween finishes.
	/// </summary>

	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable, DisableAfterForward };

	/// <summary>
	/// What to do with the target game object when the tween finishes.
	/// </summary>

	public enum EnableCondition { DoNothing, EnableThenPlay, IgnoreDisabledState };
}
