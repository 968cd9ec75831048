/*
 * Contract through which fighter AI and the battle UI report back to the running battle: attack
 * start and end, damage, death, turn reordering, fighter intrusion and active-skill use. It also
 * answers queries for fighters, skill targets, the game result and stage info. GameUIRoot reports
 * the player's skill taps through it as team A.
 */
using UnityEngine;
using System.Collections.Generic;

public interface BattleDelegate
{
    eGAME_MODE RTTI();

    // For AI
    bool SetAttackStarted(BaseAI Attacker);
    void AttackEnded(BaseAI Attacker);
    void AIDamaged(float DamageValue, BaseAI Victim);
    void AIDead(BaseAI Attacker, float Delay);
    void ReorderFighterTurn(bool IsNextTurnSeq);
    void SetFighterIntrusion();
    void SetEngageInfoShow(bool bShow);
    void GetFighters(eTEAM eTeam, out List<BaseAI> retFighters);

    // Battle Get
    List<BaseAI> GetAIListByTargetType(BaseAI OwnerAI, eSKILL_TARGET_TYPE eTarget);

    // ActiveSkill
    void OnEngageUIShowCompleted();
    void OnActiveSkillUsed(eTEAM eTeam, int iSlotNum);
    void OnFighterIntrusionComplete();
    eTEAM GetGameResult();
    void GetCurrentStageInfo(out eSTAGE_DIFFICULTY Difficulty, out int retEpisode, out int retStage);
}
