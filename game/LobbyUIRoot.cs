/*
 * Runs the lobby: it creates the data, sound, ad and purchase singletons and builds the main,
 * character setting and mode select screens. It also builds the setting, purchase, ad app and
 * guide dialogs and localizes labels from XML data. One screen is current at a time; switching
 * pushes the current screen on a history stack, and OnBackPressed pops it back. OnUpdate refreshes
 * the ticket timer, current screen and purchase dialog at most every 0.1 s. The event handlers
 * below forward UI messages to the mode select or character setting screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class LobbyUIRoot
{
    public const string BGM_PATH = "Sound/LobbyBG";
    private const string CONTENT_NOT_READY_MSG = "준비중인 콘텐츠 입니다!";
    private const string UI_ANCHOR_ROOT = "Anchor";
    /// <summary>
    /// Seconds between lobby updates; OnUpdate skips the frames in between.
    /// </summary>
    private const float UPDATE_INTERVAL = 0.1f;

    #region Member Variables
    /// <summary>
    /// Screens to return to on back; the current screen is pushed before another is shown.
    /// </summary>
    private Stack<BaseLobbyScr>     _stackScrHistory;

    private MainLobbyScr            _LobbyMainScr;
    private CharacterSettingScr     _CharSettingScr;
    private ModeSelectScr           _ModeSelectScr;

    private BaseLobbyScr            _CurrentScr;

    public SettingDlg               _SettingPopup;
    public PurchaseDlg              _PurchaseDlg;
    public ADAppListDlg             _ADAppDlg;
    public LobbyGuideScr            _GuideScr;

    public Transform                _UIAnchorRootNode;

    private float                   _NextUpdateTime;
    /// <summary>
    /// Refreshed by TicketTimerUpdator on each throttled update.
    /// </summary>
    public int      _TicketAddRemainTime;
    #endregion

    
    public void Initialize()
    {
        // XMLLoadManager 생성
        if (null == XMLLoadManager.s_Instance)
        {
            XMLLoadManager.CreateInstance();
            if (false == XMLLoadManager.s_Instance.Initialize())
            {
                XMLLoadManager.s_Instance.CreateNewSaveData("개발삼팀");
            }
        }

        cGameHelper.Initialize();
        
        
        // SoundManager 생성
        SoundManager.CreateSoundMgr();
        SoundManager.s_Inst.CreateAudioSourceOnMainCamera();
        ADManager.Instance.RequestRewarded();
        InappManager.Instance.Init();

        // Localized
        _UIAnchorRootNode = GameObject.Find(UI_ANCHOR_ROOT).transform;
        InitLocalizedUITexts();

 
        // StageInfo 생성
        StaticStageInfo.CreateInstance();


        _LobbyMainScr = new MainLobbyScr();
        _LobbyMainScr.Initialize();

        _CharSettingScr = new CharacterSettingScr();
        _CharSettingScr.Initialize();

        _ModeSelectScr = new ModeSelectScr();
        _ModeSelectScr.Initialize();

        // The main screen starts as current and is not on the history stack.
        _CurrentScr = _LobbyMainScr;

        // Setting Popup
        _SettingPopup = new SettingDlg();
        _SettingPopup.Initialize(_UIAnchorRootNode);
        // 구매 연출
        _PurchaseDlg = new PurchaseDlg();
        _PurchaseDlg.Initialize(_UIAnchorRootNode);
        // AD앱
        _ADAppDlg = new ADAppListDlg();
        _ADAppDlg.Initialize(_UIAnchorRootNode);
        // Guide Screen
        _GuideScr = new LobbyGuideScr();
        _GuideScr.Initialize();


        _stackScrHistory = new Stack<BaseLobbyScr>();

        // 로비 타이틀 이미지
        _LobbyMainScr.ChangeMainCharImg();

        _LobbyMainScr.SetShow();

        if (cXMLUtil.GetGameOption()._bBGMPlay)
        {
            SoundManager.s_Inst.PlayBGM(BGM_PATH, true);
        }

        // In replay mode the lobby goes straight to mode select, pushing the main screen onto
        // history, and opens stage mode selection.
        if (StaticStageInfo.s_Inst._IsReplayMode)
        {
            OnGamePlayModeSelect();
            _ModeSelectScr.OnStageModeSelected();
        }
    }
    
    
    public void Release()
    {
        // Only the main and character setting screens are released here. A null current screen
        // stops OnUpdate from doing any further work.
        _stackScrHistory = null;

        if( null != _LobbyMainScr )
        {
            _LobbyMainScr.Release();
            _LobbyMainScr = null;
        }

        if( null != _CharSettingScr )
        {
            _CharSettingScr.Release();
            _CharSettingScr = null;
        }
        
        _CurrentScr = null;
    }
    
    
    public void OnUpdate()
    {
        // Throttle: with UPDATE_INTERVAL 0.1, a frame at Time.time 5.03 past a due time of 5.0
        // runs and sets the next due time to 5.13; frames before that are skipped.
        if (null != _CurrentScr && Time.time > _NextUpdateTime)
        {
            TicketTimerUpdator.UpdateTicketTime(out _TicketAddRemainTime);
            _NextUpdateTime = Time.time + UPDATE_INTERVAL;
            _CurrentScr.OnUpdate();
            _PurchaseDlg.OnUpdate();
        }
    }
    
    
    public void OnBackPressed()
    {
        // An empty history means there is nowhere to go back to.
        if( 0 >= _stackScrHistory.Count )
            return;

        // Going from main to mode select to character setting leaves history as main, mode select;
        // back pops mode select, hides character setting and shows mode select.
        BaseLobbyScr lastScreen = _stackScrHistory.Pop();
        // If the popped screen is already current, it is discarded without switching.
        if (lastScreen == _CurrentScr)
            return;
        
        // 마지막 스택삭제 후, 해당 스택으로 복귀
        _CurrentScr.SetHide();
        lastScreen.SetShow();
        _CurrentScr = lastScreen;
    }
    
    
    public void UpdateAccountInfo()
    {
        _LobbyMainScr.UpdateAccountInfo();    
        _CharSettingScr.UpdateAccountInfo();
        _ModeSelectScr.UpdateAccountInfo();
    }

    public void GetCurrentSelectStageInfo(out int Episode, out int Stage, out int Difficulty)
    {
        _ModeSelectScr.GetCurrentSelectStageInfo(out Episode, out Stage, out Difficulty);
    }

    #region EventHandling Functions
    
    /// <summary>
    ///  캐릭터 편성 클릭시 호출됨
    /// </summary>
    public void OnCharacterSetting()
    {
        // Re-selecting the current screen is ignored, so history never gains a push for a screen
        // that is already shown.
        if( _CurrentScr == _CharSettingScr )
            return;
        
        _stackScrHistory.Push(_CurrentScr);
        _CurrentScr.SetHide();
        _CharSettingScr.SetShow();
        _CurrentScr = _CharSettingScr;
    }
    
    
    /// <summary>
    ///  게임모드 선택화면에서 불려짐
    /// </summary>
    public void OnGamePlayModeSelect()
    {
        // Same guard and push as OnCharacterSetting, for the mode select screen.
        if( _CurrentScr == _ModeSelectScr )
            return;
        
        _stackScrHistory.Push(_CurrentScr);
        _CurrentScr.SetHide();
        _ModeSelectScr.SetShow();
        _CurrentScr = _ModeSelectScr;
    }

    // 광고 앱 출력
    public void OnADAppClick()
    {
        _ADAppDlg.SetShow();
    }

    // 돌발적인 스테이지 진입 요구(특정 이벤트에 따른)
    public void OnStageSelectMenu()
    {
        // Stage mode selection only opens while mode select is the current screen; the two
        // handlers below use the same guard.
        if (_CurrentScr != _ModeSelectScr)
            return;
        _ModeSelectScr.OnStageModeSelected();
    }

    public void OnStageSelect(string EventName)
    {
        if (_CurrentScr != _ModeSelectScr)
            return;
        _ModeSelectScr.OnStageSelect(EventName);
    }


    public void OnBackStageSelectMenu()
    {
        if (_CurrentScr != _ModeSelectScr)
            return;
        _ModeSelectScr.OnBackPressed();
    }


    public void ShowNotReadyContentsPopup()
    {
        // Recreating destroys any popup still open, so the new one starts without old callbacks;
        // pressing OK then releases the popup.
        SimplePopup.ReCreateInstance(_UIAnchorRootNode);
        SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK, CONTENT_NOT_READY_MSG);
        SimplePopup.s_Instance._CallbackOneBtnHandler = delegate ()
        {
            SimplePopup.ReleaseInstance();
        };
    }


    #region CharSetting Screen Message
    public void CharacterSelectEvent(string SlotName)
    {
        // The character setting handlers forward to the screen's contents without checking which
        // screen is current.
        _CharSettingScr._Contents.TryChangeFighterInfo(SlotName);
    }

    public void ItemEnchantPopup(string Name)
    {
        _CharSettingScr._Contents.ItemEnchantPopup(Name);
    }

    public void EnchantItem()
    {
        _CharSettingScr._Contents.TryItemEnchant();
    }

    public void CloseItemEnchantPopup()
    {
        _CharSettingScr._Contents.CloseItemEnchantPopup();
    }

    public void OnSwitchFighterInfo()
    {
        _CharSettingScr._Contents.OnSwitchFighterInfo();
    }
    public void OnSkillInfoPress(GameObject EventObj)
    {
        _CharSettingScr._Contents.OnSkillInfoPressed(EventObj);
    }
    public void OnSkillLevelupClicked(GameObject EventObj)
    {
        _CharSettingScr._Contents.OnSkillLevelupClicked(EventObj);
    }
    public void OnSkillInfoRelease()
    {
        _CharSettingScr._Contents.OnSkillInfoReleased();
    }
    #endregion

    #endregion

    #region Localization Methods
    private void InitLocalizedUITexts()
    {
        // Each entry names a node under the anchor, an optional child label and texts in three
        // languages.
        XMLUI_LobbyStringDataDataSetEntity[] Entities
            = XMLLoadManager.s_Instance._LobbyString.GetArray();

        XMLUI_LobbyStringDataDataSetEntity aEntity;
        string CurentString;
        Transform Node;
        UILabel BtnLabel;
        for (int i = 0; i < Entities.Length; ++i)
        {
            aEntity = Entities[i];
            Node = _UIAnchorRootNode.FindObjectByName(aEntity.Str_TagetNode_Name);

            // An empty label name means the node carries the UILabel itself; otherwise the label
            // is looked up below the node by that name.
            if(cUtility.IsEmptyXMLString(aEntity.Str_Label_Name))
            {
                BtnLabel = Node.GetComponent<UILabel>();
            }
            else
            {
                BtnLabel = Node.FindAndGetUILabelComponent(aEntity.Str_Label_Name);
            }

            // GetLocalizedString picks one of the three text variants, and CheckNewLineCodeBuild
            // processes it before it is assigned.
            CurentString = cUtility.GetLocalizedString(aEntity.Str_TextE, aEntity.Str_TextK, aEntity.Str_TextC);
            BtnLabel.text = CurentString.CheckNewLineCodeBuild();
        }

    }
    #endregion
}
