/*
 * A one-shot effect that moves AP from the target to _AttackerAI when it starts, then plays an
 * effect and a sound. It keeps no turn state and always reports itself as expired.
 */
using UnityEngine;

public class APStealSkillParam : BaseSkillParam {
	
	public string					_Effect;
	public float					_EffectDuration;
	public string					_Sound;
	public float					_APStealValue;
	
	public APStealSkillParam( eBUFF_TYPE eParamTy ) : base( eParamTy ) {}
	
	//********************************************
	// OverRited BaseSkillParam functions
	//********************************************	
	public override void OnStart( BaseAI AI, bool IsShowBuffEffect )
	{
		float CurAP									= AI.GetCurAP(  );
		float StealValue							= _APStealValue;
		
		// The steal is capped at the target's current AP. With CurAP 3 and _APStealValue 5, only 3
		// is taken from the target and given to the attacker.
		if( 0 > CurAP - _APStealValue )
		{
			StealValue								= CurAP;
		}
		
		AI.SetApRecover( -StealValue, true );
		// The caller must set _AttackerAI before OnStart, because this line dereferences it.
		_AttackerAI.SetApRecover( StealValue, true );
		
		PlayTargetEffect( _Effect, _EffectDuration, AI._CardTrans );
		PlaySound( _Sound );
	}
		
	public override void Release( BaseAI AI ) {}
	
	public override void OnTurnIncome( BaseAI AI ) {}
	
	public override void OnTurnOver( BaseAI AI )	
	{	
	}
	
	public override bool IsDurationContinueable(  )
	{
		return false;
	}
	
	public override void OnDamaged( BaseAI Attacker, float FinalDamage )
	{		// none
	}
	
	public override int RemainTurnCount(  )
	{
		return TURN_BUFF_RELEASE_COUNT;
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
		return (APStealSkillParam)MemberwiseClone();
	}
}
