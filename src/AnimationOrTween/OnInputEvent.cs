using UnityEngine;

namespace AnimationOrTween {
	/// <summary>
	/// Various possible events to trigger an action on.
	/// </summary>

	public enum Trigger {
		/// <summary>
		/// Members have no explicit values, so inserting one renumbers the rest and any stored
		/// choices.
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

	/// <summary>
	/// Direction to play the animations in.
	/// </summary>

	public enum Direction {
		/// <summary>
		/// Toggle is 0, so a default Direction is Toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do with the tweenables if the object is disabled on start.
	/// </summary>

	public enum EnableCondition {
		/// <summary>
		/// DoNothing is 0, the default.
		/// </summary>
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// Whether the less-than 1.0 value indicates that the object is enabled or disabled.
	/// </summary>

	public enum DisableCondition {
		DisableAfterReverse = -1,
		/// <summary>
		/// DoNotDisable is 0, the default. The other two carry Direction's signs.
		/// </summary>
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
