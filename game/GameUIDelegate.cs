/*
 * Contract the battle uses to drive the battle screen: fighter cards and KO marks, the timer and
 * score, the stage map and skill cut-ins. It also covers skill ready states, floating damage and
 * recovery numbers, the turn-order display, turn buffs, engage info between rounds and the result
 * window. GameUIRoot implements it by forwarding each call to the matching sub-UI.
 */
using UnityEngine;
using System.Collections.Generic;

public interface GameUIDelegate
{
    // Battle UI
    void    SetUIFighterKO(eTEAM Team, int Slot, bool IsDie);
    /// <summary>
    /// Registers a fighter in both the turn-order display and the card area; the returned card view
    /// is how the caller updates that fighter's bars and effects afterwards.
    /// </summary>
    FighterCardUIDelegate OnFighterAdded(eTEAM eTeam, int Slot, int FighterID, eGRADE Grade, int Level, string FighterName);
    void    OnClearFighter(eTEAM eTeam);

    void    OnGameTimerCountStart(float StartTime);
    void    OnGameTimerCountStop(float EndedTime);

    void    OnScoreUpdate(int ScoreVal);

    void    LoadStageMap(string PrefabPath);

    // Skill
    void    OnSkillUse(int SlotNum);
    void    SetActiveSkillCutIn(bool bEnable, eTEAM eTeam = eTEAM.None);
    void    SetPlayerActiveSkillStartCutIn(int Slot);
    void    SetFighterActiveSkillReady(int SlotNum, bool IsReady = true);

    void    PlayDamagedUI(bool IsAvoid, bool IsCritical,  bool IsMyTeam, float Damage, Vector3 TargetPos);
    void    PlayHpRecoverUI(float HpAdd, Vector3 TargetPos);
    void    PlayApRecoverUI(float ApAdd, Vector3 TargetPos);
    void    PlaySpeedRecoverUI(float SpeedAdd, Vector3 TargetPos);
    void    PlayBuffFont(bool IsBuff, Vector3 TargetPos);

    // BackGorund
    void    SetBlackBG(bool bShow);

    // Turn UI
    void    FighterTurnReorder(eTEAM eCurAttackerTeam, int CurAttackerSlotNum, List<TurnSysUISlot_Param> vecFighterTurnOrder , bool bNeedChangeAttackerIcon);

    // TurnBuff
    void    OnGameStart();
    XMLTurnBuffListDataSetEntity TryGetAttackTurnBuffData();

    // Engage Info
    void    OnEngageInfoShow();
    void    PlayNextRound(int Round);

    // Result
    void    OnResultClose();
    void    OnGameResult(eTEAM eWiner, int ExpGain, int Gold);
}
