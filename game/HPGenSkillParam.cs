/*
 * A hit-point regeneration buff. OnStart can show a target effect, a sound and a UI buff icon, and
 * it heals _HpAdd at once when _ApplyImmedit is set. While _TurnCount has not reached the release
 * value, each OnTurnIncome counts one turn down and then heals _HpAdd again. Release removes the
 * icon by the ID that OnStart stored.
 */
using UnityEngine;

public class HPGenSkillParam : BaseSkillParam {
	
	public int					_TurnCount;
	int							_UIBuffEffectID;
	
		public string				_UIBuffIconName;
	public string					_Effect;
	public float					_EffectDuration;
	public string					_Sound;
	public float					_HpAdd;
	
	public HPGenSkillParam( eBUFF_TYPE eParamTy ) : base( eParamTy )
	{
		// The buff starts expired, so turn healing only happens after a caller sets a positive
		// _TurnCount.
		_TurnCount				= TURN_BUFF_RELEASE_COUNT;
	}
	
	//********************************************
	// OverRited BaseSkillParam functions
	//********************************************	
	public override void OnStart( BaseAI AI, bool IsShowBuffEffect )
	{
		if( IsShowBuffEffect == true  )
		{
			PlayTargetEffect( _Effect, _EffectDuration, AI._CardTrans );
			PlaySound( _Sound );
			PlayUIBuffEffect( AI, _UIBuffIconName, out _UIBuffEffectID );
		}

		// This immediate heal is independent of whether effects are shown.
		if( _ApplyImmedit == true )
		{
			HPRecover(AI);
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

		// The count goes down before healing, so the expiring turn still heals. With _TurnCount 1,
		// this call heals once and every later call returns early.
		TurnBuffCountDecrease( _TurnCount, out _TurnCount );		
		HPRecover( AI );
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
		return (HPGenSkillParam)MemberwiseClone();
	}

	//********************************************
	// override util functions
	//********************************************
	void				HPRecover( BaseAI AI )
	{
		AI.SetHpRecover( _HpAdd, true );
	}
}
