/*
 * Abstract base for skill and buff effects applied to a BaseAI. Subclasses implement hooks for
 * start, each turn's start and end, and release. They also answer queries for remaining turns,
 * whether skills or attacks are allowed, and cloning. Static helpers provide the shared turn
 * countdown, UI buff icons, target effects and sounds. A turn count equal to
 * TURN_BUFF_RELEASE_COUNT means the effect has expired.
 */
using UnityEngine;

public abstract class BaseSkillParam {
	public eBUFF_TYPE			_eParamType;
	public eSKILL_TYPE			_eAttType;

	/// <summary>
	/// Callers set this before OnStart, and subclasses that deal damage or take AP read it.
	/// </summary>
	public BaseAI				_AttackerAI;
	
	public bool					_ApplyImmedit;
	
	public static int			TURN_BUFF_RELEASE_COUNT				= -1;
	/// <summary>
	/// This keeps the int default of zero. TurnBuffCountDecrease leaves a zero count unchanged, so
	/// a zero count never expires.
	/// </summary>
	public static int			TURN_BUFF_INFINITY_COUNT;

	//********************************************
	// functions
	//********************************************
	public abstract void OnStart( BaseAI AI, bool IsShowBuffEffect );
	public abstract void Release( BaseAI AI );
	public abstract void OnTurnIncome( BaseAI AI );
	public abstract void OnTurnOver( BaseAI AI );
	public abstract bool IsDurationContinueable(  );
	public abstract void OnDamaged( BaseAI Attacker, float FinalDamage );
	public abstract int RemainTurnCount(  );
	public abstract bool IsSkillUseable(  );
	public abstract bool IsAttackUseable(  );
	public abstract BaseSkillParam GetClone( );

	//********************************************
	// override util functions
	//********************************************
	protected BaseSkillParam( eBUFF_TYPE eParamTy )
	{
		_eParamType							= eParamTy;
	}

	/// <summary>
	/// Examples: a count of 3 becomes 2, and a count of 1 becomes TURN_BUFF_RELEASE_COUNT rather
	/// than 0. Counts of 0 and the release value are returned unchanged.
	/// </summary>
	protected static void TurnBuffCountDecrease( int CurTurnCount, out int retTurnCount)
	{
		retTurnCount						= CurTurnCount;
		
		if( 0 == CurTurnCount )
		{
			return;
		}
		
		if( TURN_BUFF_RELEASE_COUNT == CurTurnCount )
		{
			return;
		}
		
		retTurnCount						= retTurnCount - 1;

		if( 0 >= retTurnCount )
		{
			retTurnCount					= TURN_BUFF_RELEASE_COUNT;
		}
	}
	
	protected static void PlayTargetEffect( string Effect, float Duration, Transform TargetTrans )
	{		
		// No effect is played for a null or empty name, or for one that cUtility.IsEmptyXMLString
		// flags.
		if( string.IsNullOrEmpty( Effect ) == false && 
			cUtility.IsEmptyXMLString( Effect ) == false )
		{
			GameManager.GetInst()._EffectMgr.PlayUI( TargetTrans, Vector3.zero, Effect, Duration );
		}
	}
	
	protected static void PlayUIBuffEffect( BaseAI Target, string IconName, out int retUIBuffID  )
	{
		Target._pFighterUIDelegate.OnAddBuff( IconName, out retUIBuffID );
	}
	
	protected static void StopUIBuffEffect( BaseAI Target, int UIBuffID  )
	{
		// An ID of −1 is treated as "no icon", and nothing is released.
		if( UIBuffID == -1 )
		{
			return;
		}

		Target._pFighterUIDelegate.ReleaseBuff( UIBuffID );
	}
	
	protected static void PlaySound( string Sound )
	{	
		if( string.IsNullOrEmpty( Sound ) == true || 
			cUtility.IsEmptyXMLString( Sound ) == true )
		{
			return ;
		}

		// The sound is played at the position of the first camera in Camera.allCameras.
		SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, Sound, false );
	}
}
