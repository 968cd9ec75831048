/*
 * Sets playback direction as a sign: Reverse is -1, Forward 1, Toggle 0.
 */
using UnityEngine;

namespace AnimationOrTween {
public enum Direction {
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}
}
