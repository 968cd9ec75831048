/*
 * Runs one fighter in a turn-based battle. Initialize loads the fighter's stat, prefab, director,
 * effect and skill tables by fighter ID, builds its status data, and registers it with the game
 * UI. The turn entry points (TryAutoSkillUseState, TryAttackUseState, SetActiveSkillUseState) ask
 * the battle delegate to start an attack, spend speed, pick targets and enter a Readying state.
 * Per-frame state updates then walk Readying, the hitting phase, Ending and back to Idle, with one
 * damage event per interval. Incoming damage, reflect, heal, AP and speed changes all edit the
 * shared _StatData, refresh the UI and check for death. Initialize must run before any other
 * member, since nearly every method reads fields it sets.
 */
using System.Collections.Generic;
using UnityEngine;

public class FighterAI : BaseAI
{
    /// <summary>
    /// Live stats for this battle. GetFighterStatus hands out this same object, so callers that
    /// change it change the fighter.
    /// </summary>
    public FighterStatusData _StatData;
    public XMLFighterStatListDataSetEntity _Templete;
    public XMLFighterPrefabListDataSetEntity _PrefabTemplete;
    public XMLFighterEffectListDataSetEntity _EffectTemplete;
    public XMLFighterGameDirectorListDataSetEntity _DirectorData;
    protected XMLSkillListDataSetEntity _NormalAttackData;
    /// <summary>
    /// Null when the fighter has no auto skill; TryAutoSkillUseState checks for that before using
    /// it.
    /// </summary>
    protected XMLSkillListDataSetEntity _AutoSkillData;
    protected XMLSkillListDataSetEntity _ActiveSkillData;
    protected XMLSkillListDataSetEntity _PassiveSkillData;
    protected eGRADE _Grade;
    /// <summary>
    /// Holds the list passed in at Initialize, not a copy. ApplyPassiveSkillAndItemOption reads its
    /// Count, so it must not be null by then.
    /// </summary>
    protected List<int> _vecItemEquip;
    private FighterAnimationUpdator _AniUpdator;
    private ProjectileUpdator _ProjectileUpdator;
    /// <summary>
    /// The normal attack is always loaded at this level; only the three skills take their levels
    /// from the create parameters.
    /// </summary>
    private const int SKILL_START_LEVEL = 0;
    public int _EnchantLv;
    public int _Level;
    public int _Exp;
    public int _IndexInTeam;
    public eTEAM _eTeam;
    /// <summary>
    /// Set by SetActiveSkillUsed when AP reached the level-2 threshold; CalculateDamageTarget reads
    /// it to scale active-skill damage.
    /// </summary>
    private bool _isExActiveSkill;



    public FighterAI()
    {

    }

    public override void Release()
    {
        base.Release();
        _AniUpdator = null;
        _StatData = null;
        _DirectorData = null;
        _PrefabTemplete = null;
        _Templete = null;
        _ProjectileUpdator = null;
    }

    /// <summary>
    /// Order matters here: _Templete must be loaded before the four skill lookups read its skill
    /// IDs. Team, index, grade and level must be set before SetFighterUIDelegate passes them to the
    /// UI. That call also supplies _CardTrans, which the animation updater needs, and the animation
    /// updater must exist before the projectile updater is given it.
    /// </summary>
    public override void Initialize(AICreateParameter Param)
    {
        _pBattleDelegate = Param.pDelegate;
        _Templete = cXMLUtil.GetXMLFighterStatData(Param.FighterID);
        _PrefabTemplete = cXMLUtil.GetXMLFighterPrefabData(Param.FighterID);
        _DirectorData = cXMLUtil.GetXMLFighterDirectorData(Param.FighterID);
        _EffectTemplete = cXMLUtil.GetXMLFighterEffectData(Param.FighterID);
        _NormalAttackData = cXMLUtil.GetXMLSkillData(_Templete.by_NormalAttack_SkillID, SKILL_START_LEVEL);
        _AutoSkillData = cXMLUtil.GetXMLSkillData(_Templete.by_AutoSkillID, Param.AutoSkillLv);
        _ActiveSkillData = cXMLUtil.GetXMLSkillData(_Templete.by_ActiveSkillID, Param.ActiveSkillLv);
        _PassiveSkillData = cXMLUtil.GetXMLSkillData(_Templete.by_PassiveSkillID, Param.PassiveSkillLv);
        _Grade = Param.Grade;
        _eTeam = Param.eTeam;
        _IndexInTeam = Param.Index;
        _IndexInFighterList = Param.IndexInFighterList;
        _Level = Param.Level;
        _Exp = Param.Exp;

        _StatData = new FighterStatusData();
        _StatData.Initialize(_Templete);
        // Level and grade scaling runs after Initialize, so it builds on the template values just
        // copied in.
        _StatData.ApplyFighterLevel(Param.FighterID, Param.Level, Param.Grade, Param.pBalanceData);


        _vecItemEquip = Param.vecItemEquip;

        // AP starts empty, so an active skill is only possible after AP has been recovered during
        // the battle.
        _StatData._CurAP = 0.0f;


        SetFighterUIDelegate();

        _AniUpdator = new FighterAnimationUpdator();
        _AniUpdator.Initialize(_CardTrans, cXMLUtil.GetFighterCardAniData());
        _ProjectileUpdator = new ProjectileUpdator();
        _ProjectileUpdator.Initialize(this,_AniUpdator,_PrefabTemplete);
        _SkillParamUpdator = new SkillParamUpdator();
        _SkillParamUpdator.Initialize(this);

        _eStatus = eAI_STATUS.Idle;



    }


