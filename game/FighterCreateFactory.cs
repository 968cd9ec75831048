/*
 * Builds fighter AIs for battle, either from stage monster data or from the player's stored
 * fighter list. Both paths fill one shared AICreateParameter and pass it to a new FighterAI's
 * Initialize. Each creator returns null for an id or index of -1 before allocating anything.
 * Monsters get no fighter-list index, zero experience and -1 in all five equipment slots. Player
 * fighters take their grade, level, experience, skill levels and equipment indices from the stored
 * record, and they get no balance data.
 */
using UnityEngine;

public static class FighterCreateFactory
{
    // 몬스터 생성용
    public static BaseAI CreateMonsterAI(eTEAM eTeam, int IndexInTeam, int FighterID, int iGrade, int FighterLevel, int AutoSkillLevel, int ActiveSkillLevel, int PassiveSkillLevel, Vector3 ScaleByLook, XMLStageBalanceListDataSetEntity BalanceData)
    {
        if( -1 == FighterID )
        {
            return null;
        }

        BaseAI L_AI = new FighterAI();
        // The monster uses -1 as its fighter-list index and -1 for all five equipment ids.
        // FighterStatusData.ApplyItemOption skips -1 ids as empty slots.
        AICreateParameter Param = CreateAICreateParam(eTeam, IndexInTeam, -1, FighterID, iGrade, ScaleByLook, FighterLevel, 0, AutoSkillLevel, ActiveSkillLevel, PassiveSkillLevel, -1, -1, -1, -1, -1, BalanceData);

        L_AI.Initialize(Param);

        return L_AI;
    }
    // 내 팀 생성용
    public static BaseAI CreatePlayerAI(eTEAM eTeam, int IndexInFighterList, int IndexInTeam, Vector3 ScaleByLook)
    {
        if (-1 == IndexInFighterList)
        {
            return null;
        }

        // The record is found by the fighter's position in the player's list. It supplies the
        // fighter id, grade, level, experience, three skill levels and five equipment indices.
        PlayerCharDataEntity plFitghter = cXMLUtil.GetFighterDataByFighterIndex(IndexInFighterList);

        BaseAI L_AI = new FighterAI();
        // BalanceData is left out here, so the parameter carries null and no stage balance scaling
        // applies to player fighters.
        AICreateParameter       Param = CreateAICreateParam(eTeam, IndexInTeam, IndexInFighterList, plFitghter._FighterID, plFitghter._Grade, ScaleByLook, plFitghter._Level, plFitghter._CurExp, plFitghter._AutoSkillLv, plFitghter._ActiveSkillLv, plFitghter._PassiveSkillLv,
                                                                                                                        plFitghter._WeaponItemIndex, plFitghter._BodyItemIndex, plFitghter._BootsItemIndex, plFitghter._AccItemIndex, plFitghter._AbilityItemIndex);

        L_AI.Initialize(Param);
        return L_AI;
    }
    // 공통분모 파라미터 생성
    private static AICreateParameter CreateAICreateParam(eTEAM eTeam, int IndexInTeam, int IndexInFighterList, int FighterID, int iGrade, Vector3 ScaleByLook, int FighterLv, int FighterCurExp, int AutoSkillLv, int ActiveSkillLv, int PassiveSkillLv, int WeaponItemID, int BodyItemID, int BootsItemID, int AccItemID, int AbilityID, XMLStageBalanceListDataSetEntity BalanceData = null)
    {
        // Arguments are copied field by field. The grade arrives as an int and is cast to eGRADE
        // unchanged.
        AICreateParameter Param                                             = new AICreateParameter();
        Param.eTeam                                                            = eTeam;
        Param.Index                                                             = IndexInTeam;
        Param.IndexInFighterList                                         = IndexInFighterList;
        Param.FighterID                                                      = FighterID;
        Param.Grade                                                           = (eGRADE)iGrade;
        Param.ScaleByLook                                             = ScaleByLook;
        // The delegate is read from the GameManager instance's battle manager at the moment of
        // creation, so every AI built here shares it.
        Param.pDelegate                                                     = GameManager.GetInst()._BattleMgr;
        Param.pBalanceData                                               = BalanceData;
        
        Param.Level                                                             = FighterLv;
        Param.Exp                                                                = FighterCurExp;
        Param.AutoSkillLv                                                   = AutoSkillLv;
        Param.ActiveSkillLv                                                 = ActiveSkillLv;
        Param.PassiveSkillLv                                               = PassiveSkillLv;

        // Clearing first ensures the list holds exactly five ids, in the order weapon, body,
        // boots, accessory, ability, whatever the new parameter held before.
        Param.vecItemEquip.Clear();
        Param.vecItemEquip.Add(WeaponItemID);
        Param.vecItemEquip.Add(BodyItemID);
        Param.vecItemEquip.Add(BootsItemID);
        Param.vecItemEquip.Add(AccItemID);
        Param.vecItemEquip.Add(AbilityID);

        return Param;
    }
}
