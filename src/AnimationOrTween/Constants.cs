namespace AnimationOrTween
{
	/// <summary>
	/// Trigger condition used by TweenOrAnimation.
	/// </summary>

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
	};

    /// <summary>
    /// Direction for tweened animations.
    /// </summary>
	
    public enum Direction
	{
        /// <summary>
        /// Signed values, so Reverse and Forward are opposites and Toggle is zero.
        /// </summary>
        Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Direction for enable trigger.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// What to do after tween finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Uses the same signs as Direction: -1 after reverse, 1 after forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	};
}
