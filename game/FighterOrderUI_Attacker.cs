using UnityEngine;

/// <summary>
/// The current attacker's portrait at the head of the turn order bar ("Turn0Char").
/// </summary>
public class FighterOrderUI_Attacker
{
	private UISprite _FighterPortrait;

	//--------------------------------------------------------------------
	public void Initialize( Transform AttackerSlot )
	{
		_FighterPortrait = AttackerSlot.GetComponent<UISprite>();
	}

	/// <summary>
	/// Index is the attacker's turn-order index (team B offset by 5); the portrait alone tells who
	/// attacks, so only the sprite changes.
	/// </summary>
	public void ReOrder( string SpriteName, int Index )
	{
		cNGUIUtil.ChangeSprite( _FighterPortrait, SpriteName );
	}
}
