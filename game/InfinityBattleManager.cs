/*
 * Runs an endless wave mode. LoadGame opens a fixed map and builds the player team plus wave 0 of
 * team B from the infinity AI table. Each time team B is wiped, GameEndCheck loads the wave with
 * the next ID and hands the old and new fighters to the intrusion updater, which
 * WaitIntrusionUpdate drives. Score grows only from damage to and kills of team B fighters, and
 * the UI gets it after every change. A play timer starts on the first battle start and stops in
 * SetGameEnd, which runs when team A is wiped or no next wave exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfinityBattleManager : BaseBattleManager
{
    //------------------------------------------------------------<
    //                 ★ Member Fields ★                   
    //------------------------------------------------------------>
    // 스테이지 Prefab
    private const string
        STAGE_DATA_PREFAB = "MapData/Prefab/InfinityMode";

    /// <summary>
    /// Wave row currently on the field; its i_ID picks the next wave. Null until SetupOtherFighters
    /// first assigns it.
    /// </summary>
    private XMLInfinityModeAIListDataSetEntity
        _CurrentAI;

    private FighterIntrusionUpdator
        _IntrusionUpdator;

    /// <summary>
    /// _PlayStartTime stays 0 until the first battle start, and SetupBattleStart uses that zero to
    /// tell the first start from later ones.
    /// </summary>
    private float
        _PlayStartTime, _PlayEndedTime;

    /// <summary>
    /// Running score, summed from truncated damage points and kill points of team B fighters only.
    /// </summary>
    private int
        _GameScore;
  

    //------------------------------------------------------------<
    //                 ★ Public Methods ★                   
    //------------------------------------------------------------>
    public InfinityBattleManager()
        : base(eGAME_MODE.Infinity)
    {

    }


    //------------------------------------------------------------<
    //                 ★ Overrided Methods ★                   
    //------------------------------------------------------------>
    protected override void WaitIntrusionUpdate()
    {
        _IntrusionUpdator.OnUpdate();
    }

    public override void OnGameLoadCompleted()
    {
        _pUIDelegate.OnEngageInfoShow();

        _eStatus = eBATTLE_STATUS.eStartDelay;
    }

    public override void LoadGame(GameUIDelegate pUIDelegate)
    {
        _pUIDelegate = pUIDelegate;

        _pUIDelegate.LoadStageMap(STAGE_DATA_PREFAB);

        // The updater is created and bound to this manager before any fighter exists, since
        // GameEndCheck later passes it team B lists.
        _IntrusionUpdator = new FighterIntrusionUpdator();

        _IntrusionUpdator.Initialize(this);
        SetupPlayerFighters();
        // Wave index 0 is the first wave; later waves follow by i_ID + 1.
        SetupOtherFighters(0);
    }

    public override void OnFighterLevelup(int IndexInFighterList)
    {

    }

    protected override bool GameEndCheck()
    {
        // Team A is checked first, so if both teams are wiped in the same check the game ends as a
        // team B win.
        bool IsTeamALive = IsLiveAIExist(_vecATeamAI);

        if(!IsTeamALive)
        {
            SetGameEnd(eTEAM.B);
            return true;
        }

        bool IsTeamBLive = IsLiveAIExist(_vecBTeamAI);

        if (IsTeamBLive == false)
        {
            // A null current wave, or no next wave in the table, ends the game as a team A win;
            // the else branch reads _CurrentAI.i_ID, so it must only run with a loaded wave.
            if (_CurrentAI == null || null == cXMLUtil.GetXMLInfinityModeAI(_CurrentAI.i_ID + 1))
            {
                SetGameEnd(eTEAM.A);
            }
            else
            {
                SetFighterIntrusion();

                // The old team B list is handed over before SetupOtherFighters replaces
                // _vecBTeamAI with a fresh list, and only then is the new list passed to
                // SetupFighterIntrusion; swapping these calls would pass the wrong fighters.
                _IntrusionUpdator.SetupRemoveWaitBTeamAI(_vecBTeamAI);

                SetupOtherFighters(_CurrentAI.i_ID + 1);
                _IntrusionUpdator.SetupFighterIntrusion(_vecBTeamAI);

                // Returning true here does not end the game: the status moves to eWaitIntrusion
                // instead of eGameEndWait.
                _eStatus = eBATTLE_STATUS.eWaitIntrusion;
            }

            return true;
        }

        return false;
    }

    protected override void OnAIDamaged(float DamageValue, BaseAI Victim)
    {
        if (Victim.GetTeam() != eTEAM.B)
            return;

        // Points are damage times the victim's per-damage rate, truncated per hit: 12.5 damage at
        // 2 points gives 25, while 3.3 at 1 gives 3.
        _GameScore += (int)(DamageValue * Victim.GetScorePointOfOneDamage());

        _pUIDelegate.OnScoreUpdate(_GameScore);
    }

    protected override void OnAIDead(BaseAI DeadAI)
    {
        if (DeadAI.GetTeam() != eTEAM.B)
            return;

        _GameScore += DeadAI.GetScoreKillPoint();


        
        _pUIDelegate.OnScoreUpdate(_GameScore);
    }

    protected override void SetupBattleStart()
    {
        // The first call starts the base battle and the timer; every later call only hides the
        // engage info and leaves the timer running.
        if (_PlayStartTime == 0)
        {
            base.SetupBattleStart();

            _PlayStartTime = Time.time;

            _pUIDelegate.OnGameTimerCountStart(_PlayStartTime);
            _pUIDelegate.OnScoreUpdate(_GameScore);
        }
        else
        {
            SetEngageInfoShow(false);
        }
    }
    protected override void SetupNextRound()
    {
        // Score and timer are left untouched when a round event begins.
        _eStatus = eBATTLE_STATUS.eNextRoundEvent;
        _pUIDelegate.OnEngageInfoShow();
    }

    //------------------------------------------------------------<
    //                 ★ Private Methods ★                   
    //------------------------------------------------------------>
    private void SetupOtherFighters(int IndexID)
    {
        // _vecBTeamAI gets a new empty list, so a reference to the previous list held elsewhere
        // keeps the old fighters.
        _vecBTeamAI = null;
        _vecBTeamAI = new List<BaseAI>();

        _pUIDelegate.OnClearFighter(eTEAM.B);

        _CurrentAI = cXMLUtil.GetXMLInfinityModeAI(IndexID);
        _BTeamNick = _CurrentAI.Str_NickName;

        // Balance data comes from the fixed infinity episode with stage IndexID + 1 and difficulty
        // 0. Only the first row, vecData[0], is used for all five fighters, so the lookup must
        // return at least one row.
        int MapID = cXMLUtil.INFINITY_MODE_START_EPISODE_ID;

        List<XMLStageBalanceListDataSetEntity> vecData;
        cXMLUtil.GetXMLStageBalanceData(MapID, (IndexID + 1), 0, out vecData);

        List<BaseAI> TargetTeam = GetTeamContainer(eTEAM.B, false);

        // Five fixed slots are tried in order. A slot that returns null is skipped, and because
        // TargetTeam.Count is passed as the position, the added fighters keep consecutive
        // positions.
        BaseAI NewFighterAI = FighterCreateFactory.CreateMonsterAI(
            eTEAM.B,
            TargetTeam.Count,
            _CurrentAI.i_FighterID1,
            _CurrentAI.i_FighterGrade1,
            _CurrentAI.i_FighterLevel1,
            _CurrentAI.i_AutoSkillLevel1,
            _CurrentAI.i_ActiveSkillLevel1,
            _CurrentAI.i_PassiveSkillLevel1,
            AI_SCALE_B_TEAM,
            vecData[0]);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
            eTEAM.B,
            TargetTeam.Count,
            _CurrentAI.i_FighterID2,
            _CurrentAI.i_FighterGrade2,
            _CurrentAI.i_FighterLevel2,
            _CurrentAI.i_AutoSkillLevel2,
            _CurrentAI.i_ActiveSkillLevel2,
            _CurrentAI.i_PassiveSkillLevel2,
            AI_SCALE_B_TEAM,
            vecData[0]);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
            eTEAM.B,
            TargetTeam.Count,
            _CurrentAI.i_FighterID3,
            _CurrentAI.i_FighterGrade3,
            _CurrentAI.i_FighterLevel3,
            _CurrentAI.i_AutoSkillLevel3,
            _CurrentAI.i_ActiveSkillLevel3,
            _CurrentAI.i_PassiveSkillLevel3,
            AI_SCALE_B_TEAM,
            vecData[0]);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
            eTEAM.B,
            TargetTeam.Count,
            _CurrentAI.i_FighterID4,
            _CurrentAI.i_FighterGrade4,
            _CurrentAI.i_FighterLevel4,
            _CurrentAI.i_AutoSkillLevel4,
            _CurrentAI.i_ActiveSkillLevel4,
            _CurrentAI.i_PassiveSkillLevel4,
            AI_SCALE_B_TEAM,
            vecData[0]);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
            eTEAM.B,
            TargetTeam.Count,
            _CurrentAI.i_FighterID5,
            _CurrentAI.i_FighterGrade5,
            _CurrentAI.i_FighterLevel5,
            _CurrentAI.i_AutoSkillLevel5,
            _CurrentAI.i_ActiveSkillLevel5,
            _CurrentAI.i_PassiveSkillLevel5,
            AI_SCALE_B_TEAM,
            vecData[0]);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);
    }

    private void SetGameEnd(eTEAM eWiner)
    {
        _eGameWiner = eWiner;

        // The result shows GAME_RESULT_SHOW_DELAY seconds after the end, and the same end time is
        // where the UI timer stops.
        _GameResultShowTime = Time.time + GAME_RESULT_SHOW_DELAY;
        _eStatus = eBATTLE_STATUS.eGameEndWait;

        _PlayEndedTime = Time.time;
        _pUIDelegate.OnGameTimerCountStop(_PlayEndedTime);
    }
}
