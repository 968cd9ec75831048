/*
 * Plays a multi-round stage. LoadGame reads the stage rows and balance rows for the account's last
 * selected episode, stage and difficulty, one row per round, and _Round (starting at 1) indexes
 * both lists as _Round - 1. When team B is wiped, GameEndCheck either swaps in the next round's
 * fighters through the intrusion updater or, after the last row, declares team A the winner. Exp
 * and gold are fixed at load time. After the result delay they are shown, and only a team A win
 * applies exp to fighters, adds gold and saves the account and characters.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVEBattleManager : BaseBattleManager
{
    //------------------------------------------------------------<
    //                 ★ Member Fields ★                   
    //------------------------------------------------------------>
    // 스테이지 Prefab
    private const string
        STAGE_DATA_PREFAB = "MapData/Prefab/EP1_01";

    // 전투가 즉시 시작되지 않고 지연 시간을 주고 시작하고자 할 때 사용한다.
    protected const float
        GAME_START_DELAY = 2f;

    private FighterIntrusionUpdator
        _IntrusionUpdator;

    /// <summary>
    /// _ExpGain and _GoldGain are totals for the whole stage, set once by SetupGoldAndExpGain;
    /// _Round is 1-based.
    /// </summary>
    private int
        _ExpGain,
        _GoldGain,
        _Round;

    public List<XMLStageListDataSetEntity>
        _vecStageData;

    public List<XMLStageBalanceListDataSetEntity>
        _vecStageBalanceData;

    /// <summary>
    /// Zero means no start is pending; OnGameLoadCompleted sets it to a future time.
    /// </summary>
    protected float
        _GameStartDelayTime;

    //------------------------------------------------------------<
    //                 ★ Public Methods ★                   
    //------------------------------------------------------------>
    public PVEBattleManager()
        : base(eGAME_MODE.PVE)
    {

    }


    //------------------------------------------------------------<
    //                 ★ Overrided Methods ★                   
    //------------------------------------------------------------>
    protected override void WaitIntrusionUpdate()
    {
        _IntrusionUpdator.OnUpdate();
    }

    protected override void StartDelayUpdate()
    {
        // The field is cleared before SetupBattleStart runs, so the battle start fires once rather
        // than on every later update.
        if (_GameStartDelayTime != 0 && _GameStartDelayTime <= Time.time)
        {
            _GameStartDelayTime = 0;
            SetupBattleStart();
        }
    }

    protected override void GameEndWaitUpdate()
    {
        if (_GameResultShowTime != 0 && _GameResultShowTime <= Time.time)
        {
            _GameResultShowTime = 0;

            // 팀B가 승리할 경우 팀 B가 승리할때까지의 경험치와 골드는 제공을 안해준다. 
            if (_eGameWiner != eTEAM.A)
            {
                _ExpGain = 0;
                _GoldGain = 0;
            }

            _pUIDelegate.OnGameResult(_eGameWiner, _ExpGain, _GoldGain);

            // 경험치랑 게임포인트 세이브 하기
            CheckExpGainAndGold();
            _eStatus = eBATTLE_STATUS.eGameEnded;
        }
    }

    public override void CheckExpGainAndGold()
    {
        // Rewards apply only on a team A win; GameEndWaitUpdate calls this after showing the
        // result.
        if (_eGameWiner != eTEAM.A)
            return;
        
        PlayerCharDataEntity entity;

        // The foreach casts each team A entry to FighterAI, so every entry must be one or the cast
        // throws. Each fighter gains the full _ExpGain, not a share, and its new exp and level are
        // copied into its saved character entry.
        foreach (FighterAI item in _vecATeamAI)
        {
            item.UpdateExp(_ExpGain);
            

            entity = cXMLUtil.GetFighterDataByFighterIndex(item._IndexInFighterList);

            entity._CurExp = item._Exp;
            entity._Level = item._Level;
        }

        cXMLUtil.AddAccountGold(_GoldGain);
        // The last stage is recorded from the first stage row's episode and stage with Normal
        // difficulty, whatever difficulty was selected.
        cXMLUtil.SaveXMLLastEpisodeAndStage(
            _vecStageData[0].i_Episode,
            _vecStageData[0].i_StageNum,
            eSTAGE_DIFFICULTY.Normal);

        // 계정 정보나 PlayerCharDataEntity 는 이전에 Update 된 
        // 정보 변수를 저장하면 될 뿐 추가로 Update 를 시킬 필요는 없다. 
        // 그런 작업은 cXMLUtil 에서 진행하니깐..
        XMLLoadManager.s_Instance._GameSaveData.SaveAccount(XMLLoadManager.VERSION_STR);
        XMLLoadManager.s_Instance._GameSaveData.SaveCharacterList(XMLLoadManager.VERSION_STR);
    }

    private void SetupGoldAndExpGain()
    {
        // Gold bounds and exp are summed over every round row of the stage.
        int i_totalMinGold = 0;
        int i_totalMaxGold = 0;
        int i_expForOneRound = 0;

        XMLFighterStatListDataSetEntity entity;

        foreach (XMLStageListDataSetEntity item in _vecStageData)
        {
            i_totalMinGold += item.i_GoldMin;
            i_totalMaxGold += item.i_GoldMax;

            i_expForOneRound = 0;
            // An NPC ID of -1 marks an empty slot and adds no exp.
            if (item.i_NPCFighterID1 != -1)
            {
                entity = cXMLUtil.GetXMLFighterStatData(item.i_NPCFighterID1);
                i_expForOneRound += entity.i_Exp;
            }
            if (item.i_NPCFighterID2 != -1)
            {
                entity = cXMLUtil.GetXMLFighterStatData(item.i_NPCFighterID2);
                i_expForOneRound += entity.i_Exp;
            }
            if (item.i_NPCFighterID3 != -1)
            {
                entity = cXMLUtil.GetXMLFighterStatData(item.i_NPCFighterID3);
                i_expForOneRound += entity.i_Exp;
            }
            if (item.i_NPCFighterID4 != -1)
            {
                entity = cXMLUtil.GetXMLFighterStatData(item.i_NPCFighterID4);
                i_expForOneRound += entity.i_Exp;
            }
            if (item.i_NPCFighterID5 != -1)
            {
                entity = cXMLUtil.GetXMLFighterStatData(item.i_NPCFighterID5);
                i_expForOneRound += entity.i_Exp;
            }

            // Each row's exp is scaled by the balance row chosen by that row's own i_Round, not by
            // loop position, then truncated: NPCs worth 40 and 60 with f_Exp 1.5 give 150.
            i_expForOneRound = (int)(i_expForOneRound * _vecStageBalanceData[item.i_Round - 1].f_Exp);

            _ExpGain += i_expForOneRound;
        }

        // Random.Range with int bounds excludes the upper bound, hence the + 1: totals 100 and 150
        // give Range(0, 51), a roll of 0 to 50, and gold from 100 to 150 inclusive.
        int i_goldForWin = Random.Range(0, i_totalMaxGold - i_totalMinGold + 1);
        _GoldGain = i_goldForWin + i_totalMinGold;
    }

    public override void OnGameLoadCompleted()
    {
        _eStatus = eBATTLE_STATUS.eStartDelay;
        // The start waits GAME_START_DELAY seconds, which StartDelayUpdate compares against
        // Time.time.
        _GameStartDelayTime = Time.time + GAME_START_DELAY;
    }

    public override void LoadGame(GameUIDelegate pUIDelegate)
    {
        _pUIDelegate = pUIDelegate;

        _pUIDelegate.LoadStageMap(STAGE_DATA_PREFAB);

        _IntrusionUpdator = new FighterIntrusionUpdator();

        _IntrusionUpdator.Initialize(this);


        // _Round must be 1 before SetupFighterAIS, which reads row _Round - 1.
        _Round = 1;

        // 스테이지 리스트 불러오기
        AccountDataEntity accountEntity =
           XMLLoadManager.s_Instance._GameSaveData._SaveAccountData._EntityData;

        cXMLUtil.GetXMLStageData(
            accountEntity._LastSelectEpisode,
            accountEntity._LastSelectStage,
            accountEntity._LastSelectDifficulty, out _vecStageData);

        cXMLUtil.GetXMLStageBalanceData(
            accountEntity._LastSelectEpisode,
            accountEntity._LastSelectStage,
            accountEntity._LastSelectDifficulty, out _vecStageBalanceData);


        SetupPlayerFighters();
        // SetupGoldAndExpGain sums every round's exp once, here at load.
        SetupFighterAIS();
        SetupGoldAndExpGain();


        _pUIDelegate.PlayNextRound(_Round);
    }

    public override void OnFighterLevelup(int IndexInFighterList)
    {
        // Plays the level-up effect on the slot of every team A fighter with the given index,
        // using the effect name and duration from the game settings.
        XMLGameSettingDataSetEntity  GameSettingData = cXMLUtil.GetGameSetting();

        foreach (BaseAI item in _vecATeamAI)
        {
            if(item._IndexInFighterList == IndexInFighterList)
            {
                // 이펙트 Play
                GameManager.GetInst()._EffectMgr.PlayUI(
                    item._SlotTrans, 
                    Vector3.one,
                    GameSettingData.Str_LevelupEffect,
                    GameSettingData.f_LevelupEffectDuration);
            }
        }
    }
    protected override bool GameEndCheck()
    {
        // Team A is checked first, so losing both teams at once counts as a team B win.
        if(!IsLiveAIExist(_vecATeamAI))
        {
            SetResultShowWait(eTEAM.B);
            return true;
        }
        else if(!IsLiveAIExist(_vecBTeamAI))
        {
            // _Round is advanced before the compare: with three rows, clearing round 3 makes
            // _Round 4, which exceeds Count and wins the stage.
            ++_Round;

            // 다음 라운드 시작
            if (_vecStageData.Count >= _Round)
            {
                SetupNextFighterIntrusion();
            }
            // 게임 승리
            else
            {
                SetResultShowWait(eTEAM.A);
            }

            return true;
        }


        return false;
    }
    protected override void OnAIDamaged(float DamageValue, BaseAI Victim)
    {
      
    }

    protected override void OnAIDead(BaseAI DeadAI)
    {
       
    }

    protected override void SetupNextRound()
    {

        OnNextTurn();
    }

   

    //------------------------------------------------------------<
    //                 ★ Private Methods ★                   
    //------------------------------------------------------------>
    private void SetupFighterAIS()
    {
        // Stage opponents get no nickname.
        _BTeamNick = string.Empty;

        // Both rows come from the current round; GameEndCheck compares _Round with the row count
        // before this runs for a new round.
        XMLStageListDataSetEntity entity = _vecStageData[_Round - 1];
        XMLStageBalanceListDataSetEntity balanceEntity = _vecStageBalanceData[_Round - 1];

        List<BaseAI> TargetTeam = GetTeamContainer(eTEAM.B, false);

        BaseAI NewFighterAI = FighterCreateFactory.CreateMonsterAI(
            eTEAM.B,
            TargetTeam.Count,
            entity.i_NPCFighterID1,
            entity.i_NPCFighterGrade1,
            entity.i_NPCFighterID1Level,
            entity.i_NPC1AutoSkillLv,
            entity.i_NPC1ActiveSkillLv,
            entity.i_NPC1PassiveSkillLv,
            AI_SCALE_B_TEAM,
            balanceEntity);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
           eTEAM.B,
           TargetTeam.Count,
           entity.i_NPCFighterID2,
           entity.i_NPCFighterGrade2,
           entity.i_NPCFighterID2Level,
           entity.i_NPC2AutoSkillLv,
           entity.i_NPC2ActiveSkillLv,
           entity.i_NPC2PassiveSkillLv,
           AI_SCALE_B_TEAM,
           balanceEntity);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
           eTEAM.B,
           TargetTeam.Count,
           entity.i_NPCFighterID3,
           entity.i_NPCFighterGrade3,
           entity.i_NPCFighterID3Level,
           entity.i_NPC3AutoSkillLv,
           entity.i_NPC3ActiveSkillLv,
           entity.i_NPC3PassiveSkillLv,
           AI_SCALE_B_TEAM,
           balanceEntity);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
           eTEAM.B,
           TargetTeam.Count,
           entity.i_NPCFighterID4,
           entity.i_NPCFighterGrade4,
           entity.i_NPCFighterID4Level,
           entity.i_NPC4AutoSkillLv,
           entity.i_NPC4ActiveSkillLv,
           entity.i_NPC4PassiveSkillLv,
           AI_SCALE_B_TEAM,
           balanceEntity);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
          eTEAM.B,
          TargetTeam.Count,
          entity.i_NPCFighterID5,
          entity.i_NPCFighterGrade5,
          entity.i_NPCFighterID5Level,
          entity.i_NPC5AutoSkillLv,
          entity.i_NPC5ActiveSkillLv,
          entity.i_NPC5PassiveSkillLv,
          AI_SCALE_B_TEAM,
           balanceEntity);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);
    }

    private void SetupNextFighterIntrusion()
    {
        SetFighterIntrusion();

        // Order matters: the old team B list goes to the remove-wait setup before _vecBTeamAI is
        // replaced, and the new list reaches SetupFighterIntrusion only after SetupFighterAIS has
        // added the next round's fighters.
        _pUIDelegate.PlayNextRound(_Round);

        _IntrusionUpdator.SetupRemoveWaitBTeamAI(_vecBTeamAI);

        _vecBTeamAI = null;
        _vecBTeamAI = new List<BaseAI>();
        _pUIDelegate.OnClearFighter(eTEAM.B);

        SetupFighterAIS();
        _IntrusionUpdator.SetupFighterIntrusion(_vecBTeamAI);
    }
    private void SetResultShowWait(eTEAM eWinner)
    {
        // No timer is stopped here; GameEndWaitUpdate waits for _GameResultShowTime.
        _GameResultShowTime = Time.time + GAME_RESULT_SHOW_DELAY;
        _eStatus = eBATTLE_STATUS.eGameEndWait;
        _eGameWiner = eWinner;
    }
}
