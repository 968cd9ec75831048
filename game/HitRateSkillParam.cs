/// <summary>
/// 명중
/// </summary>
public class HitRateSkillParam : BaseSkillParam
{
	//--- definition	----------------------
	public string _Effect;											// 이펙트 이름
    public float _EffectDuration;									// 이펙트 재생 시간
	public string _Sound;											// 사운드
    private int _UIBuffEffectID;          // UI버프 이펙트 ID
    public string _UIBuffIconName;                  // UI버프 아이콘 이름

	// skill data
	public float _HitRateAdd;										// 명중률 증가값
    public bool _IsPhysic;                      // 물리여부
    public int  _TurnCount = BaseSkillParam.TURN_BUFF_RELEASE_COUNT;     // 지속 턴수


	// status
	private	bool	_isApplyBuff = false;

	
    //--------------------------------------------------------------------------------
	/// <summary>
	/// constructor
	/// </summary>
	public	HitRateSkillParam( eBUFF_TYPE eParamType ) : base( eParamType )
    {

	}

    //--------------------------------------------------------------------------------
    /// <summary>
    /// 파라미터 시작
    /// </summary>
    public override void OnStart(BaseAI AI, bool IsShowBuffEffect)
    {
        // A fighter that is already dead gets no visuals and no stat change, so _isApplyBuff stays
        // false and the later removal in OnTurnOver does nothing.
        if (AI.IsDead())
        {
            return;
        }

        if (IsShowBuffEffect)
        {
            // _UIBuffEffectID is only set on this path; Release uses it even when no icon was
            // shown.
            BaseSkillParam.PlayUIBuffEffect(AI, _UIBuffIconName, out this._UIBuffEffectID);
            BaseSkillParam.PlayTargetEffect(_Effect, _EffectDuration, AI._CardTrans);
            BaseSkillParam.PlaySound(_Sound);

            // A positive value shows the buff font; zero or a negative value (a debuff built from
            // -V1) shows the debuff font.
            if (0.0f < _HitRateAdd)
            {
                // UI
                UIManager.GetGameUI().PlayBuffFont(true, AI._SlotTrans.localPosition);
            }
            else
            {
                // UI
                UIManager.GetGameUI().PlayBuffFont(false, AI._SlotTrans.localPosition);
            }
        }

		// The stat change happens whether or not visuals are shown, so a silent start still
		// changes hit rate.
		ApplyBuff( AI, true );
	}

    //--------------------------------------------------------------------------------
    /// <summary>
    /// 종료
    /// </summary>
    public override void Release(BaseAI AI)
    {
        AI._pFighterUIDelegate.ReleaseBuff(_UIBuffEffectID);
    }


    //--------------------------------------------------------------------------------
    /// <summary>
    /// 턴이 끝나갈 때
    /// </summary>
    public override void OnTurnIncome(BaseAI AI)
    {

    }

    //--------------------------------------------------------------------------------
	/// <summary>
	/// 턴 지속효과 파라미터 턴 끝날 때 이벤트
	/// </summary>
	public override	void	OnTurnOver( BaseAI AI )
	{
        // The count is decremented first, so the buff is removed at the end of the turn in which
        // it reaches TURN_BUFF_RELEASE_COUNT.
        TurnBuffCountDecrease(_TurnCount, out _TurnCount);
		if ( ! IsDurationContinueable() )
		{
			// Removal happens here, before the updater's CleanupParamers calls Release, so the
			// stat is restored by the time the entry leaves the list.
			ApplyBuff( AI, false );
		}
	}

	/// <summary>
	/// 지속시간 연장 가능 여부 반환
	/// </summary>
	public override	bool	IsDurationContinueable()
	{
        // Expiry is an exact match with TURN_BUFF_RELEASE_COUNT, not a less-than test.
        if (TURN_BUFF_RELEASE_COUNT == _TurnCount)
        {
            return false;
        }

        return true;
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// 피격 이벤트 핸들러
	/// </summary>
	public override	void	OnDamaged   ( BaseAI Attacker, float FinalDamage )
	{

	}

    //--------------------------------------------------------------------------------
    /// <summary>
    /// 남은 턴 수 반환
    /// </summary>
    /// <returns></returns>
    public override int RemainTurnCount()
    {
        return _TurnCount;
    }


    //--------------------------------------------------------------------------------
    /// <summary>
	/// 스킬 사용 가능 여부
	/// </summary>
    public override bool IsSkillUseable()
    {
        return true;
    }

	/// <summary>
	/// 공격 가능 여부
	/// </summary>
	public override bool	IsAttackUseable     () { return true; }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// 복사본 반환
    /// </summary>
    /// <returns></returns>
    public override BaseSkillParam GetClone()
    {
        // pRet is a copy of this, so the reset below clears the copy's applied flag only.
        HitRateSkillParam pRet = (HitRateSkillParam)MemberwiseClone();
        pRet._isApplyBuff = false;

        return pRet;       
    }

    //--------------------------------------------------------------------------------
	/// <summary>
	/// 적용
	/// </summary>
	private	void	ApplyBuff( BaseAI AI, bool bApply )
	{
		// The guard makes apply and remove happen once each; a repeated call with the same flag
		// leaves the stat alone.
		if ( _isApplyBuff == bApply )
		{
			return;
		}
		_isApplyBuff = bApply;

		ApplyHitRateBuff( AI );
	}

	/// <summary>
	/// 명중률 버프 적용
	/// </summary>
	private	void	ApplyHitRateBuff( BaseAI AI )
	{
		// A zero amount changes nothing in either direction, so it is skipped.
		if ( _HitRateAdd == 0 )
		{
			return;
		}

		// Removal passes the negated amount; with _HitRateAdd = 5, apply adds 5 and removal adds
		// -5, which restores the stat.
		float	fApply = _isApplyBuff ? _HitRateAdd : - _HitRateAdd;
		if ( _IsPhysic )
		{
			AI.ApplyHitRatePhysicBuff( fApply );
		}
		else
		{
			AI.ApplyHitRateMagicBuff( fApply );
		}
	}
}
