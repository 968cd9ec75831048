// Stand-in for NGUI's UIWidget (NGUI 3.x): a drawable element. Nothing is drawn; it keeps its
// color (alpha is the color's alpha) and depth.
using UnityEngine;

public class UIWidget : UIRect
{
	protected Color mColor = Color.white;
	protected int mDepth = 0;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}
}
