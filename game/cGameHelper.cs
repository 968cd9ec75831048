/*
 * Static balance formulas that scale stats and AP using the factors in row 0 of the game formula
 * table. Initialize must run before any other member, since each one reads that cached row.
 */
using UnityEngine;

public static class cGameHelper
{
    // 밸런스와 관련된 전체 게임 영향도 팩터들.
    private static XMLGameFormulaDataSetEntity _GameFactorData;

    public static void Initialize()
    {
        _GameFactorData = XMLLoadManager.s_Instance._GameFormula.Get(0);
    }


    #region 게임 밸런스 팩터 및 수식
    public static float PowerFormula(float Power)
    {
        return Power * _GameFactorData.f_Power_AttackFactor;
    }
    public static float AGIFormula(float Agi)
    {
        return Agi * _GameFactorData.f_Agility_SpeedFactor;
    }
    public static float HealthFormula(float Health)
    {
        return Health * _GameFactorData.f_Health_DefenceFactor;
    }
    public static float INTFormula(float Int)
    {
        return Int * _GameFactorData.f_Intelligence_MagicAttackFactor;
    }
    public static float MENFormula(float Men)
    {
        return Men * _GameFactorData.f_Mental_DefenceFactor;
    }

    public static float GetAPRecoverOnHit()
    {
        return _GameFactorData.f_APRecoverOnHit;
    }

    public static float GetAPRecoverOnKill()
    {
        return _GameFactorData.f_APRecoverKillBonus;
    }
    
    // 해당 대미지로 AP 회복 수치를 반환한다.
    // RATIO_MAX = 100 입력시 최대치에 달하는 AP 회복률을 반환
    public static float GetAPRecoverOnDamaged(float Damage, float MaxHP)
    {
        // Zero or negative damage recovers nothing and skips the division.
        if (0.0f >= Damage)
        {
            return 0.0f;
        }

        // f_APRecoverOnDamaged is a percentage of MaxHP. Example: MaxHP 1000 and factor 20 give a
        // threshold of 200. Damage 50 then yields 0.25 of f_ActiveSkill1LevelAPRequire, and Damage
        // 300 is capped at 1, which gives the full level-1 requirement.
        float fMaxPercentageDamage = MaxHP * (_GameFactorData.f_APRecoverOnDamaged / RATIO_MAX);
        float fRecoveryFactor = Damage / fMaxPercentageDamage;

        // 100%치 이상의 회복은 1을 곱하는식으로 한다.
        if (1.0f < fRecoveryFactor)
        {
            // If the threshold is 0, float division gives positive infinity, which this cap turns
            // into 1.
            fRecoveryFactor = 1.0f;
        }

        return fRecoveryFactor * _GameFactorData.f_ActiveSkill1LevelAPRequire;
    }

    // 특수방어스킬 1레벨 AP
    public static float GetActiveSkill1LevelAPRequire()
    {
        return _GameFactorData.f_ActiveSkill1LevelAPRequire;
    }

    // 특수 공격스킬 2레벨  AP
    public static float GetActiveSkill2LevelAPRequire()
    {
        return _GameFactorData.f_ActiveSkill2LevelAPRequire;
    }

    // 특수 공격스킬 2레벨
    public static float GetActiveSkill2LevelDamageRatio()
    {
        return _GameFactorData.f_ActiveSkill2LevelDamageRatio;
    }

    #endregion



    private static float RATIO_MAX = 100.0f;
}
