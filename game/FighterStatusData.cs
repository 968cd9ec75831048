/*
 * Holds a fighter's numbers: experience, score values, current speed, HP, AP and cooldown, plus
 * arrays that keep a Base and a Curr value for each stat. Initialize copies Base values from the
 * fighter's stat template. ApplyFighterLevel then adds per-level growth, optionally scales by
 * stage balance, turns the five primary stats into attack, defense and speed bonuses, and finally
 * copies every Base into Curr and fills current HP, speed and cooldown. Initialize has to come
 * before ApplyFighterLevel, because the level step adds to and multiplies the template values.
 * ApplyPassiveSkill and ApplyItemOption leave these fields alone; they build skill parameters and
 * hand them to the AI.
 */
using UnityEngine;
using System.Collections.Generic;


public class FighterStatusData
{
    /// <summary>
    /// The same maximum ratio, 100, kept once as an int and once as a float.
    /// </summary>
    public static int   RATIO_MAX_INT   = 100;
    public static float RATIO_MAX_FLOAT = 100.0f;
    public static float CRITICAL_DAMAGE_RATIO   = 1.5f;     // 크리티컬 시 1.5배 데미지 들어감 

    /// <summary>
    /// Experience from the template, scaled by the stage balance f_Exp factor and truncated to an
    /// int.
    /// </summary>
    public int                     _Exp;
    public float                  _ScorePoint;          // 전투에서 점수에 영향을 주는 요인 몹을 잡으면 획득하는 점수
    public float                  _ScoreKillPoint;      // 듀얼 또는 에너미 사망 시 킬 카운트를 얻게 되는데 이 값에 영향을 주는 변수

    public float                   _CurSpeed   = 0.0f;   // 캐릭터가 현재 이동 속도
    
    public float                   _CurHP      = 0.0f;      // 캐릭터가 현재 가지고 있는 체력
    /////////////////////////////////////////////////////////
    public float                   _MaxAP      = 0.0f;      // 어빌리티 게이지 풀일 때 100, 최대값 100
    public float                   _CurAP      = 0.0f;      // 어빌리티 게이지
    /////////////////////////////////////////////////////////
    public int                     _CurAutoSkillCoolTurn = 0; 

    ///////////////////////////////////////////////
    /// 공통분모 스텟 배열은 종류별로 기본 스텟 최종 스텟 순으로 배열
    ///////////////////////////////////////////////
    public float[]                _Power = new float[(int)eSTAT.Max];
    /// <summary>
    /// Each array has eSTAT.Max, which is 2, slots. Index 0 (Base) is built by Initialize and
    /// ApplyFighterLevel, and index 1 (Curr) is copied from Base by SetFinalBaseStatusData.
    /// </summary>
    public float[]                _AGI   = new float[(int)eSTAT.Max];
    public float[]                _Health = new float[(int)eSTAT.Max];
    public float[]                _INT   = new float[(int)eSTAT.Max];
    public float[]                _MEN   = new float[(int)eSTAT.Max];
    public float[]                _Speed = new float[(int)eSTAT.Max];

    public float[]                _MaxHP = new float[(int)eSTAT.Max];
    public float[]                _Physic_Attack_Min = new float[(int)eSTAT.Max];
    public float[]                _Physic_Attack_Max = new float[(int)eSTAT.Max];
    public float[]                _Magic_Attack_Min = new float[(int)eSTAT.Max];      
    public float[]                _Magic_Attack_Max = new float[(int)eSTAT.Max];      
    public float[]                _Physic_Defense = new float[(int)eSTAT.Max];        
    public float[]                _PhysicCriticalRate = new float[(int)eSTAT.Max];    
    public float[]                _Magic_Defense = new float[(int)eSTAT.Max];         
    public float[]                _MagicCriticalRate = new float[(int)eSTAT.Max];     
    public float[]                _PhysicDodgeDrop = new float[(int)eSTAT.Max];       
    public float[]                _MagicDodgeDrop = new float[(int)eSTAT.Max];        
    public float[]                _PhysicDamageDrop = new float[(int)eSTAT.Max];
    public float[]                _MagicDamageDrop = new float[(int)eSTAT.Max];
    public float[]                _PhysicHit = new float[(int)eSTAT.Max];
    public float[]                _MagicHit = new float[(int)eSTAT.Max];
    /// <summary>
    /// The cooldown is kept in whole turns, and the template value is stored as an int.
    /// </summary>
    public int[]                  _AutoSkillCoolTurn = new int[(int)eSTAT.Max];

