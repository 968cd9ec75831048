/*
 * An AP-regeneration buff. OnStart can show a UI buff icon, a target effect and a sound, and it
 * adds _ApAdd AP at once when _ApplyImmedit is set. While _TurnCount has not reached the release
 * value, each OnTurnIncome counts one turn down through TurnBuffCountDecrease and then adds _ApAdd
 * again. Release removes the UI icon using the ID that OnStart stored.
 */
using UnityEngine;

public class APGenSkillParam : BaseSkillParam {
	
	public int					_TurnCount;
	int							_UIBuffEffectID;
	
		public string				_UIBuffIconName;
	public string					_Effect;
	public float					_EffectDuration;
	public string					_Sound;
	public float					_ApAdd;
	
	public APGenSkillParam( eBUFF_TYPE eBuffTy ) : base( eBuffTy )
	{
		// The buff starts in the released state, so OnTurnIncome does nothing until a caller sets
		// a positive _TurnCount.
		_TurnCount				= TURN_BUFF_RELEASE_COUNT;
	}
	
	//********************************************
	// OverRited BaseSkillParam functions
	//********************************************	
	public override void OnStart( BaseAI AI, bool IsShowBuffEffect )
	{
		if( IsShowBuffEffect == true )
		{
			// The returned ID is kept in _UIBuffEffectID because Release needs it. If the effect
			// is not shown, the ID keeps its previous value.
			PlayUIBuffEffect( AI, _UIBuffIconName, out _UIBuffEffectID );
			PlayTargetEffect( _Effect, _EffectDuration, AI._CardTrans );
			PlaySound( _Sound );
		}

		if( _ApplyImmedit == true )
		{
			APRecover( AI );
		}
	}
		
	public override void Release( BaseAI AI )
	{
		AI._pFighterUIDelegate.ReleaseBuff( _UIBuffEffectID );
    }
		
	public override void OnTurnIncome( BaseAI AI )
	{
		if( IsDurationContinueable() == false )
		{
			return;
		}

		// The count goes down before AP is added, so the turn that expires still grants AP. With
		// _TurnCount 1, the count becomes the release value, AP is added once, and the next call
		// returns early.
		TurnBuffCountDecrease( _TurnCount, out _TurnCount );		
		APRecover( AI );
	}
	
	public override void OnTurnOver( BaseAI AI )	
	{	
	}
	
	public override bool IsDurationContinueable(  )
	{
		if( TURN_BUFF_RELEASE_COUNT == _TurnCount )
		{
			return false;
		}
		return true;
	}
	
	public override void OnDamaged( BaseAI Attacker, float FinalDamage )
	{		// none
	}
	
	public override int RemainTurnCount(  )
	{
		return _TurnCount;
	}
	
	public override bool IsSkillUseable(  )
	{
		return true;
	}	

	public override bool IsAttackUseable(  )
	{
		return true;
	}
	
	public override BaseSkillParam GetClone( )
	{
		return (APGenSkillParam)MemberwiseClone();
	}

	//********************************************
	// override util functions
	//********************************************
	void				APRecover( BaseAI AI )
	{
		AI.SetApRecover( _ApAdd, true );
	}
}
