/*
 * Turns a skill's table entry, an item option or a turn-buff definition into BaseSkillParam
 * objects whose fields hold the values used in battle. Create handles buff slots 2 to 5 of a
 * skill, while CreateAttackSkillParam handles slot 1, the direct hit, and rolls its damage and
 * critical from the attacker's stats. All three public buff entry points go through CreateParam.
 * CreateParam switches on the buff type, calls one builder that fills type-specific values and
 * presentation data, then stamps the attacker and skill type on the result. A null result means
 * the buff type builds no parameter, and every caller skips it or passes it on.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 스킬 파라미터 생성 팩토리
/// </summary>
public	static class SkillParamCreateFactory
{
	/// <summary>
	/// 스킬 정보로 부터 공격 스킬 파라미터 배열 생성
	/// </summary>
	public	static	List<BaseSkillParam> Create( BaseAI AttackerAI, XMLSkillListDataSetEntity SkillData )
	{
		// A new list is returned on every call; it is empty when no slot yields a parameter.
		// Entries follow slot order 2, 3, 4, 5.
		List<BaseSkillParam>	pRetList = new List<BaseSkillParam>();

		BaseSkillParam		Param;
        // Slot 1 is not read here because CreateAttackSkillParam handles it. Each slot passes its
        // own three values but shares the skill's single i_SkillType.
        Param = CreateParam(AttackerAI, (eBUFF_TYPE)SkillData.i_BuffType2, (eSKILL_TYPE)SkillData.i_SkillType, SkillData.f_Val2_1, SkillData.f_Val2_2, SkillData.f_Val2_3);
		if ( Param != null )
		{
			pRetList.Add( Param );
		}

		Param = CreateParam( AttackerAI, (eBUFF_TYPE)SkillData.i_BuffType3, (eSKILL_TYPE)SkillData.i_SkillType, SkillData.f_Val3_1, SkillData.f_Val3_2, SkillData.f_Val3_3 );
		if ( Param != null )
		{
			pRetList.Add( Param );
		}
		
		Param = CreateParam( AttackerAI, (eBUFF_TYPE)SkillData.i_BuffType4, (eSKILL_TYPE)SkillData.i_SkillType, SkillData.f_Val4_1, SkillData.f_Val4_2, SkillData.f_Val4_3 );
		if ( Param != null )
		{
			pRetList.Add( Param );
		}
		
		Param = CreateParam( AttackerAI, (eBUFF_TYPE)SkillData.i_BuffType5, (eSKILL_TYPE)SkillData.i_SkillType, SkillData.f_Val5_1, SkillData.f_Val5_2, SkillData.f_Val5_3 );
		if ( Param != null )
		{
			pRetList.Add( Param );
		}

		// Slots whose buff type is None, Error, a direct attack or a case with no builder return
		// null and are skipped, so the list can hold zero to four entries.
		return pRetList;
	}

    //----------------------------------------------------------------------------
	/// <summary>
	/// 공격 파라미터 생성
	/// </summary>
    public static AttackSkillParam CreateAttackSkillParam(BaseAI Attacker, int SkillAttHitCount, XMLFighterEffectListDataSetEntity EffectTemplete, XMLSkillListDataSetEntity SkillData)
    {
        // Skill의 BuffType1은 직접피해 혹은 회복
		if ( SkillData.i_BuffType1 == (int)eBUFF_TYPE.Error || SkillData.i_BuffType1 == (int)eBUFF_TYPE.None )
		{
			// Error (-1) and None (0) mean the skill has no direct hit, and callers must handle a null
			// result.
			return null;
		}

        // 공격 파라미터 생성
        AttackSkillParam Param = new AttackSkillParam((eBUFF_TYPE)SkillData.i_BuffType1);
        // Marks the hit so it takes effect as soon as it is added.
        Param._ApplyImmedit = true;

		Param._AttackerAI = Attacker;
		// GetSkillTypeByBuffType maps only PhysicAtt and MagicAtt, so every other buff type in
		// slot 1 gets eSKILL_TYPE.Error here.
		Param._eAttType = GetSkillTypeByBuffType( SkillData.i_BuffType1 );
		Param._HitCountInAnimation = SkillAttHitCount;

		// Physical is the default. Only the three magic skill types below switch to magic, and
		// from the mapping above only MagicAttack can occur, so an Error type takes the physical
		// path.
		Param._IsPhysicAttack = true;
		if ( Param._eAttType == eSKILL_TYPE.MagicActiveSkill || Param._eAttType == eSKILL_TYPE.MagicAutoSkill || Param._eAttType == eSKILL_TYPE.MagicAttack )
		{
			Param._IsPhysicAttack = false;
		}
        
        // AI로 부터 기본 데미지 생성
        Param._Damage = CalculateDamage(Attacker , Param._IsPhysicAttack, SkillData);
        
        // 치명타 여부 및 치명타 데미지 계산
        CalculateCritical(Attacker, SkillData, ref Param);

        // Effect
        if (Param._IsCritical)
        {
            // The critical roll picks which effect template pair plays, so this must run after
            // CalculateCritical has set _IsCritical.
            Param._EffectDuration = EffectTemplete.f_CriticalDamageEffectDuration;
            Param._Effect = EffectTemplete.Str_CriticalDamageEffect;
        }
		else
		{
            Param._EffectDuration = EffectTemplete.f_AttackDamageEffectDuration;
            Param._Effect = EffectTemplete.Str_AttackDamageEffect;
        }

        return Param;
    }

    //----------------------------------------------------------------------------
	/// <summary>
	/// 아이템 옵션으로부터 스킬 파라미터 생성
	/// </summary>
	public static	BaseSkillParam	CreateByItemOption( eSKILL_TYPE OptSkillTy, eBUFF_TYPE OptBuffTy, float OptVal1, float OptVal2, float OptVal3 )
	{
		// Passive skills and Error skill types produce no parameter here.
		if ( OptSkillTy == eSKILL_TYPE.PassiveSkill ||  OptSkillTy == eSKILL_TYPE.Error )
		{
			return null;
		}
		// This rejects None and Error before the lookup. CreateParam also rejects direct-attack
		// buff types.
		if ( OptBuffTy == eBUFF_TYPE.None ||  OptBuffTy == eBUFF_TYPE.Error )
		{
			return null;
		}

        // No attacker is available for an item option, so _AttackerAI ends up null on the result.
        BaseSkillParam	Param = CreateParam( null, OptBuffTy, OptSkillTy, OptVal1, OptVal2, OptVal3 );
		
		return Param;
	}


    //----------------------------------------------------------------------------
	/// <summary>
	/// 턴 지속 버프 파라미터 생성
	/// </summary>
	public static	BaseSkillParam	CreateTurnBuff( eSKILL_TYPE SkillTy, eBUFF_TYPE BuffTy, float V1, float V2, float V3 )
	{
		// The checks are the same as in CreateByItemOption: a passive or Error skill type, or a
		// None or Error buff type, returns null.
		if ( SkillTy == eSKILL_TYPE.PassiveSkill || SkillTy == eSKILL_TYPE.Error )
		{
			return null;
		}
		if ( BuffTy == eBUFF_TYPE.None || BuffTy == eBUFF_TYPE.Error )
		{
			return null;
		}

		// As with item options, the attacker is null. The result is still null for buff types that
		// have no builder.
		BaseSkillParam	Param = CreateParam( null, BuffTy, SkillTy, V1, V2, V3 );
		
		return Param;
	}

    //----------------------------------------------------------------------------
    /// <summary>
    /// 파라미터 생성
    /// </summary>
    private	static	BaseSkillParam	CreateParam( BaseAI AttackerAI, eBUFF_TYPE eBuffType, eSKILL_TYPE eSkillType, float V1, float V2, float V3 )
	{
		// PhysicAtt and MagicAtt are direct hits that CreateAttackSkillParam builds, so they are
		// refused here together with None and Error.
		if ( eBuffType == eBUFF_TYPE.Error || eBuffType == eBUFF_TYPE.None || eBuffType == eBUFF_TYPE.PhysicAtt || eBuffType == eBUFF_TYPE.MagicAtt )
		{
			return null;
		}

		// The effect data is looked up by the buff type's integer value. Every builder checks it
		// for null and leaves the presentation fields at their defaults when nothing is found.
		XMLBuffTypeEffectListDataSetEntity		EffData = cXMLUtil.GetXMLBuffTypeEffectDataByBuffID( (int)eBuffType );
		BaseSkillParam	pParam = null;

		switch ( eBuffType )
		{
		case eBUFF_TYPE.PhysicAttBuff:
			// V1 is the rate and V2 the turn count. The cast to int truncates, so a V2 of 2.9
			// gives 2 turns.
			CreateAttackUpParam( out pParam, eBuffType, V1, (int)V2, true, EffData );
			break;
		case eBUFF_TYPE.PhysicAttDebuff:
			// Debuff cases reuse the buff builder with V1 negated, so a table value of 20 becomes
			// -20 and the same parameter class lowers the stat.
			CreateAttackUpParam( out pParam, eBuffType, -V1, (int)V2, true, EffData );
			break;
		case eBUFF_TYPE.MagicAttBuff:
			CreateAttackUpParam( out pParam, eBuffType, V1, (int)V2, false, EffData );
			break;
		case eBUFF_TYPE.MagicAttDebuff:
			CreateAttackUpParam( out pParam, eBuffType, -V1, (int)V2, false, EffData );
			break;
		case eBUFF_TYPE.HpGen:
			// Instant HP changes get the release count as their turn count. They are applied at
			// once and have no lasting turns.
			CreateHPGenSkillParam( out pParam, eBuffType, V1, BaseSkillParam.TURN_BUFF_RELEASE_COUNT, EffData );
			// Set after the builder because the builder only fills value and presentation fields.
			pParam._ApplyImmedit = true;
			break;
		case eBUFF_TYPE.ApGen:
            CreateAPGenSkillParam(out pParam, eBuffType, V1, BaseSkillParam.TURN_BUFF_RELEASE_COUNT, EffData);
			pParam._ApplyImmedit = true;
			break;
		case eBUFF_TYPE.HPTurnDot:
            // The turn-based variant reads its duration from V2 and is not flagged as immediate,
            // unlike HpGen.
            CreateHPGenSkillParam(out pParam, eBuffType, V1, (int)V2, EffData);
			break;
		case eBUFF_TYPE.APTurnDot:
            CreateAPGenSkillParam(out pParam, eBuffType, V1, (int)V2, EffData);
			break;
		case eBUFF_TYPE.ApDecrease:
            // The AP decrease shares the AP gain class with the amount negated, and it applies
            // once.
            CreateAPGenSkillParam(out pParam, eBuffType, -V1, BaseSkillParam.TURN_BUFF_RELEASE_COUNT, EffData);
			pParam._ApplyImmedit = true;
			break;
		case eBUFF_TYPE.ApSteal:
			// AP steal takes only V1 and no turn count. Its builder sets no buff icon name.
			CreateAPStealSkillParam( out pParam, eBuffType, V1, EffData );
			pParam._ApplyImmedit = true;
			break;
        case eBUFF_TYPE.SpeedGen:
			// For SpeedGenSkillParam, immediate application calls SpeedRecover once in OnStart.
			// Because the turn count equals TURN_BUFF_RELEASE_COUNT, IsDurationContinueable is
			// false, so OnTurnIncome returns early and SkillParamUpdator.CleanupParamers removes
			// the parameter.
			CreateSpeedGenSkilParam( out pParam, eBuffType, V1, BaseSkillParam.TURN_BUFF_RELEASE_COUNT, EffData );
			pParam._ApplyImmedit = true;
            break;
        case eBUFF_TYPE.SpeedDecrease:
            CreateSpeedGenSkilParam(out pParam, eBuffType, -V1, BaseSkillParam.TURN_BUFF_RELEASE_COUNT, EffData);
            pParam._ApplyImmedit = true;
			break;
		case eBUFF_TYPE.SpeedTurnDot:
            // With a real turn count from V2 and no immediate flag, SpeedGenSkillParam applies
            // nothing in OnStart. Each OnTurnIncome lowers the count and applies _SpeedAdd until
            // the count reaches the release value.
            CreateSpeedGenSkilParam(out pParam, eBuffType, V1, (int)V2, EffData);
			break;
		case eBUFF_TYPE.PhysicDefBuff:
			// The third argument picks physical or magic. The fourth picks damage-reduction rate
			// (true) over defence rate (false).
			CreateDefenceBuff( out pParam, eBuffType, V1, (int)V2, true, false, EffData );
			break;
		case eBUFF_TYPE.PhysicDefDebuff:
			CreateDefenceBuff( out pParam, eBuffType, -V1, (int)V2, true, false, EffData );
			break;
		case eBUFF_TYPE.MagicDefBuff:
			CreateDefenceBuff( out pParam, eBuffType, V1, (int)V2, false, false, EffData );
			break;
		case eBUFF_TYPE.MagicDefDebuff:
			CreateDefenceBuff( out pParam, eBuffType, -V1, (int)V2, false, false, EffData );
			break;
		case eBUFF_TYPE.PhysicDamageReduce:
			// Damage reduce and damage addition differ only by sign, so addition is stored as a
			// negative reduction rate.
			CreateDefenceBuff( out pParam, eBuffType, V1, (int)V2, true, true, EffData );
			break;
		case eBUFF_TYPE.PhysicDamageAddtion:
			CreateDefenceBuff( out pParam, eBuffType, -V1, (int)V2, true, true, EffData );
			break;
		case eBUFF_TYPE.MagicDamageReduce:
			CreateDefenceBuff( out pParam, eBuffType, V1, (int)V2, false, true, EffData );
			break;
		case eBUFF_TYPE.MagicDamageAddtion:
			CreateDefenceBuff( out pParam, eBuffType, -V1, (int)V2, false, true, EffData );
			break;

		case eBUFF_TYPE.PhysicCriticalBuff:
			// The critical change is divided by RATIO_MAX_FLOAT inside the builder, while hit and
			// dodge values below are stored as given.
			CreateCriticalBuff( out pParam, eBuffType, V1, (int)V2, true, EffData );
			break;
		case eBUFF_TYPE.PhysicCriticalDebuff:
			CreateCriticalBuff( out pParam, eBuffType, -V1, (int)V2, true, EffData );
			break;
		case eBUFF_TYPE.MagicCriticalBuff:
			CreateCriticalBuff( out pParam, eBuffType, V1, (int)V2, false, EffData );
			break;
		case eBUFF_TYPE.MagicCriticalDebuff:
			CreateCriticalBuff( out pParam, eBuffType, -V1, (int)V2, false, EffData );
			break;

		case eBUFF_TYPE.PhysicHitBuff:
			// HitRateSkillParam applies this value in OnStart and removes it with the opposite
			// sign once its turn count reaches the release value in OnTurnOver.
			CreateHitRateBuff( out pParam, eBuffType, V1, (int)V2, true, EffData );
			break;
		case eBUFF_TYPE.PhysicHitDebuff:
			CreateHitRateBuff( out pParam, eBuffType, -V1, (int)V2, true, EffData );
			break;
		case eBUFF_TYPE.MagicHitBuff:
			CreateHitRateBuff( out pParam, eBuffType, V1, (int)V2, false, EffData );
			break;
		case eBUFF_TYPE.MagicHitDebuff:
			CreateHitRateBuff( out pParam, eBuffType, -V1, (int)V2, false, EffData );
			break;

		case eBUFF_TYPE.PhysicDodgeBuff:
			// The sign and the physical/magic choice follow the same pattern as hit rate. The
			// dodge value is passed through unscaled.
			CreateDodgeBuff( out pParam, eBuffType, V1, (int)V2, true, EffData );
			break;
		case eBUFF_TYPE.PhysicDodgeDebuff:
			CreateDodgeBuff( out pParam, eBuffType, -V1, (int)V2, true, EffData );
			break;
		case eBUFF_TYPE.MagicDodgeBuff:
			CreateDodgeBuff( out pParam, eBuffType, V1, (int)V2, false, EffData );
			break;
		case eBUFF_TYPE.MagicDodgeDebuff:
			CreateDodgeBuff( out pParam, eBuffType, -V1, (int)V2, false, EffData );
			break;

		// These cases and the others with only a break leave pParam null, so the buff type yields
		// no parameter and Create skips it.
		case eBUFF_TYPE.Death:
			break;
		case eBUFF_TYPE.Silence:
            // V1 becomes the success rate and V2 the turn count, both truncated to int. While
            // SilenceSkillParam is held, its IsSkillUseable returns false, so
            // SkillParamUpdator.IsSkillUseable reports false for the owner.
            CreateSilenceSkillParam(out pParam, eBuffType, (int)V1, (int)V2, EffData);
			break;
		case eBUFF_TYPE.Stun:
			break;
		case eBUFF_TYPE.Sleep:
			break;
		case eBUFF_TYPE.Stone:
			break;
		case eBUFF_TYPE.Freeze:
            // Freeze and Burn use all three values: V1 is the success rate (int), V2 the damage as
            // a float, and V3 the turn count (int).
            CreateFreezeSkillParam(out pParam, eBuffType, (int)V1, V2, (int)V3, EffData);
			break;
		case eBUFF_TYPE.Posion:
			break;
        case eBUFF_TYPE.Burn:
            CreateBurnSkillParam(out pParam, eBuffType, (int)V1, V2, (int)V3, EffData);
            break;
		case eBUFF_TYPE.SpeedCostUp:
			break;
		case eBUFF_TYPE.SpeedCostDown:
			break;
		case eBUFF_TYPE.RemoveBuff:
			break;
		case eBUFF_TYPE.RemoveDebuff:
			break;
		case eBUFF_TYPE.RemoveAllBuff:
			break;
		case eBUFF_TYPE.SelfRevive:
			break;
		case eBUFF_TYPE.RandomBuffActive:
			break;
		case eBUFF_TYPE.PhysicReflect:    // 물리 데미지 반사
			break;
		case eBUFF_TYPE.MagicReflect:     // 마법 데미지 반사
			break;
		}

        // The attacker and skill type are set here once for every builder. AttackerAI is null when
        // the call came from an item option or a turn buff.
        if (pParam != null)
        {
            pParam._AttackerAI = AttackerAI;
            pParam._eAttType = eSkillType;
        }

        return pParam;
	}

    //----------------------------------------------------------------------------
	/// <summary>
	/// 공격력 증감 스킬 파라미터 생성
	/// </summary>
	private		static	void	CreateAttackUpParam( out BaseSkillParam retParam, eBUFF_TYPE eBuffType, float BuffRate, int TurnCnt, bool IsPhysic, XMLBuffTypeEffectListDataSetEntity EffData )
	{
		AttackUpSkillParam	pParam = new AttackUpSkillParam( eBuffType );
		retParam = pParam;

		// The table value is divided by RATIO_MAX_FLOAT, so a value equal to that constant gives a
		// rate of 1.0 and half of it gives 0.5.
		pParam._BuffRate	= BuffRate / FighterStatusData.RATIO_MAX_FLOAT;	// 버프율
		pParam._TurnCount	= TurnCnt;			// 지속 턴
		pParam._IsPhysic	= IsPhysic;			// 물리 여부

		// When no effect data row exists, the effect, sound and icon stay null and the duration
		// stays 0.
		if ( EffData != null )
		{
            pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
            pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
            pParam._Sound = EffData.Str_EffectSound;                                // 사운드
            pParam._UIBuffIconName = EffData.Str_BuffIconSprite;          // UI버프 아이콘
		}
	}

    //----------------------------------------------------------------------------
	// HP 변동 스킬
	private static	void	CreateHPGenSkillParam( out BaseSkillParam retParam, eBUFF_TYPE eBuffType, float HpAdd, int TurnCount, XMLBuffTypeEffectListDataSetEntity EffData )
	{
		HPGenSkillParam		pParam = new HPGenSkillParam( eBuffType );
		retParam = pParam;

		// The amount is stored as given, with no ratio scaling. Its sign comes from CreateParam.
		pParam._HpAdd			= HpAdd;
		pParam._TurnCount		= TurnCount;

		if ( EffData != null )
		{
            pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
            pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
            pParam._Sound = EffData.Str_EffectSound;                                // 사운드
            pParam._UIBuffIconName = EffData.Str_BuffIconSprite;          // UI버프 아이콘
		}
	}

    //----------------------------------------------------------------------------
	// AP 변동 스킬
	private static	void	CreateAPGenSkillParam( out BaseSkillParam retParam, eBUFF_TYPE eBuffType, float ApAdd, int TurnCount, XMLBuffTypeEffectListDataSetEntity EffData )
	{
		APGenSkillParam		pParam = new APGenSkillParam( eBuffType );
		retParam = pParam;

		pParam._ApAdd			= ApAdd;
		pParam._TurnCount		= TurnCount;

		if ( EffData != null )
		{
            pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
            pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
            pParam._Sound = EffData.Str_EffectSound;                                // 사운드
            pParam._UIBuffIconName = EffData.Str_BuffIconSprite;          // UI버프 아이콘
		}
	}

    //----------------------------------------------------------------------------
	/// <summary>
	/// AP 흡수 스킬
	/// </summary>
	private static	void	CreateAPStealSkillParam( out BaseSkillParam retParam, eBUFF_TYPE eBuffType, float StealAP, XMLBuffTypeEffectListDataSetEntity EffData )
	{
		APStealSkillParam		pParam = new APStealSkillParam( eBuffType );
		retParam = pParam;

		// Only the steal amount is stored. The turn count keeps the class's own default.
		pParam._APStealValue			= StealAP;

		if ( EffData != null )
		{
            pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
            pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
            pParam._Sound = EffData.Str_EffectSound;                                // 사운드
		}
	}

    //----------------------------------------------------------------------------
	/// <summary>
	/// SpeedGen 스킬 매개변수 생성
	/// </summary>
    private static void CreateSpeedGenSkilParam(out BaseSkillParam retParam, eBUFF_TYPE eBuffType, float SpeedVal, int TurnCount, XMLBuffTypeEffectListDataSetEntity EffData)
    {
        SpeedGenSkillParam pParam = new SpeedGenSkillParam(eBuffType);
        retParam = pParam;

        // The signed amount is passed unchanged to AI.SetSpeedRecover each time SpeedGenSkillParam
        // applies it.
        pParam._SpeedAdd = SpeedVal;
        pParam._TurnCount = TurnCount;

        if (EffData != null)
        {
            pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
            pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
            pParam._Sound = EffData.Str_EffectSound;                                // 사운드
            pParam._UIBuffIconName = EffData.Str_BuffIconSprite;          // UI버프 아이콘
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 방어력 증감 스킬 파라미터 생성
    /// </summary>
    private	static	void CreateDefenceBuff(out BaseSkillParam retParam, eBUFF_TYPE eBuffType, float DefVal,
                                           int TurnCnt, bool IsPhysic, bool IsDamageReduce, XMLBuffTypeEffectListDataSetEntity EffData)
    {
        DefenceBuffSkillParam pParam = new DefenceBuffSkillParam(eBuffType);
        retParam = pParam;

        pParam._IsPhysic = IsPhysic;                         // 물리 여부
        pParam._TurnCount = TurnCnt;                           // 지속 턴

        // Only one of the two rates is written. The other keeps its field default in
        // DefenceBuffSkillParam.
        if (IsDamageReduce)
        {
            pParam._ReduceRate = DefVal / FighterStatusData.RATIO_MAX_FLOAT; // 피데미지 경감률
        }
        else
        {
            pParam._DefRate = DefVal / FighterStatusData.RATIO_MAX_FLOAT;    // 방어력 버프율
        }

        // Effect
        if (EffData != null)
        {
            pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
            pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
            pParam._Sound = EffData.Str_EffectSound;                                // 사운드
            pParam._UIBuffIconName = EffData.Str_BuffIconSprite;          // UI버프 아이콘
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 치명타 증감 스킬 파라미터 생성
    /// </summary>
    private static void CreateCriticalBuff(out BaseSkillParam retParam, eBUFF_TYPE eBuffType, float CriticalAddRate, int TurnCount, bool IsPhysic, XMLBuffTypeEffectListDataSetEntity EffData)
    {
        CriticalSkillParam pParam = new CriticalSkillParam(eBuffType);
        retParam = pParam;

        pParam._IsPhysic = IsPhysic;       // 물리 여부
        pParam._TurnCount = TurnCount; 		// 지속 턴
        // The same ratio scaling as the attack rate applies here.
        pParam._CriticalAdd = CriticalAddRate / FighterStatusData.RATIO_MAX_FLOAT; // 치명타 증가율

		if ( EffData != null )
		{
            pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
            pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
            pParam._Sound = EffData.Str_EffectSound;                                // 사운드
            pParam._UIBuffIconName = EffData.Str_BuffIconSprite;          // UI버프 아이콘
		}
    }

    //----------------------------------------------------------------------------
	/// <summary>
	/// 명중 증감 스킬 파라미터 생성
	/// </summary>
	private static	void	CreateHitRateBuff( out BaseSkillParam retParam, eBUFF_TYPE eBuffType, float HitRateAdd, int TurnCount, bool IsPhysic, XMLBuffTypeEffectListDataSetEntity EffData )
	{
		HitRateSkillParam pParam = new	HitRateSkillParam( eBuffType );
		retParam = pParam;

		pParam._IsPhysic     = IsPhysic;           // 물리 여부
		pParam._TurnCount    = TurnCount;             // 지속 턴
		// Unlike the critical and defence rates, the hit rate is not divided by RATIO_MAX_FLOAT.
		// HitRateSkillParam passes it directly to ApplyHitRatePhysicBuff or ApplyHitRateMagicBuff.
		pParam._HitRateAdd   = HitRateAdd;      // 명중률 증가값

       if (EffData != null)
       {
           pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
           pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
           pParam._Sound = EffData.Str_EffectSound;                                // 사운드
           pParam._UIBuffIconName = EffData.Str_BuffIconSprite;          // UI버프 아이콘
        }
	}

    //----------------------------------------------------------------------------
	/// <summary>
	/// 회피 증감 스킬 파라미터 생성
	/// </summary>
	private static	void	CreateDodgeBuff( out BaseSkillParam retParam, eBUFF_TYPE eBuffType, float DodgeRateAdd, int TurnCount, bool IsPhysic, XMLBuffTypeEffectListDataSetEntity EffData )
	{
		DodgeSkillParam pParam = new	DodgeSkillParam( eBuffType );
		retParam = pParam;

		pParam._IsPhysic		= IsPhysic;				// 물리 여부
		pParam._TurnCount		= TurnCount;			// 지속 턴
		// The dodge value is likewise stored without ratio scaling.
		pParam._DodgeRateAdd	= DodgeRateAdd;		// 회피율 증가값

        if (EffData != null)
        {
            pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
            pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
            pParam._Sound = EffData.Str_EffectSound;                                // 사운드
            pParam._UIBuffIconName = EffData.Str_BuffIconSprite;          // UI버프 아이콘
		}
    }

    //----------------------------------------------------------------------------
    private static void CreateSilenceSkillParam(out BaseSkillParam retParam, eBUFF_TYPE eBuffType, int SuccessRate, int TurnCount, XMLBuffTypeEffectListDataSetEntity EffData)
    {
        SilenceSkillParam pParam = new SilenceSkillParam(eBuffType);
        retParam = pParam;

        pParam._TurnCount = TurnCount;
        // SilenceSkillParam stores the success rate, but none of its shown methods read it.
        pParam._SuccessRate = SuccessRate;

        if (EffData != null)
        {
            pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
            pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
            pParam._Sound = EffData.Str_EffectSound;                                // 사운드
            pParam._UIBuffIconName = EffData.Str_BuffIconSprite;          // UI버프 아이콘
        }
    }


    //----------------------------------------------------------------------------
    /// <summary>
    /// 동결 스킬 파라미터 생성
    /// </summary>
    private static void CreateFreezeSkillParam(out BaseSkillParam retParam, eBUFF_TYPE eBuffType, int SuccessRate, float DamageVal, int TrunCount, XMLBuffTypeEffectListDataSetEntity EffData)
    {
        FreezeSkillParam pParam = new FreezeSkillParam(eBuffType);
        retParam = pParam;

        // This overwrites the turn count default with the value passed in, so the duration comes
        // from V3 of the buff slot.
        pParam._TurnCount = TrunCount;
        pParam._SuccessRate = SuccessRate;
        pParam._DamagePerTurn = DamageVal;

        if (EffData != null)
        {
            pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
            pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
            pParam._Sound = EffData.Str_EffectSound;                                // 사운드
            pParam._UIBuffIconName = EffData.Str_BuffIconSprite;          // UI버프 아이콘
        }
    }

    //----------------------------------------------------------------------------
    private static void CreateBurnSkillParam(out BaseSkillParam retParam, eBUFF_TYPE eBuffType, int SuccessRate, float DamageVal, int TrunCount, XMLBuffTypeEffectListDataSetEntity EffData)
    {
        BurnSkillParam pParam = new BurnSkillParam(eBuffType);
        retParam = pParam;

        pParam._TurnCount = TrunCount;
        pParam._SuccessRate = SuccessRate;
        // Burn stores its damage under _BurnDamage, where Freeze uses _DamagePerTurn. Both come
        // from V2.
        pParam._BurnDamage = DamageVal;

        if (EffData != null)
        {
            pParam._Effect = EffData.Str_Effect;                                   // 이펙트 이름
            pParam._EffectDuration = EffData.f_EffectDuration;                       // 이펙트 재생 시간
            pParam._Sound = EffData.Str_EffectSound;                                // 사운드
            pParam._UIBuffIconName = EffData.Str_BuffIconSprite;          // UI버프 아이콘
        }
    }


    //----------------------------------------------------------------------------
	/// <summary>
	/// BuffType으로 부터 eSKILL_TYPE 생성
	/// </summary>
	public static	eSKILL_TYPE	GetSkillTypeByBuffType( int iBuffTy )
	{
		// Only the two direct-attack buff types map to a skill type.
		if ( iBuffTy == (int)eBUFF_TYPE.PhysicAtt )
		{
			return eSKILL_TYPE.PhysicAttack;
		}
		else if ( iBuffTy == (int)eBUFF_TYPE.MagicAtt )
		{
			return eSKILL_TYPE.MagicAttack;
		}

		// Any other value, including None and Error, maps to Error.
		return eSKILL_TYPE.Error;
	}

    //----------------------------------------------------------------------------
    /// <summary>
    /// 물리/마법 데미지 계산
    /// </summary>
    private static float CalculateDamage(BaseAI Attacker, bool IsPhysic, XMLSkillListDataSetEntity SkillData)
    {
        // The physical flag picks which pair of attacker getters supplies the attack range.
        float fMaxAtk, fMinAtk;
		if ( IsPhysic )
		{
			fMaxAtk = Attacker.GetPhysicMaxAtk();
			fMinAtk = Attacker.GetPhysicMinAtk();
		}
		else
		{
			fMaxAtk = Attacker.GetMagicMaxAtk();
			fMinAtk = Attacker.GetMagicMinAtk();
		}

        // f_Val1_1 is the skill's attack multiplier in ratio units, so a value equal to
        // RATIO_MAX_FLOAT keeps the attacker's attack unchanged.
        float fAtkRate = SkillData.f_Val1_1 / FighterStatusData.RATIO_MAX_FLOAT;

        fMaxAtk *= fAtkRate;
        // f_Val1_2 is a flat bonus added to both ends after scaling. For example, min 100, max
        // 200, a rate of 1.0 and a bonus of 10 give a range of 110 to 210.
        fMaxAtk += SkillData.f_Val1_2;

        fMinAtk *= fAtkRate;
        fMinAtk += SkillData.f_Val1_2;

        // 랜덤
        float fRet = UnityEngine.Random.value * (fMaxAtk - fMinAtk);

        // UnityEngine.Random.value is between 0 and 1, so the product is NaN only when the range
        // is NaN, for example from infinite attack values. A flat damage of 1 is returned in that
        // case.
        if (float.IsNaN(fRet))
        {
            return 1.0f;
        }

        // Continuing the example, a random value of 0.5 gives 0.5 × 100 + 110 = 160. If max is
        // below min, the result still lies between the two.
        return fRet + fMinAtk;
	}

    //----------------------------------------------------------------------------
    /// <summary>
    /// 치명타 버프 및 데미지 계산
    /// </summary>
    private static	void	CalculateCritical( BaseAI Attacker, XMLSkillListDataSetEntity SkillData, ref AttackSkillParam refParam ) 
    {
        float	fCriRate;

		if ( refParam._IsPhysicAttack )
		{
			// The critical rate follows the same physical/magic choice as the damage.
			fCriRate = Attacker.GetPhysicCriticalRate();
		}
		else
		{
			fCriRate = Attacker.GetMagicCriticalRate();
		}

        // f_Val1_3 adds the skill's own critical bonus, in the same ratio units as the roll.
        fCriRate += SkillData.f_Val1_3;

        // The flag is cleared first so the effect selection in CreateAttackSkillParam always sees
        // a fresh result.
        refParam._IsCritical = false;

        // 치명타 랜덤
        int	iRand = UnityEngine.Random.Range( 0, FighterStatusData.RATIO_MAX_INT + 1 );

        // The roll succeeds when the combined rate is at least the draw, so any rate at or above
        // RATIO_MAX_INT always gives a critical.
        if ( fCriRate >= iRand )
        {
            refParam._IsCritical = true;
            // The base damage from CalculateDamage is multiplied by CRITICAL_DAMAGE_RATIO. This is
            // why CalculateDamage must run before this method.
            refParam._Damage = refParam._Damage * FighterStatusData.CRITICAL_DAMAGE_RATIO;
        }
	}
}
