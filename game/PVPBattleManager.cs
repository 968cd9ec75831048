/*
 * Plays a single battle against an opponent picked at random from the PVP player list. LoadGame
 * builds the player team and the opponent's five fighters without balance data, then rolls the
 * gold reward from that opponent's range. The battle ends once either team is wiped, and it is a
 * draw when both are. After the result delay the result is shown with zero exp, gold is zeroed
 * unless team A won, and the gold is added and the account saved.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVPBattleManager : BaseBattleManager
{
    //------------------------------------------------------------<
    //                 ★ Member Fields ★                   
    //------------------------------------------------------------>
    // 스테이지 Prefab
    private const string
        STAGE_DATA_PREFAB = "MapData/Prefab/PVPMode";

    // 전투가 즉시 시작되지 않고 지연 시간을 주고 시작하고자 할 때 사용한다.
    protected const float
        GAME_START_DELAY = 3f;

    /// <summary>
    /// Opponent row chosen by SetupOtherFighters; SetupGoldGain reads its gold range, so it must be
    /// set first.
    /// </summary>
    private XMLPVP_PlayerListDataSetEntity
        _XMLPVUser;

    private int
        _GoldGain;

    //------------------------------------------------------------<
    //                 ★ Public Methods ★                   
    //------------------------------------------------------------>
    public PVPBattleManager()
        : base(eGAME_MODE.PVP)
    {

    }

    //------------------------------------------------------------<
    //                 ★ Overrided Methods ★                   
    //------------------------------------------------------------>
    public override void OnGameLoadCompleted()
    {
        // Only shows the engage info; the status is not changed here.
        _pUIDelegate.OnEngageInfoShow();
    }

    public override void LoadGame(GameUIDelegate pUIDelegate)
    {
        _pUIDelegate = pUIDelegate;

        _pUIDelegate.LoadStageMap(STAGE_DATA_PREFAB);
        SetupPlayerFighters();
        SetupOtherFighters();
        // SetupGoldGain must follow SetupOtherFighters, which assigns _XMLPVUser.
        SetupGoldGain();

    }

    public override void OnFighterLevelup(int IndexInFighterList)
    {

    }

    protected override bool GameEndCheck()
    {
        bool IsTeamALive = IsLiveAIExist(_vecATeamAI);
        bool IsTeamBLive = IsLiveAIExist(_vecBTeamAI);

        // Both flags are read before any branch, so a simultaneous wipe is a draw (eTEAM.None)
        // rather than a win for either side.
        if ((IsTeamALive == false) || (IsTeamBLive == false))
        {
            _GameResultShowTime = Time.time + GAME_RESULT_SHOW_DELAY;
            _eStatus = eBATTLE_STATUS.eGameEndWait;

            if ((IsTeamALive == false) && (IsTeamBLive == false))
            {
                _eGameWiner = eTEAM.None;
            }
            else if (IsTeamBLive == false)
            {
                _eGameWiner = eTEAM.A;
            }
            else if (IsTeamALive == false)
            {
                _eGameWiner = eTEAM.B;
            }

            return true;
        }

        return false;
    }

    protected override void GameEndWaitUpdate()
    {
        if (_GameResultShowTime != 0 && _GameResultShowTime <= Time.time)
        {
            // A draw or loss sets gold to 0 before it is shown and before CheckExpGainAndGold adds
            // it, so only a team A win pays out.
            if (_eGameWiner != eTEAM.A)
            {
                _GoldGain = 0;
            }

            _GameResultShowTime = 0;
            _pUIDelegate.OnGameResult(_eGameWiner, 0, _GoldGain);
            _eStatus = eBATTLE_STATUS.eGameEnded;

            CheckExpGainAndGold();
        }
    }

    public override void CheckExpGainAndGold()
    {
        // There is no winner check here. A non-A result already has _GoldGain zeroed by
        // GameEndWaitUpdate, so the account is saved with the gold unchanged.
        cXMLUtil.AddAccountGold(_GoldGain);
        XMLLoadManager.s_Instance._GameSaveData.SaveAccount(XMLLoadManager.VERSION_STR);
    }

    protected override void OnAIDamaged(float DamageValue, BaseAI Victim)
    {

    }

    protected override void OnAIDead(BaseAI DeadAI)
    {

    }

    //------------------------------------------------------------<
    //                 ★ Private Methods ★                   
    //------------------------------------------------------------>
    private void SetupGoldGain()
    {
        // Random.Range with int bounds excludes the upper bound, so the + 1 makes the range
        // inclusive: min 10 and max 20 give a roll of 0 to 10 and gold of 10 to 20.
        int i_goldForWin = Random.Range(0, _XMLPVUser.i_GoldMax - _XMLPVUser.i_GoldMin + 1);
        _GoldGain = i_goldForWin + _XMLPVUser.i_GoldMin;
    }
    private void SetupOtherFighters()
    {
        XMLPVP_PlayerList xmlList = XMLLoadManager.s_Instance._PVPList;
        int i_listSize = xmlList.GetSize();
        // Picks an index from 0 to size - 1.
        int i_randomIndex = UnityEngine.Random.Range(0, i_listSize);
        
        _XMLPVUser = xmlList.Get(i_randomIndex);
        _BTeamNick = _XMLPVUser.Str_NickName;

        List<BaseAI> TargetTeam = GetTeamContainer(eTEAM.B, false);

        // Null balance data is passed for every slot. A null fighter is skipped, while
        // TargetTeam.Count keeps the added fighters' positions consecutive.
        BaseAI NewFighterAI = FighterCreateFactory.CreateMonsterAI(
            eTEAM.B,
            TargetTeam.Count,
            _XMLPVUser.i_FighterID1, 
            _XMLPVUser.i_FighterGrade1,
            _XMLPVUser.i_FighterLv1,
            _XMLPVUser.i_AutoSkillLv1,
            _XMLPVUser.i_ActiveSkillLv1,
            _XMLPVUser.i_PassiveSkillLv1,
            AI_SCALE_B_TEAM, null);


        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
            eTEAM.B,
            TargetTeam.Count,
            _XMLPVUser.i_FighterID2,
            _XMLPVUser.i_FighterGrade2,
            _XMLPVUser.i_FighterLv2,
            _XMLPVUser.i_AutoSkillLv2,
            _XMLPVUser.i_ActiveSkillLv2,
            _XMLPVUser.i_PassiveSkillLv2,
            AI_SCALE_B_TEAM, null);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
            eTEAM.B,
            TargetTeam.Count,
            _XMLPVUser.i_FighterID3,
            _XMLPVUser.i_FighterGrade3,
            _XMLPVUser.i_FighterLv3,
            _XMLPVUser.i_AutoSkillLv3,
            _XMLPVUser.i_ActiveSkillLv3,
            _XMLPVUser.i_PassiveSkillLv3,
            AI_SCALE_B_TEAM, null);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
            eTEAM.B,
            TargetTeam.Count,
            _XMLPVUser.i_FighterID4,
            _XMLPVUser.i_FighterGrade4,
            _XMLPVUser.i_FighterLv4,
            _XMLPVUser.i_AutoSkillLv4,
            _XMLPVUser.i_ActiveSkillLv4,
            _XMLPVUser.i_PassiveSkillLv4,
            AI_SCALE_B_TEAM, null);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);

        NewFighterAI = FighterCreateFactory.CreateMonsterAI(
           eTEAM.B,
           TargetTeam.Count,
           _XMLPVUser.i_FighterID5,
           _XMLPVUser.i_FighterGrade5,
           _XMLPVUser.i_FighterLv5,
           _XMLPVUser.i_AutoSkillLv5,
           _XMLPVUser.i_ActiveSkillLv5,
           _XMLPVUser.i_PassiveSkillLv5,
           AI_SCALE_B_TEAM, null);

        if (NewFighterAI != null)
            TargetTeam.Add(NewFighterAI);
    }

}
