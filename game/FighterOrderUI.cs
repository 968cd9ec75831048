using UnityEngine;

/// <summary>
/// One fighter's portrait in the turn order bar under "HUDTurnSystem". Each portrait is a copy of
/// the "Char" template placed beside it, and slides to its place in the order.
/// </summary>
public class FighterOrderUI
{
	/// <summary>
	/// Distance between two order places; order place n sits at template position + n * interval.
	/// TurnBuffUpdator places turn buffs on the same grid.
	/// </summary>
	public static readonly Vector3 FIGHTER_ICON_POS_INTERVAL = new Vector3( 100.0f, 0.0f, 0.0f );

	private static float REORDER_TWEEN_TIME = 0.3f;

	public UISprite _FighterPortrait;

	private Vector3 _BasePos;

	//--------------------------------------------------------------------
	public void Initialize( int SlotNum, int FighterID, Transform IconTemplate )
	{
		GameObject Icon = UnityEngine.Object.Instantiate( IconTemplate.gameObject );
		Icon.transform.parent = IconTemplate.parent;
		Icon.transform.localPosition = IconTemplate.localPosition;
		Icon.transform.localScale = IconTemplate.localScale;
		// 템플릿은 꺼져 있으므로 복사본을 켠다.
		Icon.SetActive( true );

		_BasePos = IconTemplate.localPosition;

		XMLFighterPrefabListDataSetEntity PrefabData = cXMLUtil.GetXMLFighterPrefabData( FighterID );
		_FighterPortrait = Icon.GetComponent<UISprite>();
		cNGUIUtil.ChangeSprite( _FighterPortrait, PrefabData.Str_Portrait_SpriteName );
	}

	public void ReOrder( int OrderIndex )
	{
		cNGUIUtil.ApplyMoveTargetTween( _FighterPortrait.gameObject, REORDER_TWEEN_TIME, _BasePos + FIGHTER_ICON_POS_INTERVAL * OrderIndex );
	}

	public void OnDead()
	{
		GameObject.Destroy( _FighterPortrait.gameObject );
		_FighterPortrait = null;
	}
}
