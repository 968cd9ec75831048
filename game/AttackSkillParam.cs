/*
 * A single hit that is resolved entirely in OnStart. A dead target is skipped, and a non-critical
 * hit first rolls for a dodge. A hit that lands has its damage computed from the attacker's and
 * target's physical or magical stats, chosen by _IsPhysicAttack. The outcome is passed to the
 * target's SetDamage. The skill has no duration, so its turn hooks do nothing.
 */
using UnityEngine;

public class AttackSkillParam : BaseSkillParam {
	
	public string					_Effect;
	public float					_EffectDuration;
	public string					_Dummy;

	public float					_Damage;
	public bool						_IsPhysicAttack				= true;
	public bool						_IsCritical;
	public int						_HitRateAdd;
	public int						_HitCountInAnimation;
	
	public AttackSkillParam( eBUFF_TYPE eParamTy ) : base( eParamTy ) {}
	
	//********************************************
	// OverRited BaseSkillParam functions
	//********************************************	
	public override void OnStart( BaseAI AI, bool IsShowBuffEffect )
	{
		float FinalDamage							= 0f;
		bool IsDodge								= false;
		
		if( true == AI.IsDead(  ) )
		{
			return;
		}

		// Critical hits skip the dodge roll, so they always land.
		if( _IsCritical == false )
		{
			IsDodge									= CalculateDodge( AI );
		}

		if( IsDodge == false )
		{
			FinalDamage								= CalculateFinalDamage( AI );
		}

		// SetDamage is also called on a dodge, with IsDodge true and a damage of zero.
		AI.SetDamage( _AttackerAI, IsDodge, _IsCritical, FinalDamage, _Effect, _EffectDuration );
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
		return (AttackSkillParam)MemberwiseClone();
	}

	//********************************************
	// override util functions
	//********************************************	
	bool				CalculateDodge( BaseAI AI )
	{
		// Hit chance is RATIO_MAX_INT plus the skill's bonus, plus the attacker's hit bonus, minus
		// the target's dodge.
		int HitRate							= FighterStatusData.RATIO_MAX_INT + _HitRateAdd;
		int Dodge							= 0;

		if( _IsPhysicAttack == true )
		{
			HitRate							+= ( int )_AttackerAI.GetPhysicHitRateAdd();
			Dodge							= ( int )AI.GetPhysicDodgeDrop();
		}
		else
		{
			HitRate							+= ( int )_AttackerAI.GetMagicHitRateAdd();
			Dodge							= ( int )AI.GetMagicDodgeDrop();
		}

		HitRate								-= Dodge;
		// The integer overload of Random.Range excludes its maximum, so the roll runs from 0 to
		// RATIO_MAX_INT inclusive. A dodge needs HitRate below the roll: with HitRate at
		// RATIO_MAX_INT minus 10, exactly the 10 highest rolls dodge. Any HitRate at or above
		// RATIO_MAX_INT never misses.
		int RandHit							= UnityEngine.Random.Range( 0, FighterStatusData.RATIO_MAX_INT + 1 );

		if( HitRate < RandHit )
		{
			return true;
		}

		return false;
	}

	float				CalculateFinalDamage( BaseAI AI )
	{
		float DamageDropRatio				= 0;
		float Def							= 0;

		if( true == _IsPhysicAttack )
		{
			DamageDropRatio					= AI.GetPhysicDamageDrop();
			Def								= AI.GetPhysicDef();
		}
		else
		{
			DamageDropRatio					= AI.GetMagicDamageDrop();
			Def								= AI.GetMagicDef();
		}

		// Def * 3/2 is evaluated as float math, so it equals 1.5 × Def. With _Damage 20 and Def
		// 10, this gives 100 − 15 = 85. A drop ratio of half of RATIO_MAX_FLOAT halves that to
		// 42.5. With _HitCountInAnimation 2, each hit deals 21.25.
		float FinalDamage					= ( _Damage * 5 - Def * 3/2 );
		FinalDamage							-= FinalDamage * ( DamageDropRatio / FighterStatusData.RATIO_MAX_FLOAT );
		FinalDamage							/= _HitCountInAnimation;

		// NaN, which arises from 0/0 when both the damage and the hit count are zero, is replaced
		// by 1.
		if( float.IsNaN( FinalDamage ) == true )
		{
			FinalDamage						= 1f;
		}

		// Any landed hit deals at least 1 damage, even when defence exceeds the raw damage.
		if( 0 >= FinalDamage )
		{
			FinalDamage						= 1;
		}

		return FinalDamage;
	}
}
