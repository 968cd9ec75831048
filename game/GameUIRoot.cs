/*
 * Owns the battle screen's UI pieces, routes the battle's display calls to them and sends the
 * player's skill taps back to the battle. Initialize must run first: it sets up sound and asks a
 * factory for the engage info, contents and result UIs that fit the current game mode. It then
 * builds the guide, damage fonts, skill cut-in, turn-order display and turn buff updater. OnUpdate
 * is then called each frame until Release drops the references. Turn order and turn buffs are kept
 * in step: reorders advance the buff updater, and game start sizes it from the turn display's
 * fighter count.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class GameUIRoot : GameUIDelegate
{
    private const string    ANCHOR_NAME = "Anchor";


    #region Member Variables
    public BattleDelegate       _BattleDelegate;                        // Battle State Caller
    /// <summary>
    /// Set by BattleGameModeUIFactory from the game mode. OnUpdate, Release and OnEngageInfoShow
    /// tolerate the engage info and result UIs being null, while the contents UI is used without a
    /// check.
    /// </summary>
    public BaseBattleEngageInfoUI     _EngageInfoUI;
    public BaseBattleContentsUI _ContentsUI;
    public BaseBattleResultUI   _ResultUI;
    public GameGuideScreen      _GameGuideScr;

    public GameObject       _ExitButton;
    private DamageFontPlayer    _DamageFontPlayer;
    private ActiveSkillCutInUI  _SkillCutIn;

    public TurnSystemUI     _TurnSystemUI;
    public TurnBuffUpdator  _TurnBuffUpdator;

    #endregion
    
    
    #region Methods
    public void Initialize(BattleDelegate pDelegate)
    {
        // 사운드 매니저 생성
        SoundManager.CreateSoundMgr();
        SoundManager.s_Inst.CreateAudioSourceOnMainCamera();


        _BattleDelegate = pDelegate;

        // The factory fills the three mode-specific UI fields by ref, so their concrete types
        // follow GameManager's current mode; they are needed before any later call that touches
        // _ContentsUI.
        BattleGameModeUIFactory.CreateUI(GameManager.GetInst()._eMode,
            ref _EngageInfoUI,
            ref _ContentsUI,
            ref _ResultUI);
        
        // Exit Menu가 일단 보이지 않게.
        _ExitButton = GameObject.Find("Exit_Menu");
        // GameObject.Find returns only active objects, so Exit_Menu must be active in the scene at
        // this point; ShowExitMenu later toggles this same reference.
        _ExitButton.SetActive(false);


        _GameGuideScr = new GameGuideScreen();
        _GameGuideScr.Intitialize(GameObject.Find(ANCHOR_NAME));


        _DamageFontPlayer = new DamageFontPlayer();
        _DamageFontPlayer.Initialize();

        _SkillCutIn = new ActiveSkillCutInUI();
        _SkillCutIn.Initialize();


        _TurnSystemUI = new TurnSystemUI();
        _TurnSystemUI.Initialize();

        _TurnBuffUpdator = new TurnBuffUpdator();
        _TurnBuffUpdator.Initialize();


        // BGM plays only when the saved game option allows it, and it relies on the sound manager
        // created at the top of this method.
        if (cXMLUtil.GetGameOption()._bBGMPlay)
        {
            SoundManager.s_Inst.PlayBGM("Sound/BattleBG", true);
        }
    }
    
    
    /// <summary>
    /// Only the contents UI gets an explicit Release; the other pieces are just dropped. After
    /// this, OnUpdate and the forwarding methods that use the cleared fields can no longer be
    /// called.
    /// </summary>
    public void Release()
    {  
        _ResultUI       = null;
        _EngageInfoUI   = null;

        if( null != _ContentsUI)
        {
            _ContentsUI.Release();
            _ContentsUI = null;
        }

        _TurnSystemUI       = null;
        _TurnBuffUpdator    = null;
        _ExitButton         = null;
        _DamageFontPlayer   = null;
        _SkillCutIn         = null;
        _BattleDelegate     = null;
    }
    
    
    public void OnUpdate()
    {
        if( null != _EngageInfoUI )
        {
            _EngageInfoUI.OnUpdate();
        }

        // The contents UI and damage font player are used without null checks, so this requires
        // Initialize to have run and Release not yet.
        _ContentsUI.OnUpdate();
        _DamageFontPlayer.OnUpdate();

        if(null != _ResultUI)
        {
            _ResultUI.OnUpdate();
        }
    }
    
    


    public void ShowExitMenu(bool bShow)
    {
        _ExitButton.SetActive(bShow);
    }
    #endregion
    
    
    #region GameUIDelegate implementation
    public void SetUIFighterKO(eTEAM Team, int Slot, bool IsDie)
    {
        // The turn display drops the slot whatever IsDie says; only the contents UI is told
        // whether the fighter died.
        _TurnSystemUI.OnFighterDead(Team, Slot);
        _ContentsUI.SetUIFighterKO(Team, Slot, IsDie);
    }

    public FighterCardUIDelegate OnFighterAdded(eTEAM eTeam, int Slot, int FighterID, eGRADE Grade, int Level, string FighterName)
    {
        // 턴 순서 정보, 팀B의 5는 TurnSystemUI가 더해줌
        _TurnSystemUI.OnFighterAdd(eTeam, Slot, FighterID);

        // The returned card view is what the battle keeps to update this fighter's HP, AP, buffs
        // and animations.
        return _ContentsUI.AddFighter(eTeam, Slot, FighterID, Grade, Level, FighterName);
    }

    public void OnClearFighter(eTEAM eTeam)
    {
        _ContentsUI.ClearFighterTeam(eTeam);
    }

    public void OnGameTimerCountStart(float StartTime)
    {
        _ContentsUI.OnGameTimerCountStart(StartTime);
    }

    public void OnGameTimerCountStop(float EndedTime)
    {
        _ContentsUI.OnGameTimerCountStop(EndedTime);
    }

    public void OnScoreUpdate(int ScoreVal)
    {
        _ContentsUI.OnScoreUpdate(ScoreVal);
    }

    public void LoadStageMap(string PrefabPath)
    {
        GameObject MapObj
            = UnityEngine.Object.Instantiate(Resources.Load(PrefabPath)) as GameObject;

        // Setting transform.parent keeps the world transform, which would alter the map's local
        // scale under the background. The prefab's scale is restored after reparenting, and the
        // map is centred on the background.
        Vector3 BackupScale = MapObj.transform.localScale;
        MapObj.transform.parent = _ContentsUI._Background;
        MapObj.transform.localPosition = Vector3.zero;
        MapObj.transform.localScale = BackupScale;
    }

    public void OnSkillUse(int SlotNum)
    {
        // Skill taps from this UI always come from the player, so they are reported as team A.
        _BattleDelegate.OnActiveSkillUsed(eTEAM.A, SlotNum);
    }

    public void SetActiveSkillCutIn(bool bEnable, eTEAM eTeam = eTEAM.None)
    {
        // eTeam is only used when enabling; disabling just stops the cut-in tween.
        if (bEnable)
            _SkillCutIn.OnActiveSkillActivated(eTeam);
        else
            _SkillCutIn.SetStopTween();     // 스킬 컷인 이미지 깜빡이는 효과 감추기.
    }

    public void SetPlayerActiveSkillStartCutIn(int Slot)
    {
        _SkillCutIn.PlayerActiveSkillImageTween(Slot);
    }

    public void SetFighterActiveSkillReady(int SlotNum, bool IsReady = true)
    {
        _ContentsUI.SetFighterSkillReadyState(SlotNum, IsReady);
    }

    public void PlayDamagedUI(bool IsAvoid, bool IsCritical, bool IsMyTeam, float Damage, Vector3 TargetPos)
    {
        _DamageFontPlayer.PlayDamagedUI(IsAvoid, IsCritical, IsMyTeam, Damage, TargetPos);
    }

    public void PlayHpRecoverUI(float HpAdd, Vector3 TargetPos)
    {
        _DamageFontPlayer.PlayHpRecoverUI(HpAdd, TargetPos);
    }

    public void PlayApRecoverUI(float ApAdd, Vector3 TargetPos)
    {
        _DamageFontPlayer.PlayApRecoverUI(ApAdd, TargetPos);
    }

    public void PlaySpeedRecoverUI(float SpeedAdd, Vector3 TargetPos)
    {
        _DamageFontPlayer.PlaySpeedRecoverUI(SpeedAdd, TargetPos);
    }

    public void PlayBuffFont(bool IsBuff, Vector3 TargetPos)
    {
        _DamageFontPlayer.PlayBuffFont(IsBuff, TargetPos);
    }

    public void SetBlackBG(bool bShow)
    {
        // The stage map from LoadStageMap is parented under this background, so hiding the
        // background hides the map as well.
        _ContentsUI._Background.gameObject.SetActive(bShow);
    }

    public void FighterTurnReorder(eTEAM eCurAttackerTeam, int CurAttackerSlotNum, List<TurnSysUISlot_Param> vecFighterTurnOrder, bool bNeedChangeAttackerIcon)
    {
        _TurnSystemUI.OnFighterOrderChanged(bNeedChangeAttackerIcon, eCurAttackerTeam, CurAttackerSlotNum, vecFighterTurnOrder);
        // The turn buff updater only advances when the attacker changed, and it gets the last
        // index of the new order; for example, 10 entries give OnNextTurn(9).
        if (bNeedChangeAttackerIcon)
        {
            _TurnBuffUpdator.OnNextTurn(vecFighterTurnOrder.Count - 1);
        }
    }

    public void OnGameStart()
    {
        // Sizes the turn buffs from the number of fighters the turn display has registered, so
        // every fighter must have been added through OnFighterAdded first.
        _TurnBuffUpdator.GenerateGameStart(_TurnSystemUI.GetTotalCount());
    }

    public XMLTurnBuffListDataSetEntity TryGetAttackTurnBuffData()
    {
        // Returns whatever the updater currently holds for the attacking turn; nothing is
        // generated here.
        return _TurnBuffUpdator._CurrentAttackTurnBuff;
    }




    #endregion

    
    
    #region Engage Info View
    public void OnEngageInfoShow()
    {
        if (null != _EngageInfoUI)
        {
            _EngageInfoUI.OpenWindow();
        }
        // The contents UI switches to its next-round engage state even when the mode has no engage
        // info window.
        _ContentsUI.SetNextRoundEngageState();
    }

    public void PlayNextRound(int Round)
    {
        // Unlike OnEngageInfoShow, there is no null check here, so this needs a mode whose factory
        // set an engage info UI.
        _EngageInfoUI.ShowRoundInfo(Round);
    }
    #endregion


    #region Result
    public void OnResultClose()
    {
        _ResultUI.WindowClose();
    }

    public void OnGameResult(eTEAM eWiner, int ExpGain, int Gold)
    {
        // Both the game's own scale and Unity's Time.timeScale are reset to 1, so the result
        // window runs at normal speed whatever speed the battle was played at.
        GameManager.GetInst()._GamePlayTimeScale = 1f;
        Time.timeScale = 1f;
        _ResultUI.WindowOpen(eWiner, ExpGain, Gold);

        // 결과 BGM 재생
        if (cXMLUtil.GetGameOption()._bBGMPlay)
        {
            // Result music is not looped, unlike the battle BGM started in Initialize.
            SoundManager.s_Inst.PlayBGM("Sound/BattleResult", false);
        }
    }
    #endregion
}