    /// <summary>
    /// Max is the array length, not a slot. Base is 0 and Curr is 1.
    /// </summary>
    public enum eSTAT
    {
        Base              = 0,
        Curr              = 1,
        Max               = 2,
    };

    /// <summary>
    /// Each _Curr property reads slot 1 only, so it returns 0 on a new object until
    /// SetFinalBaseStatusData has run.
    /// </summary>
    public float                 _Power_Curr               { get { return _Power[(int)eSTAT.Curr]; } }
    public float                 _AGI_Curr                 { get { return _AGI[(int)eSTAT.Curr]; } }
    public float                 _Health_Curr              { get { return _Health[(int)eSTAT.Curr]; } }
    public float                 _INT_Curr                 { get { return _INT[(int)eSTAT.Curr]; } }
    public float                 _MEN_Curr                 { get { return _MEN[(int)eSTAT.Curr]; } }
    public float                 _Speed_Curr               { get { return _Speed[(int)eSTAT.Curr]; } }
    public float                 _MaxHP_Curr               { get { return _MaxHP[(int)eSTAT.Curr]; } }
    public float                 _Physic_Attack_Min_Curr   { get { return _Physic_Attack_Min[(int)eSTAT.Curr]; } }
    public float                 _Physic_Attack_Max_Curr   { get { return _Physic_Attack_Max[(int)eSTAT.Curr]; } }
    public float                 _Magic_Attack_Min_Curr    { get { return _Magic_Attack_Min[(int)eSTAT.Curr]; } }
    public float                 _Magic_Attack_Max_Curr    { get { return _Magic_Attack_Max[(int)eSTAT.Curr]; } }
    public float                 _Physic_Defense_Curr      { get { return _Physic_Defense[(int)eSTAT.Curr]; } }
    public float                 _PhysicCriticalRate_Curr  { get { return _PhysicCriticalRate[(int)eSTAT.Curr]; } }
    public float                 _Magic_Defense_Curr       { get { return _Magic_Defense[(int)eSTAT.Curr]; } }
    public float                 _MagicCriticalRate_Curr   { get { return _MagicCriticalRate[(int)eSTAT.Curr]; } }
    public float                 _PhysicDodgeDrop_Curr     { get { return _PhysicDodgeDrop[(int)eSTAT.Curr]; } }
    public float                 _MagicDodgeDrop_Curr      { get { return _MagicDodgeDrop[(int)eSTAT.Curr]; } }
    public float                 _PhysicDamageDrop_Curr    { get { return _PhysicDamageDrop[(int)eSTAT.Curr]; } }
    public float                 _MagicDamageDrop_Curr     { get { return _MagicDamageDrop[(int)eSTAT.Curr]; } }
    public float                 _PhysicHit_Curr           { get { return _PhysicHit[(int)eSTAT.Curr]; } }
    public float                 _MagicHit_Curr            { get { return _MagicHit[(int)eSTAT.Curr]; } }
    public int                   _AutoSkillCoolTurn_Curr   { get { return _AutoSkillCoolTurn[(int)eSTAT.Curr]; } }

