// Stand-in for NGUI's UIProgressBar (NGUI 3.x): keeps its value, clamped to 0..1 as NGUI does.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = (value < 0f) ? 0f : ((value > 1f) ? 1f : value); }
	}
}
