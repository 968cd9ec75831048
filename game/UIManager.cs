using UnityEngine;

/// <summary>
/// UIManager 컴포넌트.
/// UI 관리를 위해 UIManager 컴포넌트를 게임오브젝트로 제작
/// </summary>
public class UIManager : MonoBehaviour {
    public static UIManager         s_Inst;
	private IntroUIRoot             _IntroUI;                   // 인트로 UI
	private LobbyUIRoot             _LobbyUI;                   // 로비 UI
	private GameUIRoot              _GameUI;                    // 인게임 UI
	private bool                    _IsQuitPressed = false;

	#region Instance

	/// <summary>
	/// 전역에서 사용하는 UIManager 객체를 생성
	/// </summary>
	static void CreateInst()
	{
		GameObject Obj = new GameObject("UIManager");
		s_Inst = Obj.AddComponent<UIManager>();

		DontDestroyOnLoad(Obj);
	}

	/// <summary>
	/// UIIntro 제작
	/// </summary>
	public static void TryCreateIntro()
	{
		if(null == s_Inst)
			CreateInst();

		if(null == s_Inst._IntroUI)
		{
			s_Inst._IntroUI = new IntroUIRoot();
			s_Inst._IntroUI.Initialize();
		}
	}

	/// <summary>
	/// UILobby 제작
	/// </summary>
	public static void TryCreateLobby()
	{
		if (null == s_Inst)
			CreateInst();

		if(null == s_Inst._LobbyUI)
        {
			s_Inst._LobbyUI = new LobbyUIRoot();
			s_Inst._LobbyUI.Initialize();
        }
    }
    
    /// <summary>
    /// 게임 UI 제작
    /// </summary>
    public static void TryCreateGame(BattleDelegate pDelegate)
    {
		if (null == s_Inst)
			CreateInst();

		if(null == s_Inst._GameUI)
        {
			s_Inst._GameUI = new GameUIRoot();
            s_Inst._GameUI.Initialize(pDelegate);
        }
    }

	/// <summary>
	/// UIManager안의 UI 레퍼런스를 제거함. UI객체 해제
	/// </summary>
	public static void ReleaseIntroUI()
	{
		if(null != s_Inst)
		{
			if(null != s_Inst._IntroUI)
			{
				s_Inst._IntroUI = null;
			}
		}
	}

	/// <summary>
	/// UIManager 안의 UI 레퍼런스를 제거함. 
	/// UI 객체 해제
	/// </summary>
	public static void ReleaseLobbyUI()
	{
		if(null != s_Inst)
		{
			if(null != s_Inst._LobbyUI)
			{
				s_Inst._LobbyUI.Release();
				s_Inst._LobbyUI = null;
			}
		}		
	}
	
	/// <summary>
	/// UIManager 안의 UI 레퍼런스를 제거함. 
	/// UI 객체 해제
	/// </summary>
	public static void ReleaseGameUI()
	{
		if(null != s_Inst)
		{
			if(null != s_Inst._GameUI)
			{
				s_Inst._GameUI.Release();
				s_Inst._GameUI = null;
			}
		}		
	}

	/// <summary>
	/// UIIntro 상태를 가져옴
	/// </summary>
	/// <returns></returns>
	public static IntroUIRoot GetIntroUI()
	{
		if(null == s_Inst || null == s_Inst._IntroUI)
			return null;
		return s_Inst._IntroUI;
	}

	/// <summary>
	/// UILobby를 가져옴.
	/// </summary>
	/// <returns></returns>
	public static LobbyUIRoot GetLobbyUI()
	{
		if(null == s_Inst || null == s_Inst._LobbyUI)
			return null;
		return s_Inst._LobbyUI;
	}

    /// <summary>
    /// 인게임 UI를 가져옴
    /// </summary>
    /// <returns></returns>
    public static GameUIRoot GetGameUI()
    {
		if(null == s_Inst || null == s_Inst._GameUI)
			return null;
		return s_Inst._GameUI;
    }
	#endregion // Instance

	#region Unity_Life_Cycle

	/// <summary>
	/// 매 프레임마다 호출
	/// </summary>
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// 게임중에 누른경우 인게임에서 처리해야함
			if(_GameUI != null)
			{
				GameUIInteraction.GetInteraction().OnGamePauseClicked(null);
			}
			else
			{
				OnQuitPressed();
			}
		}

		if(_LobbyUI != null)
		{
			_LobbyUI.OnUpdate();
		}
    }
	
	/// <summary>
	/// 종료 확인 창 출력
	/// </summary>
	void OnGUI()
	{
		if(_IsQuitPressed)
		{
			GUI.BeginGroup(new Rect((Screen.width / 2) - (320/2), (Screen.height / 2) - (200/2), 320, 140));
			GUI.Box(new Rect(0,0,360, 180), "Quit Application?");
			if (GUI.Button(new Rect(5,30,150,100), "YES"))
			{
				Application.Quit();
			}
			if (GUI.Button(new Rect(165,30,150,100), "NO"))
			{
				OnQuitPressed();
			}
			GUI.EndGroup();
		}
	}
	#endregion // Unity_Life_Cycle
	
	/// <summary>
	/// 전역 UI 관리자에서 종료시 호출
	/// </summary>
	void OnQuitPressed()
	{
		// Escape 키가 눌려지면 종료 팝업창 제어
		_IsQuitPressed = !_IsQuitPressed;
		foreach(UICamera uICam in UICamera.list)
		{
			uICam.useTouch = !_IsQuitPressed;
			uICam.useMouse = !_IsQuitPressed;
		}
	}
}
