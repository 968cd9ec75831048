/*
 * Builds the battle manager for a game mode and calls Initialize on it before returning, so
 * callers get a manager whose fighter lists already exist.
 */
using UnityEngine;

public static class BattleCreateFactory
{
    public static BaseBattleManager CreateBattleManager( eGAME_MODE eMode )
    {
        BaseBattleManager   ret = null;

        // Only PVP and Infinity are matched explicitly.
        switch( eMode )
        {
        case eGAME_MODE.PVP :
            ret = CreatePVPBattleManager();
            break;
        case eGAME_MODE.Infinity :
            ret = CreateInfinityBattleManager();
            break;

            // Error 발생하면 안됨
        default :
            // Every other mode, including Error, gets a PVE manager.
            ret = CreatePVEBattleManager();
            break;
        }

        return ret;
    }

    static BaseBattleManager CreatePVEBattleManager()
    {
        PVEBattleManager ret = new PVEBattleManager();
        ret.Initialize();

        return ret;
    }

    static BaseBattleManager CreatePVPBattleManager()
    {
        PVPBattleManager ret = new PVPBattleManager();
        ret.Initialize();

        return ret;
    }

    static BaseBattleManager CreateInfinityBattleManager()
    {
        InfinityBattleManager ret = new InfinityBattleManager();
        ret.Initialize();

        return ret;
    }
}
