// Stand-in for NGUI's UILabel (NGUI 3.x): a text widget. It keeps its text; nothing is drawn.
public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}
}
