/*
 * PVE mode's contents UI tags itself as PVE and adds nothing to the base setup and release. Its
 * timer, score and round callbacks are empty, so in battles the factory builds with it, PVE and
 * Infinity, only the base fighter-card handling takes effect.
 */
using UnityEngine;

public class PVEBattleContentsUI : BaseBattleContentsUI
{
    protected static string PVE_FIGHTER_INFO_PREFAB_PATH = "UIPrefab/BattleUISets/PVEGamePlayFightersInfo";
    protected static string EPISODE_AND_STAGE_INFO_LABEL_NAME = "StageContentsUI";
    protected static string UILABEL_NAME = "Label";
    protected static string STAGE_STRING_FORMAT = "St{0}-{1}";

    public Transform _FighterInfoPrefab;


    public PVEBattleContentsUI()
        : base(eCONTENT_UI_TYPE.PVE)
    {
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Release()
    {
        base.Release();
    }

    /// <summary>
    /// These empty overrides satisfy the abstract contract; calls from the battle flow are accepted
    /// and ignored.
    /// </summary>
    public override void OnGameTimerCountStart(float StartTime)
    {
    }

    public override void OnGameTimerCountStop(float EndedTime)
    {
    }

    public override void OnScoreUpdate(int ScoreVal)
    {
    }

    public override void SetNextRoundEngageState()
    {
    }

}
