/// <summary>
/// 침묵
/// </summary>
public class SilenceSkillParam : BaseSkillParam
{
	//--- definition	----------------------
	public string _Effect;											// 이펙트 이름
	public float _EffectDuration;									// 이펙트 재생 시간
	public string _Sound;											// 사운드
    private int _UIBuffEffectID;          // UI버프 이펙트 ID
    public string _UIBuffIconName;                  // UI버프 아이콘 이름

	// skill data
    public int  _SuccessRate;                   // 발동 확률
    public int  _TurnCount = BaseSkillParam.TURN_BUFF_RELEASE_COUNT;     // 지속 턴수
	
    //--------------------------------------------------------------------------------
	/// <summary>
	/// constructor
	/// </summary>
    public SilenceSkillParam(eBUFF_TYPE eParamType)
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
        // A dead fighter gets no visuals; the turn count still runs down in OnTurnOver.
        if (AI.IsDead())
        {
            return;
        }

        if (IsShowBuffEffect)
        {
            BaseSkillParam.PlayUIBuffEffect(AI, _UIBuffIconName, out this._UIBuffEffectID);
            BaseSkillParam.PlayTargetEffect(_Effect, _EffectDuration, AI._CardTrans);
            BaseSkillParam.PlaySound(_Sound);

            // UI
            UIManager.GetGameUI().PlayBuffFont(false, AI._SlotTrans.localPosition);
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

    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// 턴이 넘어갔을 때
    /// </summary>
    public override void OnTurnOver(BaseAI AI)
    {
        // This class has no stat to restore; its effect comes only from IsSkillUseable returning
        // false, and that lasts until the updater removes it.
        TurnBuffCountDecrease(_TurnCount, out _TurnCount);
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
        // One silence in the list makes the updater's IsSkillUseable return false for the fighter;
        // normal attacks are still allowed.
        return false;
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
        // A member-wise copy of this is returned, so turn counts are not shared with the source.
        return (SilenceSkillParam)MemberwiseClone();
    }
}
