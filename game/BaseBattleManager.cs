/*
 * Runs a turn-based battle between two teams of BaseAI fighters: OnUpdate is the per-frame driver
 * that dispatches on _eStatus to one handler per state and then updates every fighter. A turn
 * cycle runs from OnNextTurn (end check, order rebuild, reorder delay) to
 * PlayingCalculateFighterAttackUpdate. That handler starts an active skill, auto skill or attack,
 * or skips the turn. Fighters report back through SetAttackStarted, AttackEnded and AIDead. These
 * hold and release _CurrentAttacker so only one fighter acts at a time. Active skills are pushed
 * onto _stackActiveSkillUsed, jump to the front of the order and pause play for a cutscene.
 * Initialize must run before anything else because it creates the lists every other member reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class BaseBattleManager : BattleDelegate
{
    /* Attack */
    protected const float   ATTACK_SKIP_SHOW_DELAY = 2.0f;

    /* ActiveSkill */
    protected const float   ACTIVE_SKILL_CUTSCENE_SHOW_DELAY = 0.6f;

    /* Game Event */
    protected const float   TRUN_REORDER_SHOW_DELAY = 1.0f;
    protected const float   GAME_RESULT_SHOW_DELAY = 3.0f;

    /* Other */
    protected const float   RAY_CAST_DIST = 500f;

    /* 블랙백그라운드 조절용 */
    protected static Vector3 AI_SCALE_A_TEAM   = new Vector3( 1f, 1f, 1f );
    /// <summary>
    /// Negative X scale mirrors B-team fighters along the X axis relative to the A team; the A
    /// value is passed to FighterCreateFactory in SetupPlayerFighters.
    /// </summary>
    protected static Vector3 AI_SCALE_B_TEAM   = new Vector3( -1f, 1f, 1f );

    /// <summary>
    /// A팀 파이터 리스트
    /// </summary>
    protected List< BaseAI >    _vecATeamAI;
    /// <summary>
    /// B팀 파이터 리스트
    /// </summary>
    protected List< BaseAI >    _vecBTeamAI;

    /// <summary>
    /// 행동 중인 Fighter에 대한 레퍼런스
    /// </summary>
    protected BaseAI            _CurrentAttacker = null;

    /// <summary>
    /// UI관련된 것들의 Delagater
    /// </summary>
    protected GameUIDelegate        _pUIDelegate = null;

    /// <summary>
    /// Attack 이후 Attacker가 죽었을 때, 다음 Turn 으로 넘기는 시간을
    /// Attacker가 죽는 연출로 맞추기 위한 delay
    /// </summary>
    protected float                 _AttackerDeadDelayEndTime = 0f;

    /// <summary>
    /// A 팀의 이름
    /// </summary> 
    protected string    _ATeamNick = "";
    /// <summary>
    /// B 팀의 이름
    /// </summary> 
    protected string    _BTeamNick = "";

    /// <summary>
    /// 현재 게임의 진행상태를 확인하기 위해 사용
    /// </summary>
    public enum eBATTLE_STATUS
    {
        /// <summary>
        /// States handled by OnUpdate; eError has no case of its own and falls into the default
        /// branch, which does nothing, like eLoadWait.
        /// </summary>
        eError      = -1,

        eLoadWait   = 0,
        eStartDelay,
        ePlayingTurnReorder,
        ePlayingCalculateFighterAttack,
        ePlayingWaitAttackComplete,
        ePlayingAttackSkiping,
        ePlayingActiveSkillCutScne,
        ePlayingAttackerDeadWait,
        eWaitIntrusion,
        eNextRoundEvent,
        eGameEndWait,
        eGameEnded,
    }
    /// <summary>
    /// Read every frame by OnUpdate; changed by the state handlers and by the public API methods
    /// below.
    /// </summary>
    public eBATTLE_STATUS       _eStatus = eBATTLE_STATUS.eLoadWait;
    /// <summary>
    /// 현재 게임의 승자를 확인하기 위해 사용
    /// </summary>
    protected eTEAM             _eGameWiner     = eTEAM.None;

    /* ActiveSkill Showtime Cutscene 을 출력하는 동안 체크해야할 것들 */
    private eBATTLE_STATUS  _ActiveSkillCutScenePreviousStatus = eBATTLE_STATUS.ePlayingCalculateFighterAttack;
    /// <summary>
    /// Measured against Time.realtimeSinceStartup, not Time.time, so the cutscene can end while
    /// game time is paused.
    /// </summary>
    protected float         _ActiveSkillCutSceneEndTime = 0f;

    /// <summary>
    /// Time.time deadline for the skip state; reset to 0 once it passes.
    /// </summary>
    protected float         _FighterAttackSkipShowEndTime = 0f;

    /// <summary>
    /// Time.time deadline for the turn reorder state; reset to 0 once it passes.
    /// </summary>
    protected float         _FighterTurnReorderShowEndTime = 0f;

    protected float         _GameResultShowTime = 0f;

    /// <summary>
    /// Fighter들의 행동순서를 기록해둔 리스트
    /// </summary>
    protected List< BaseAI >    _vecFighterAttackOrder = null;

    /// <summary>
    /// ActiveSkill을 사용한 Fighter들의 기록 Stack
    /// </summary>
    protected Stack< BaseAI >   _stackActiveSkillUsed = null;

    /// <summary>
    /// This manager's RTTI types
    /// </summary>
    public eGAME_MODE               _eRTTI  = eGAME_MODE.Error;

    /// <summary>
    /// Only records the mode returned by RTTI(); the fighter lists stay null until Initialize is
    /// called.
    /// </summary>
    protected BaseBattleManager( eGAME_MODE rtti )
    {
        _eRTTI = rtti;
    }

    /// <summary>
    /// Any team other than A reads the B list, and iSlot is a position in that list, not checked
    /// against its length.
    /// </summary>
    public BaseAI GetAI( eTEAM eTeam, int iSlot )
    {
        return ( ( eTeam == eTEAM.A ) ? _vecATeamAI[iSlot] : _vecBTeamAI[iSlot] );
    }

    /// <summary>
    /// 게임 매니저 초기화
    /// </summary>
    public virtual void Initialize()
    {
        // Fresh empty lists; BattleCreateFactory calls Initialize right after construction, and
        // other members iterate these without null checks.
        _vecATeamAI = new List< BaseAI >();
        _vecBTeamAI = new List< BaseAI >();

        _vecFighterAttackOrder = new List< BaseAI >();

        _stackActiveSkillUsed = new Stack< BaseAI >();

    }

    /// <summary>
    /// 게임 매니저가 게임데이터 로딩을 완료헀을 때 호출되 줘야 할 함수
    /// </summary>
    public abstract void    OnGameLoadCompleted();
    /// <summary>
    /// 게임 로딩 Delegate 체크
    /// </summary>
    public abstract void    LoadGame( GameUIDelegate pUIDelegate );


    /* Exp Management */
    public abstract void    OnFighterLevelup( int IndexInFighterList );

    /// <summary>
    /// 게임 종료 여부 체크
    /// </summary>
    protected abstract bool    GameEndCheck();
    /// <summary>
    /// Subclass hook reached only through AIDamaged.
    /// </summary>
    protected abstract void    OnAIDamaged( float DamageValue, BaseAI Victim );
    /// <summary>
    /// Subclass hook called by AIDead after the base class has updated the UI and the active skill
    /// stack.
    /// </summary>
    protected abstract void    OnAIDead( BaseAI DeadAI );


    /// <summary>
    /// 스킬 옵션 포함 스탯 업데이트
    /// </summary>
    public virtual void    ApplyPassiveSkillAndItemOption( )
    {
        // A team first, then B team; each fighter recomputes its own stats.
        foreach( BaseAI ai in _vecATeamAI ) {
            ai.ApplyPassiveSkillAndItemOption();
        }

        foreach (BaseAI ai in _vecBTeamAI) {
            ai.ApplyPassiveSkillAndItemOption();
        }
    }

    /// <summary>
    /// 파이터 턴
    /// 턴 및 스킬 처리 관련 루틴은 여기에서 구현
    /// </summary>
    public virtual void    OnUpdate( )
    {
        // Each state handler may change _eStatus, and the new state is handled on the next frame,
        // not in this call.
        switch( _eStatus ) {
        default:
        case eBATTLE_STATUS.eLoadWait:
            break;

        case eBATTLE_STATUS.eStartDelay:
            StartDelayUpdate();
            break;

        case eBATTLE_STATUS.ePlayingTurnReorder:
            PlayingTurnReorderUpdate();
            break;

        case eBATTLE_STATUS.ePlayingCalculateFighterAttack:
            PlayingCalculateFighterAttackUpdate();
            break;

        case eBATTLE_STATUS.ePlayingWaitAttackComplete:
            PlayingWaitAttackCompleteUpdate();
            break;

        case eBATTLE_STATUS.ePlayingAttackSkiping:
            PlayingAttackSkipingUpdate();
            break;

        case eBATTLE_STATUS.ePlayingActiveSkillCutScne:
            PlayingActiveSkillCutScneUpdate();
            break;

        case eBATTLE_STATUS.ePlayingAttackerDeadWait:
            PlayingAttackerDeadWait();
            break;

        case eBATTLE_STATUS.eWaitIntrusion:
            WaitIntrusionUpdate();
            break;

        case eBATTLE_STATUS.eNextRoundEvent:
            NextRoundEventUpdate();
            break;

        case eBATTLE_STATUS.eGameEndWait:
            GameEndWaitUpdate();
            break;
        case eBATTLE_STATUS.eGameEnded:
            GameEndedUpdate();
            break;
        }

        // Game이 끝났어도 Move Animation은 계속 되어야 함.
        foreach (BaseAI ai in _vecATeamAI) {
            ai.OnUpdate();
        }

        foreach (BaseAI ai in _vecBTeamAI) {
            ai.OnUpdate();
        }
    }

    protected virtual void StartDelayUpdate()
    {
    }

    protected virtual void PlayingTurnReorderUpdate()
    {
        // Strictly greater, so the state changes on the first frame after the deadline.
        if (Time.time > _FighterTurnReorderShowEndTime)
        {
            _eStatus = eBATTLE_STATUS.ePlayingCalculateFighterAttack;
            _FighterTurnReorderShowEndTime = 0f;
        }
    }

    protected virtual void PlayingCalculateFighterAttackUpdate()
    {
        // With an empty order nothing happens and the status stays, so the check repeats every
        // frame.
        if (0 == _vecFighterAttackOrder.Count) return;

        bool IsNextTurnNoticed = false;


        BaseAI attacker;

        /* 1. Active Skill 점검 */
        if ( 0 < _stackActiveSkillUsed.Count )
        {
            // Fighters that used an active skill take priority over the speed order, most recent
            // user first (the stack top). The entry is popped once its skill starts or if its
            // skill is no longer usable. If the skill is usable but SetActiveSkillUseState returns
            // false, the entry stays for the next frame.
            attacker = _stackActiveSkillUsed.Peek();

            bool IsSkillUseable = attacker._SkillParamUpdator.IsSkillUseable();

            if (IsSkillUseable)
                IsNextTurnNoticed = attacker.SetActiveSkillUseState();

            if ( IsNextTurnNoticed || !IsSkillUseable )
                _stackActiveSkillUsed.Pop();
        }

        // Head of the speed order; when step 1 already started a turn, steps 2 and 3 are skipped
        // for it.
        attacker = _vecFighterAttackOrder[0];

        /* 2. ActiveSkill이 사용되지 않았다면, AutoSkill 체크 후 UseIt Or UseAttack */
        if ( !IsNextTurnNoticed && attacker._SkillParamUpdator.IsSkillUseable() )
            IsNextTurnNoticed = attacker.TryAutoSkillUseState();

        /* 3.1. AutoSkill이 사용되지 않았다면, 어택을 수행 */
        if ( !IsNextTurnNoticed )
        {
            // A fighter that cannot attack puts the manager into the skip state, which calls
            // OnNextTurn after ATTACK_SKIP_SHOW_DELAY.
            if ( attacker._SkillParamUpdator.IsAttackUseable() )
                IsNextTurnNoticed = attacker.TryAttackUseState();
            else
                OnFighterAttackSkiped();
        }
        
        /* 4. 스킬이나 어택이 발동 되었으면 완료 될때까지 대기 */
        if ( IsNextTurnNoticed )
        {
            // The base wait handler does nothing, so this state is left through AttackEnded,
            // AIDead handling or a subclass.
            _eStatus = eBATTLE_STATUS.ePlayingWaitAttackComplete;
        }
    }

    protected virtual void PlayingWaitAttackCompleteUpdate()
    {
    }

    protected virtual void PlayingAttackSkipingUpdate()
    {
        // Skip display finished: start the next turn, which also checks for game end.
        if ( Time.time > _FighterAttackSkipShowEndTime )
        {
            _FighterAttackSkipShowEndTime = 0f;
            OnNextTurn();
        }
    }

    /// <summary>
    /// 액티브 컷신 연출 시간이 경과했으면 전투 인트로의 귀환
    /// </summary>
    protected virtual void PlayingActiveSkillCutScneUpdate()
    {
        // Real time is used because ChangeTimeScale in OnActiveSkillUsed sets the scale to 0,
        // which freezes Time.time.
        if ( Time.realtimeSinceStartup > _ActiveSkillCutSceneEndTime )
        {
            // Resumes whatever state the first cutscene interrupted, saved in OnActiveSkillUsed.
            _eStatus = _ActiveSkillCutScenePreviousStatus;
            _ActiveSkillCutSceneEndTime = 0f;

            _pUIDelegate.SetActiveSkillCutIn( false, eTEAM.None );
        }
    }

    /// <summary>
    /// Attack 이후, Attacker 가 죽었을 경우, Attacker 의 Dead Aminmation 대기 시간을 대기하기 위함
    /// </summary>
    protected virtual void PlayingAttackerDeadWait()
    {
        // Waits out the death delay set in AIDead before moving on.
        if ( Time.time > _AttackerDeadDelayEndTime )
        {
            _AttackerDeadDelayEndTime = 0f;
            // Releasing the attacker lets SetAttackStarted accept the next fighter.
            _CurrentAttacker = null;
            OnNextTurn();
        }
    }

    protected virtual void WaitIntrusionUpdate()
    {
    }

    protected virtual void NextRoundEventUpdate()
    {
    }

    protected virtual void GameEndWaitUpdate()
    {
    }

    /// <summary>
    /// Anectdote 같이 기존 Master에게 정보를 넘겨줘야 할 때, Manager마다 관리법이 다르기 때문에 폴리모빌즘
    /// </summary>
    public virtual void CheckExpGainAndGold()
    {
    }

    /// <summary>
    /// BlackBackground를 두르기 위해 Attacker, Victim을 제외한 모든 팀원들에게 세팅
    /// </summary>
    /// <param name="Attacker"></param>
    /// <param name="vecVictim"></param>
    public  virtual void    SetBlackBackGround( BaseAI Attacker, List< BaseAI > vecVictim, bool bShow )
    {
        // Both teams are passed so that victims on either side are exempt along with the attacker.
        SetBlackBackGround( Attacker, _vecATeamAI, vecVictim, bShow );
        SetBlackBackGround( Attacker, _vecBTeamAI, vecVictim, bShow );

        _pUIDelegate.SetBlackBG( bShow );
    }

    protected virtual void GameEndedUpdate()
    {
    }

    /// <summary>
    /// 파이터 행동 순서 재정렬
    /// IsNextTurnSeq = false 이면 UI 패킷안보냄
    /// </summary>
    public void ReorderFighterTurn( bool IsNextTurnSeq )
    {
        // Rebuilds _vecFighterAttackOrder and gets the matching UI slot list.
        List< TurnSysUISlot_Param >  retSlotOrder;
        ReorderFighterTurn( out retSlotOrder );

        // UI 슬롯 재정렬
        eTEAM attackingAITeam = eTEAM.A;
        int focusIndex = -1;

        // Focus goes to the current attacker while it is attacking, otherwise to the new head of
        // the order. If there is neither, the UI is not told about the new order.
        if ( null != _CurrentAttacker && _CurrentAttacker.IsAttackStatus() )
        {
            attackingAITeam = _CurrentAttacker.GetTeam();
            focusIndex = _CurrentAttacker.GetIndexInTeam();
        }
        else if ( null != retSlotOrder && 0 < retSlotOrder.Count )
        {
            attackingAITeam = retSlotOrder[ 0 ]._eTeam;
            focusIndex = retSlotOrder[ 0 ]._Slot;
        }
        else
            return;

        // IsNextTurnSeq is passed through unchanged; OnNextTurn sends true, OnActiveSkillUsed
        // sends false.
        _pUIDelegate.FighterTurnReorder( attackingAITeam, focusIndex, retSlotOrder, IsNextTurnSeq );
    }

    /// <summary>
    /// 배틀 매니저가 게임전에 대한 준비를 할때 사용함
    /// </summary>
    protected virtual void SetupBattleStart()
    {
        // The first OnNextTurn starts the turn cycle after the UI start.
        _pUIDelegate.OnGameStart();

        
        OnNextTurn();
    }

    /// <summary>
    /// 턴 종료시 호출 될 함수.
    /// </summary>
    protected virtual void OnNextTurn()
    {
        // When the game has ended the status is left unchanged; the subclass's GameEndCheck
        // decides what happens then.
        if ( GameEndCheck() ) return;

        _eStatus = eBATTLE_STATUS.ePlayingTurnReorder;
        // PlayingTurnReorderUpdate moves to attack calculation once this time passes.
        _FighterTurnReorderShowEndTime = Time.time + TRUN_REORDER_SHOW_DELAY;

        // The order is rebuilt before the buff below reads its head.
        ReorderFighterTurn( true );

        // Every fighter's skill parameters are cleaned up at the start of each turn, not only the
        // attacker's.
        foreach (BaseAI ai in _vecATeamAI)
            ai._SkillParamUpdator.CleanupParamers();
        foreach (BaseAI ai in _vecBTeamAI)
            ai._SkillParamUpdator.CleanupParamers();

        // 공격턴 버프
        XMLTurnBuffListDataSetEntity pAttackBuff = _pUIDelegate.TryGetAttackTurnBuffData();
        if ( null != pAttackBuff )
        {
            // The attack-turn buff goes to whoever heads the rebuilt order, which may be an active
            // skill user moved to the front.
            BaseAI pAffectedAI = _vecFighterAttackOrder[ 0 ];
            BaseSkillParam pParam = SkillParamCreateFactory.CreateByItemOption( ( eSKILL_TYPE )pAttackBuff.i_SkillType
                                                    , ( eBUFF_TYPE )pAttackBuff.i_BuffType
                                                    , pAttackBuff.f_Val1, pAttackBuff.f_Val2, pAttackBuff.f_Val3 );
            // The buff is added only to a non-null head; the created parameter is not checked
            // here.
            if ( null != pAffectedAI ) pAffectedAI.AddSkillParameter( pParam, true );
        }
    }

    /// <summary>
    /// 난입 완료 후 다음 라운드 준비
    /// </summary>
    protected virtual void SetupNextRound()
    {
    }

    /// <summary>
    /// 배틀 매니저가 플레이어블 파이터들을 _vecATeamAI에 인스턴스로 생성하고 배치해주는 역할을 함.
    /// </summary>
    protected void SetupPlayerFighters()
    {
        // Builds up to five A-team fighters from the account's five character IDs, passing slots 0
        // to 4. An ID of -1 means an empty slot and a failed creation is dropped. Either way, list
        // positions can differ from slot numbers: if _CharID1 is -1, the fighter for slot 1 sits
        // at list index 0.
        List< BaseAI > vecTeamContainer = GetTeamContainer( eTEAM.A );

        AccountDataEntity pAccountdata = cXMLUtil.GetAccountData();

        BaseAI pFighterAI;
        if ( -1 != pAccountdata._CharID1 )
        {
            pFighterAI = FighterCreateFactory.CreatePlayerAI( eTEAM.A, pAccountdata._CharID1, 0, AI_SCALE_A_TEAM );
            if ( null != pFighterAI ) vecTeamContainer.Add( pFighterAI );
        }

        if ( -1 != pAccountdata._CharID2 )
        {
            pFighterAI = FighterCreateFactory.CreatePlayerAI( eTEAM.A, pAccountdata._CharID2, 1, AI_SCALE_A_TEAM );
            if ( null != pFighterAI ) vecTeamContainer.Add( pFighterAI );
        }

        if ( -1 != pAccountdata._CharID3 )
        {
            pFighterAI = FighterCreateFactory.CreatePlayerAI( eTEAM.A, pAccountdata._CharID3, 2, AI_SCALE_A_TEAM );
            if ( null != pFighterAI ) vecTeamContainer.Add( pFighterAI );
        }

        if ( -1 != pAccountdata._CharID4 )
        {
            pFighterAI = FighterCreateFactory.CreatePlayerAI( eTEAM.A, pAccountdata._CharID4, 3, AI_SCALE_A_TEAM );
            if ( null != pFighterAI ) vecTeamContainer.Add( pFighterAI );
        }

        if ( -1 != pAccountdata._CharID5 )
        {
            pFighterAI = FighterCreateFactory.CreatePlayerAI( eTEAM.A, pAccountdata._CharID5, 4, AI_SCALE_A_TEAM );
            if ( null != pFighterAI ) vecTeamContainer.Add( pFighterAI );
        }
    }

    /// <summary>
    /// Returns A for (A, false) and (non-A, true), otherwise B; any team other than A counts as B.
    /// </summary>
    protected List< BaseAI > GetTeamContainer( eTEAM eTeam, bool bGetOtherTeam = false )
    {
        if( (!bGetOtherTeam && eTeam == eTEAM.A) || (bGetOtherTeam && eTeam != eTEAM.A) ) {
            return _vecATeamAI;
        }

        return _vecBTeamAI;
    }

    /// <summary>
    /// True at the first fighter not marked Dead; an empty list gives false.
    /// </summary>
    protected bool IsLiveAIExist( List< BaseAI > vecTeam )
    {
        foreach( BaseAI ai in vecTeam ) {
            if( ai._eStatus != eAI_STATUS.Dead ) return true;
        }

        return false;
    }

    protected void SetUserRequestedTargetMonster( GameObject Monster )
    {

    }

    /// <summary>
    /// Dead fighters and fighters on the active skill stack are left out. The stacked ones are put
    /// at the front separately by ReorderFighterTurn.
    /// </summary>
    protected void AddFighterToAttackOrder( BaseAI AI )
    {
        if ( AI.IsDead() ) return;

        bool bInserted = false;

        float USpeed = AI.GetCurSpeed();

        // if ActiveSkillUsed, Exclude from newList
        if ( _stackActiveSkillUsed.Contains(AI) ) return;

        // Inserts before the first strictly slower fighter, keeping the list in descending speed
        // with ties in insertion order. Example: speeds [9,5,5], a new 6 goes to index 1, and a
        // new 5 is appended after both 5s. A fighters are added first, so they win ties against B.
        for ( int i = 0; i < _vecFighterAttackOrder.Count; ++i )
        {
            BaseAI orderAI = _vecFighterAttackOrder[ i ];
            if ( orderAI.GetCurSpeed() < USpeed )
            {
                bInserted = true;
                _vecFighterAttackOrder.Insert( i, AI );
                break;
            }        
        }

        if ( !bInserted )
            _vecFighterAttackOrder.Add( AI );
    }

    public BaseAI GetLivingAI( List< BaseAI > vecTeam, int StartIndex )
    {
        // Scans from index 0 and returns the first living fighter, or null if all are dead.
        int len = vecTeam.Count;

        for ( int i = 0; i < len; ++i )
        {
            if ( !vecTeam[ i ].IsDead() ) return vecTeam[ i ];
        }

        return null;
    }

    /// <summary>
    /// Living fighters whose team index is 0 or 1.
    /// </summary>
    private List< BaseAI >  GetFrontLineAIs( List< BaseAI > vecTeamContainer )
    {
        List< BaseAI >  ret = new List< BaseAI >();

        foreach( BaseAI ai in vecTeamContainer ) {
            if( ai.GetIndexInTeam() == 0 || ai.GetIndexInTeam() == 1 ) {
                if( !ai.IsDead() ) { ret.Add( ai ); }
            }
        }

        return ret;
    }

    /// <summary>
    /// Living fighters whose team index is 2, 3 or 4.
    /// </summary>
    private List< BaseAI >  GetBackLineAIs( List< BaseAI > vecTeamContainer )
    {
        List< BaseAI >  ret = new List< BaseAI >();

        foreach( BaseAI ai in vecTeamContainer ) {
            if( ai.GetIndexInTeam() == 2 || ai.GetIndexInTeam() == 3 || ai.GetIndexInTeam() == 4) {
                if( !ai.IsDead() ) { ret.Add( ai ); }
            }
        }

        return ret;
    }

    /// <summary>
    /// At most one fighter: the first living one in list order.
    /// </summary>
    private List< BaseAI >  GetTankerAI( List< BaseAI > vecTeamContainer )
    {
        List< BaseAI >  ret = new List< BaseAI >();

        foreach( BaseAI ai in vecTeamContainer ) {
            if( !ai.IsDead() ) { ret.Add( ai ); break; }
        }

        return ret;
    }

    /// <summary>
    /// At most one fighter, tried by team index in the order 2, 3, 4, 0, 1; empty when none of
    /// those is alive.
    /// </summary>
    private List< BaseAI >  GetCenterAI( List< BaseAI > vecTeamContainer )
    {
        List< BaseAI >  ret = new List< BaseAI >();
        BaseAI      TargetAI = null;

        TargetAI = FindLiveAIByTargetSlotNum( 2, vecTeamContainer );
        if ( null != TargetAI ) { ret.Add( TargetAI ); return ret; }

        TargetAI = FindLiveAIByTargetSlotNum( 3, vecTeamContainer );
        if( null != TargetAI ) { ret.Add( TargetAI ); return ret; }

        TargetAI = FindLiveAIByTargetSlotNum( 4, vecTeamContainer );
        if ( null != TargetAI ) { ret.Add( TargetAI ); return ret; }

        TargetAI = FindLiveAIByTargetSlotNum( 0, vecTeamContainer );
        if ( null != TargetAI ) { ret.Add( TargetAI ); return ret; }

        TargetAI = FindLiveAIByTargetSlotNum( 1, vecTeamContainer );
        if ( null != TargetAI ) { ret.Add( TargetAI ); return ret; }

        return ret;
    }

    private BaseAI  FindLiveAIByTargetSlotNum( int SlotNum, List< BaseAI > vecTeamContainer )
    {
        foreach( BaseAI ai in vecTeamContainer ) {
            if( ai.GetIndexInTeam() == SlotNum && !ai.IsDead()) { return ai; }
        }

        return null;
    }

    /// <summary>
    /// At most one fighter: the last living one in list order.
    /// </summary>
    private List< BaseAI >  GetAttackerAI( List< BaseAI > vecTeamContainer )
    {
        List< BaseAI >  ret = new List< BaseAI >();

        for( int i = vecTeamContainer.Count - 1; i >= 0; i-- ) {
            BaseAI ai = vecTeamContainer[i];
            if( !ai.IsDead() ) { ret.Add( ai ); break; }
        }

        return ret;
    }

    /// <summary>
    /// Picks one living fighter uniformly; Random.Range with int arguments excludes the upper
    /// bound, so ranNum is 0 to llen-1.
    /// </summary>
    private List< BaseAI >  GetRandomAI( List< BaseAI > vecTeamContainer )
    {
        List< BaseAI > ret            = new List< BaseAI >();
        List< BaseAI > liveAICont    = new List< BaseAI >();

        foreach( BaseAI ai in vecTeamContainer ) {
            if( !ai.IsDead() ) liveAICont.Add( ai );
        }

        int llen = liveAICont.Count;
        if( 0 == llen ) return ret;     // 생존자 없음

        int ranNum = Random.Range( 0, llen );
        ret.Add( liveAICont[ ranNum ] );

        return ret;
    }

    /// <summary>
    /// Self-targeting returns only the skill owner.
    /// </summary>
    private List< BaseAI > GetCurrentAttecker( BaseAI OwnerAI )
    {
        List< BaseAI > ret = new List<BaseAI>();
        ret.Add( OwnerAI );

        return ret;
    }

    /// <summary>
    /// Builds the attack order in three steps. Living, non-stacked fighters go in by speed. Stacked
    /// active skill users go in front. A UI slot entry is made per order entry.
    /// </summary>
    private void ReorderFighterTurn( out List< TurnSysUISlot_Param > retSlotOrder )
    {
        retSlotOrder = new List< TurnSysUISlot_Param >();

        _vecFighterAttackOrder.Clear();

        foreach (BaseAI ai in _vecATeamAI) AddFighterToAttackOrder( ai );
        foreach (BaseAI ai in _vecBTeamAI) AddFighterToAttackOrder( ai );

        // _stackActiveSkillUsed => temp array
        BaseAI[] tmpActiveSkillUsedAry = _stackActiveSkillUsed.ToArray();

        // tmpActiveSkillUsedAry[ 0 ] => _vecFighterAttackOrder[ 0 ]
        int len = tmpActiveSkillUsedAry.Length;
        // Inserting from the array's end at index 0 leaves the stack top first. Example: pushes X
        // then Y give [Y,X]. Inserting X then Y at 0 gives [Y,X,...], matching the Peek in
        // PlayingCalculateFighterAttackUpdate.
        for ( int i = len - 1; i >= 0; --i )
        {
            BaseAI ai = tmpActiveSkillUsedAry[ i ];
            _vecFighterAttackOrder.Insert( 0, ai );
        }

        foreach( BaseAI ai in _vecFighterAttackOrder ) {
            TurnSysUISlot_Param pSlotOrder = new TurnSysUISlot_Param();
            retSlotOrder.Add( pSlotOrder );

            pSlotOrder._eTeam = ai.GetTeam();
            pSlotOrder._Slot = ai.GetIndexInTeam();
        }
    }

    // BlackBackGround를 두르기 위해 Attack 와 Victim 을 제외한 모든 팀원들에게 세팅하는 함수..
    private void    SetBlackBackGround( BaseAI Attacker, List< BaseAI > vecTargetTeam, List< BaseAI > vecVictim
                                        , bool bShow)
    {
        // A null victim list means every fighter except the attacker gets the setting.
        foreach( BaseAI ai in vecTargetTeam ) {
            if ( Attacker == ai ) continue;

            bool bIsVictim = false;
            if ( null != vecVictim )
            {
                foreach( BaseAI Victim in vecVictim ) {
                    if ( Victim == ai ) { bIsVictim = true; break; }
                }
            }
            if( !bIsVictim ) { ai.SetBlackBGShowSequence( bShow ); }
        }
    }



    //---------------------------------- 쿼리
    /// <summary>
    /// MANAGER의 RTTI를 체크
    /// </summary>
    public eGAME_MODE   RTTI() { return _eRTTI; }

    //-------------------------------- API
    /// <summary>
    /// Attack 동작을 설정하기 전에 초기화 상태를 예약함. (초기화 완료 후)
    /// 공격을 걸 때 쑤셔넣을 놈을 Lock
    /// </summary>
    /// <param name="Attacker"></param>
    public bool SetAttackStarted( BaseAI Attacker )
    {
        // Acts as a lock: only one attacker at a time, and later callers get false until
        // AttackEnded or PlayingAttackerDeadWait clears it.
        if ( null != _CurrentAttacker ) return false;

        _CurrentAttacker = Attacker;
        _CurrentAttacker._SkillParamUpdator.OnTurnIncome();
        return true;
    }

    /// <summary>
    /// Fighter Attack 턴을 종료시킴.
    /// </summary>
    public void AttackEnded( BaseAI Attacker )
    {
        // Calls from fighters that do not hold the lock are ignored.
        if ( _CurrentAttacker != Attacker ) return;

        // Turn-over processing runs before the lock is released and the next turn starts.
        _CurrentAttacker._SkillParamUpdator.OnTurnOver();
        _CurrentAttacker = null;
        OnNextTurn();
    }

    /// <summary>
    /// AI의 데미지 처리
    /// 아이템 옵션도 합산해서 처리받아야함.
    /// </summary>
    /// <param name="DamageValue"></param>
    /// <param name="Victim"></param>
    public void AIDamaged( float DamageValue, BaseAI Victim )
    {
        OnAIDamaged( DamageValue, Victim );
    }

    /// <summary>
    /// Fighter 사망 처리
    /// 보유 스킬 중 사망시 발동되는 기능에 대해 종합처리
    /// </summary>
    /// <param name="DeadAI"></param>
    public void AIDead( BaseAI DeadAI, float Delay )
    {
        // The attacker's own death arms the death delay; _CurrentAttacker stays set here, so new
        // attacks are refused until PlayingAttackerDeadWait clears it.
        if ( _CurrentAttacker == DeadAI )
        {
            _AttackerDeadDelayEndTime = Delay + Time.time;
            if ( DeadAI.IsBlackBGOpt() ) 
                GameManager.GetInst().BlackBackGroundRecover();
        }

        _pUIDelegate.SetUIFighterKO( DeadAI.GetTeam(), DeadAI.GetIndexInTeam(), true );

        // 배틀 도중 액티브 스킬을 쓴 유닛이 죽으면, stack에서 제거
        bool bInStack = _stackActiveSkillUsed.Contains( DeadAI );
        // Rebuilds the stack without the dead fighter, keeping everyone else's order.
        if ( bInStack )
        {
            List< BaseAI > tmpLst = new List< BaseAI >();
            // Enumeration goes top-first, and pushing tmpLst from its end restores it. Example:
            // top-to-bottom [Y,D,X] becomes tmpLst [Y,X], then X and Y are pushed, so Y is on top
            // again.
            foreach ( BaseAI ai in _stackActiveSkillUsed )
            {
                if ( ai != DeadAI )
                    tmpLst.Add( ai );
            }

            _stackActiveSkillUsed.Clear();
            int len = tmpLst.Count;
            for ( int i = len; i > 0; --i )
                _stackActiveSkillUsed.Push( tmpLst[ i - 1 ] );
        }

        OnAIDead( DeadAI );
    }

    /// <summary>
    /// AI에 대한 난입 처리
    /// </summary>
    public void SetFighterIntrusion()
    {
        // Only A-team fighters have their speed reset.
        _eStatus = eBATTLE_STATUS.eWaitIntrusion;
        foreach (BaseAI ai in _vecATeamAI)
        {
            ai.ResetSpeed();
        }
    }

    /// <summary>
    /// 공격 스킵처리
    /// </summary>
    public void OnFighterAttackSkiped()
    {
        _eStatus = eBATTLE_STATUS.ePlayingAttackSkiping;
        // Time.time based, so the skip display would also stall while the time scale is 0.
        _FighterAttackSkipShowEndTime = Time.time + ATTACK_SKIP_SHOW_DELAY;
    }

    /// <summary>
    /// EngageUI가 연출을 완료했거나, 매니저에 의해 Skip 됐음을 확인시킴
    /// </summary>
    public void SetEngageInfoShow( bool bShow )
    {
        // true waits in eNextRoundEvent, whose base handler does nothing; false starts the next
        // turn right away.
        if ( bShow ) _eStatus = eBATTLE_STATUS.eNextRoundEvent;
        else OnNextTurn();
    }

    /// <summary>
    /// 팀별 FighterAI 리스트를 가져옴
    /// </summary>
    /// <param name="eTeam">TeamType</param>
    /// <param name="retFighters">Return FighterList</param>
    public void GetFighters( eTEAM eTeam, out List<BaseAI> retFighters )
    {
        retFighters = null;
        // Hands out the manager's own list, so changes through retFighters affect the battle.
        if ( eTeam == eTEAM.A ) retFighters = _vecATeamAI;
        else retFighters = _vecBTeamAI;
    }

    /// <summary>
    /// 공격 시, 공격 대상을 추출한다.
    /// </summary>
    public List<BaseAI> GetAIListByTargetType( BaseAI OwnerAI, eSKILL_TARGET_TYPE eTarget )
    {
        // Self targets only the owner, so no team list is needed.
        if ( eSKILL_TARGET_TYPE.Self == eTarget ) return GetCurrentAttecker( OwnerAI );

        List< BaseAI > allyOrEnemyCont;
        // Relies on the enum order: values below EnemyAll use the owner's team, and the rest use
        // the other team.
        if ( eSKILL_TARGET_TYPE.EnemyAll > eTarget )
            allyOrEnemyCont = GetTeamContainer( OwnerAI.GetTeam() );
        else
            allyOrEnemyCont = GetTeamContainer( OwnerAI.GetTeam(), true );

        switch( eTarget ) {
        // The All cases return the team list itself, including dead fighters; the other cases
        // return new lists of living fighters.
        case eSKILL_TARGET_TYPE.AllyAll:    return allyOrEnemyCont;
        case eSKILL_TARGET_TYPE.AllyFront:  return GetFrontLineAIs( allyOrEnemyCont );
        case eSKILL_TARGET_TYPE.AllyBack:   return GetBackLineAIs( allyOrEnemyCont );
        case eSKILL_TARGET_TYPE.AllyTanker: return GetTankerAI( allyOrEnemyCont );
        case eSKILL_TARGET_TYPE.AllyRandom:    return GetRandomAI( allyOrEnemyCont );

        case eSKILL_TARGET_TYPE.EnemyAll:   return allyOrEnemyCont;
        case eSKILL_TARGET_TYPE.EnemyFront: return GetFrontLineAIs( allyOrEnemyCont );
        case eSKILL_TARGET_TYPE.EnemyBack:  return GetBackLineAIs( allyOrEnemyCont );
        case eSKILL_TARGET_TYPE.EnemyCenter:    return GetCenterAI( allyOrEnemyCont );
        case eSKILL_TARGET_TYPE.EnemyTanker: return GetTankerAI( allyOrEnemyCont );
        case eSKILL_TARGET_TYPE.EnemyAttacker: return GetAttackerAI( allyOrEnemyCont );
        case eSKILL_TARGET_TYPE.EnemyRandom: return GetRandomAI( allyOrEnemyCont );
        }

        // Target types with no case give null.
        return null;
    }

    /// <summary>
    /// EngageUI가 연출을 완료했음을 확인시킴
    /// </summary>
    public void OnEngageUIShowCompleted()
    {
        // Once the engage UI finishes, the battle starts and the first turn begins.
        SetupBattleStart();
    }

    /// <summary>
    /// 액티브 스킬이 사용되면, 해당 스킬을 사용할 AI를 Validate 함
    /// </summary>
    /// <param name="eTeam">Team</param>
    /// <param name="iSlotNum">TeamList Index</param>
    /// <returns>void</returns>
    public void OnActiveSkillUsed( eTEAM eTeam, int iSlotNum )
    {
        // Ignores missing or dead fighters and fighters already on the stack, so each can wait on
        // the stack only once.
        BaseAI AI = GetAI( eTeam, iSlotNum );
        if ( null == AI || AI.IsDead() ) return;
        
        if ( _stackActiveSkillUsed.Contains( AI ) ) return;

        AI.SetActiveSkillUsed();
        _stackActiveSkillUsed.Push( AI );

        // false keeps this reorder from being sent to the UI as a new turn.
        ReorderFighterTurn( false );

        // Comic time
        GameManager.GetInst().ChangeTimeScale( 0f, ACTIVE_SKILL_CUTSCENE_SHOW_DELAY );
        // A second skill during the cutscene pushes the end time back.
        _ActiveSkillCutSceneEndTime = Time.realtimeSinceStartup + ACTIVE_SKILL_CUTSCENE_SHOW_DELAY;

        // 액티브 컷인 UI 출력
        _pUIDelegate.SetActiveSkillCutIn( true, AI.GetTeam() );

        // Only the first cutscene saves the previous status, so chained skills still return to the
        // state before the first one.
        if ( _eStatus != eBATTLE_STATUS.ePlayingActiveSkillCutScne ) 
        {
            _ActiveSkillCutScenePreviousStatus = _eStatus;
            _eStatus = eBATTLE_STATUS.ePlayingActiveSkillCutScne;
        }
    }

    /// <summary>
    /// 난입 액션이 완료되었음을 체크
    /// </summary>
    public void OnFighterIntrusionComplete()
    {
        // Next round setup is left to subclasses; the base method is empty.
        SetupNextRound();
    } 

    /// <summary>
    /// 게임 결과를 가져옴 ( UI가 게임 결과를 가져가기 위해 사용 )
    /// </summary>
    /// <returns>None, A, B</returns>
    public eTEAM    GetGameResult() { return _eGameWiner; }

    /// <summary>
    /// 커렌트 스테이지 정보를 가져옴 ( manager가 게임인포를 가져가기 위해 사용 )
    /// </summary>
    /// <param name="retDifficulty">enum(1~3)</param>
    /// <param name="retEpisode">(0~)</param>
    /// <param name="retStage">(1~)</param>
    public void GetCurrentStageInfo( out eSTAGE_DIFFICULTY retDifficulty, out int retEpisode, out int retStage )
    {
        // Returned unchanged when this manager is not a PVEBattleManager.
        retDifficulty   = eSTAGE_DIFFICULTY.Normal;
        retEpisode      = -1;
        retStage        = -1;

        PVEBattleManager pCmpPVEMgr = this as PVEBattleManager;
        if ( null == pCmpPVEMgr ) return;

        // Episode and stage come from the first stage data entry.
        retEpisode      = pCmpPVEMgr._vecStageData[ 0 ].i_Episode;
        retStage        = pCmpPVEMgr._vecStageData[ 0 ].i_StageNum;
    }
}