    /// <summary>
    /// Passive skill effects go in first and item options after. An empty item list skips the item
    /// step.
    /// </summary>
    public override void ApplyPassiveSkillAndItemOption()
    {
        _StatData.ApplyPassiveSkill(this,_PassiveSkillData);
        if (0 < _vecItemEquip.Count)
        {
            _StatData.ApplyItemOption(this,_vecItemEquip);
        }
    }

    public override eTEAM GetTeam()
    {
        return _eTeam;
    }

    public override int GetIndexInTeam()
    {
        return _IndexInTeam;
    }


    public override XMLSkillListDataSetEntity GetNormalAttackData()
    {
        return _NormalAttackData;
    }


    public override XMLSkillListDataSetEntity GetAutoSkillData()
    {
        return _AutoSkillData;
    }

    public override XMLSkillListDataSetEntity GetActiveSkillData()
    {
        return _ActiveSkillData;
    }
    public override XMLSkillListDataSetEntity GetPassiveSkillData()
    {
        return _PassiveSkillData;
    }

    public override Vector3 GetTargetDamagePosition()
    {
        return _SlotTrans.localPosition;
    }

    /// <summary>
    /// Negative HP is clamped to zero. The battle delegate gets the Dead animation's length, so it
    /// can wait for the death to finish playing.
    /// </summary>
    protected override void DeadCheck()
    {
        if (0.0f >= _StatData._CurHP)
        {
            _StatData._CurHP = 0.0f;
            _eStatus = eAI_STATUS.Dead;
            _pFighterUIDelegate.SetShowUIBars(false);
            _pBattleDelegate.AIDead(this, _AniUpdator.GetAnimationTimeLength(eFIGHTER_ANI_TYPE.Dead));
        }
    }

    public override bool IsBlackBGOpt()
    {
        return _DirectorData.b_Skill_BlackBG;
    }

    /// <summary>
    /// True only once the status is Dead and the Dead animation's end time is no longer in the
    /// future.
    /// </summary>
    public override bool IsDeadCompleted()
    {
        if (_eStatus != eAI_STATUS.Dead)
            return false;

        float timeend = 0.0f;
        _AniUpdator.GetAnimationEndTime(eFIGHTER_ANI_TYPE.Dead, out timeend);
        if (timeend <= Time.time)
            return true;

        return false;
    }

