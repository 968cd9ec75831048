using System;
using System.Collections.Generic;



/// <summary>
/// 스킬 파라미터 갱신기
/// </summary>
public class SkillParamUpdator
{
	//--- status	----------------------------
	BaseAI							_ParentAI;							// 스킬 소유자 AI
	List<BaseSkillParam>			_vecParams              = new List<BaseSkillParam>();
	List<BaseSkillParam>			_vecRemoveList          = new List<BaseSkillParam>();


	//--------------------------------------------------------------------------------
	/// <summary>
	/// constructor
	/// </summary>
	public SkillParamUpdator()
	{
		
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// 초기화
	/// </summary>
	public	void	Initialize( BaseAI Parent )
	{
		_ParentAI = Parent;
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// 해제
	/// </summary>
	public	void	Release()
	{
        foreach (BaseSkillParam item in _vecParams)
        {
            item.Release(_ParentAI);
        }

		_vecParams.Clear();
		// After Release the list is null, so any further call to this updater throws.
		_vecParams = null;
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// 파라미터 추가
	/// </summary>
    public	void	AddParameter(BaseSkillParam Param, bool IsShowBuffEffect)
    {
		// The parameter is added before OnStart, so it stays in the list even when OnStart returns
		// early for a dead fighter.
		_vecParams.Add( Param ); 
        Param.OnStart( _ParentAI, IsShowBuffEffect );
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// 지속 불가능한 파라미터 정리
	/// </summary>
	public	void	CleanupParamers()
	{
        foreach (BaseSkillParam item in _vecParams)
        {
			// 지속 불가능한 상태면 종료
			if ( ! item.IsDurationContinueable() )
			{
				// Expired entries are gathered first, because removing from _vecParams while
				// iterating it with foreach would throw.
				_vecRemoveList.Add( item );
			}
		}

		// 지속불가능한 것 제거
		if ( 0 < _vecRemoveList.Count )
		{
            foreach (BaseSkillParam item in _vecRemoveList)
            {
				// Release runs before removal, so the UI icon is cleared for every expired entry.
				item.Release( _ParentAI );
				_vecParams.Remove( item );
			}
			_vecRemoveList.Clear();
		}
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// 턴- 파라미터 갱신
	/// </summary>
	public	void	OnTurnIncome()
	{
		// Parameters must not be added or removed while this loop runs, or foreach will throw.
		foreach ( BaseSkillParam item in _vecParams )
		{
			// 누적하는 스킬 갱신
			item.OnTurnIncome( _ParentAI );
		}
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// 턴- 파라미터 종료
	/// </summary>
	public	void	OnTurnOver()
	{
		foreach ( BaseSkillParam item in _vecParams )
		{
			// 누적하는 스킬 갱신
			item.OnTurnOver( _ParentAI );
		}
	}

	/// <summary>
	/// 피격 - 파라미터 갱신
	/// </summary>
	public	void	OnDamaged( BaseAI Attacker, float FinalDamage )
	{
		foreach ( BaseSkillParam item in _vecParams )
		{
			// 피격시 작동하는 스킬 갱신
			item.OnDamaged( Attacker, FinalDamage );
		}
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// 일반 공격 가능 여부 반환
	/// </summary>
	public	bool	IsAttackUseable()
	{
		// The result is true when the list is empty; any single blocking parameter makes it false.
		bool				bRet = true;

		foreach ( BaseSkillParam item in _vecParams )
		{
			if ( ! item.IsAttackUseable() )
			{
				bRet = false;
				break;
			}
		}

		return bRet;
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// 스킬 사용 가능 여부 반환
	/// </summary>
	public	bool	IsSkillUseable()
	{
		// The result is true when the list is empty; a single SilenceSkillParam makes it false.
		bool				bRet = true;

		foreach ( BaseSkillParam item in _vecParams )
		{
			if ( ! item.IsSkillUseable() )
			{
				bRet = false;
				break;
			}
		}

		return bRet;
	}
}
