// Stand-in for NGUI's UISprite (NGUI 3.x): a sprite widget. It keeps the sprite name and atlas;
// nothing is drawn.
public class UISprite : UIWidget
{
	UIAtlas mAtlas;
	string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}
