/*
 * Builds a lobby fighter directly from a stored player record, without FighterCreateFactory or an
 * AICreateParameter. Initialize fills the inherited fields, builds stats from the template with
 * level growth but no stage balance, and lists the five equipment indices. It creates the skill
 * parameter updater before applying the passive skill and item options.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbyFighter : FighterAI
{
    public LobbyFighter()
    {

    }

    public void Initialize(PlayerCharDataEntity PlayerFighter)
    {
        _IndexInFighterList = PlayerFighter._ListIdx;
        _Level              = PlayerFighter._Level;
        _Exp                = PlayerFighter._CurExp;
        _Grade              = (eGRADE)PlayerFighter._Grade;
        _Templete           = cXMLUtil.GetXMLFighterStatData(PlayerFighter._FighterID);
        // The passive skill is looked up by the template's passive id and the record's passive
        // skill level.
        _PassiveSkillData   = cXMLUtil.GetXMLSkillData(_Templete.by_PassiveSkillID, PlayerFighter._PassiveSkillLv);
        _StatData               = new FighterStatusData();
        _StatData.Initialize(_Templete);

        // Passing null balance data skips stage scaling, so the stats reflect only the template
        // and the level.
        _StatData.ApplyFighterLevel(PlayerFighter._FighterID, _Level, _Grade, null);

        _vecItemEquip     = new List<int>();
        // The slot order matches the battle factory: weapon, body, boots, accessory, ability.
        _vecItemEquip.Add(PlayerFighter._WeaponItemIndex);
        _vecItemEquip.Add(PlayerFighter._BodyItemIndex);
        _vecItemEquip.Add(PlayerFighter._BootsItemIndex);
        _vecItemEquip.Add(PlayerFighter._AccItemIndex);
        _vecItemEquip.Add(PlayerFighter._AbilityItemIndex);

        _SkillParamUpdator  = new SkillParamUpdator();
        _SkillParamUpdator.Initialize(this);

        ApplyPassiveSkillAndItemOption();
    }
}
