/*
 * Chooses which finished play direction disables the object, if any.
 */
using UnityEngine;

namespace AnimationOrTween {
public enum DisableCondition {
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}
}
