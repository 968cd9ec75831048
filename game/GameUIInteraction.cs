/*
 * Receives NGUI button and toggle events for the battle scene and turns them into state changes on
 * GameManager, StaticStageInfo and the game UI root. The auto-skill, pause and speed handlers
 * accept a null event object: they then find the toggle by name and push the stored setting into
 * it, so code can resync the UI. With a real event, they read the toggle and store its value
 * instead. The result-screen handlers end in QuitToLobby, which sets _isSceneClosed so the OK and
 * Next handlers ignore further clicks while the loading scene starts.
 */
using UnityEngine;

public class GameUIInteraction : MonoBehaviour
{
    /// <summary>
    /// Length of the prefix cut from a skill button's parent name; the remaining text must parse as
    /// a one-based slot number.
    /// </summary>
    private const int TEAMSLOT_NAME_LENGTH = 5;

    private const string PAUSE_BUTTON = "Toggle_pause";
    private const string GAMESPEED_BUTTON = "Button_GameSpeed";
    private const string AUTOSKILL_BUTTON = "Button_Auto";

    /// <summary>
    /// Method names sent through UIButtonMessage to the GameManager object; they must match the
    /// private handler names below exactly.
    /// </summary>
    public const string FUNC_NAME_OK = "OnGameResultOKClicked";
    public const string FUNC_NAME_RETRY = "OnGameResultRetryClicked";
    public const string FUNC_NAME_NEXT = "OnGameResultNextClicked";

    private bool _isSceneClosed = false;

    public static GameUIInteraction GetInteraction()
    {
        // The component sits on the GameManager object, which is also where the result buttons
        // send their messages.
        return GameManager.GetInst().GetComponent<GameUIInteraction>();
    }

    private void OnInfinityEngageInfoTweenComplete(UITweener TwObj)
    {
        UIManager.GetGameUI()._EngageInfoUI.OnInfinityEngageInfoTweenComplete();
    }

    private void OnGuideClick(GameObject EventObj)
    {
        UIToggle Toggle = EventObj.GetComponent<UIToggle>();
        if (null == Toggle)
        {
            return;
        }

        UIManager.GetGameUI()._GameGuideScr.SetShow(Toggle.value);
    }
    public void OnAutoBattleClicked(GameObject EventObj)
    {
        UIToggle Toggle = null;
        if (null == EventObj)
        {
            Toggle = GameObject.Find(AUTOSKILL_BUTTON).GetComponent<UIToggle>();            
            // The stored choice drives the toggle, so the toggle in the scene mirrors the
            // remembered auto-skill setting.
            Toggle.value = StaticStageInfo.s_Inst._IsAutoSkill;
        }
        else
        {
            Toggle = EventObj.GetComponent<UIToggle>();
            StaticStageInfo.s_Inst._IsAutoSkill = Toggle.value;
        }

        if (null != Toggle)
        {
            // GameManager's auto-skill flag follows the toggle in both branches.
            GameManager.GetInst()._AutoSkillGameplay = Toggle.value;
        }
    }

    public void OnGamePauseClicked(GameObject EventObj)
    {
        UIToggle Toggle = null;
        if (null == EventObj)
        {
            // With no event object, pausing is forced on by setting the toggle to true.
            Toggle = GameObject.Find(PAUSE_BUTTON).GetComponent<UIToggle>();
            Toggle.value = true;
        }
        else
        {
            Toggle = EventObj.GetComponent<UIToggle>();
        }

        if (null != Toggle)
        {
            GameManager GmInst = GameManager.GetInst();
            if (Toggle.value)
            {
                GmInst._IsPaused = true;
                // A time scale of 0 freezes time-based updates, and the exit menu is shown for the
                // duration of the pause.
                Time.timeScale = 0.0f;
                UIManager.GetGameUI().ShowExitMenu(true);
            }
            else
            {
                GmInst._IsPaused = false;
                // Resuming restores the stored play speed, which may be the 2x value from
                // OnGameSpeed2xClicked rather than 1.
                Time.timeScale = GameManager.GetInst()._GamePlayTimeScale; ;
                UIManager.GetGameUI().ShowExitMenu(false);
            }
        }
    }

    private void OnChatting(GameObject EventObj)
    {
    }

    public void OnGameSpeed2xClicked(GameObject EventObj)
    {
        UIToggle Toggle = null;
        if (null == EventObj)
        {
            Toggle = GameObject.Find(GAMESPEED_BUTTON).GetComponent<UIToggle>();
            Toggle.value = StaticStageInfo.s_Inst._Is2XSpeed;
        }
        else
        {
            Toggle = EventObj.GetComponent<UIToggle>();
            StaticStageInfo.s_Inst._Is2XSpeed = Toggle.value;
        }

        // While paused (timeScale 0) the chosen speed is only stored; resuming applies it.
        if (null != Toggle)
        {
            // Both speed values are read from the first game setting entry.
            XMLGameSettingDataSetEntity Entity = XMLLoadManager.s_Instance._GameSetting.Get(0);

            if (Toggle.value)
            {
                GameManager.GetInst()._GamePlayTimeScale = Entity.f_GameSpeed2x;
            }
            else
            {
                GameManager.GetInst()._GamePlayTimeScale = Entity.f_GameSpeed1x;
            }
        }
        if (0.0f < Time.timeScale)
            Time.timeScale = GameManager.GetInst()._GamePlayTimeScale;
    }

