/*
 * Adds _DodgeRateAdd to a fighter's physical or magical dodge stat for a span of turns and takes
 * it back at expiry. OnStart skips dead targets, can show the icon, effect, sound and a buff or
 * debuff font chosen by the sign of the add, and then applies the change. OnTurnOver steps
 * _TurnCount down and removes the change at TURN_BUFF_RELEASE_COUNT. ApplyBuff sets _isApplyBuff
 * before ApplyDodgeBuff reads it for the sign.
 */
using UnityEngine;

public class DodgeSkillParam : BaseSkillParam {
	
	public int					_TurnCount					= TURN_BUFF_RELEASE_COUNT;
	int							_UIBuffEffectID;
	
		public string				_UIBuffIconName;
	public string					_Effect;
	public float					_EffectDuration;
	public string					_Sound;
	public float					_DodgeRateAdd;
	public bool						_IsPhysic;
	bool							_isApplyBuff;
	
	/// <summary>
	/// _TurnCount keeps its field default, the release value, until the caller sets it.
	/// </summary>
	public DodgeSkillParam( eBUFF_TYPE eParamType ) : base( eParamType ){}
	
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
			// A zero add shows the debuff font, although no stat changes.
			if( 0f < _DodgeRateAdd )
			{
				UIManager.GetGameUI(  ).PlayBuffFont( true, AI._SlotTrans.localPosition );
			}
			else
			{
				UIManager.GetGameUI(  ).PlayBuffFont( false, AI._SlotTrans.localPosition );
			}
		}
		
		ApplyBuff( AI, true );
	}
		
	public override void Release( BaseAI AI )
	{
		AI._pFighterUIDelegate.ReleaseBuff( _UIBuffEffectID );
	}
	
	public override void OnTurnIncome( BaseAI AI )
	{
	}
	
	public override void OnTurnOver( BaseAI AI )	
	{
		// Because the count is stepped before the check, the change is removed on the same turn
		// end the count expires.
		TurnBuffCountDecrease( _TurnCount, out _TurnCount );
		
		if( IsDurationContinueable() == false )
		{
			ApplyBuff( AI, false );
		}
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
		DodgeSkillParam ParamClone		= (DodgeSkillParam)MemberwiseClone();
		// The copied flag is cleared so the clone's OnStart applies its change again.
		ParamClone._isApplyBuff			= false;
		
		return ParamClone;
	}
	
	//********************************************
	// override util functions
	//********************************************	
	void ApplyBuff( BaseAI AI, bool bApply )
	{
		if( _isApplyBuff == bApply )
		{
			return;
		}
		_isApplyBuff = bApply;
		
		// ApplyDodgeBuff changes dodge, not defence.
		ApplyDodgeBuff( AI );
	}
	
	void ApplyDodgeBuff( BaseAI AI )
	{
		// A zero add is skipped, so the flag can flip without any stat change.
		if( _DodgeRateAdd == 0 )
			return;
		
		// With _DodgeRateAdd 15, apply passes 15 and removal passes -15. The physical and magical
		// branches call differently named AI methods with the same signed value.
		float TargetBuffRate			= ( _isApplyBuff == false ) ? ( -_DodgeRateAdd ) : _DodgeRateAdd;
		
		if( true == _IsPhysic )
		{
			AI.ApplyDodgeDropPhysicBuff( TargetBuffRate );
		}
		else
		{
			AI.ApplyDodgeMagicBuff( TargetBuffRate );
		}
	}
}
