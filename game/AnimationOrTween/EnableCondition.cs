/*
 * Three ways to treat a disabled target: nothing, enable first, or ignore.
 */
using UnityEngine;

namespace AnimationOrTween {
public enum EnableCondition {
	DoNothing = 0,
	EnableThenPlay = 1,
	IgnoreDisabledState = 2,
}
}
