/*
 * Randomly spawns turn buffs that ride along the turn order display, and reports which buff
 * applies to the current attacker. Initialize caches the root and a hidden template and loads the
 * level 0 buff table; GenerateGameStart then offers every starting slot to
 * TryGenerateNextTurnBuff. Each OnNextTurn does four things in order: it moves every buff one slot
 * toward the front and makes a buff reaching slot 0 the current attack buff, it destroys buffs
 * that pass slot 0, it tries a spawn at the last slot, and it lowers the spawn mark so that slot
 * counts as new on the next turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TurnBuffUpdator
{
	private static Vector3 BUFF_POS_OFFSET = new Vector3( 100.0f, -80.0f, 0.0f );
	private static Vector3 BUFF_HIDE_POS = new Vector3( 0.0f, 180.0f, 0.0f );
	private static string TRUN_BUFF_INSTANCE = "TurnBuffInst";
	private static string TURN_BUFF_ROOT	= "TurnBuffList";
	private static string LB_DESC_NAME = "TurnBuffDesc";

	/// <summary>
	/// After a roll, this many following new slots pass without one; with 1, rolls fall on every
	/// second new slot.
	/// </summary>
	private static int BUFF_CREATE_COOL = 1;
	/// <summary>
	/// A roll spawns a buff only when the value drawn from 0 to 100 is above this, which is 75 of
	/// 101 values, about 74%.
	/// </summary>
	private static int BUFF_CREATE_RATE = 25;
	private static int CREATE_RATE_MAX = 100;
	//------------------------------------------
	private int _CreateCoolTurn;

	private GameObject _TurnBuffPrefab;
	private XMLTurnBuffListDataSetEntity[]	_arrBuffList;
	private Transform _Root;
	/// <summary>
	/// Highest slot already offered for a spawn. TryGenerateNextTurnBuff ignores slots at or below
	/// it, so each slot is rolled at most once until OnNextTurn lowers the mark.
	/// </summary>
	private int _MaxCreatedTurnIdx = 0;

	/// <summary>
	/// Buff data of the entry that reached slot 0 in the last OnNextTurn, or null if no entry did.
	/// </summary>
	public XMLTurnBuffListDataSetEntity _CurrentAttackTurnBuff;

	class TurnBuffInstance
	{
		public UISprite _Inst;
		public UILabel _Desc;
		public int _TurnSlot;

		public XMLTurnBuffListDataSetEntity	_TurnBuffData;
	}

	List<TurnBuffInstance> _vecTurnBuffList = new List<TurnBuffInstance>();

	public void Initialize()
	{
		// Starting the cooldown at 2 lets the first two new slots pass without a roll.
		_CreateCoolTurn = BUFF_CREATE_COOL+1;
		
		_Root = GameObject.Find( TURN_BUFF_ROOT ).transform;
		_TurnBuffPrefab = cUtility.FindObjectByName( _Root, TRUN_BUFF_INSTANCE ).gameObject;
		_TurnBuffPrefab.SetActive( false );

		CacheTurnBuffListIndex( 0 );
	}

	/// <summary>
	/// Slot 0 is skipped because the mark starts at 0, and the initial cooldown then takes slots 1
	/// and 2. So the first roll is at slot 3, then at 5, 7 and so on. The mark ends at
	/// TotalSlotCount - 1.
	/// </summary>
	public void GenerateGameStart( int TotalSlotCount )
	{
		for( int i = 0; i < TotalSlotCount; ++i )
		{
			TryGenerateNextTurnBuff( i, true );
		}
	}

	public void CacheTurnBuffListIndex( int BuffLevel )
	{
		_arrBuffList = cXMLUtil.GetXMLTurnBuffList( BuffLevel );
	}

	public void OnNextTurn( int LastIndex )
	{
		_CurrentAttackTurnBuff = null;

		List<TurnBuffInstance> removeListBuff = null;

		// Entries that fall to -1 are collected and removed after the loop, because removing from
		// a List during foreach throws.
		foreach( TurnBuffInstance buff in _vecTurnBuffList )
		{
			-- buff._TurnSlot;

			if( 0 > buff._TurnSlot )
			{
				if( null == removeListBuff )
					removeListBuff = new List<TurnBuffInstance>();

				removeListBuff.Add( buff );
				continue;
			}

			// The buff reaching slot 0 becomes the attacker's buff, and its description is
			// revealed.
			if( 0 == buff._TurnSlot )
			{
				_CurrentAttackTurnBuff = buff._TurnBuffData;
				buff._Desc.gameObject.SetActive( true );
			}

			TweenPosition tween = buff._Inst.GetComponent<TweenPosition>();
			Vector3 currentPos = buff._Inst.transform.localPosition;
			// The tween restarts from the icon's current position, so a move still under way
			// continues to the new slot's spot: FIGHTER_ICON_POS_INTERVAL per slot plus
			// BUFF_POS_OFFSET.
			tween.ResetToBeginning();
			tween.value = currentPos;
			tween.from = currentPos;
			tween.to = FighterOrderUI.FIGHTER_ICON_POS_INTERVAL * buff._TurnSlot + BUFF_POS_OFFSET;
			tween.PlayForward();
		}

		if( null != removeListBuff )
		{
			foreach( TurnBuffInstance rmbuff in removeListBuff )
			{
				GameObject.Destroy( rmbuff._Inst.gameObject );
				_vecTurnBuffList.Remove( rmbuff );
			}
		}

		// This runs after the shift so a new buff takes the last slot. Lowering the mark
		// afterwards makes the same LastIndex count as new on the next turn, matching the one-slot
		// shift.
		TryGenerateNextTurnBuff( LastIndex );

		--_MaxCreatedTurnIdx;
	}

	//--------------------------------------------------------------------
	private void TryGenerateNextTurnBuff( int LastIndex, bool IsInit = false )
	{

		if( _MaxCreatedTurnIdx >= LastIndex )
			return;

		_MaxCreatedTurnIdx = LastIndex;

		if( 0 < _CreateCoolTurn )
		{
			--_CreateCoolTurn;
			return;
		}

		_CreateCoolTurn = BUFF_CREATE_COOL;

		// Integer Random.Range excludes its upper bound, so CREATE_RATE_MAX + 1 makes 100
		// reachable.
		int rate = UnityEngine.Random.Range( 0, CREATE_RATE_MAX + 1 );

		if( rate > BUFF_CREATE_RATE )
		{
			int BuffIndex = UnityEngine.Random.Range( 0, _arrBuffList.Length );

			// The integer Range never reaches Length; when the table is empty, Range(0, 0) returns
			// 0 and this returns without spawning.
			if( _arrBuffList.Length <= BuffIndex )
			{
				return;
			}

			TurnBuffInstance turnBuff = new TurnBuffInstance();
			GameObject buff = UnityEngine.Object.Instantiate( _TurnBuffPrefab );
			buff.SetActive( true );
			buff.transform.parent = _Root;
			buff.transform.localScale = Vector3.one;
			Vector3 pos;

			// Buffs made at game start begin at the hidden spot above the list and slide into
			// place on the first OnNextTurn. Later buffs appear straight at their slot.
			if( IsInit )// 게임시작
				pos = BUFF_POS_OFFSET + BUFF_HIDE_POS;
			else
				pos = FighterOrderUI.FIGHTER_ICON_POS_INTERVAL * LastIndex + BUFF_POS_OFFSET;

			buff.transform.localPosition = pos;

			turnBuff._Inst = buff.GetComponent<UISprite>();
			turnBuff._Desc = cNGUIUtil.FindAndGetUILabelComponent( buff.transform, LB_DESC_NAME );
			turnBuff._TurnSlot = LastIndex;
			turnBuff._TurnBuffData = _arrBuffList[ BuffIndex ];

			// The description is chosen from the three localized strings and then has its value
			// placeholders filled.
			string strDesc = cUtility.GetLocalizedString( turnBuff._TurnBuffData.Str_DescE, turnBuff._TurnBuffData.Str_DescK, turnBuff._TurnBuffData.Str_DescC );
			strDesc = MakeBuffDescParamerterCounterdString( strDesc, turnBuff._TurnBuffData );
			
			XMLBuffTypeEffectListDataSetEntity XMLBuffType = cXMLUtil.GetXMLBuffTypeEffectDataByBuffID( turnBuff._TurnBuffData.i_BuffType );
			
			cNGUIUtil.ChangeSprite( turnBuff._Inst, XMLBuffType.Str_BuffIconSprite );

			turnBuff._Desc.text = strDesc;
			// The description stays hidden until OnNextTurn brings this buff to slot 0.
			turnBuff._Desc.gameObject.SetActive( false );

			_vecTurnBuffList.Add( turnBuff );
		}
	}

	/// <summary>
	/// The highest placeholder present, {0} to {2}, decides how many values are passed, each
	/// rounded to a whole number: "Heal {0}% for {1} turns" with 12.6 and 3 gives "Heal 13% for 3
	/// turns". Text without placeholders is returned unchanged.
	/// </summary>
	private string MakeBuffDescParamerterCounterdString( string Desc, XMLTurnBuffListDataSetEntity BuffData )
	{
		string strDest = Desc;
		int FindidxCounter = 0;

		// Max값은3개
		if( Desc.Contains( "{2}" ) == true )
			FindidxCounter = 3;
		else if( Desc.Contains( "{1}" ) == true )
			FindidxCounter = 2;
		else if( Desc.Contains( "{0}" ) == true )
			FindidxCounter = 1;

		switch( FindidxCounter )
		{
		case 1:
			strDest = string.Format( strDest, BuffData.f_Val1.ToString( "F0" ) );
			break;
		case 2:
			strDest = string.Format( strDest, BuffData.f_Val1.ToString( "F0" ), BuffData.f_Val2.ToString( "F0" ) );
			break;
		case 3:
			strDest = string.Format( strDest, BuffData.f_Val1.ToString( "F0" ), BuffData.f_Val2.ToString( "F0" ), BuffData.f_Val3.ToString( "F0" ) );
			break;
		}

		return strDest;
	}
}
