/// <summary>
/// 속도량 증가
/// </summary>
public class SpeedGenSkillParam : BaseSkillParam
{
	//--- definition	----------------------
	public string _Effect;											// 이펙트 이름
	public float _EffectDuration;									// 이펙트 재생 시간
	public string _Sound;											// 사운드
    private int _UIBuffEffectID;          // UI버프 이펙트 ID
    public string _UIBuffIconName;                  // UI버프 아이콘 이름

	// skill data
	public float	_SpeedAdd;										// 속도 량
	public int	_TurnCount = 0;										// 지속 턴수
	
    //--------------------------------------------------------------------------------
	/// <summary>
	/// constructor
	/// </summary>
    public SpeedGenSkillParam(eBUFF_TYPE eParamType)
        : base(eParamType)
    {
        this._TurnCount = BaseSkillParam.TURN_BUFF_RELEASE_COUNT;
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// 파라미터 시작
    /// </summary>
    public override void OnStart(BaseAI AI, bool IsShowBuffEffect)
    {
        if (IsShowBuffEffect)
        {
            BaseSkillParam.PlayUIBuffEffect(AI, _UIBuffIconName, out this._UIBuffEffectID);
            BaseSkillParam.PlayTargetEffect(_Effect, _EffectDuration, AI._CardTrans);
            BaseSkillParam.PlaySound(_Sound);
        }

		// The factory sets _ApplyImmedit for SpeedGen and SpeedDecrease, so the speed change is
		// applied once at start; SpeedTurnDot waits for the first OnTurnIncome.
		if ( _ApplyImmedit )
		{
			SpeedRecover( AI );
		}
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
        // Once the count reaches the release value, no more speed is granted; the check runs
        // before the decrement.
        if (!IsDurationContinueable())
        {
            return;
        }

        // Each remaining turn lowers the count and then applies _SpeedAdd once. For example,
        // starting at 3 with a release value of 0 applies it 3 times.
        TurnBuffCountDecrease(_TurnCount, out _TurnCount);
		SpeedRecover( AI );
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// 턴이 넘어갔을 때
    /// </summary>
    public override void OnTurnOver(BaseAI AI)
    {
    }

    /// <summary>
    /// 지속시간 연장 가능 여부 반환
    /// </summary>
    public override bool IsDurationContinueable()
    {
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
        // A member-wise copy of this is returned, so the returned object is a separate instance.
        return (SpeedGenSkillParam)MemberwiseClone();
    }

	/// <summary>
	/// 회복
	/// </summary>
	private	void	SpeedRecover(BaseAI AI)
	{
        AI.SetSpeedRecover(_SpeedAdd, true);
    }
}
