/*
 * Puts a fighter under a freeze for a span of turns. Both usability checks return false at every
 * count. OnStart only shows the icon, effect and sound and changes no stat, so nothing is undone
 * at expiry, and Release just removes the UI icon. _TurnCount starts at the release value and must
 * be set by the caller.
 */
using UnityEngine;

public class FreezeSkillParam : BaseSkillParam {
	
	public int					_TurnCount					= TURN_BUFF_RELEASE_COUNT;
	int							_UIBuffEffectID;
	
		public string				_UIBuffIconName;
	public string					_Effect;
	public float					_EffectDuration;
	public string					_Sound;
	public int						_SuccessRate;
	public float					_DamagePerTurn;
	
	public FreezeSkillParam( eBUFF_TYPE eParamType ) : base( eParamType )
	{
		_TurnCount						= TURN_BUFF_RELEASE_COUNT;
	}

	//********************************************
	// OverRited BaseSkillParam functions
	//********************************************	
	public override void OnStart( BaseAI AI, bool IsShowBuffEffect )
	{
		if( true == AI.IsDead(  ) )
		{
			// A dead target gets no icon, so _UIBuffEffectID is not assigned before Release reads
			// it.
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
	}
	
	/// <summary>
	/// The count only ticks at turn end. While it runs, IsSkillUseable and IsAttackUseable report
	/// false, and _DamagePerTurn and _SuccessRate are not read here.
	/// </summary>
	public override void OnTurnOver( BaseAI AI )	
	{
		TurnBuffCountDecrease( _TurnCount, out _TurnCount );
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
	
	/// <summary>
	/// This returns false at every count, even after IsDurationContinueable reads as expired.
	/// </summary>
	public override bool IsSkillUseable(  )
	{
		return false;
	}	

	public override bool IsAttackUseable(  )
	{
		return false;
	}
	
	public override BaseSkillParam GetClone( )
	{
		return (FreezeSkillParam)MemberwiseClone();
	}	
}
