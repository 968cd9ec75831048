/*
 * Drives the loading screen. Awake clears the intro, lobby and game UIs and the sound manager, and
 * fills the loading labels. On its first frame, Update loads the target scene additively, then
 * polls each frame until that scene's UI exists. The screen stays for at least
 * SCENE_SHOW_CONTINUE_TIME seconds after the load starts, then destroys itself; for the game scene
 * it also tells the battle manager that loading has finished.
 */
using UnityEngine;

public class LoadingSceneUpdator : MonoBehaviour
{
    public static LoadingSceneUpdator s_Inst = null;

	// 최소 보여주는 딜레이 릴레이타임.
	private const float SCENE_SHOW_CONTINUE_TIME				= 2.0f;

	public const string SCENE_LOBBY							= "20.LobbyScene";
	public const string SCENE_GAME							= "50.GameScene";
	public const string SCENE_LOADING							= "10.LoadingScene";
	public const string SCENE_INTRO								= "IntroGUI";


	public const string DEFAULT_SCENE_NAME						= SCENE_GAME;

	private const string LOADING_UI_ROOT						= "LoadingUI";

	private string _CurrentLoadingSceneName						= null;
	private bool _IsLoadComplete								= false;
	private float _LoadingSceneRemoveAbleTime					= 0.0f;
	
	private bool _IsLoadStart								= false;

	public LoadingSceneUpdator()
    {
    }

    void Awake()
    {
		s_Inst = this;

		UIManager.ReleaseIntroUI();
		UIManager.ReleaseLobbyUI();
		UIManager.ReleaseGameUI();
		
		// 로딩메시지 초기화.
		InitLocalizedUITexts();

		if (null != SoundManager.s_Inst)
		{
			GameObject.Destroy(SoundManager.s_Inst.gameObject);	
		}
    }

    // Update is called once per frame
    void Update()
    {
		if (false == _IsLoadStart)
		{
			if (null != StaticStageInfo.s_Inst && false == string.IsNullOrEmpty(StaticStageInfo.s_Inst._TargetSceneLoadName))
			{
				_CurrentLoadingSceneName = StaticStageInfo.s_Inst._TargetSceneLoadName;
			}
			else
			{
				_CurrentLoadingSceneName = LoadingSceneUpdator.DEFAULT_SCENE_NAME;
			}
			// 로딩윈도우 종료 가능시간 체크.
			_LoadingSceneRemoveAbleTime = Time.time + LoadingSceneUpdator.SCENE_SHOW_CONTINUE_TIME;
			
			// Additive loading keeps this loading object alive next to the new scene, which lets
			// Update keep polling until that scene's UI appears.
			Application.LoadLevelAdditive(_CurrentLoadingSceneName);
			_IsLoadStart = true;
		}


		if (false == _IsLoadComplete) 
		{
			CheckLoadEnded();
		}
		else
		{
			// Both conditions must hold. If the load starts at Time.time 5.0 and the UI appears at
			// 5.5, destruction waits until Time.time passes 7.0. If the UI appears at 8.0,
			// destruction happens on the next frame, because completion is only checked in the
			// other branch.
			if (true == _IsLoadComplete && Time.time > _LoadingSceneRemoveAbleTime)
			{
				GameObject.Destroy(this.gameObject);

				if (LoadingSceneUpdator.SCENE_GAME == _CurrentLoadingSceneName)
				{
					// Destroy takes effect at the end of the frame, so this notification still
					// runs after the call above.
					GameManager.GetInst()._BattleMgr.OnGameLoadCompleted();
				}
			}
		}

    }

    void OnDestroy()
    {
		s_Inst = null;
    }

	// 로드가 완료되었는지 검사하자
	private void CheckLoadEnded()
	{
		// Completion is judged by UIManager returning the scene's UI; for any other scene name the
		// flag is left unchanged.
		if (SCENE_INTRO == _CurrentLoadingSceneName)
		{
			if (null != UIManager.GetIntroUI())
			{
				_IsLoadComplete = true;	
			}
		}
		else if (SCENE_LOBBY == _CurrentLoadingSceneName)
		{
			if (null != UIManager.GetLobbyUI())
			{
				_IsLoadComplete = true;	
			}
		}
		else if (LoadingSceneUpdator.SCENE_GAME == _CurrentLoadingSceneName)
		{
			if (null != UIManager.GetGameUI())
			{
				_IsLoadComplete = true;	
			}
		}
		else
		{
			// 현재 씬 로딩 대상이 Loading UI 뿐...
		}
	}


	public void InitLocalizedUITexts()
	{
		XMLUI_LoadingStringDataDataSetEntity[] strEntityArray = XMLLoadManager.s_Instance._LoadingUIString.GetArray();
		GameObject LoadingRoot = GameObject.Find(LoadingSceneUpdator.LOADING_UI_ROOT);
		
		foreach(XMLUI_LoadingStringDataDataSetEntity entity in strEntityArray)
		{
			Transform TargetNode = cUtility.FindObjectByName(LoadingRoot.transform, entity.Str_TagetNode_Name);

			UILabel TargetLabel;
			if (true == cUtility.IsEmptyXMLString(entity.Str_Label_Name))
			{
				// 이름이 없으면 그 노드내의 UILabel을 가져온다.
				TargetLabel = TargetNode.GetComponent<UILabel>();
			}
			else
			{
				// Label Name이 있다면 자식까지 검색해서 가져온다.
				TargetLabel = cNGUIUtil.FindAndGetUILabelComponent(TargetNode, entity.Str_Label_Name);
			}
			
			// One of the three language variants is picked, then the newline codes stored in the
			// XML text are converted before the label is set.
			string LocalizedText = cUtility.GetLocalizedString(entity.Str_TextE, entity.Str_TextK, entity.Str_TextC);
			TargetLabel.text = cUtility.CheckNewLineCodeBuild(LocalizedText);
		}
	}
}
