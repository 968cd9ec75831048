/*
 * Drives the Infinity mode HUD. Initialize instantiates a prefab under the HUD parent node and
 * caches the round, play-time and score labels, found by name. OnUpdate refreshes the elapsed time
 * each frame once a start time is given, and freezes the display at the stop time once one is set.
 * The score and round labels change only when OnScoreUpdate and SetNextRoundEngageState are
 * called, and the round counter restarts from zero at each Initialize.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class InfinityBattleContentsUI : BaseBattleContentsUI
{
    protected static string UI_PREFAB_PATH = "UIPrefab/BattleUISets/InfinityContentsUI";
    protected static string ROUND_INFO_LABEL_NAME = "RoundInfo";
    protected static string PLAY_TIME_LABEL_NAME = "PlayTime";
    protected static string SCORE_LABEL_NAME = "Score";
    protected static string SCORE_UI_LABEL_NAME = "ScoreDesc";
    protected static string UILABEL_NAME = "Label";

    private static string ROUND_FORMAT_STRING = "Round{0}";
    /// <summary>
    /// Minutes and seconds are zero-padded: for example 2 and 5 give "Time 02:05".
    /// </summary>
    private static string TIME_FORMAT_STRING = "Time {0:00}:{1:00}";

    private static string SCORE_DESC_STRING_FORMAT = "S ";

    private Transform _InfinityContentUIPrefab;

    private UILabel _lbRoundInfo;
    private UILabel _lbPlayTime;
    private UILabel _lbScore;

    /// <summary>
    /// OnUpdate treats a value of 0 in either field as not yet set.
    /// </summary>
    private float _GamePlayStartTime;
    private float _GameEndedTime;

    /// <summary>
    /// Incremented before display, so the first SetNextRoundEngageState after Initialize shows
    /// Round1.
    /// </summary>
    private int _CurrentRound = -1;

    public InfinityBattleContentsUI()
        : base(eCONTENT_UI_TYPE.Infinity)
    {
    }

    public override void Initialize()
    {
        base.Initialize();

        _CurrentRound = 0;
        GameObject ContentsUIPrefab = UnityEngine.Resources.Load(UI_PREFAB_PATH) as GameObject;
        _InfinityContentUIPrefab = GameObject.Instantiate(ContentsUIPrefab).transform;

        GameObject ParentObj = GameObject.Find(PARENT_NODE_NAME);

        // Local scale and position are saved and restored so reparenting does not change the
        // prefab's layout.
        Vector3 LocalSize = _InfinityContentUIPrefab.localScale;
        Vector3 LocalPos = _InfinityContentUIPrefab.localPosition;
        _InfinityContentUIPrefab.parent = ParentObj.transform;
        _InfinityContentUIPrefab.localScale = LocalSize;
        _InfinityContentUIPrefab.localPosition = LocalPos;

        InitializeInfinityUIInfo();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        if (0.0f != _GamePlayStartTime)
        {
            float flPlayTime;
            if (0.0f != _GameEndedTime)
            {
                // Once stopped, the elapsed time stays fixed at stop minus start instead of
                // growing with Time.time.
                flPlayTime = _GameEndedTime - _GamePlayStartTime;
            }
            else
            {
                flPlayTime = Time.time - _GamePlayStartTime;
            }

            // Example: 125.7 seconds gives Minutes 2 and Sec 5, since the remainder 5.7 is
            // truncated, and the label shows "Time 02:05".
            int Minutes = (int)(flPlayTime / 60);
            int Sec = (int)(flPlayTime % 60);
            _lbPlayTime.text = string.Format(TIME_FORMAT_STRING, Minutes, Sec);
        }
    }

    public override void Release()
    {
        base.Release();
        // The cached label references are cleared after the base release.
        _lbRoundInfo = null;
        _lbPlayTime = null;
        _lbScore = null;
    }

    public override void OnGameTimerCountStart(float StartTime)
    {
        _GamePlayStartTime = StartTime;
    }

    public override void OnGameTimerCountStop(float EndedTime)
    {
        _GameEndedTime = EndedTime;
    }

    public override void OnScoreUpdate(int ScoreVal)
    {
        // The text is rebuilt on each call from the "S " prefix and cUtility's comma formatting of
        // the score.
        _lbScore.text = SCORE_DESC_STRING_FORMAT + cUtility.MakeCommaFormatString( ScoreVal );
    }

    public override void SetNextRoundEngageState()
    {
        // Pre-increment: starting from 0, the first call shows "Round1" and the next "Round2".
        _lbRoundInfo.text = string.Format(ROUND_FORMAT_STRING, ++_CurrentRound);
    }

    private void InitializeInfinityUIInfo()
    {
        Transform TargetNode = cUtility.FindObjectByName(_InfinityContentUIPrefab, ROUND_INFO_LABEL_NAME);
        // The round and time labels sit on child nodes named Label, while the score uses a node
        // named ScoreDesc.
        _lbRoundInfo = cNGUIUtil.FindAndGetUILabelComponent(TargetNode, UILABEL_NAME);

        TargetNode = cUtility.FindObjectByName(_InfinityContentUIPrefab, PLAY_TIME_LABEL_NAME);
        _lbPlayTime = cNGUIUtil.FindAndGetUILabelComponent(TargetNode, UILABEL_NAME);

        TargetNode = cUtility.FindObjectByName(_InfinityContentUIPrefab, SCORE_LABEL_NAME);
        _lbScore = cNGUIUtil.FindAndGetUILabelComponent(TargetNode, SCORE_UI_LABEL_NAME);
    }
}
