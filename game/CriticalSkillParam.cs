/*
 * Raises or lowers a fighter's physical or magical critical stat by _CriticalAdd for a span of
 * turns. OnStart can show the icon, effect, sound and a buff or debuff font, and then applies the
 * change. Each OnTurnOver steps _TurnCount down and, once it reaches TURN_BUFF_RELEASE_COUNT,
 * removes the same amount. _isApplyBuff keeps each apply paired with one removal. The count starts
 * at the release value, which reads as expired, so the caller must set _TurnCount.
 */
using UnityEngine;

public class CriticalSkillParam : BaseSkillParam {
	
	public int					_TurnCount					= TURN_BUFF_RELEASE_COUNT;
	/// <summary>
	/// Set by PlayUIBuffEffect only when OnStart shows effects, and passed back to ReleaseBuff in
	/// Release.
	/// </summary>
	int							_UIBuffEffectID;
	
		public string				_UIBuffIconName;
	public string					_Effect;
	public float					_EffectDuration;
	public string					_Sound;
	public bool						_IsPhysic;
	public float					_CriticalAdd;
	/// <summary>
	/// True while the critical change is on the target.
	/// </summary>
	bool							_isApplyBuff;
	
	public CriticalSkillParam( eBUFF_TYPE eParamType ) : base( eParamType )
	{
		_TurnCount					= TURN_BUFF_RELEASE_COUNT;
	}
	
	//********************************************
	// OverRited BaseSkillParam functions
	//********************************************	
	public override void OnStart( BaseAI AI, bool IsShowBuffEffect )
	{	
		// Unlike the defence and dodge buffs, there is no dead-target check here, so ApplyBuff
		// runs even for a dead fighter.
		if( IsShowBuffEffect == true  )
		{
			PlayUIBuffEffect( AI, _UIBuffIconName, out _UIBuffEffectID );
			PlayTargetEffect( _Effect, _EffectDuration, AI._CardTrans );
			PlaySound( _Sound );
			
			// A zero add still shows the debuff font, even though ApplyBuff changes nothing.
			if( 0f < _CriticalAdd )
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
		// The count is stepped before the check, so removal happens on the turn end that brings
		// the count to the release value.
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
		CriticalSkillParam ParamClone	= (CriticalSkillParam)MemberwiseClone();
		// MemberwiseClone copies the flag, so it is cleared here.
		ParamClone._isApplyBuff			= false;
		
		return ParamClone;
	}
	
	//********************************************
	// override util functions
	//********************************************	
	void ApplyBuff( BaseAI Target, bool bApply )
	{
		if( _isApplyBuff == bApply )
		{
			return;
		}
		_isApplyBuff = bApply;
		
		// A zero value flips the applied flag but never calls into the AI, which keeps apply and
		// remove symmetric.
		if( _CriticalAdd == 0 )
			return;

		// With _CriticalAdd 5, apply passes 5 and removal passes -5, so the net change is zero.
		float TargetBuffRate			= ( _isApplyBuff == false ) ? ( -_CriticalAdd ) : _CriticalAdd;
		
		if( true == _IsPhysic )
		{
			Target.ApplyPhysicCriticalBuff( TargetBuffRate );
		}
		else
		{
			Target.ApplyMagicCriticalBuff( TargetBuffRate );
		}
	}
}
