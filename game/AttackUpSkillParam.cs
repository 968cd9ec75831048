/*
 * A timed attack-rate change for either physical or magical attack, selected by _IsPhysic. OnStart
 * applies _BuffRate and, when shown, also displays the icon, effect and sound plus an up or down
 * font. At each OnTurnOver a turn is counted down, and once the buff expires the negated rate is
 * applied. _isApplyBuff ensures that applying and removing each take effect only once.
 */
using UnityEngine;

public class AttackUpSkillParam : BaseSkillParam {
	
	/// <summary>
	/// If a caller leaves this at the release value, the first OnTurnOver removes the buff that
	/// OnStart applied.
	/// </summary>
	public int					_TurnCount					= TURN_BUFF_RELEASE_COUNT;
	int							_UIBuffEffectID;

		public string					_UIBuffIconName;
	public string					_Effect;
	public string					_Sound;
	public float					_EffectDuration;
	public float					_BuffRate;
	public bool						_IsPhysic;
	bool							_isApplyBuff;
	
	public AttackUpSkillParam( eBUFF_TYPE eParamType ) : base( eParamType )
	{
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
			
			// A positive rate shows the "up" font. A zero or negative rate shows the "down" font.
			if( 0 < _BuffRate )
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
		// Counting happens at turn end. With _TurnCount 2, the first OnTurnOver leaves 1, and the
		// second turns it into the release value and removes the buff.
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
		AttackUpSkillParam ParamClone = (AttackUpSkillParam)MemberwiseClone();
		// The copy starts unapplied, so it can apply its own buff even when it was cloned from an
		// active instance.
		ParamClone._isApplyBuff			= false;

		return ParamClone;
	}
	
	//********************************************
	// override util functions
	//********************************************	
	void ApplyBuff( BaseAI Target, bool bApply )
	{
		// A call that matches the current state does nothing. Repeated OnStart calls therefore do
		// not stack, and OnTurnOver calls after expiry do not remove the buff twice.
		if( _isApplyBuff == bApply )
		{
			return;
		}

		_isApplyBuff						= bApply;
		// Removal passes the negated rate to the same Apply method that the original application
		// used.
		float TargetBuffRate				= ( _isApplyBuff == false ) ? ( -_BuffRate ) : _BuffRate;
		
		if( true == _IsPhysic )
		{
			Target.ApplyAttackPhysicBuff( TargetBuffRate );
		}
		else
		{
			Target.ApplyAttackMagicBuff( TargetBuffRate );
		}
	}
	
}
