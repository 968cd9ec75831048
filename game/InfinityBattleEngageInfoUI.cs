/*
 * Runs the Infinity mode's between-round info as a small timed state machine advanced by OnUpdate.
 * After Initialize the sequence waits at the start message. The first OpenWindow starts a
 * two-second countdown, after which SetNextRound begins a two-second round phase. When that phase
 * ends, the battle delegate is told the engage UI is done and the sequence waits for the round to
 * clear. A later OpenWindow from that waiting state skips the start message and goes straight to
 * the round phase.
 */
using UnityEngine;

public class InfinityBattleEngageInfoUI : BaseBattleEngageInfoUI
{
    /// <summary>
    /// Only eStartMessage and eNextRound are acted on in OnUpdate; the show and hide states are
    /// passed through inside OnInfinityEngageInfoTweenComplete.
    /// </summary>
    public enum eENGAGEINFO_SEQUENCE
    {
        eError = -1,
        eShowTweening,  //0
        eStartMessage,  //1
        eNextRound,     //2
        eHideTweening,  //3
        eWaitingRoundClear, //4
    }

    private const float START_MSG_SHOW_TIME = 2.0f;
    private const float ROUND_READY_PLAY_INTERVAL = 2.0f;
    private const float SCENE_MOVE_TIME = 0.5f;

    private const string ROUND_PLAY_UI_PREFAB_PATH = "NGUIRes/BattleUISets/RoundPlayerUI";
    private const string ENGAGEINFO_UI_PREFAB_PATH = "UIPrefab/BattleUISets/InfinityEngageInfo";

    private const string ROUND_START_MESSAGE = "당신의 파이터들의 한계를\n\n무한승부에 테스트를 해보세요\n\n그럼 시작하겠습니다";
    private const string LABEL_MESSAGE_NAME = "lbMessage";

    //CallBack
    private const string CALLBACK_ON_TWEEN_END = "OnInfinityEngageInfoTweenComplete";


    private const string ROUND_LABEL_NODE_NAME = "RoundNum";
    private const string ROUND_LABEL_TEXT = "ROUND ";

    private UILabel _lbMessage;

    /// <summary>
    /// Time.time at which the current timed phase ends; 0 means no countdown is running, so the
    /// start message waits until OpenWindow sets it.
    /// </summary>
    private float _SeqContinueEndTime;

    private Animation _RoundAnimation;
    private UILabel _RoundLabel;

    /// <summary>
    /// Stays eError until Initialize, and OnUpdate does nothing in that state.
    /// </summary>
    eENGAGEINFO_SEQUENCE _eSeq = eENGAGEINFO_SEQUENCE.eError;

    public override void Initialize()
    {
        _eSeq = eENGAGEINFO_SEQUENCE.eStartMessage;

        GameObject prefab = GameObject.Instantiate(UnityEngine.Resources.Load(ROUND_PLAY_UI_PREFAB_PATH)) as GameObject;

        SetParentNode(prefab);
        _RoundAnimation = prefab.transform.GetComponent<Animation>();
        _RoundLabel = cNGUIUtil.FindAndGetUILabelComponent(prefab.transform, ROUND_LABEL_NODE_NAME);
    }

    public override void OnUpdate()
    {
        switch (_eSeq)
        {
            case eENGAGEINFO_SEQUENCE.eStartMessage:
                StartMessageUpdate();
                break;
            case eENGAGEINFO_SEQUENCE.eNextRound:
                NextRoundShowUpdate();
                break;
        }
    }

    public override void SetupTeamData(eTEAM eTeam, System.Object XMLPVUser)
    {
    }

    public override void SetupTeamData(AccountDataEntity MyPVData)
    {
    }

    public override void ShowRoundInfo(int Round)
    {
        // Rewinding before Play restarts the animation from its first frame, even if an earlier
        // playback is still running.
        _RoundAnimation.Rewind();

        _RoundLabel.text = ROUND_LABEL_TEXT + Round.ToString();
        _RoundAnimation.Play();
    }

    public override void OpenWindow()
    {
        // In any other state, including a second call during the start message, the countdown end
        // is only pushed to two seconds from now.
        if (eENGAGEINFO_SEQUENCE.eWaitingRoundClear == _eSeq)
        {
            _eSeq = eENGAGEINFO_SEQUENCE.eShowTweening;
            OnInfinityEngageInfoTweenComplete();
        }
        else
        {
            _SeqContinueEndTime = Time.time + START_MSG_SHOW_TIME;
        }
    }

    public override void CloseWindow()
    {
    }

    public override void OnInfinityEngageInfoTweenComplete()
    {
        if (eENGAGEINFO_SEQUENCE.eHideTweening == _eSeq)
        {
            // Reached when the round phase times out; after this the sequence idles until the next
            // OpenWindow.
            UIManager.GetGameUI()._BattleDelegate.OnEngageUIShowCompleted();
            _eSeq = eENGAGEINFO_SEQUENCE.eWaitingRoundClear;
        }
        else if (eENGAGEINFO_SEQUENCE.eShowTweening == _eSeq) //아직 표시하지 않았다.
        {
            // Reached from OpenWindow after a cleared round, or from a tween callback forwarded by
            // GameUIInteraction while in eShowTweening; any other state ignores the callback.
            SetNextRound();
        }
    }

    private void StartMessageUpdate()
    {
        if ((0.0f != _SeqContinueEndTime) && (_SeqContinueEndTime < Time.time))
        {
            SetNextRound();
        }
    }

    private void NextRoundShowUpdate()
    {
        if ((0.0f != _SeqContinueEndTime) && (_SeqContinueEndTime < Time.time))
        {
            // Cleared so no countdown is left running while the sequence waits for the round to
            // clear.
            _SeqContinueEndTime = 0.0f;

            _eSeq = eENGAGEINFO_SEQUENCE.eHideTweening;
            OnInfinityEngageInfoTweenComplete();
        }
    }

    private void InitializeUIControls()
    {
        _lbMessage = cNGUIUtil.FindAndGetUILabelComponent(_EngageInfoPrefab, LABEL_MESSAGE_NAME);
        _lbMessage.text = ROUND_START_MESSAGE;

        cNGUIUtil.KillAllUIAnchor(_EngageInfoPrefab);
    }

    private void SetNextRound()
    {
        // The round phase reuses the start-message duration: called at Time.time 10.0, it ends
        // once Time.time passes 12.0.
        _SeqContinueEndTime = Time.time + START_MSG_SHOW_TIME;
        _eSeq = eENGAGEINFO_SEQUENCE.eNextRound;
    }
}
