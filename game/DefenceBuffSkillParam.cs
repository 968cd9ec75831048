/*
 * Raises or lowers a fighter's defence and damage-drop stats, physical or magical by _IsPhysic,
 * for a span of turns. OnStart skips dead targets, can show the icon, effect, sound and font, and
 * then calls ApplyBuff. Each OnTurnOver steps _TurnCount down and removes both changes once it
 * reaches TURN_BUFF_RELEASE_COUNT. _isApplyBuff is shared by ApplyBuff and its two helpers: it is
 * set first, and each helper reads it to choose the sign.
 */
using UnityEngine;

public class DefenceBuffSkillParam : BaseSkillParam {
	
	public int					_TurnCount					= TURN_BUFF_RELEASE_COUNT;
	int							_UIBuffEffectID;
	
		public string				_UIBuffIconName;
	public string					_Effect;
	public float					_EffectDuration;
	public string					_Sound;
	public float					_DefRate;
	/// <summary>
	/// Passed to the damage-drop buff calls. A value of zero skips them.
	/// </summary>
	public float					_ReduceRate;
	public bool						_IsPhysic;
	bool							_isApplyBuff;
	
	public DefenceBuffSkillParam( eBUFF_TYPE eParamType ) : base( eParamType )
	{
	}
	
	//********************************************
	// OverRited BaseSkillParam functions
	//********************************************	
	public override void OnStart( BaseAI AI, bool IsShowBuffEffect )
	{
		if( true == AI.IsDead(  ) )
		{
			// A dead target gets no stat change and no icon, so _UIBuffEffectID is not assigned.
			return;
		}

		if( IsShowBuffEffect == true  )
		{
			PlayUIBuffEffect( AI, _UIBuffIconName, out _UIBuffEffectID );
			PlayTargetEffect( _Effect, _EffectDuration, AI._CardTrans );
			PlaySound( _Sound );
			// The buff font is shown if either the defence rate or the reduce rate is positive.
			if( 0f < _DefRate || 0f < _ReduceRate )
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
		// Because the count is stepped first, the removal check sees the count as it stands after
		// this turn.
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
		DefenceBuffSkillParam ParamClone = (DefenceBuffSkillParam)MemberwiseClone();
		// The copied flag is cleared so the clone does not treat its buff as already on and skip
		// it.
		ParamClone._isApplyBuff = false;
		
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
		// Both the defence rate and the damage-drop rate are applied or removed together under a
		// single flag, and each is skipped when it is zero.
		_isApplyBuff = bApply;

		ApplyDefBuff( AI );
		ApplyDamgeReduceBuff( AI );
	}

	void ApplyDefBuff( BaseAI AI )
	{
		if( _DefRate == 0 )
			return;

		// The value is negated on removal. A _DefRate of 10 adds 10 in OnStart and -10 at expiry.
		float TargetBuffRate			= ( _isApplyBuff == false ) ? ( -_DefRate ) : _DefRate;
		
		if( true == _IsPhysic )
		{
			AI.ApplyDefPhysicBuff( TargetBuffRate );
		}
		else
		{
			AI.ApplyDefMagicBuff( TargetBuffRate );
		}
	}

	/// <summary>
	/// This uses the same sign rule as ApplyDefBuff, applied to the damage-drop stat.
	/// </summary>
	void ApplyDamgeReduceBuff( BaseAI AI )
	{
		if( _ReduceRate == 0 )
			return;
		
		float TargetBuffRate			= ( _isApplyBuff == false ) ? ( -_ReduceRate ) : _ReduceRate;
		
		if( true == _IsPhysic )
		{
			AI.ApplyDamgeDropPhysicBuff( TargetBuffRate );
		}
		else
		{
			AI.ApplyDamgeDropMagicBuff( TargetBuffRate );
		}
	}
}
