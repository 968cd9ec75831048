/*
 * Abstract base for a battle fighter run by a per-frame state machine. OnUpdate picks a
 * status-specific update based on _eStatus, and subclasses supply those updates and move between
 * states through ChangeState. Outside code can impose a state through SetForceState. Skill effects
 * flow from CalulateSkillParamApply: it builds parameters through a factory and hands each current
 * target its own clone through AddSkillParameter. SetAttackEnd and IsNextAttackEventTime share
 * attack timing through _NextAttackEventTime and _AttackingCount.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class BaseAI {
	protected const int				BYTE_MAX		= 255;
	protected const float			MAX_DELTATIME	= 0.05f;

	// Current Target in I Attack
	public	List<BaseAI>			_vecCurrentAttackTarget	= null;

	public	Transform				_SlotTrans				= null;
	public	Transform				_CardTrans				= null;

	protected	BattleDelegate		_pBattleDelegate		= null;
	public		FighterCardUIDelegate	_pFighterUIDelegate = null;

	public	SkillParamUpdator		_SkillParamUpdator		= null;

	public	eAI_STATUS				_eStatus;
	/// <summary>
	/// Key for the cached target list in CalulateSkillParamApply. Starting at Error means the first
	/// call fetches a list, unless a skill's target type also casts to Error.
	/// </summary>
	public	eSKILL_TARGET_TYPE		_CurrentAccackTargetType= eSKILL_TARGET_TYPE.Error;

	public	int						_IndexInFighterList		= -1;
	
	/// <summary>
	/// Zero means no event is scheduled, and IsNextAttackEventTime treats zero as ready.
	/// SetAttackEnd resets it to zero.
	/// </summary>
	protected	float				_NextAttackEventTime		= 0;
	/// <summary>
	/// Reset to zero by SetAttackEnd together with the event time.
	/// </summary>
	protected	int					_AttackingCount				= 0;

	// Initialize
	public abstract void Initialize( AICreateParameter Param );
	// Passive Skill Option Apply
	public abstract void ApplyPassiveSkillAndItemOption();

	// Information
	public abstract eTEAM						GetTeam();
	public abstract int							GetIndexInTeam();
	public abstract XMLSkillListDataSetEntity	GetNormalAttackData();
	public abstract XMLSkillListDataSetEntity	GetAutoSkillData();
	public abstract XMLSkillListDataSetEntity	GetActiveSkillData();
	public abstract XMLSkillListDataSetEntity	GetPassiveSkillData();
	public abstract Vector3						GetTargetDamagePosition();
	// Member Access
	protected abstract void DeadCheck();

	// Status Condition
	public abstract bool	IsBlackBGOpt();
	public abstract bool	IsDeadCompleted();


	// 어떤 종류든 공격 중인가?
	public abstract bool	IsAttackStatus();


	// Use auto skill
	public abstract bool	TryAutoSkillUseState();
	public abstract bool	TryAttackUseState();
	public abstract void	SetActiveSkillUsed();
	public abstract bool	SetActiveSkillUseState();
	public abstract void	SetBlackBGShowSequence( bool bShow );

	public abstract float	GetCurSpeed();
	public abstract float	GetCurAP();

	public abstract float	GetScorePointOfOneDamage();
	public abstract int		GetScoreKillPoint();

	public abstract float	GetPhysicMaxAtk();
	public abstract float	GetPhysicMinAtk();
	public abstract float	GetMagicMaxAtk();
	public abstract float	GetMagicMinAtk();

	public abstract float	GetPhysicDamageDrop();
	public abstract float	GetMagicDamageDrop();
	public abstract float	GetPhysicDodgeDrop();
	public abstract float	GetMagicDodgeDrop();

	public abstract float	GetPhysicDef();
	public abstract float	GetMagicDef();

	public abstract float	GetPhysicCriticalRate();
	public abstract float	GetMagicCriticalRate();

	public abstract float	GetPhysicHitRateAdd();
	public abstract float	GetMagicHitRateAdd();

	// Stat Access
	public abstract bool							GetFighterStatus( out FighterStatusData retFighterStat );

	// Damage set
	public abstract void							SetDamage( BaseAI Attacker, bool isAvoid, bool isCritical, float Damage, string Effect, float EffectDuration );
	public abstract void							SetReflectDamage( float Damage );
	
	// Recover
	public abstract void							SetHpRecover( float	HpAdd, bool bShowUIEffect = false );
	public abstract void							SetApRecover( float	ApAdd, bool bShowUIEffect = false  );
	public abstract void							SetSpeedRecover( float SpeedAdd, bool bShowUIEffect = false  );
	public abstract void							ResetSpeed();

	// Change State
	protected			abstract void			ChangeState( eAI_STATUS eStatus );

	// Update By Status
	protected			abstract void			IdleUpdate();

	// Normal Atk
	protected			abstract void			UpdateAttackReadying();
	protected			abstract void			UpdateAttacking();
	protected			abstract void			UpdateAttackEnding();

	// Auto Skill
	protected			abstract void			UpdateAutoSkillReadying();
	protected			abstract void			UpdateAutoSkilling();
	protected			abstract void			UpdateAutoSkillEnding();

	// Active Skill
	protected			abstract void			UpdateActiveSkillReadying();
	protected			abstract void			UpdateActiveSkilling();
	protected			abstract void			UpdateActiveSkillEnding();

	// Not Attack
	protected			abstract void			DamagedUpdate();
	protected			abstract void			AvoidUpdate();
	protected			abstract void			DeadUpdate();

	protected			abstract void			FreezeUpdate();
	protected			abstract void			StunUpdate();
	protected			abstract void			IntrusionUpdate();

	protected virtual void UpdateETCs(){}
	public virtual int GetLevel(){ return( 1 ); }
	public virtual int GetExp(){ return( 0 ); }
	public virtual int GetCharacterID(){ return( -1 ); }
	public virtual int GetExpForGain(){ return( 0 ); }

	/// <summary>
	/// Releases the skill updater and removes this fighter from its UI delegate. It nulls each
	/// reference after use, so a second call skips both steps.
	/// </summary>
	public virtual void Release() {
		if( _SkillParamUpdator != null )
		{
			_SkillParamUpdator.Release();
			_SkillParamUpdator	= null;
		}
		
		if( _pFighterUIDelegate != null )
		{
			_pFighterUIDelegate.RemoveFighter();
			_pFighterUIDelegate = null;
		}
	}

	public virtual void UpdateExp( int ExpGain ) {}

	// Skill Buff
	public virtual void ApplyAttackPhysicBuff( float	AtkUpRateAdd ) { return; }
	public virtual void ApplyAttackMagicBuff( float MtkUpRateAdd ) { return; }
	
	public virtual void ApplyDefPhysicBuff( float DefRateAdd ) { return; }
	public virtual void ApplyDefMagicBuff( float DefRateAdd ) { return; }

	public virtual void ApplyDamgeDropPhysicBuff( float ReduceRateAdd ) { return; }
	public virtual void ApplyDamgeDropMagicBuff( float ReduceRateAdd ) { return; }

	public virtual void ApplyPhysicCriticalBuff( float CriticalAdd ) { return; }
	public virtual void ApplyMagicCriticalBuff( float CriticalAdd ) { return; }

	public virtual void ApplyDodgeDropPhysicBuff( float DodgeAdd ) { return; }
	public virtual void ApplyDodgeMagicBuff( float DodgeAdd ) { return; }

	public virtual void	ApplyHitRatePhysicBuff( float HitRateAdd ) { return; }
	public virtual void	ApplyHitRateMagicBuff( float HitRateAdd ) { return; }

	/// <summary>
	/// Runs exactly one status update per call. A status without a case falls to default, where
	/// only UpdateETCs runs.
	/// </summary>
	public void	OnUpdate() {
		switch( _eStatus ) {
			// Common
			case eAI_STATUS.Idle:					IdleUpdate();				break;
	   
			// Attack
			case eAI_STATUS.AttackReadying:			UpdateAttackReadying();		break;
			case eAI_STATUS.Attacking:				UpdateAttacking();			break;
			case eAI_STATUS.AttackEnding:			UpdateAttackEnding();		break;

			// Auto Skill
			case eAI_STATUS.AutoSkillReadying:		UpdateAutoSkillReadying();	break;
			case eAI_STATUS.AutoSkilling:			UpdateAutoSkilling();		break;
			case eAI_STATUS.AutoSkillEnding:		UpdateAutoSkillEnding();	break;

			// Active Skill
			case eAI_STATUS.ActiveSkillReadying:	UpdateActiveSkillReadying();break;
			case eAI_STATUS.ActiveSkilling:			UpdateActiveSkilling();		break;
			case eAI_STATUS.ActiveSkillEnding:		UpdateActiveSkillEnding();	break;
   
			// Etc
			case eAI_STATUS.Damaged:				DamagedUpdate();			break;
			case eAI_STATUS.Avoid:					AvoidUpdate();				break;
			case eAI_STATUS.Dead:					DeadUpdate();				break;
   
			// DB
			case eAI_STATUS.Freeze:					FreezeUpdate();				break;
			case eAI_STATUS.Stun:					StunUpdate();				break;
			case eAI_STATUS.Intrusion:				IntrusionUpdate();			break;

			default:																break;
		}

		// Runs on every call whatever the status, including Dead.
		UpdateETCs();
	}

	/// <summary>
	/// Clones the parameter because CalulateSkillParamApply passes the same instance to every
	/// target. The clone gives each fighter its own copy. This needs _SkillParamUpdator to be set,
	/// and Release nulls it.
	/// </summary>
	public void	AddSkillParameter( BaseSkillParam Param, bool bShowBuffEffect = true ) {
		BaseSkillParam Clone = Param.GetClone();
		_SkillParamUpdator.AddParameter( Clone, bShowBuffEffect );
	}

	public bool	IsDead() {
		return (( _eStatus == eAI_STATUS.Dead )? true : false );
	}
	
	/// <summary>
	/// A dead fighter ignores forced states, so it cannot be frozen or stunned back out of Dead.
	/// </summary>
	public void	SetForceState( eAI_STATUS eStatus ) {
		if( IsDead() == true ) {
			return;
		}

		// Attack 상태인 경우에는 바로 넘어가면 안된다.
		if( IsAttackStatus() == true ) {
			// Only Freeze or Stun ending an attack tells the delegate the attack is over. Any
			// other forced state during an attack changes state without that notice.
			if(( eStatus == eAI_STATUS.Freeze ) ||
			   ( eStatus == eAI_STATUS.Stun )) {
				_pBattleDelegate.AttackEnded( this );
			}
		}

		ChangeState( eStatus );
	}

	/// <summary>
	/// The target list is cached per target type and is refetched only when the skill's type
	/// differs from the last one. For example, two skills in a row with the same type reuse the
	/// list as it was when first fetched.
	/// </summary>
	public void CalulateSkillParamApply( XMLSkillListDataSetEntity SkillData ) {
		if( _CurrentAccackTargetType != (eSKILL_TARGET_TYPE)SkillData.i_TargetType ) {
			_vecCurrentAttackTarget		= _pBattleDelegate.GetAIListByTargetType( this, (eSKILL_TARGET_TYPE)SkillData.i_TargetType );
			_CurrentAccackTargetType	= (eSKILL_TARGET_TYPE)SkillData.i_TargetType;
		}
		
		List<BaseSkillParam>	Params	= SkillParamCreateFactory.Create( this, SkillData );

		// Every parameter goes to every target. With 2 parameters and 3 targets this makes 6
		// AddSkillParameter calls, each storing its own clone.
		foreach (BaseSkillParam Param in Params)
		{
			foreach (BaseAI Fighter in _vecCurrentAttackTarget)
			{
				Fighter.AddSkillParameter( Param );
			}
		}

		// Clearing is safe because targets hold clones, not these instances.
		Params.Clear();
	}


	/// <summary>
	/// The delegate hears of the attack end before the state changes. The timing is then reset so
	/// the next IsNextAttackEventTime check returns true at once.
	/// </summary>
	protected void SetAttackEnd( eAI_STATUS eNextStatus ) {
		_pBattleDelegate.AttackEnded( this );
		ChangeState( eNextStatus );
		
		_NextAttackEventTime	= 0.0f;
		_AttackingCount			= 0;
	}

	protected	void		PlayEffect( string Effect, float Duration ) {
		// An empty XML string means the skill has no effect, so nothing plays.
		if( cUtility.IsEmptyXMLString( Effect ) == true ) {
			return;
		}
		
		// Plays at the card's transform with no offset, for the given duration.
		GameManager.GetInst()._EffectMgr.PlayUI( _CardTrans, Vector3.zero, Effect, Duration );
	}
	
	protected void	SetupTimeScale( float TimeScale, float Duration ) {
		// The time-scale change is made globally through GameManager, so it affects the whole game
		// and not just this fighter.
		GameManager.GetInst().ChangeTimeScale( TimeScale, Duration );
	}
	
	/// <summary>
	/// Returns true when no event is scheduled or when the current time is strictly past the event
	/// time. With an event time of 3.0, a Time.time of 3.0 gives false and 3.01 gives true.
	/// </summary>
	protected bool	IsNextAttackEventTime() {
		if(( _NextAttackEventTime == 0 ) ||
		   ( Time.time > _NextAttackEventTime ))
		{
			return( true );
		}

		return( false );
	}
}