    /// <summary>
    /// Only the Base slots are written here, along with _Exp, the two score values and _MaxAP. The
    /// Curr slots and _CurHP stay at their previous values until ApplyFighterLevel runs.
    /// </summary>
    public void Initialize(XMLFighterStatListDataSetEntity Tmpl)
    {
        _Exp        = Tmpl.i_Exp;
        _ScorePoint = Tmpl.f_ScorePoint;
        _ScoreKillPoint = Tmpl.f_ScoreKillPoint;

        _Power  [(int)eSTAT.Base] = Tmpl.f_Power;
        _AGI    [(int)eSTAT.Base] = Tmpl.f_Agility;
        _Health [(int)eSTAT.Base] = Tmpl.f_Health;
        _INT    [(int)eSTAT.Base] = Tmpl.f_Intelligence;
        _MEN    [(int)eSTAT.Base] = Tmpl.f_Mental;
        _Speed  [(int)eSTAT.Base] = Tmpl.f_Speed;

        _MaxHP              [(int)eSTAT.Base] = Tmpl.f_HP;
        // _MaxAP has no Base/Curr pair, and neither the level step nor the balance step changes
        // it.
        _MaxAP                                        = Tmpl.f_AP;
        _Physic_Attack_Min  [(int)eSTAT.Base] = Tmpl.f_Physic_Attack_Min;
        _Physic_Attack_Max  [(int)eSTAT.Base] = Tmpl.f_Physic_Attack_Max;
        _Magic_Attack_Min   [(int)eSTAT.Base] = Tmpl.f_Magic_Attack_Min;
        _Magic_Attack_Max   [(int)eSTAT.Base] = Tmpl.f_Magic_Attack_Max;
        _Physic_Defense     [(int)eSTAT.Base] = Tmpl.f_Physic_Defense;
        _PhysicCriticalRate [(int)eSTAT.Base] = Tmpl.f_PhysicCriticalRate;
        _Magic_Defense      [(int)eSTAT.Base] = Tmpl.f_Magic_Defense;
        _MagicCriticalRate  [(int)eSTAT.Base] = Tmpl.f_MagicCriticalRate;
        _PhysicDodgeDrop    [(int)eSTAT.Base] = Tmpl.f_PhysicDodgeDrop;
        _MagicDodgeDrop     [(int)eSTAT.Base] = Tmpl.f_MagicDodgeDrop;
        _PhysicDamageDrop   [(int)eSTAT.Base] = Tmpl.f_PhysicDamageDrop;
        _MagicDamageDrop    [(int)eSTAT.Base] = Tmpl.f_MagicDamageDrop;
        _PhysicHit          [(int)eSTAT.Base] = Tmpl.f_PhysicHit;
        _MagicHit           [(int)eSTAT.Base] = Tmpl.f_MagicHit;
        _AutoSkillCoolTurn  [(int)eSTAT.Base] = Tmpl.by_AutoCoolTurn;
    }

    // 1. 경험치로 인한 레벨에 따른 스텟 적용
    public void ApplyFighterLevel(int FighterID, int Level, eGRADE eGrade, XMLStageBalanceListDataSetEntity BalanceData)
    {
        // 레벨에 따른 수치 적용 결과 계산
        float fLvCal = (float)Level - 1.0f;

        // The growth row is looked up by fighter id and by grade as an int.
        XMLFighterLevelupListDataSetEntity LevelData = cXMLUtil.GetXMLLevelupData(FighterID, (int)eGrade);

        // Only Power, AGI, Health, INT, MEN and MaxHP grow with level. Attack, defense and speed
        // change later through ApplyFirstStatus.
        _Power           [(int)eSTAT.Base] += LevelData.f_Power * fLvCal;
        _AGI             [(int)eSTAT.Base] += LevelData.f_Agility * fLvCal;
        _Health          [(int)eSTAT.Base] += LevelData.f_Health * fLvCal;
        _INT             [(int)eSTAT.Base] += LevelData.f_Intelligence * fLvCal;
        _MEN             [(int)eSTAT.Base] += LevelData.f_Mental  * fLvCal;
        _MaxHP           [(int)eSTAT.Base] += LevelData.f_HP * fLvCal;
        
        // 밸런스 조정값 적용
        if( null != BalanceData )
        {
            // Balance runs after level growth, so its factors scale the grown values. It also runs
            // before ApplyFirstStatus, so scaled Health feeds the defense bonus, while the attack
            // and defense bonuses added afterwards are not scaled.
            SetBalanceData(BalanceData);
        }

        // The Curr copy must come last so that it includes the bonuses. Every step here adds to or
        // multiplies Base, so calling ApplyFighterLevel a second time would apply growth, balance
        // and bonuses again.
        ApplyFirstStatus();
        SetFinalBaseStatusData();
    }

