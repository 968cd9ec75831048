/*
 * A damage-over-time effect. OnStart only shows the icon, effect and sound. While _TurnCount is
 * not the release value, each OnTurnIncome counts a turn down and then deals _BurnDamage to the
 * target through SetDamage, as a non-dodged, non-critical hit from _AttackerAI.
 */
using UnityEngine;

public class BurnSkillParam : BaseSkillParam
{
	public int					_TurnCount					= TURN_BUFF_RELEASE_COUNT;
	int							_UIBuffEffectID;
	
		public string				_UIBuffIconName;
	public string					_Effect;
	public float					_EffectDuration;
	public string					_Sound;
	public int						_SuccessRate;
	public float					_BurnDamage;
	
	public BurnSkillParam( eBUFF_TYPE eParamType ) : base( eParamType )
	{
		// The field initializer has already set the release value, so the burn stays inactive
		// until a caller sets _TurnCount.
		_TurnCount						= TURN_BUFF_RELEASE_COUNT;
	}

	//********************************************
	// OverRited BaseSkillParam functions
	//********************************************	
	public override void OnStart( BaseAI AI, bool IsShowBuffEffect )
	{
		if( true == AI.IsDead(  ) )
		{
			return;
		}

		if( IsShowBuffEffect == true  )
		{
			PlayUIBuffEffect( AI, _UIBuffIconName, out _UIBuffEffectID );
			PlayTargetEffect( _Effect, _EffectDuration, AI._CardTrans );
			PlaySound( _Sound );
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

		// The count goes down before damage is dealt. With _TurnCount 2, the burn deals damage on
		// two turns (2→1, then 1→release), and the third call returns early.
		TurnBuffCountDecrease( _TurnCount, out _TurnCount );

		// The burn reuses _Effect and _EffectDuration as the hit effect, and plays _Sound again on
		// every tick.
		AI.SetDamage( _AttackerAI, false, false, _BurnDamage, _Effect, _EffectDuration );
		PlaySound( _Sound );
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
		return (BurnSkillParam)MemberwiseClone();
	}	
}
