/*
 * PVE engage info: Initialize instantiates the round-number prefab, moves it under the anchor node
 * and caches its Animation and round label. ShowRoundInfo is the only method that changes anything
 * afterwards; the rest are empty.
 */
using UnityEngine;

public class PVEBattleEngageInfoUI : BaseBattleEngageInfoUI
{
    private const string ROUND_PLAY_UI_PREFAB_PATH = "NGUIRes/BattleUISets/RoundPlayerUI";
    private const string ROUND_LABEL_NODE_NAME = "RoundNum";
    private const string ROUND_LABEL_TEXT = "ROUND ";

    private Animation _RoundAnimation;
    private UILabel _RoundLabel;

    public override void Initialize()
    {
        //승리수 표시하는 UI pop-up
        Object objectUIPrefeb = UnityEngine.Resources.Load(ROUND_PLAY_UI_PREFAB_PATH);
        GameObject prefab = Object.Instantiate(objectUIPrefeb) as GameObject;

        SetParentNode(prefab);
        // GetComponent returns null if the prefab root has no Animation, and ShowRoundInfo would
        // then throw.
        _RoundAnimation = prefab.transform.GetComponent<Animation>();
        _RoundLabel = cNGUIUtil.FindAndGetUILabelComponent(prefab.transform, ROUND_LABEL_NODE_NAME);
    }

    public override void OnUpdate()
    {
    }

    public override void SetupTeamData(eTEAM eTeam, System.Object XMLPVUser)
    {
    }

    public override void SetupTeamData(AccountDataEntity MyPVData)
    {
    }

    public override void ShowRoundInfo(int Round)
    {
        // Rewinding first restarts the animation from its first frame even if the previous round's
        // playback is still running. For example, Round 3 sets the label to "ROUND 3" before
        // playing.
        _RoundAnimation.Rewind();

        _RoundLabel.text = ROUND_LABEL_TEXT + Round.ToString();
        _RoundAnimation.Play();
    }

    public override void OpenWindow()
    {
    }

    public override void CloseWindow()
    {
    }
}