    /// <summary>
    /// Covers the ready, in-progress and ending states of all three attack kinds. SetDamage uses it
    /// so a hit does not pull the fighter out of an attack.
    /// </summary>
    public override bool IsAttackStatus()
    {
        if (_eStatus == eAI_STATUS.AttackReadying || _eStatus == eAI_STATUS.Attacking || _eStatus == eAI_STATUS.AttackEnding||
            _eStatus == eAI_STATUS.AutoSkillReadying || _eStatus == eAI_STATUS.AutoSkilling || _eStatus == eAI_STATUS.AutoSkillEnding ||
            _eStatus == eAI_STATUS.ActiveSkillReadying || _eStatus == eAI_STATUS.ActiveSkilling || _eStatus == eAI_STATUS.ActiveSkillEnding)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false without acting when there is no auto skill, while cooldown remains, or when
    /// the roll fails. A rate of 0 never fires, and a rate above RATIO_MAX_INT always fires,
    /// because dice runs from 0 to RATIO_MAX_INT inclusive.
    /// </summary>
    public override bool TryAutoSkillUseState()
    {
        if (null == _AutoSkillData)
        {
            return false;
        }

        // Each attempt spends one cooldown turn. With a cooldown of 2, the first two attempts fail
        // here and the third gets to roll.
        if (0 < _StatData._CurAutoSkillCoolTurn)
        {
            _StatData._CurAutoSkillCoolTurn--;
            return false;
        }
        int dice = UnityEngine.Random.Range(0, FighterStatusData.RATIO_MAX_INT + 1);
        if (dice >= _Templete.i_AutoActivateRate)
        {
            return false;
        }

        // Speed cost, cooldown reset and targeting happen only if the battle delegate accepts the
        // attack start.
        if (_pBattleDelegate.SetAttackStarted(this))
        {
            _StatData._CurSpeed -= _Templete.f_Autocost;
            _StatData._CurAutoSkillCoolTurn = _StatData._AutoSkillCoolTurn_Curr;
            ChangeState(eAI_STATUS.AutoSkillReadying);
            _vecCurrentAttackTarget = _pBattleDelegate.GetAIListByTargetType(this, (eSKILL_TARGET_TYPE)_AutoSkillData.i_Att_TargetTy1);
            _CurrentAccackTargetType = (eSKILL_TARGET_TYPE)_AutoSkillData.i_Att_TargetTy1;
            _pFighterUIDelegate.OnAttackStart();

        }
        // True here means the roll passed, whether or not the delegate let the attack start.
        return true;
    }

    /// <summary>
    /// The normal attack has no cooldown or roll. It calls no OnAttackStart, which matches
    /// UpdateAttackEnding calling no OnAttackEnd.
    /// </summary>
    public override bool TryAttackUseState()
    {
        if (_pBattleDelegate.SetAttackStarted(this))
        {
            _StatData._CurSpeed -= _Templete.f_Normalcost;
            ChangeState(eAI_STATUS.AttackReadying);
            _vecCurrentAttackTarget = _pBattleDelegate.GetAIListByTargetType(this, (eSKILL_TARGET_TYPE)_NormalAttackData.i_Att_TargetTy1);
            _CurrentAccackTargetType = (eSKILL_TARGET_TYPE)_NormalAttackData.i_Att_TargetTy1;
            return true;

        }
        return false;
    }

    /// <summary>
    /// Does nothing below the level-1 AP requirement. Otherwise it records whether the level-2
    /// threshold was also met and empties AP. If the thresholds were 50 and 100, AP of 100 sets the
    /// ex flag, while AP of 70 clears it.
    /// </summary>
    public override void SetActiveSkillUsed()
    {
        if(_StatData._CurAP < cGameHelper.GetActiveSkill1LevelAPRequire())
        {
            return;
        }

        if (cGameHelper.GetActiveSkill2LevelAPRequire() <= _StatData._CurAP)
        {
            _isExActiveSkill = true;
        }
        else
        {
            _isExActiveSkill = false;
        }

        _StatData._CurAP = 0.0f;
        // Adding zero still sends the emptied AP to the UI bar through OnUpdateAP.
        SetApRecover(0.0f);
    }


    /// <summary>
    /// Checks no AP itself. The ex flag used later in the attack comes from SetActiveSkillUsed.
    /// </summary>
    public override bool SetActiveSkillUseState()
    {
        if (_pBattleDelegate.SetAttackStarted(this))
        {
            ChangeState(eAI_STATUS.ActiveSkillReadying);
            _vecCurrentAttackTarget = _pBattleDelegate.GetAIListByTargetType(this, (eSKILL_TARGET_TYPE)_ActiveSkillData.i_Att_TargetTy1);
            _CurrentAccackTargetType = (eSKILL_TARGET_TYPE)_ActiveSkillData.i_Att_TargetTy1;
            _pFighterUIDelegate.OnAttackStart();
            _StatData._CurSpeed -= _Templete.f_Activelcost;

            if (_DirectorData.b_Skill_BlackBG)
            {
                // Each byte channel is divided by BYTE_MAX to get the 0 to 1 range that Color
                // uses. Alpha stays at white's value.
                Color tempColor = Color.white;
                tempColor.r = _DirectorData.by_BGColorR / (float)BYTE_MAX;
                tempColor.g = _DirectorData.by_BGColorG / (float)BYTE_MAX;
                tempColor.b = _DirectorData.by_BGColorB / (float)BYTE_MAX;

                GameManager.GetInst().BlackBackGround(this, _vecCurrentAttackTarget, tempColor);
            }

            // The cut-in is shown only for team A fighters.
            if (eTEAM.A == _eTeam)
            {
                UIManager.GetGameUI().SetPlayerActiveSkillStartCutIn(_IndexInTeam);
            }

			// The sound is played at the first camera's position, not at the fighter.
			SoundManager.s_Inst.PlayEffect (Camera.allCameras[0].transform.position,_PrefabTemplete.Str_SkillStartSound);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The slot object is toggled only when its state actually differs. Dead fighters keep their UI
    /// bars hidden even when bShow is true.
    /// </summary>
    public override void SetBlackBGShowSequence(bool bShow)
    {
        if (bShow != _SlotTrans.gameObject.activeInHierarchy)
        {
            _SlotTrans.gameObject.SetActive(bShow);
        }

        if (IsDead() == false)
        {
            _pFighterUIDelegate.SetShowUIBars(bShow);
        }
    }

    public override float GetCurSpeed()
    {
        return _StatData._CurSpeed;
    }
    public override float GetCurAP()
    {
        return _StatData._CurAP;
    }

    /// <summary>
    /// Spreads the fighter's score over its max HP. A score of 1000 on 500 max HP gives 2 points
    /// per point of damage.
    /// </summary>
    public override float GetScorePointOfOneDamage()
    {
        return _StatData._ScorePoint / _StatData._MaxHP_Curr;
    }

    public override int GetScoreKillPoint()
    {
        // The cast truncates any fractional kill score.
        return (int)_StatData._ScoreKillPoint;
    }

    public override float GetPhysicMaxAtk()
    {
        return _StatData._Physic_Attack_Max_Curr;
    }
    public override float GetPhysicMinAtk()
    {
        return _StatData._Physic_Attack_Min_Curr;
    }
    public override float GetMagicMaxAtk()
    {
        return _StatData._Magic_Attack_Max_Curr;
    }
    public override float GetMagicMinAtk()
    {
        return _StatData._Magic_Attack_Min_Curr;
    }
    public override float GetPhysicDamageDrop()
    {
        return _StatData._PhysicDamageDrop_Curr;
    }
    public override float GetMagicDamageDrop()
    {
        return _StatData._MagicDamageDrop_Curr;
    }
    public override float GetPhysicDodgeDrop()
    {
        return _StatData._PhysicDodgeDrop_Curr;
    }
    public override float GetMagicDodgeDrop()
    {
        return _StatData._MagicDodgeDrop_Curr;
    }
    public override float GetPhysicDef()
    {
        return _StatData._Physic_Defense_Curr;
    }
    public override float GetMagicDef()
    {
        return _StatData._Magic_Defense_Curr;
    }
    public override float GetPhysicCriticalRate()
    {
        return _StatData._PhysicCriticalRate_Curr;
    }
    public override float GetMagicCriticalRate()
    {
        return _StatData._MagicCriticalRate_Curr;
    }
    public override float GetPhysicHitRateAdd()
    {
        return _StatData._PhysicHit_Curr;
    }
    public override float GetMagicHitRateAdd()
    {
        return _StatData._MagicHit_Curr;
    }

    /// <summary>
    /// Always succeeds, and hands out the live stats object rather than a snapshot.
    /// </summary>
    public override bool GetFighterStatus(out FighterStatusData retFighterStat)
    {
        retFighterStat = _StatData;
        return true;
    }


    /// <summary>
    /// The HP loss, skill-param notice, effect and death check run only on a hit. The UI update,
    /// delegate notice and AP gain below run on a miss too, using the same Damage value.
    /// </summary>
    public override void SetDamage(BaseAI Attacker, bool isAvoid, bool isCritical, float Damage, string Effect, float EffectDuration)
    {
        // A fighter in any attack state keeps that state when hit; otherwise it switches to
        // Damaged.
        if (false == IsAttackStatus())
        {
            ChangeState(eAI_STATUS.Damaged);
        }


        if (false == isAvoid)
        {
            HpWatcher(-Damage);
            if (null != Attacker)
            {
                _SkillParamUpdator.OnDamaged(Attacker, Damage);
            }

            // The effect plays only when the name is neither empty nor the XML empty marker.
            if (false == string.IsNullOrEmpty(Effect) && false == cUtility.IsEmptyXMLString(Effect))
            {
                PlayEffect(Effect, EffectDuration);
            }

			SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _PrefabTemplete.Str_DamageSound);
			_pFighterUIDelegate.PlayDamaged();
            // Runs after the HP change, so this same hit can move the fighter to Dead.
            DeadCheck();
        }
        else
        {
            ChangeState(eAI_STATUS.Avoid);
        }

        bool isPlayerTeam = (eTEAM.A == _eTeam) ? true : false;
        _pFighterUIDelegate.OnUpdateHP(_StatData._CurHP, _StatData._MaxHP_Curr);
        UIManager.GetGameUI().PlayDamagedUI(isAvoid, isCritical, isPlayerTeam, Damage, _SlotTrans.localPosition);
        _pBattleDelegate.AIDamaged(Damage,this);
        // AP gain is based on this hit's damage relative to max HP, and SetApRecover ignores it if
        // the fighter just died.
        float ApAdd = cGameHelper.GetAPRecoverOnDamaged(Damage, _StatData._MaxHP_Curr);
        SetApRecover(ApAdd);

        // A killing blow gives the attacker AP and shows the gain on screen.
        if (IsDead() && null != Attacker)
        {
            Attacker.SetApRecover(cGameHelper.GetAPRecoverOnKill(), true);
        }
    }

    /// <summary>
    /// Reflected damage changes no state, grants no AP, and is always shown as a plain hit without
    /// avoid or critical. HP is sent to the UI as truncated integers.
    /// </summary>
    public override void SetReflectDamage(float Damage)
    {
        HpWatcher(-Damage);
        DeadCheck();

        bool isPlayerTeam = (eTEAM.A == _eTeam) ? true : false;
        UIManager.GetGameUI().PlayDamagedUI(false, false, isPlayerTeam, Damage, _SlotTrans.localPosition);
        _pFighterUIDelegate.OnUpdateHP((int)_StatData._CurHP, (int)_StatData._MaxHP_Curr);
    }

    /// <summary>
    /// Dead fighters cannot be healed. HP is clamped to max: with 90 of 100 and a heal of 30, HP
    /// becomes 100, but the UI effect still shows 30.
    /// </summary>
    public override void SetHpRecover(float HpAdd, bool bShowUIEffect = false)
    {
        if(IsDead())
        {
            return;
        }

        HpWatcher(HpAdd);
        if (_StatData._CurHP > _StatData._MaxHP_Curr)
        {
            _StatData._CurHP = _StatData._MaxHP_Curr;
        }

        _pFighterUIDelegate.OnUpdateHP((int)_StatData._CurHP, (int)_StatData._MaxHP_Curr);

        if (bShowUIEffect)
        {
            UIManager.GetGameUI().PlayHpRecoverUI(HpAdd, _SlotTrans.localPosition);
        }
    }

    /// <summary>
    /// Dead fighters gain no AP. AP is clamped to _MaxAP: with 80 of 100 and a gain of 40, AP
    /// becomes 100.
    /// </summary>
    public override void SetApRecover(float ApAdd, bool bShowUIEffect = false)
    {
        if (IsDead())
        {
            return;
        }

        _StatData._CurAP += ApAdd;
        if (_StatData._CurAP > _StatData._MaxAP)
        {
            _StatData._CurAP = _StatData._MaxAP;
        }
        _pFighterUIDelegate.OnUpdateAP(_StatData._CurAP, _StatData._MaxAP);

        if (bShowUIEffect)
        {
            UIManager.GetGameUI().PlayApRecoverUI(ApAdd, _SlotTrans.localPosition);
        }
    }

    /// <summary>
    /// Speed is not clamped. The battle delegate re-sorts the turn order after every change, even
    /// an unshown one.
    /// </summary>
    public override void SetSpeedRecover(float SpeedAdd, bool bShowUIEffect = false)
    {
        if (IsDead())
        {
            return;
        }

        _StatData._CurSpeed += SpeedAdd;
        if (bShowUIEffect)
        {
            UIManager.GetGameUI().PlaySpeedRecoverUI(SpeedAdd, _SlotTrans.localPosition);
        }
        _pBattleDelegate.ReorderFighterTurn(false);

    }
    /// <summary>
    /// Restores speed to the current speed stat without asking the delegate to reorder turns.
    /// </summary>
    public override void ResetSpeed()
    {
        _StatData._CurSpeed = _StatData._Speed_Curr;
    }

    #region PrivateFunctionsAboutState
    /// <summary>
    /// Setting the same status again is a no-op, so callers may call it on every frame.
    /// </summary>
    protected override void ChangeState(eAI_STATUS eStatus)
    {
        if (_eStatus == eStatus)
        {
            return;
        }

        _eStatus = eStatus;
    }

    protected override void IdleUpdate()
    {
    }


    /// <summary>
    /// Plays the attack animation until it ends, then moves to the hitting phase.
    /// </summary>
    protected override void UpdateAttackReadying()
    {
        _AniUpdator.CharacterAnimationUpdate(eFIGHTER_ANI_TYPE.Attack);
        if (IsAnimationEnd(eFIGHTER_ANI_TYPE.Attack))
        {
            ChangeState(eAI_STATUS.Attacking);
        }
    }

    /// <summary>
    /// Waits for the next event time. Each event applies damage and schedules the next one an
    /// interval later. With a count of 3, an interval of 0.2 and _AttackingCount starting at 0,
    /// hits land at t, t+0.2 and t+0.4, and at t+0.6 skill params are applied and Ending begins.
    /// </summary>
    protected override void UpdateAttacking()
    {
        if(false == IsNextAttackEventTime())
        {
            return;
        }


        if (_PrefabTemplete.i_Attack_DamageCount <= _AttackingCount)
        {               
                CalulateSkillParamApply(_NormalAttackData);
                ChangeState(eAI_STATUS.AttackEnding);
        }
        else
        {
            CalculateDamageTarget(_NormalAttackData, _PrefabTemplete.i_Attack_DamageCount, _PrefabTemplete.b_IsRangeAttack, _EffectTemplete, _DirectorData.b_Up_Att_TimeScale,
                _DirectorData.f_Up_Att_TimeScaleVal, _DirectorData.f_Up_Att_TimeScaleDuration, _EffectTemplete.Str_AttackEffect, _EffectTemplete.f_AttackEffectDuration, _PrefabTemplete.Str_Att1Sound);
            _NextAttackEventTime = Time.time + _PrefabTemplete.f_Attack_DamageInterval;
            _AttackingCount++;
        }
    }

    /// <summary>
    /// After the return-to-idle animation, SetAttackEnd puts the fighter back in Idle.
    /// </summary>
    protected override void UpdateAttackEnding()
    {
        _AniUpdator.CharacterAnimationUpdate(eFIGHTER_ANI_TYPE.AttackToIdle);

        if (IsAnimationEnd(eFIGHTER_ANI_TYPE.AttackToIdle))
        {
            SetAttackEnd(eAI_STATUS.Idle);
        }
    }

    protected override void UpdateAutoSkillReadying()
    {
        _AniUpdator.CharacterAnimationUpdate(eFIGHTER_ANI_TYPE.AutoSkill);
        if (IsAnimationEnd(eFIGHTER_ANI_TYPE.AutoSkill))
        {
            ChangeState(eAI_STATUS.AutoSkilling);
        }
    }

    /// <summary>
    /// Same event loop as UpdateAttacking, but driven by the auto-skill hit count, interval, range
    /// flag and the director's Down time-scale settings.
    /// </summary>
    protected override void UpdateAutoSkilling()
    {
        if (false == IsNextAttackEventTime())
        {
            return;
        }
        if (_PrefabTemplete.i_AutoSkill_DamageCount <= _AttackingCount)
        {
            CalulateSkillParamApply(_AutoSkillData);
            ChangeState(eAI_STATUS.AutoSkillEnding);
        }
        else
        {
            CalculateDamageTarget(_AutoSkillData, _PrefabTemplete.i_AutoSkill_DamageCount, _PrefabTemplete.b_IsRangeAutoSkill, _EffectTemplete, _DirectorData.b_Down_Att_TimeScale,
                _DirectorData.f_Down_Att_TimeScaleVal, _DirectorData.f_Down_Att_TimeScaleDuration, _EffectTemplete.Str_AutoSkillEffect, _EffectTemplete.f_AutoSkillEffectDuration,_PrefabTemplete.Str_AutoSkillSound);
            _NextAttackEventTime = Time.time + _PrefabTemplete.f_AutoSkill_DamageInterval;
            _AttackingCount++;
        }
    }

    protected override void UpdateAutoSkillEnding()
    {
        _AniUpdator.CharacterAnimationUpdate(eFIGHTER_ANI_TYPE.AutoSkillToIdle);

        if (IsAnimationEnd(eFIGHTER_ANI_TYPE.AutoSkillToIdle))
        {
            SetAttackEnd(eAI_STATUS.Idle);
            _pFighterUIDelegate.OnAttackEnd();
        }
    }

    protected override void UpdateActiveSkillReadying()
    {
        _AniUpdator.CharacterAnimationUpdate(eFIGHTER_ANI_TYPE.ActiveSkill);

        if (IsAnimationEnd(eFIGHTER_ANI_TYPE.ActiveSkill))
        {
            ChangeState(eAI_STATUS.ActiveSkilling);
        }
    }

    /// <summary>
    /// Same event loop, driven by the active-skill hit count and interval and the director's Skill
    /// time-scale settings.
    /// </summary>
    protected override void UpdateActiveSkilling()
    {
        if (false == IsNextAttackEventTime())
        {
            return;
        }

        if (_PrefabTemplete.i_ActiveSkill_DamageCount <= _AttackingCount)
        {
            CalulateSkillParamApply(_ActiveSkillData);
            ChangeState(eAI_STATUS.ActiveSkillEnding);
        }
        else
        {
            CalculateDamageTarget(_ActiveSkillData, _PrefabTemplete.i_ActiveSkill_DamageCount, _PrefabTemplete.b_IsRangeAttack, _EffectTemplete, _DirectorData.b_Skill_TimeScale,
                _DirectorData.f_Skill_TimeScaleVal, _DirectorData.f_Skill_TimeScaleDuration, _EffectTemplete.Str_ActiveSkillAttEff, _EffectTemplete.f_ActiveSkillAttEff_Duration, _PrefabTemplete.Str_Att1Sound);
            _NextAttackEventTime = Time.time + _PrefabTemplete.f_ActiveSkill_DamageInterval;
            _AttackingCount++;
        }
    }

    protected override void UpdateActiveSkillEnding()
    {
        _AniUpdator.CharacterAnimationUpdate(eFIGHTER_ANI_TYPE.ActiveSkillToIdle);
        if (IsAnimationEnd(eFIGHTER_ANI_TYPE.ActiveSkillToIdle))
        {
            // Undoes the black background that SetActiveSkillUseState turned on under the same
            // flag.
            if (_DirectorData.b_Skill_BlackBG)
            {
                GameManager.GetInst().BlackBackGroundRecover();
            }
            SetAttackEnd(eAI_STATUS.Idle);
            _pFighterUIDelegate.OnAttackEnd();
        }
    }

    /// <summary>
    /// Leaves Damaged for Idle once the UI delegate's IsDamageTweening(false) reports true.
    /// </summary>
    protected override void DamagedUpdate()
    {
        if (_pFighterUIDelegate.IsDamageTweening(false))
        {
            ChangeState(eAI_STATUS.Idle);
        }
    }

    protected override void AvoidUpdate()
    {
        _AniUpdator.CharacterAnimationUpdate(eFIGHTER_ANI_TYPE.Avoid);
        if (IsAnimationEnd(eFIGHTER_ANI_TYPE.Avoid))
        {
            ChangeState(eAI_STATUS.Idle);
        }
    }

    /// <summary>
    /// The Dead animation keeps updating, and no update leads out of Dead.
    /// </summary>
    protected override void DeadUpdate()
    {
        _AniUpdator.CharacterAnimationUpdate(eFIGHTER_ANI_TYPE.Dead);
    }

    /// <summary>
    /// Freeze and stun do nothing here; the status holds until something else changes it.
    /// </summary>
    protected override void FreezeUpdate()
    {}

    protected override void StunUpdate()
    {}

    protected override void IntrusionUpdate()
    {
        _AniUpdator.CharacterAnimationUpdate(eFIGHTER_ANI_TYPE.Intrusion);
        if (IsAnimationEnd(eFIGHTER_ANI_TYPE.Intrusion))
        {
            ChangeState(eAI_STATUS.Idle);
        }
    }

    /// <summary>
    /// Projectiles update on every call. While alive with AP at the level-1 requirement, team B and
    /// auto-play fighters trigger their active skill through the delegate, and team A in manual
    /// play just lights its ready button. This repeats on every call while the condition holds.
    /// </summary>
    protected override void UpdateETCs()
    {
        _ProjectileUpdator.ProjectiltUpdate();
        if (false == IsDead() && cGameHelper.GetActiveSkill1LevelAPRequire() <= _StatData._CurAP)
        {
            if (eTEAM.B == _eTeam || GameManager.GetInst()._AutoSkillGameplay)
            {
                _pBattleDelegate.OnActiveSkillUsed(_eTeam, _IndexInTeam);
            }
            else if (eTEAM.A == _eTeam)
            {
                UIManager.GetGameUI().SetFighterActiveSkillReady(_IndexInTeam, true);
            }
        }
        else if (eTEAM.A == _eTeam)
        {
            UIManager.GetGameUI().SetFighterActiveSkillReady(_IndexInTeam, false);
        }

    }

    public override int GetLevel()
    {
        return _Level;
    }
    public override int GetExp()
    {
        return _Exp;
    }
    /// <summary>
    /// Returns the index in the fighter list, not the fighter ID.
    /// </summary>
    public override int GetCharacterID()
    {
        return _IndexInFighterList;
    }
    /// <summary>
    /// The experience this fighter is worth to others, taken from its stats, not its own _Exp.
    /// </summary>
    public override int GetExpForGain()
    {
        return _StatData._Exp;
    }

    /// <summary>
    /// Gains of zero or less are ignored. Levels are taken while the remaining exp covers the next
    /// level's cost. For example, level 5 with 40 exp gaining 100 gives 140. If level 6 costs 100,
    /// that leaves level 6 with 40. If level 7 costs 120, the loop stops and _Exp is 40.
    /// </summary>
    public override void UpdateExp(int ExpGain)
    {
        if (0 >= ExpGain)
        {
            return;
        }
        int restExp = _Exp + ExpGain;

        bool bLoopEnd = false;
        int levelupEXP = 0;
        do
        {
            levelupEXP = cXMLUtil.GetFighterLevelupExp(_Level + 1, (int)_Grade);
            // A cost of zero or less ends levelling and discards all leftover exp, leaving the
            // level unchanged.
            if (0 >= levelupEXP)
            {
                _Exp = 0;
                return;
            }

            if (levelupEXP <= restExp)
            {
                restExp -= levelupEXP;
                _Level += 1;
                bLoopEnd = false;
            }
            else
            {
                // True means stop looping.
                bLoopEnd = true;
                _Exp = restExp;
            }
        }
        while (false == bLoopEnd);
    }

    public override void ApplyAttackPhysicBuff(float AtkUpRateAdd)
    {
        // Rate buffs scale from the Base slot and accumulate into the Curr slot, so repeated
        // buffs stack additively on the unbuffed value. A rate of 0.1 on 200 adds 20 each time.
        float addVal = _StatData._Physic_Attack_Max[(int)FighterStatusData.eSTAT.Base] * AtkUpRateAdd;
        _StatData._Physic_Attack_Max[(int)FighterStatusData.eSTAT.Curr] += addVal;

        addVal = _StatData._Physic_Attack_Min[(int)FighterStatusData.eSTAT.Base] * AtkUpRateAdd;
        _StatData._Physic_Attack_Min[(int)FighterStatusData.eSTAT.Curr] += addVal;
    }

    public override void ApplyAttackMagicBuff(float MtkUpRateAdd)
    {
        float addVal = _StatData._Magic_Attack_Max[(int)FighterStatusData.eSTAT.Base] * MtkUpRateAdd;
        _StatData._Magic_Attack_Max[(int)FighterStatusData.eSTAT.Curr] += addVal;

        addVal = _StatData._Magic_Attack_Min[(int)FighterStatusData.eSTAT.Base] * MtkUpRateAdd;
        _StatData._Magic_Attack_Min[(int)FighterStatusData.eSTAT.Curr] += addVal;
    }

    /// <summary>
    /// Defense and damage-drop buffs follow the same base-times-rate rule as the attack buffs.
    /// </summary>
    public override void ApplyDefPhysicBuff(float DefRateAdd)
    {
        float addVal = _StatData._Physic_Defense[(int)FighterStatusData.eSTAT.Base] * DefRateAdd;
        _StatData._Physic_Defense[(int)FighterStatusData.eSTAT.Curr] += addVal;
    }

    public override void ApplyDefMagicBuff(float DefRateAdd)
    {
        float addVal = _StatData._Magic_Defense[(int)FighterStatusData.eSTAT.Base] * DefRateAdd;
        _StatData._Magic_Defense[(int)FighterStatusData.eSTAT.Curr] += addVal;
    }

    public override void ApplyDamgeDropPhysicBuff(float ReduceRateAdd)
    {
        float addVal = _StatData._PhysicDamageDrop[(int)FighterStatusData.eSTAT.Base] * ReduceRateAdd;
        _StatData._PhysicDamageDrop[(int)FighterStatusData.eSTAT.Curr] += addVal;
    }

    public override void ApplyDamgeDropMagicBuff(float ReduceRateAdd)
    {
        float addVal = _StatData._MagicDamageDrop[(int)FighterStatusData.eSTAT.Base] * ReduceRateAdd;
        _StatData._MagicDamageDrop[(int)FighterStatusData.eSTAT.Curr] += addVal;
    }

    public override void ApplyPhysicCriticalBuff(float CriticalAdd)
    {
        // Critical, dodge and hit buffs add flat amounts to the Curr slot rather than a rate.
        _StatData._PhysicCriticalRate[(int)FighterStatusData.eSTAT.Curr] += CriticalAdd;
    }

    public override void ApplyMagicCriticalBuff(float CriticalAdd)
    {
        _StatData._MagicCriticalRate[(int)FighterStatusData.eSTAT.Curr] += CriticalAdd;
    }

    public override void ApplyDodgeDropPhysicBuff(float DodgeAdd)
    {
        _StatData._PhysicDodgeDrop[(int)FighterStatusData.eSTAT.Curr] += DodgeAdd;
    }

    public override void ApplyDodgeMagicBuff(float DodgeAdd)
    {
        _StatData._MagicDodgeDrop[(int)FighterStatusData.eSTAT.Curr] += DodgeAdd;
    }

    public override void ApplyHitRatePhysicBuff(float HitRateAdd)
    {
        _StatData._PhysicHit[(int)FighterStatusData.eSTAT.Curr] += HitRateAdd;
    }

    public override void ApplyHitRateMagicBuff(float HitRateAdd)
    {
        _StatData._MagicHit[(int)FighterStatusData.eSTAT.Curr] += HitRateAdd;
    }

    /// <summary>
    /// Registers this fighter with the game UI and takes back its UI delegate and the slot and card
    /// transforms. It must run before the animation updater is initialized with _CardTrans.
    /// </summary>
    private void SetFighterUIDelegate()
    {
        _pFighterUIDelegate = UIManager.GetGameUI().OnFighterAdded(_eTeam, _IndexInTeam, _PrefabTemplete.i_FighterID, _Grade,_Level,_Templete.Str_NameE);
        _SlotTrans = _pFighterUIDelegate.GetSlotTrans();
        _CardTrans = _pFighterUIDelegate.GetFighterCardTrans();
    }

    #endregion
    #region PrivateFunctionsAttack

    /// <summary>
    /// HP is not clamped here. A NaN result becomes zero, which the next DeadCheck treats as death.
    /// </summary>
    private void HpWatcher(float HpAdd)
    {
        _StatData._CurHP += HpAdd;

        if (float.IsNaN(_StatData._CurHP) == true)
        {
            _StatData._CurHP = 0.0f;
        }
    }

    /// <summary>
    /// Builds one skill param and gives that same object to every current target. Active-skill
    /// types have their damage multiplied when the ex flag is set. Other types grant this fighter
    /// AP split across the hits; a hit gain of 10 over 5 hits adds 2 per event, so the whole attack
    /// adds 10.
    /// </summary>
    void CalculateDamageTarget(XMLSkillListDataSetEntity AttackData, int AttHitCount, bool IsRangedType, XMLFighterEffectListDataSetEntity EffectData,
        bool IsTimeScaleApply, float TimeScaleVal, float TimeScaleDuration, string EffectPrefab, float EffectDuration, string EffectSound)
    {


        BaseSkillParam skillParam = SkillParamCreateFactory.CreateAttackSkillParam(this, AttHitCount, EffectData, AttackData);
        eSKILL_TYPE skillType = (eSKILL_TYPE)AttackData.i_SkillType;
        if (eSKILL_TYPE.MagicActiveSkill == skillType || eSKILL_TYPE.PhysicActiveSkill == skillType)
        {
            if (_isExActiveSkill && null != skillParam)
            {
                AttackSkillParam asp = skillParam as AttackSkillParam;
                asp._Damage *= cGameHelper.GetActiveSkill2LevelDamageRatio();
            }
        }
        else
        {
            SetApRecover(cGameHelper.GetAPRecoverOnHit() / AttHitCount);
        }

        
        // With no skill param, the AP gain above still applies, but no target, effect, sound or
        // time scale is touched.
        if (null == skillParam)
        {
            return;
        }


        foreach (BaseAI ai in _vecCurrentAttackTarget)
        {
            // Ranged attacks deliver the param through a projectile; melee attacks hand it to the
            // target immediately.
            if (IsRangedType)
            {
                _ProjectileUpdator.ProjectileFire((eSKILL_TYPE)AttackData.i_SkillType, ai, skillParam);
            }
            else
            {
                ai.AddSkillParameter(skillParam);
            }
        }

        PlayEffect(EffectPrefab, EffectDuration);
        if (false == string.IsNullOrEmpty(EffectSound))
        {
            SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, EffectSound);
        }

        if (IsTimeScaleApply)
        {
            SetupTimeScale(TimeScaleVal, TimeScaleDuration);
        }
    }

    /// <summary>
    /// True only when the updater reports an end time and that time is already in the past.
    /// </summary>
    private bool IsAnimationEnd(eFIGHTER_ANI_TYPE eAni)
    {
        float time = 0.0f;
        if (_AniUpdator.GetAnimationEndTime(eAni,out time) && time < Time.time)
        {
            return true;
        }
        return false;
    }
    #endregion
}
