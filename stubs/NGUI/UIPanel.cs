// Stand-in for NGUI's UIPanel (NGUI 3.x): a clipping panel. It keeps its clip range (the legacy
// clipRange: x, y = center, z, w = size) and alpha; nothing is drawn or clipped.
using UnityEngine;

public class UIPanel : UIRect
{
	Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	float mAlpha = 1f;

	public Vector4 clipRange
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}
}
