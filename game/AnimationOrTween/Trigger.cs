/*
 * Input events that can start playback, with True and False variants for state-change events.
 */
using UnityEngine;

namespace AnimationOrTween {
public enum Trigger {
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