    // 2. 각 스텟 결과들을 이용해서 데미지, 체력 등을 적용
    public void ApplyPassiveSkill(BaseAI AI, XMLSkillListDataSetEntity PassiveData)
    {
        // The factory builds the list from the AI and the passive skill data. Each entry is handed
        // to the AI with the same false flag that item options use.
        List<BaseSkillParam> PassiveSkillList = SkillParamCreateFactory.Create(AI, PassiveData);

        foreach (BaseSkillParam SkillParam in PassiveSkillList)
        {
            AI.AddSkillParameter(SkillParam, false);
        }
    }

    public void ApplyItemOption(BaseAI AI, List<int> vecItem)
    {
        // Ids arrive in slot order; a -1 marks an empty slot and is skipped.
        foreach(int iItemID in vecItem)
        {
            if( -1 == iItemID )
            {
                continue;   // 장비하지 않은 아이템
            }

            // Each item defines six option slots, and each slot gives a skill type, a buff type
            // and three values. When the factory returns null for a slot, nothing is added.
            XMLItemListDataSetEntity ItemData = cXMLUtil.GetXMLItemData(iItemID);
            BaseSkillParam SkillParam;
    
            SkillParam = SkillParamCreateFactory.CreateByItemOption((eSKILL_TYPE)ItemData.i_OptSkillTy1, (eBUFF_TYPE)ItemData.i_OptBuffTy1, ItemData.f_OptVal1_1, ItemData.f_OptVal1_2, ItemData.f_OptVal1_3);
            if( null != SkillParam )
                AI.AddSkillParameter(SkillParam , false);

            SkillParam = SkillParamCreateFactory.CreateByItemOption((eSKILL_TYPE)ItemData.i_OptSkillTy2, (eBUFF_TYPE)ItemData.i_OptBuffTy2, ItemData.f_OptVal2_1, ItemData.f_OptVal2_2, ItemData.f_OptVal2_3);
            if (null != SkillParam)
                AI.AddSkillParameter(SkillParam, false);

            SkillParam = SkillParamCreateFactory.CreateByItemOption((eSKILL_TYPE)ItemData.i_OptSkillTy3, (eBUFF_TYPE)ItemData.i_OptBuffTy3, ItemData.f_OptVal3_1, ItemData.f_OptVal3_2, ItemData.f_OptVal3_3);
            if (null != SkillParam)
                AI.AddSkillParameter(SkillParam, false);

            SkillParam = SkillParamCreateFactory.CreateByItemOption((eSKILL_TYPE)ItemData.i_OptSkillTy4, (eBUFF_TYPE)ItemData.i_OptBuffTy4, ItemData.f_OptVal4_1, ItemData.f_OptVal4_2, ItemData.f_OptVal4_3);
            if (null != SkillParam)
                AI.AddSkillParameter(SkillParam, false);

            SkillParam = SkillParamCreateFactory.CreateByItemOption((eSKILL_TYPE)ItemData.i_OptSkillTy5, (eBUFF_TYPE)ItemData.i_OptBuffTy5, ItemData.f_OptVal5_1, ItemData.f_OptVal5_2, ItemData.f_OptVal5_3);
            if (null != SkillParam)
                AI.AddSkillParameter(SkillParam, false);

            SkillParam = SkillParamCreateFactory.CreateByItemOption((eSKILL_TYPE)ItemData.i_OptSkillTy6, (eBUFF_TYPE)ItemData.i_OptBuffTy6, ItemData.f_OptVal6_1, ItemData.f_OptVal6_2, ItemData.f_OptVal6_3);
            if (null != SkillParam)
                AI.AddSkillParameter(SkillParam, false);
        }
    }
  
