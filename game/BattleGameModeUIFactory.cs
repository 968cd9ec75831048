/*
 * Builds the three battle UI parts for a game mode, then initializes them in a fixed order: engage
 * info, contents, result. PVP and Infinity each have their own create method; any other mode, PVE
 * included, gets the PVE set. The result window is closed right after its initialization so it
 * stays hidden until the battle ends.
 */
using UnityEngine;

public static class BattleGameModeUIFactory
{
    public static void CreateUI(eGAME_MODE eGameMode, ref BaseBattleEngageInfoUI EngageUI, ref BaseBattleContentsUI ContentUI, ref BaseBattleResultUI ResultUI)
    {
        switch (eGameMode)
        {
            case eGAME_MODE.PVP:
                CreatePVPModeUI(ref EngageUI, ref ContentUI, ref ResultUI);
                break;
            case eGAME_MODE.Infinity:
                CreateInfinityModeUI(ref EngageUI, ref ContentUI, ref ResultUI);
                break;
            default:
                CreatePVEModeUI(ref EngageUI, ref ContentUI, ref ResultUI);
                break;
        }

        // Each create path shown assigns all three refs, so these checks only matter if a path
        // leaves one unset.
        if (null != EngageUI)
        {
            EngageUI.Initialize();
        }
        if (null != ContentUI)
        {
            ContentUI.Initialize();
        }
        if (null != ResultUI)
        {
            ResultUI.Initialize();
            // Closed immediately so the freshly instantiated window is not visible during play.
            ResultUI.WindowClose();
        }
    }


    private static void CreatePVEModeUI(ref BaseBattleEngageInfoUI EngageUI, ref BaseBattleContentsUI ContentUI, ref BaseBattleResultUI ResultUI)
    {
        EngageUI = new PVEBattleEngageInfoUI();
        ContentUI = new PVEBattleContentsUI();
        ResultUI = new PVEBattleResultUI();
    }

    private static void CreatePVPModeUI(ref BaseBattleEngageInfoUI EngageUI, ref BaseBattleContentsUI ContentUI, ref BaseBattleResultUI ResultUI)
    {
        EngageUI = new PVPBattleEngageInfoUI();
        ContentUI = new PVPBattleContentsUI();
        ResultUI = new PVPBattleResultUI();
    }

    private static void CreateInfinityModeUI(ref BaseBattleEngageInfoUI EngageUI, ref BaseBattleContentsUI ContentUI, ref BaseBattleResultUI ResultUI)
    {
        EngageUI = new InfinityBattleEngageInfoUI();
        // Infinity reuses the PVE contents and result UI; only its engage info UI differs.
        ContentUI = new PVEBattleContentsUI(); //same
        ResultUI = new PVEBattleResultUI();
    }
}
