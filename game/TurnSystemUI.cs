/*
 * Keeps the turn order icons in step with battle events. Fighters are keyed by slot, with team B
 * slots offset by 5 so both teams share one dictionary. OnFighterAdd creates an entry from a
 * hidden template and OnFighterDead removes it. OnFighterOrderChanged repositions the entries in
 * list order and copies the attacker's portrait into the separate turn 0 slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TurnSysUISlot_Param
{
	public eTEAM _eTeam;
	public int _Slot;
}

public class TurnSystemUI
{
	private static string HUD_TURNSYSTEM_UI_ROOT = "HUDTurnSystem";
	private static string TRUN_0_CHAR_NODE = "Turn0Char";
	private static string FIGHTER_ICON_UI_NAME = "Char";

	Transform _TurnUIRoot;
	Transform _FighterIconInstant;

	FighterOrderUI_Attacker _Turn0Slot;
	Dictionary< int, FighterOrderUI > _vecFighterOrders = new Dictionary<int, FighterOrderUI>();

	//--------------------------------------------------------------------
	public void Initialize()
	{
		_TurnUIRoot = GameObject.Find( HUD_TURNSYSTEM_UI_ROOT).transform;
		_FighterIconInstant = cUtility.FindObjectByName( _TurnUIRoot, FIGHTER_ICON_UI_NAME );
		Transform AttackerSlot = cUtility.FindObjectByName( _TurnUIRoot, TRUN_0_CHAR_NODE );
		_FighterIconInstant.gameObject.SetActive( false );
		_Turn0Slot = new FighterOrderUI_Attacker();
		_Turn0Slot.Initialize( AttackerSlot );
	}

	public void OnFighterOrderChanged( bool bNeedChangeAttackerIcon, eTEAM eAttackerTeam, int AttackerSlotNum, List< TurnSysUISlot_Param > FighterOrder )
	{
		// When the attacker icon is not changing, positions start at 1. A fighter missing from the
		// dictionary stops the whole update, attacker slot included.
		int i = 0, slot = 0;

		if ( bNeedChangeAttackerIcon == false )
			i++;
		
		foreach( TurnSysUISlot_Param param in FighterOrder )
		{
			slot = param._Slot;

			if ( param._eTeam == eTEAM.B )
				slot += 5;

			FighterOrderUI UIData = null;
			if( _vecFighterOrders.TryGetValue( slot, out UIData ) == false )
				return;

			UIData.ReOrder( i );
			i++;
		}
		
		// A negative attacker slot leaves the turn 0 icon unchanged.
		if ( 0 <= AttackerSlotNum )
		{
			int idx = AttackerSlotNum;

			if ( eAttackerTeam == eTEAM.B )
				idx += 5;

			FighterOrderUI UIData = null;
			if( _vecFighterOrders.TryGetValue( idx, out UIData ) == false )
				return;

			_Turn0Slot.ReOrder( UIData._FighterPortrait.spriteName, idx );
		}
	}

	public void OnFighterAdd( eTEAM eTeam, int SlotNum, int FighterID )
	{
		FighterOrderUI UIData = new FighterOrderUI();

		int idx = SlotNum;

		if ( eTeam == eTEAM.B )
			idx += 5;
		
		UIData.Initialize( SlotNum, FighterID, _FighterIconInstant );
		// Dictionary.Add throws if the same team and slot is added twice without an OnFighterDead
		// in between.
		_vecFighterOrders.Add( idx, UIData );
	}

	public void OnFighterDead( eTEAM eTeam, int SlotNum )
	{
		int idx = SlotNum;

		if ( eTeam == eTEAM.B )
			idx += 5;

		FighterOrderUI UIData = null;
		if( _vecFighterOrders.TryGetValue( idx, out UIData ) == false )
			return;

		UIData.OnDead();
		_vecFighterOrders.Remove( idx );
	}

	public int GetTotalCount()
	{
		return _vecFighterOrders.Count;
	}
}