    // 3. 스테이지에 대한 밸런스 적용
    private void SetBalanceData(XMLStageBalanceListDataSetEntity BalanceData)
    {
        // The one f_Exp factor scales experience and both score values. The int cast truncates: 15
        // × 1.5 = 22.5 becomes 22.
        _Exp = (int)(_Exp * BalanceData.f_Exp);
        _ScorePoint *= BalanceData.f_Exp;
        _ScoreKillPoint *= BalanceData.f_Exp;
        _CurSpeed *= BalanceData.f_Speed;

        // Each listed Base value is multiplied by its own factor, so 1 leaves it unchanged and 0
        // sets it to zero. Power, AGI, INT, MEN, Speed and the auto-skill cooldown are not scaled
        // here.
        _Health                                 [(int)eSTAT.Base] *= BalanceData.f_Health;
        _MaxHP                               [(int)eSTAT.Base] *= BalanceData.f_HP;
        _Physic_Attack_Min      [(int)eSTAT.Base] *= BalanceData.f_Physic_Attack_Min;
        _Physic_Attack_Max      [(int)eSTAT.Base] *= BalanceData.f_Physic_Attack_Max;
        _Magic_Attack_Min         [(int)eSTAT.Base] *= BalanceData.f_Magic_Attack_Min;
        _Magic_Attack_Max        [(int)eSTAT.Base] *= BalanceData.f_Magic_Attack_Max;
        _Physic_Defense            [(int)eSTAT.Base] *= BalanceData.f_Physic_Defense;
        _PhysicCriticalRate  [(int)eSTAT.Base] *= BalanceData.f_PhysicCriticalRate;
        _Magic_Defense             [(int)eSTAT.Base] *= BalanceData.f_Magic_Defense;
        _MagicCriticalRate    [(int)eSTAT.Base] *= BalanceData.f_MagicCriticalRate;
        _PhysicDodgeDrop      [(int)eSTAT.Base] *= BalanceData.f_PhysicDodgeDrop;
        _MagicDodgeDrop         [(int)eSTAT.Base] *= BalanceData.f_MagicDodgeDrop;
        _PhysicDamageDrop    [(int)eSTAT.Base] *= BalanceData.f_PhysicDamageDrop;
        _MagicDamageDrop       [(int)eSTAT.Base] *= BalanceData.f_MagicDamageDrop;
        _PhysicHit                      [(int)eSTAT.Base] *= BalanceData.f_PhysicHit;
        _MagicHit                       [(int)eSTAT.Base] *= BalanceData.f_MagicHit;
    }