    private void OnGameResultOKClicked(GameObject EventObj)
    {
        if(_isSceneClosed)
        {
            return;
        }

        BattleDelegate BTDelegate = UIManager.GetGameUI()._BattleDelegate;
        // The saved stage selection is advanced only after a PVE win on the last Normal stage
        // given by the game option; any other result just returns to the lobby.
        if ((eGAME_MODE.PVE == BTDelegate.RTTI()) &&
            (eTEAM.A == BTDelegate.GetGameResult()))
        {
            eSTAGE_DIFFICULTY DifficultyLevel;
            int Ep;
            int St;
            BTDelegate.GetCurrentStageInfo(out DifficultyLevel, out Ep, out St);

            int MaxEp;
            int MaxSt;

            GameOptionDataEntity Entity = cXMLUtil.GetGameOption();
            // Normal is passed here no matter which difficulty was played; the difficulty is
            // checked next.
            Entity.GetStageInfo(eSTAGE_DIFFICULTY.Normal, out MaxEp, out MaxSt);

            if ((DifficultyLevel == eSTAGE_DIFFICULTY.Normal) &&
                (Ep == MaxEp) &&
                (St == MaxSt))
            {
                MarkNextStageSelect();
            }
        }
        if (null != StaticStageInfo.s_Inst)
        {
            // Replay mode is switched off for OK, while Retry and Next switch it on.
            StaticStageInfo.s_Inst._IsReplayMode = false;
        }
        QuitToLobby();
    }

    private void OnGameResultRetryClicked(GameObject EventObj)
    {
        if (null != StaticStageInfo.s_Inst)
        {
            StaticStageInfo.s_Inst._IsReplayMode = true;
        }
        QuitToLobby();
    }

    private void OnGameResultNextClicked(GameObject EventObj)
    {
        if(_isSceneClosed)
        {
            return;
        }

        BattleDelegate BTDelegate = UIManager.GetGameUI()._BattleDelegate;
        // Next acts only on a team A win; for any other result the click does nothing.
        if (eTEAM.A == BTDelegate.GetGameResult())
        {
            if (null != StaticStageInfo.s_Inst)
            {
                MarkNextStageSelect();
                StaticStageInfo.s_Inst._IsReplayMode = true;
            }

            QuitToLobby();
        }
    }

    public void UseSkillClicked(GameObject EventObj)
    {
        // The text after the first five characters is the slot number: for example a suffix of "3"
        // gives SlotNum 2. A shorter name or a non-numeric suffix makes Substring or int.Parse
        // throw.
        string strSlotNum = EventObj.transform.parent.name.Substring(TEAMSLOT_NAME_LENGTH);
        int SlotNum = int.Parse(strSlotNum) - 1;

        GameUIRoot UIRoot = UIManager.GetGameUI();
        UIRoot.OnSkillUse(SlotNum);
    }

    private void MarkNextStageSelect()
    {
        AccountDataEntity SavedDataEntity = cXMLUtil.GetAccountData();
        int MaxStage = cXMLUtil.GetXMLStageLastNumByEpisode(SavedDataEntity._LastSelectEpisode);
        // The saved stage is capped at the episode's last stage number.
        int LastStage = (MaxStage <= SavedDataEntity._LastSelectStage) ? MaxStage : SavedDataEntity._LastSelectStage;

        PermissionEpisodOrNextStageCheck(ref MaxStage, ref LastStage, ref SavedDataEntity._LastSelectEpisode);

        SavedDataEntity._LastSelectDifficulty = (int)eSTAGE_DIFFICULTY.Normal;
        SavedDataEntity._LastSelectStage = LastStage;

        // The changed episode, stage and difficulty are written out through the account save.
        XMLLoadManager.s_Instance._GameSaveData.SaveAccount(XMLLoadManager.VERSION_STR);
    }

    /// <summary>
    /// Example: with 10 stages in the episode and LastStage 4, LastStage becomes 5. With LastStage
    /// 10, the episode advances by one and the stage resets to 1. If that is already the last
    /// episode, both stay at their maximums.
    /// </summary>
    private void PermissionEpisodOrNextStageCheck(ref int MaxStage, ref int LastStage, ref int LastEpisode)
    {
        if (MaxStage <= LastStage)
        {
            int MaxEpisode = cXMLUtil.GetXMLStageDataToLastEpisodeNum();

            if (MaxEpisode <= LastEpisode)
            {
                LastEpisode = MaxEpisode;
                LastStage = MaxStage;
            }
            else
            {
                ++LastEpisode;
                LastStage = 1;
            }
        }
        else
        {
            ++LastStage;
        }
    }

    private void QuitToLobby()
    {
        // Set first, so a second OK or Next click during the scene change returns early.
        _isSceneClosed = true;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        // Reset so that a paused or 2x time scale does not carry over into the next scenes.
        Time.timeScale = 1.0f;
        // StaticStageInfo.s_Inst is used without a null check here, so it must exist; the lobby
        // name is stored before the loading scene is loaded.
        StaticStageInfo.s_Inst._TargetSceneLoadName = "20.LobbyScene";
        Application.LoadLevel("10.LoadingScene");
    }
}
