using System;
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
    #region 전역 인스턴스 및 디버깅
    private static GameManager s_Instance = null;
    #endregion

    #region 게임 인터페이스
    public BaseBattleManager _BattleMgr;
    public EffectManager _EffectMgr;
    [HideInInspector]
    public bool _AutoSkillGameplay; // 이 속성은 인스턴스를 찾지 않는 이상 접근 불가.
    #endregion

    #region TimeScale
    [HideInInspector]
    public float _GamePlayTimeScale;
    [HideInInspector]
    public float _NextTimeScaleEffectEndTime;
    [HideInInspector]
    public bool _IsPaused;    
    #endregion

    [HideInInspector]
    public eGAME_MODE _eMode = eGAME_MODE.Error;
 
    void Awake()
    {
        GC.Collect();

        Application.targetFrameRate = 30;
        // NeverSleep keeps the screen from dimming during battle.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // The cast keeps only the low 32 bits of the ticks.
        UnityEngine.Random.seed = (int)DateTime.Now.Ticks;

        s_Instance = this;

        // Must run first: it loads the XML data read below and creates _BattleMgr and _EffectMgr.
        Initialize();

        CameraEffector.CreateInstance();

        _GamePlayTimeScale = cXMLUtil.GetGameOption()._GamePlayTimeScale;
        Time.timeScale = _GamePlayTimeScale;

        //UI 인스턴스 생성
        UIManager.TryCreateGame(_BattleMgr);
        PreCacheSounds();

        _BattleMgr.LoadGame(UIManager.GetGameUI());
        _BattleMgr.ApplyPassiveSkillAndItemOption();
        
        StaticStageInfo.CreateInstance();

        // OnGameLoadCompleted is called here only when no loading scene instance exists.
        if (LoadingSceneUpdator.s_Inst == null)
        {
            _BattleMgr.OnGameLoadCompleted();
        }
        
        GameUIInteraction worldClickInteraction = GameUIInteraction.GetInteraction();
        // 처음에는 배속 x2, 오토배틀 On으로 시작
        worldClickInteraction.OnGameSpeed2xClicked(null);
        worldClickInteraction.OnAutoBattleClicked(null);
    }
    
    void Update()
    {
        if (_BattleMgr != null) _BattleMgr.OnUpdate();

        // 타임스케일을 조정하여 연출을 수행하는 시스템
        /// 특정 조건 (현재는 게임 일시정지)가 아닌 상황에서 시간이 다되면 게임이 정상속도로 돌아온다
        _EffectMgr.Update();
        // Zero means no slow-motion effect is pending; while paused the normal speed is not
        // restored.
        if (!_IsPaused && _NextTimeScaleEffectEndTime != 0 && _NextTimeScaleEffectEndTime < Time.realtimeSinceStartup)
        {
            // Clearing to zero makes the restore run once per effect.
            _NextTimeScaleEffectEndTime = 0;
            Time.timeScale = _GamePlayTimeScale;
        }

        UIManager.GetGameUI().OnUpdate();
    }

    private void OnDestroy()
    {
        UIManager.ReleaseGameUI();
        CameraEffector.ReleaseInstance();

        _BattleMgr = null;
        _EffectMgr = null;

        // GetInst returns null after this object is destroyed.
        s_Instance = null;
    }

    void OnGUI()
    {
    }
    
    /// <summary>
    /// 배경은 바텀레이어로 동작. 캐릭터들은 UI위로.
    /// </summary>
    public void BlackBackGround(BaseAI Attacker, List<BaseAI> Victim, Color BGColor)
    {
        if (!cXMLUtil.GetGameOption()._IsEnableBlackBG)
            return;

        CameraEffector.s_Inst.ChangeCameraBGColor(BGColor);
        _BattleMgr.SetBlackBackGround(Attacker, Victim, false);
    }

    public void BlackBackGroundRecover()
    {
        if (!cXMLUtil.GetGameOption()._IsEnableBlackBG)
            return;

        CameraEffector.s_Inst.CameraBGColorRecover();

        _BattleMgr.SetBlackBackGround(null, null, true);
    }

    public void ChangeTimeScale(float TimeScale, float Duration)
    {
        if (!cXMLUtil.GetGameOption()._IsTimeScaleOnDamage)
            return;

        // While paused, no slow-motion effect starts.
        if (_IsPaused)
            return;

        // The end time is in real seconds, so the slowed timeScale does not stretch it; e.g.
        // Duration 0.5 at game scale 2 ends 1 real second later, and TimeScale 0.3 sets
        // Time.timeScale to 0.6.
        _NextTimeScaleEffectEndTime = Time.realtimeSinceStartup + Duration * _GamePlayTimeScale;
        Time.timeScale = _GamePlayTimeScale * TimeScale;
    }

    #region 각 매니저들의 기능

    void Initialize()
    {
        InitializeXMLData();
        InitializeEffectManager();
        InitializeGameMode();
    }

    void PreCacheSounds()
    {
        XMLGameSoundPreCacheListDataSetEntity [] PreCacheList = XMLLoadManager.s_Instance._SoundPreCacheList.GetArray();

        foreach (XMLGameSoundPreCacheListDataSetEntity Entity in PreCacheList)
        {
            SoundManager.s_Inst.AddClip(Entity.Str_NameID, Entity.Str_SoundPath);
        }
    }
    /// <summary>
    /// XMLData의 데이터들을 로드한다. 로드된 데이터들을 바탕으로 게임을 구성한다.
    /// 주의 : 이 게임 매니저 이전에 다른 초기화 작업이 선행되어야 할 경우 수정됨.
    /// </summary>
    void InitializeXMLData()
    {
        if (XMLLoadManager.s_Instance == null)
            XMLLoadManager.CreateInstance();

        XMLLoadManager.s_Instance.Initialize();
        
        cGameHelper.Initialize();

        //세이브 데이터가 없으면 로드차 다시 해줘.
        if (XMLLoadManager.s_Instance._GameSaveData == null && !XMLLoadManager.s_Instance.LoadSaveDataForTest())
        {
            XMLLoadManager.s_Instance.CreateNewSaveData("TestNick");
        }
    }

    /// <summary>
    /// 스태틱스테이지 인스턴스를 파악하여 그에따라 게임모드를 설정 후
    /// 남은 맵은 배틀매니저에게 맡긴다.
    /// </summary>
    void InitializeGameMode()
    {
        // If no StaticStageInfo exists yet, _eMode stays eGAME_MODE.Error and the factory receives
        // that.
        if (null != StaticStageInfo.s_Inst)
            _eMode = StaticStageInfo.s_Inst._eGameMode;

        _BattleMgr = BattleCreateFactory.CreateBattleManager(_eMode);
    }

    /// <summary>
    /// 이펙트 매니저를 초기화 한다.
    /// </summary>
    void InitializeEffectManager()
    {
        if (_EffectMgr == null)
            _EffectMgr = new EffectManager();
    }

    #endregion

    #region 서비스 함수
    public static GameManager GetInst()
    {
        return s_Instance;
    }

    #endregion
}