    ////////// 현재 값들 세팅 (마지막 스텟 광택 작업)
    private void SetFinalBaseStatusData()
    {
        // Curr is overwritten in full from Base, so any change made to a Curr slot before this
        // call is lost.
        _Power           [(int)eSTAT.Curr]   = _Power[(int)eSTAT.Base];
        _AGI                [(int)eSTAT.Curr]   = _AGI[(int)eSTAT.Base];
        _Health           [(int)eSTAT.Curr]   = _Health[(int)eSTAT.Base];
        _INT               [(int)eSTAT.Curr]   = _INT[(int)eSTAT.Base];
        _MEN               [(int)eSTAT.Curr]   = _MEN[(int)eSTAT.Base];
        _Speed            [(int)eSTAT.Curr]   = _Speed[(int)eSTAT.Base];

        // Current speed starts equal to the final speed.
        _CurSpeed = _Speed[(int)eSTAT.Curr];

        _MaxHP                         [(int)eSTAT.Curr] = _MaxHP[(int)eSTAT.Base];
        // This reads the Curr slot set on the line above, so the two lines must stay in this
        // order. The fighter starts with full HP.
        _CurHP                                                       = _MaxHP_Curr;
        _Physic_Attack_Min  [(int)eSTAT.Curr] = _Physic_Attack_Min[(int)eSTAT.Base];
        _Physic_Attack_Max  [(int)eSTAT.Curr] = _Physic_Attack_Max[(int)eSTAT.Base];
        _Magic_Attack_Min     [(int)eSTAT.Curr] = _Magic_Attack_Min[(int)eSTAT.Base];
        _Magic_Attack_Max    [(int)eSTAT.Curr] = _Magic_Attack_Max[(int)eSTAT.Base];
        _Physic_Defense        [(int)eSTAT.Curr] = _Physic_Defense[(int)eSTAT.Base];
        _PhysicCriticalRate  [(int)eSTAT.Curr] = _PhysicCriticalRate[(int)eSTAT.Base];
        _Magic_Defense         [(int)eSTAT.Curr] = _Magic_Defense[(int)eSTAT.Base];
        _MagicCriticalRate  [(int)eSTAT.Curr] = _MagicCriticalRate[(int)eSTAT.Base];
        _PhysicDodgeDrop   [(int)eSTAT.Curr] = _PhysicDodgeDrop[(int)eSTAT.Base];
        _MagicDodgeDrop     [(int)eSTAT.Curr] = _MagicDodgeDrop[(int)eSTAT.Base];
        _PhysicDamageDrop[(int)eSTAT.Curr] = _PhysicDamageDrop[(int)eSTAT.Base];
        _MagicDamageDrop   [(int)eSTAT.Curr] = _MagicDamageDrop[(int)eSTAT.Base];
        _PhysicHit                  [(int)eSTAT.Curr] = _PhysicHit[(int)eSTAT.Base];
        _MagicHit                   [(int)eSTAT.Curr] = _MagicHit[(int)eSTAT.Base];
        _AutoSkillCoolTurn     [(int)eSTAT.Curr] = _AutoSkillCoolTurn[(int)eSTAT.Base];
        // As with HP, this depends on the Curr cooldown having just been copied, so the fighter
        // starts with the full cooldown count.
        _CurAutoSkillCoolTurn                            = _AutoSkillCoolTurn_Curr;
    }

    // 1-2.레벨에 따른 스텟 적용 상세 (고정된 스텟이 필요하므로 1-1 단계에서만 사용)
    private void ApplyFirstStatus()
    {
        // Each primary stat goes through its own cGameHelper formula, computed from Base values
        // that already include growth and balance.
        float PowerVal = cGameHelper.PowerFormula(_Power[(int)eSTAT.Base]);
        float AGIVal = cGameHelper.AGIFormula(_AGI[(int)eSTAT.Base]);
        float HealthVal = cGameHelper.HealthFormula(_Health[(int)eSTAT.Base]);
        float INTVal = cGameHelper.INTFormula(_INT[(int)eSTAT.Base]);
        float MENVal = cGameHelper.MENFormula(_MEN[(int)eSTAT.Base]);

        // The argument order maps Power to physical attack, INT to magic attack, Health to
        // physical defense, MEN to magic defense and AGI to speed.
        ApplyFirstStatus(PowerVal, INTVal, HealthVal, MENVal, AGIVal);
    }

    

    private void ApplyFirstStatus(float AttVal, float MAttVal, float DefVal, float MDefVal, float SpeedVal)
    {
        // The same bonus goes to min and max, so the spread stays the same. Example: min 10 and
        // max 14 with a bonus of 3 become 13 and 17.
        _Physic_Attack_Min      [(int)eSTAT.Base] += AttVal;
        _Physic_Attack_Max      [(int)eSTAT.Base] += AttVal;
        _Magic_Attack_Max   [(int)eSTAT.Base] += MAttVal;
        _Magic_Attack_Min   [(int)eSTAT.Base] += MAttVal;
        _Physic_Defense         [(int)eSTAT.Base] += DefVal;
        _Magic_Defense      [(int)eSTAT.Base] += MDefVal;
        _Speed                  [(int)eSTAT.Base] += SpeedVal;
    }
}
